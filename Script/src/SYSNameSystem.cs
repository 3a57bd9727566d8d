/*
 * Builds random character names from the CSVName table and checks names typed by the player.
 * Instance creates the single object on first use and fills three lists from the table: surnames,
 * male given names and female given names. GetRandomName draws from these lists, while OnCheckName
 * applies a forbidden-pattern rule, length limits and a sensitive-word rule taken from other
 * systems.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class SYSNameSystem
{
	//随机名系统声明
	static SYSNameSystem ms_kInstance;

	public List<string> m_kSurnameList = new List<string>();				//姓列表
	public List<string> m_kManNameList = new List<string>();				//名列表
	public List<string> m_kFemaleNameList = new List<string>();				//名列表
	
	public static SYSNameSystem Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new SYSNameSystem();
			ms_kInstance.Init();
		}

		return ms_kInstance;
	}
	/// <summary>
	/// 载入姓名表，初始化姓名列表。
	/// </summary>
	public void Init()
	{
		// Appends to the lists, so calling Init again after Instance adds every name a second
		// time. A row with an empty field is skipped for that list only.
		Dictionary<int, CSVName.Item> itemList = CSVName.Instance().m_kItems;
		if (itemList == null) return;
		foreach(KeyValuePair<int, CSVName.Item> kvp in itemList)
		{
			CSVName.Item item = kvp.Value;
			if (item == null) continue;

			//加入姓
			if (item.strSurname != string.Empty)
			{
				m_kSurnameList.Add(item.strSurname);
			}

			//加入男名
			if (item.strManName != string.Empty)
			{
				m_kManNameList.Add(item.strManName);
			}

			//加入女名
			if (item.strFemaleName != string.Empty)
			{
				m_kFemaleNameList.Add(item.strFemaleName);
			}
		}
	}

	///<summary>
	/// 随机生成名字：姓 + 名（日文、韩文无姓）
	/// </summary>
	public string GetRandomName(int iCharType)
	{
		string returnName = string.Empty;
		int randNum = 0;
		//日文没有姓
		switch (Singleton<SdkInterface>.Instance().Data.Language)
		{
			case RegionLanguage.Japanese:
				break;
			case RegionLanguage.Korean:
				break;
			default:
				//第一种情况 姓 + 名
				randNum = UnityEngine.Random.Range(0, m_kSurnameList.Count);
				returnName = returnName + m_kSurnameList[randNum];
				break;
		}

		// Types 2 and below draw a male given name, and any higher type draws a female one.
		if (2 >= iCharType)
		{
			randNum = UnityEngine.Random.Range(0, m_kManNameList.Count);
			returnName = returnName + m_kManNameList[randNum];
		}
		else
		{
			randNum = UnityEngine.Random.Range(0, m_kFemaleNameList.Count);
			returnName = returnName + m_kFemaleNameList[randNum];
		}

		return returnName;
	}

	/// <summary>
	/// 检查输入的名字是否合规
	/// </summary>
	public string OnCheckName(string strName)
	{
		//数据规范
		var name = strName.Trim();
		// A regex match means the name is rejected, so the pattern describes forbidden content.
		// The checks run in order on the trimmed name (pattern, minimum length, maximum length,
		// sensitive words), and the first one that fails supplies the returned message.
		Regex checkNameRegex = SYSInfoSystem.Instance().GetRegex();
		Match result = checkNameRegex.Match(name);
		if (result.Success)
		{
			return ConstString.InvalidName;
		}

		//字符范围的最小限制
		if (name.Length < SYSInfoSystem.Instance().GetNameLimit(0))
		{
			return UTF8String.m_kCharacterNameError[0];
		}
		if (name.Length > SYSInfoSystem.Instance().GetNameLimit(1))
		{
			return UTF8String.m_kCharacterNameError[1];
		}

        if (Singleton<SYSSensitiveWord>.Instance().CheckSensitiveWord(name))
        {
            return UTF8String.m_kCharacterNameError[2];
        }

		// An empty string means the name passed every check.
		return string.Empty;
	}
}
