/*
 * Loads the rich prompt table from a text asset into a dictionary keyed by id, holding an activity
 * type, a text, a texture, a name and a head entry for each row. _asset and IsLoaded must be set
 * before Instance is first called. The private constructor runs InitCSV at once, and Instance
 * caches that object. InitCSV decrypts the asset, or inverts its characters, and skips three
 * header lines. It then reads each later line into an Item and stores the Item under its id. The
 * getters return false, with 0 or string.Empty, for an id that is not in the table.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
/// <summary>
///  该文件是CSV文件解释的框架，由代码模块自动生成，禁止手工修改
/// </summary>
public class CSVActivityPromptRich
{      
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVActivityPromptRich";
	/// <summary>
	/// Assigned once by Instance and not reset here, so an early return in InitCSV leaves an empty
	/// table.
	/// </summary>
	static CSVActivityPromptRich ms_kInstance = null;
	/// <summary>
	/// Unloaded and set to null by InitCSV's finally block once parsing starts, so the asset is
	/// parsed at most once.
	/// </summary>
	public static TextAsset _asset;
	/// <summary>
	/// Must be true when Instance first runs; otherwise InitCSV returns before parsing.
	/// </summary>
	public static bool IsLoaded = false;

	/// <summary>
	/// Stored only after all six columns were read, so each field of a stored Item is set, and the
	/// strings are trimmed and non-null.
	/// </summary>
	public class Item
	{
		public int id;
		public int nActivityType;
		public string strText;
		public string strTexture;
		public string strName;
		public string strHead;
	}

	/// <summary>
	/// Keyed by the first column; for a repeated id the earlier row stays.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	private CSVActivityPromptRich () 
	{
		InitCSV ();
	}

	static CSVActivityPromptRich () 
	{
	}
	public static CSVActivityPromptRich Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVActivityPromptRich();
		}
		return ms_kInstance;
	}
	/// <summary>
	/// Returns null when the id is absent, and the typed getters turn that null into a false
	/// result.
	/// </summary>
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
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVActivityPromptRich");
			return;
		}

		if (!IsLoaded) {
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string stringText = null;
		byte[] bytes = null;
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out stringText)) {
			char[] temp_array = _asset.text.ToCharArray();
			for(int i = 0; i < temp_array.Length; i++) {
				// Characters 0 and 0xFF are kept; any other character is XORed with 0xFF, so 0x7A
				// becomes 0x85, and the same XOR turns it back.
				if(temp_array[i] != 0xff && temp_array[i] != 0) {
					temp_array[i] ^= (char)0xff;
				}
			}
			stringText = new string(temp_array);
		}
		bytes = Encoding.UTF8.GetBytes (stringText);
		
		MemoryStream kFileStream = new MemoryStream(bytes);
		StreamReader reader = null;
		// nLine is the 1-based file line of the current row, starting at 4 after three header
		// lines. nColumn is the 1-based column being read. Both are used only in log messages.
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
			// The width of the type row is the expected width of each data row.
			int numleft = kLineWords.Length;
			// 从第四行开始，是真正的属性定义
			sLine = reader.ReadLine();
			
			while (sLine != null)
			{
				// 检查一下行数对不对，必须和定义的属性数相等
				kLineWords = CSVReader.SplitCsvLine(sLine);
				// Only logged. Parsing goes on, and a short row is skipped.
				if (kLineWords.Length != numleft)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVActivityPromptRich: {1} != {2}",
					                                              nLine, kLineWords.Length, numleft));
				}

				Item kItem = new Item();
				// Set before each cell, so an exception logged in catch points at the column that
				// failed.
				nColumn = 1;
				if (0 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVActivityPromptRich", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.id = Convert.ToInt32(kLineWords[0]);   //编号
				nColumn = 2;
				if (1 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVActivityPromptRich", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				// This cell must be an integer. A bad value throws, which ends the loop; rows
				// added before it are kept.
				kItem.nActivityType = Convert.ToInt32(kLineWords[1]);   //活动类型
				nColumn = 3;
				if (2 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVActivityPromptRich", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.strText = kLineWords[2].Trim();   //引导页文本
				nColumn = 4;
				if (3 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVActivityPromptRich", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.strTexture = kLineWords[3].Trim();   //引导页图片（固定）
				nColumn = 5;
				if (4 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVActivityPromptRich", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.strName = kLineWords[4].Trim();   //引导页名字
				nColumn = 6;
				if (5 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVActivityPromptRich", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.strHead = kLineWords[5].Trim();   //引导页头像
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVActivityPromptRich, line {1}",
						                                              kItem.id, nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				// The ContainsKey check above keeps Add from throwing on a repeated id.
				m_kItems.Add(kItem.id, kItem);
				// 读取下一行
				sLine = reader.ReadLine();
				nLine++;
			}
			reader.Close();
			reader.Dispose();
		} catch (Exception e) {
			Debug.LogError("CSVActivityPromptRich load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVActivityPromptRich row:{0} col:{1} ", nLine, nColumn));
			reader.Close();
			reader.Dispose();
		} finally {
			// Runs after both success and failure.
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

		// This value equals the id passed in; true only confirms that the row exists.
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

	public bool GetName(int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strName;
		return true;
	}

	/// <summary>
	/// Returns the trimmed sixth column, or string.Empty for an unknown id.
	/// </summary>
	public bool GetHead(int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strHead;
		return true;
	}

}
