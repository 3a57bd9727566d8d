/*
 * Loads the prompt-card table from a text asset into a dictionary keyed by id, holding an activity
 * type, a title, a text and a texture name for each row. Outside code must set _asset and IsLoaded
 * before the first Instance call, because the private constructor parses immediately and Instance
 * keeps that object. InitCSV decrypts the asset, or inverts its characters when decryption fails.
 * It then skips three header lines, splits each later line, and stores a complete Item under its
 * id. Each getter looks the id up through GetItem and returns false with 0 or string.Empty when
 * the id is missing.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
/// <summary>
///  该文件是CSV文件解释的框架，由代码模块自动生成，禁止手工修改
/// </summary>
public class CSVActivityPromptCard
{      
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVActivityPromptCard";
	/// <summary>
	/// Created by the first Instance call and kept; an early return in InitCSV leaves it holding an
	/// empty table.
	/// </summary>
	static CSVActivityPromptCard ms_kInstance = null;
	/// <summary>
	/// InitCSV unloads it and sets it to null in its finally block once parsing starts.
	/// </summary>
	public static TextAsset _asset;
	/// <summary>
	/// If this is false when Instance first runs, nothing is parsed.
	/// </summary>
	public static bool IsLoaded = false;

	/// <summary>
	/// Added only after all five columns were read, so every stored field is set and the strings
	/// are trimmed.
	/// </summary>
	public class Item
	{
		public int id;
		public int nActivityType;
		public string strTitle;
		public string strText;
		public string strTexture;
	}

	/// <summary>
	/// The first row seen for an id wins; later rows with that id are logged and dropped.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	private CSVActivityPromptCard () 
	{
		InitCSV ();
	}

	static CSVActivityPromptCard () 
	{
	}
	public static CSVActivityPromptCard Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVActivityPromptCard();
		}
		return ms_kInstance;
	}
	public Item GetItem(int nIndex)
	{
		Item kItem = null;
		if (m_kItems.TryGetValue (nIndex, out kItem)) {
			return kItem;
		} else {
			return null;
		}
	}
	void InitCSV()
	{
		if (_asset == null) {
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVActivityPromptCard");
			return;
		}

		if (!IsLoaded) {
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string stringText = null;
		byte[] bytes = null;
		// When decryption fails, each character other than 0 and 0xFF is XORed with 0xFF. For
		// example, 0x31 becomes 0xCE, and a second XOR restores it.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out stringText)) {
			char[] temp_array = _asset.text.ToCharArray();
			for(int i = 0; i < temp_array.Length; i++) {
				if(temp_array[i] != 0xff && temp_array[i] != 0) {
					temp_array[i] ^= (char)0xff;
				}
			}
			stringText = new string(temp_array);
		}
		// The text is encoded back to UTF-8 bytes so StreamReader can read it line by line.
		bytes = Encoding.UTF8.GetBytes (stringText);
		
		MemoryStream kFileStream = new MemoryStream(bytes);
		StreamReader reader = null;
		// This is the 1-based file line of the current row, starting at 4 after the header lines;
		// it is used only in log text.
		int nLine = 4;
		int nColumn = 0;

		try {
			reader = new StreamReader (kFileStream, Encoding.UTF8);
			// 第一行是解释，不需要处理
			reader.ReadLine();
			// 第二行是标题，不需要处理
			reader.ReadLine();
			// 第三行是类型定义
			string sLine = reader.ReadLine();
			string[] kLineWords = CSVReader.SplitCsvLine(sLine);
			// The column count of the type row is the width each data row is checked against.
			int numleft = kLineWords.Length;
			// 从第四行开始，是真正的属性定义
			sLine = reader.ReadLine();
			
			while (sLine != null)
			{
				// 检查一下行数对不对，必须和定义的属性数相等
				kLineWords = CSVReader.SplitCsvLine(sLine);
				// A mismatch against the type row is only logged. A missing column is logged and
				// the row is skipped.
				if (kLineWords.Length != numleft)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVActivityPromptCard: {1} != {2}",
					                                              nLine, kLineWords.Length, numleft));
				}

				Item kItem = new Item();
				// Updated before each cell is read, so the catch block can report which column
				// threw.
				nColumn = 1;
				if (0 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVActivityPromptCard", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.id = Convert.ToInt32(kLineWords[0]);   //编号
				nColumn = 2;
				if (1 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVActivityPromptCard", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				// Like the id, this must parse as an integer; otherwise the exception ends the
				// loop, and rows after this one are not read.
				kItem.nActivityType = Convert.ToInt32(kLineWords[1]);   //活动类型
				nColumn = 3;
				if (2 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVActivityPromptCard", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.strTitle = kLineWords[2].Trim();   //引导页标题
				nColumn = 4;
				if (3 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVActivityPromptCard", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.strText = kLineWords[3].Trim();   //引导页文本
				nColumn = 5;
				if (4 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVActivityPromptCard", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.strTexture = kLineWords[4].Trim();   //引导页图片（固定）
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVActivityPromptCard, line {1}",
						                                              kItem.id, nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				// Add cannot throw for a repeated id because ContainsKey was checked just above.
				m_kItems.Add(kItem.id, kItem);
				// 读取下一行
				sLine = reader.ReadLine();
				nLine++;
			}
			reader.Close();
			reader.Dispose();
		} catch (Exception e) {
			Debug.LogError("CSVActivityPromptCard load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVActivityPromptCard row:{0} col:{1} ", nLine, nColumn));
			reader.Close();
			reader.Dispose();
		} finally {
			// Runs on success and failure alike, which limits parsing to one pass.
			Resources.UnloadAsset (_asset);
			_asset = null;
		}
	}
	
	// 属性读取
	public bool GetId(int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}

		// This is the key that was looked up; true only means it exists.
		nValue = kItem.id;
		return true;
	}

	public bool GetActivityType(int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nActivityType;
		return true;
	}

	public bool GetTitle(int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strTitle;
		return true;
	}

	public bool GetText(int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strText;
		return true;
	}

	/// <summary>
	/// Returns the trimmed fifth column, or string.Empty when the id is unknown.
	/// </summary>
	public bool GetTexture(int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strTexture;
		return true;
	}

}
