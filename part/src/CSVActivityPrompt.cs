/*
 * Loads the prompt table from a text asset into a dictionary keyed by id, holding a title and a
 * text for each row. _asset and IsLoaded must be set before the first Instance call, because
 * construction parses at once and the object is kept. The asset is decrypted or byte-inverted,
 * three header lines are skipped, each later line is split into an Item, and the Item is stored
 * under its id. The getters return false with 0 or string.Empty for an unknown id.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
/// <summary>
///  该文件是CSV文件解释的框架，由代码模块自动生成，禁止手工修改
/// </summary>
public class CSVActivityPrompt
{      
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVActivityPrompt";
	/// <summary>
	/// Set once by Instance; if InitCSV returned early, the table stays empty for every later
	/// caller.
	/// </summary>
	static CSVActivityPrompt ms_kInstance = null;
	/// <summary>
	/// Cleared in InitCSV's finally block once parsing starts, so the asset is parsed at most once.
	/// </summary>
	public static TextAsset _asset;
	public static bool IsLoaded = false;

	/// <summary>
	/// Stored only after all three columns were read, so both strings are non-null and trimmed.
	/// </summary>
	public class Item
	{
		public int id;
		public string strMsgTitle;
		public string strMsgText;
	}

	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	private CSVActivityPrompt () 
	{
		InitCSV ();
	}

	static CSVActivityPrompt () 
	{
	}
	public static CSVActivityPrompt Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVActivityPrompt();
		}
		return ms_kInstance;
	}
	/// <summary>
	/// Returns null for an unknown id; the typed getters check for that null.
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
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVActivityPrompt");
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
				// Characters 0 and 0xFF stay unchanged; any other character is XORed with 0xFF, so
				// 0x20 becomes 0xDF.
				if(temp_array[i] != 0xff && temp_array[i] != 0) {
					temp_array[i] ^= (char)0xff;
				}
			}
			stringText = new string(temp_array);
		}
		bytes = Encoding.UTF8.GetBytes (stringText);
		
		MemoryStream kFileStream = new MemoryStream(bytes);
		StreamReader reader = null;
		// nLine starts at 4, the first data line after three header lines. nColumn is the 1-based
		// column being read; both appear only in logs.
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
			// The width of the type row is the expected width of every data row.
			int numleft = kLineWords.Length;
			// 从第四行开始，是真正的属性定义
			sLine = reader.ReadLine();
			
			while (sLine != null)
			{
				// 检查一下行数对不对，必须和定义的属性数相等
				kLineWords = CSVReader.SplitCsvLine(sLine);
				// A column-count mismatch is only logged. A short row is skipped at its first
				// missing column.
				if (kLineWords.Length != numleft)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVActivityPrompt: {1} != {2}",
					                                              nLine, kLineWords.Length, numleft));
				}

				Item kItem = new Item();
				nColumn = 1;
				if (0 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVActivityPrompt", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				// A non-integer id throws, which ends the loop. Rows already added are kept, and
				// later rows are not read.
				kItem.id = Convert.ToInt32(kLineWords[0]);   //编号
				nColumn = 2;
				if (1 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVActivityPrompt", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.strMsgTitle = kLineWords[1].Trim();   //引导页标题
				nColumn = 3;
				if (2 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVActivityPrompt", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.strMsgText = kLineWords[2].Trim();   //引导页文本
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVActivityPrompt, line {1}",
						                                              kItem.id, nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				// The ContainsKey check above means Add cannot throw for a repeated id.
				m_kItems.Add(kItem.id, kItem);
				// 读取下一行
				sLine = reader.ReadLine();
				nLine++;
			}
			reader.Close();
			reader.Dispose();
		} catch (Exception e) {
			Debug.LogError("CSVActivityPrompt load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVActivityPrompt row:{0} col:{1} ", nLine, nColumn));
			reader.Close();
			reader.Dispose();
		} finally {
			// Runs on success and on failure alike.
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

		// This value is the key that was looked up, so true only confirms presence.
		nValue = kItem.id;
		return true;
	}

	public bool GetMsgTitle(int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strMsgTitle;
		return true;
	}

	/// <summary>
	/// It returns the third column, trimmed, or string.Empty when the id is absent.
	/// </summary>
	public bool GetMsgText(int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strMsgText;
		return true;
	}

}
