/*
 * Reads a seven-column table into m_kItems the first time Instance() is called, then answers
 * per-field lookups by id. The first five columns are parsed as integers; the last two are kept as
 * strings trimmed of surrounding whitespace. InitCSV depends on _asset and IsLoaded being set
 * first. It decodes the asset text, skips three header lines, turns each later line into an Item
 * and unloads the asset when done. Short rows and repeated ids are logged and skipped, while a
 * parse exception ends the load with the rows read so far kept.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;

public class CSVAdventure
{
    public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVAdventure";
	private static CSVAdventure ms_kInstance = null;
	/// <summary>
	/// Set from outside before the first Instance() call. After the parse is attempted, the finally
	/// block in InitCSV nulls it.
	/// </summary>
	public static TextAsset _asset = null;         // CsvManager用于存保持编辑器导出的资源引用
	public static bool IsLoaded = false;
	public class Item                              //导出表的行结构类型
	{
		public int      id;
		public int      nTriggerType;
		public int      nTriggerValue;
		public int      nSize;
		public int      nSizeID;
		public string      strTitle;
		public string      strText;
	};

	
	/// <summary>
	/// Contains every row that parsed all seven columns and had a new id, including rows added
	/// before any exception.
	/// </summary>
	public Dictionary<int,Item> m_kItems = new Dictionary<int,Item>();  //行索引,可查到该行的字段信息

    	private CSVAdventure()
	{
		InitCSV();
	}
	/// <summary>
	/// The instance is built, and the table parsed, only on the first call. A failed load is not
	/// retried, because nothing here clears ms_kInstance.
	/// </summary>
	public static CSVAdventure Instance()
	{

            if(ms_kInstance == null)
					{
						ms_kInstance = new CSVAdventure();
					}

            return ms_kInstance;
	}

	/// <summary>
	/// Returns null on a miss. The accessors below turn that into a false return with a default
	/// value.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item pkValue;
		if(m_kItems.TryGetValue(nIndex, out pkValue))
		{
			return pkValue;
		}
		return null;
	}

	private void InitCSV()	//  读入配置表，存放在m_kItems中
	{
		// A null asset is logged and the table is left empty.
		if(_asset == null)
		{
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVAdventure");
            return;
		}
		// This return happens before the try, so the finally block is skipped and _asset is left
		// assigned.
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string strAsset = null;
		// If TryDecrypt returns false, every char except 255 and '\0' in the raw text is XORed
		// with 255. For example, 0x61 becomes 0x9E.
		if (! AESEncryptor.TryDecrypt(_asset.bytes, out strAsset))
		{
			char[] charAsset = _asset.text.ToCharArray();
			for (int i = 0; i < charAsset.Length; ++ i)
			{
				if (            charAsset[i] == 255			// AES block padded
				    ||         charAsset [i] == '\0')		// UTF8 might include \0 tail
				{
					continue;
				}
				charAsset[i] = (char)(charAsset[i] ^ 255);
			}


			strAsset = new string(charAsset);
		}

		// The string goes back to UTF-8 bytes only so that a StreamReader can read it one line at
		// a time.
		byte[] arryText = System.Text.Encoding.UTF8.GetBytes(strAsset);
		System.IO.MemoryStream sm = new System.IO.MemoryStream(arryText);
		System.IO.StreamReader sr = null;
		// nRowNum is the 1-based line of the current row, starting at 4 after the three headers.
		// nColNum is the 1-based column in progress.
		int nRowNum = 4;
		int nColNum = 0;
		try
		{
			sr = new System.IO.StreamReader(sm, System.Text.Encoding.UTF8);
			string strLineInfo = sr.ReadLine();	// 第一行注释列
			strLineInfo = sr.ReadLine();			// 第二行列英文描述
			// Line 3 gives the expected column count, 7 for this layout. Mismatching rows are only
			// logged here; a short one is skipped below.
			strLineInfo = sr.ReadLine();			// 第三行数量
			string[] arrInfo = CSVReader.SplitCsvLine(strLineInfo);		// 分析第三行
			int nColumnNum = arrInfo.Length;												// 总列数
			strLineInfo = sr.ReadLine();			// 读取第4行，也就是从此行起的内容是需要导出的
			while (strLineInfo != null)
			{
				arrInfo = CSVReader.SplitCsvLine(strLineInfo);
				// Rows with extra cells still load, using only the first seven.
				if (arrInfo.Length != nColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVAdventure: {1} != {2}",nRowNum,arrInfo.Length,nColumnNum));
				}
				Item pkItem = new Item();									// 新建对象用于存储一行
				
				
				nColNum = 1;
				// A missing column is logged and the row is skipped. The catch reports nColNum as
				// the failing column.
				if(0 >= arrInfo.Length)
				{
					Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVAdventure",1,nRowNum));
					strLineInfo = sr.ReadLine();
					++nRowNum;
					continue;
				}
				// Convert.ToInt32 throws on an empty or non-integer cell. Control then goes to the
				// catch and stops reading, though earlier rows remain stored.
				pkItem.id       = Convert.ToInt32(arrInfo[0]);
				
				
				nColNum = 2;
				if(1 >= arrInfo.Length)
				{
					Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVAdventure",2,nRowNum));
					strLineInfo = sr.ReadLine();
					++nRowNum;
					continue;
				}
				pkItem.nTriggerType       = Convert.ToInt32(arrInfo[1]);
				
				
				nColNum = 3;
				if(2 >= arrInfo.Length)
				{
					Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVAdventure",3,nRowNum));
					strLineInfo = sr.ReadLine();
					++nRowNum;
					continue;
				}
				pkItem.nTriggerValue       = Convert.ToInt32(arrInfo[2]);
				
				
				nColNum = 4;
				if(3 >= arrInfo.Length)
				{
					Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVAdventure",4,nRowNum));
					strLineInfo = sr.ReadLine();
					++nRowNum;
					continue;
				}
				pkItem.nSize       = Convert.ToInt32(arrInfo[3]);
				
				
				nColNum = 5;
				if(4 >= arrInfo.Length)
				{
					Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVAdventure",5,nRowNum));
					strLineInfo = sr.ReadLine();
					++nRowNum;
					continue;
				}
				pkItem.nSizeID       = Convert.ToInt32(arrInfo[4]);
				
				
				nColNum = 6;
				if(5 >= arrInfo.Length)
				{
					Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVAdventure",6,nRowNum));
					strLineInfo = sr.ReadLine();
					++nRowNum;
					continue;
				}
				// Text cells cannot fail to parse. Trim drops leading and trailing whitespace, so
				// a cell of " Hi " is stored as "Hi".
				pkItem.strTitle = arrInfo[5].Trim();
				
				
				// A six-cell row passes every earlier check and fills strTitle, then fails here.
				// It is dropped whole, without a partial Item.
				nColNum = 7;
				if(6 >= arrInfo.Length)
				{
					Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVAdventure",7,nRowNum));
					strLineInfo = sr.ReadLine();
					++nRowNum;
					continue;
				}
				pkItem.strText = arrInfo[6].Trim();
				
				
				
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(pkItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVAdventure, line {1}",pkItem.id,nRowNum));
					strLineInfo = sr.ReadLine();
					++nRowNum;
					continue;
				}
				// Because the duplicate test runs after all seven cells are parsed, a repeated id
				// with a bad integer cell throws before it can be skipped.
				m_kItems.Add(pkItem.id, pkItem);
				strLineInfo = sr.ReadLine();
				++nRowNum;
			}
			sr.Close();
			sr.Dispose();
		}
		catch (Exception e)
		{
			Debug.LogError("CSVAdventure load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVAdventure row:{0} col:{1} ", nRowNum,nColNum));
			sr.Close();
			sr.Dispose();
		}

		finally
		{
			// Runs after a finished loop and after the catch, unloading the asset and clearing the
			// static reference.
			UnityEngine.Resources.UnloadAsset(_asset);
			_asset = null;
		}

	}

	/// <summary>
	/// Each accessor looks the row up through GetItem. A miss writes a default value and returns
	/// false; a hit copies one field and returns true.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.id;
		return true;
	}
	public bool GetTriggerType(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nTriggerType;
		return true;
	}
	public bool GetTriggerValue(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nTriggerValue;
		return true;
	}
	public bool GetSize(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nSize;
		return true;
	}
	public bool GetSizeID(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nSizeID;
		return true;
	}
	/// <summary>
	/// On a miss the string accessors return string.Empty, not null. A present row can also hold an
	/// empty trimmed cell, so only the bool result tells the two cases apart.
	/// </summary>
	public bool GetTitle(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strTitle;
		return true;
	}
	public bool GetText(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strText;
		return true;
	}

}
