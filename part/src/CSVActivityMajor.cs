/*
 * Reads the activity table from a text asset into a dictionary of rows keyed by id, and offers one
 * lookup per column. Outside code must assign _asset and set IsLoaded before the first call to
 * Instance. The private constructor parses at once through InitCSV, and Instance keeps that object
 * for later calls. InitCSV turns the asset into text and skips three header lines. It splits each
 * later line with CSVReader.SplitCsvLine, fills an Item column by column, and adds the Item under
 * its id. Each typed getter goes through GetItem and returns false, with 0 or string.Empty, when
 * the id is absent.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
/// <summary>
///  该文件是CSV文件解释的框架，由代码模块自动生成，禁止手工修改
/// </summary>
public class CSVActivityMajor
{      
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVActivityMajor";
	/// <summary>
	/// Set once by Instance and not reset in this class, so if InitCSV returned early, the empty
	/// table it built is what every later caller sees.
	/// </summary>
	static CSVActivityMajor ms_kInstance = null;
	/// <summary>
	/// Must be assigned before Instance is first called. Once parsing starts, InitCSV's finally
	/// block unloads it and sets it to null, so the asset is parsed at most once.
	/// </summary>
	public static TextAsset _asset;
	/// <summary>
	/// InitCSV parses nothing unless this is true at the moment Instance first constructs the
	/// object.
	/// </summary>
	public static bool IsLoaded = false;

	/// <summary>
	/// One parsed row. An Item is stored only after all 14 columns were read, so every stored Item
	/// has all fields set, and its string fields are non-null and trimmed.
	/// </summary>
	public class Item
	{
		public int id;
		public int nType;
		public int nParam;
		public string sname;
		public int nSysLimit;
		public int njumpId;
		public string sactTexure;
		public string snametexure;
		public string sbgSprite;
		public string sactDesc;
		public string strRewardType1;
		public string strRewardType2;
		public string strRewardType3;
		public string sactRule;
	}

	/// <summary>
	/// Keyed by the first column. When an id repeats, the row read first stays.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	private CSVActivityMajor () 
	{
		InitCSV ();
	}

	static CSVActivityMajor () 
	{
	}
	/// <summary>
	/// Only the first call builds the object and runs the whole parse; later calls return that same
	/// object.
	/// </summary>
	public static CSVActivityMajor Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVActivityMajor();
		}
		return ms_kInstance;
	}
	/// <summary>
	/// Returns null for an id not in the table; every typed getter below relies on this to choose
	/// its false branch.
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
	/// <summary>
	/// Both guards return before the try block, so in those cases the asset is neither parsed nor
	/// unloaded.
	/// </summary>
	void InitCSV()
	{
		if (_asset == null) {
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVActivityMajor");
			return;
		}

		if (!IsLoaded) {
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string stringText = null;
		byte[] bytes = null;
		// Decryption of the raw bytes is tried first. Only when it fails is the asset's text
		// treated as byte-inverted.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out stringText)) {
			char[] temp_array = _asset.text.ToCharArray();
			for(int i = 0; i < temp_array.Length; i++) {
				// Characters 0 and 0xFF are left as they are; any other character is XORed with
				// 0xFF. For example, 0x41 becomes 0xBE, and applying the XOR again gives 0x41
				// back.
				if(temp_array[i] != 0xff && temp_array[i] != 0) {
					temp_array[i] ^= (char)0xff;
				}
			}
			stringText = new string(temp_array);
		}
		// The decoded text is encoded again as UTF-8 so a StreamReader can read it line by line.
		bytes = Encoding.UTF8.GetBytes (stringText);
		
		MemoryStream kFileStream = new MemoryStream(bytes);
		StreamReader reader = null;
		// nLine is the 1-based file line of the row being parsed. It starts at 4 because three
		// header lines come first. nColumn is the 1-based column being read. Both feed only the
		// log messages.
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
				// A mismatch is only logged. Parsing continues, and a short row is skipped at its
				// first missing column.
				if (kLineWords.Length != numleft)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVActivityMajor: {1} != {2}",
					                                              nLine, kLineWords.Length, numleft));
				}

				Item kItem = new Item();
				// nColumn is updated before each read, so an exception logged in the catch block
				// names the column that failed.
				nColumn = 1;
				// A missing column is logged and the row is skipped.
				if (0 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVActivityMajor", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				// Convert.ToInt32 throws on text that is not an integer, including an empty cell.
				// That exception leaves the loop for the catch block: rows already added stay in
				// the table, and all later rows are not read.
				kItem.id = Convert.ToInt32(kLineWords[0]);   //活动ID
				nColumn = 2;
				if (1 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVActivityMajor", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.nType = Convert.ToInt32(kLineWords[1]);   //活动类型
				nColumn = 3;
				if (2 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVActivityMajor", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.nParam = Convert.ToInt32(kLineWords[2]);   //优先级(值越低优先级越高，活动类型个数大于1是改字段生效)
				nColumn = 4;
				if (3 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVActivityMajor", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				// String cells are trimmed, so surrounding spaces in the file do not reach
				// callers.
				kItem.sname = kLineWords[3].Trim();   //活动名称
				nColumn = 5;
				if (4 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVActivityMajor", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.nSysLimit = Convert.ToInt32(kLineWords[4]);   //系统最低开启等级
				nColumn = 6;
				if (5 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVActivityMajor", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.njumpId = Convert.ToInt32(kLineWords[5]);   //跳转ID
				nColumn = 7;
				if (6 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVActivityMajor", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.sactTexure = kLineWords[6].Trim();   //切页活动大图
				nColumn = 8;
				if (7 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVActivityMajor", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.snametexure = kLineWords[7].Trim();   //切页活动名称图(标题)
				nColumn = 9;
				if (8 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVActivityMajor", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.sbgSprite = kLineWords[8].Trim();   //污渍图
				nColumn = 10;
				if (9 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVActivityMajor", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.sactDesc = kLineWords[9].Trim();   //活动描述
				nColumn = 11;
				if (10 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVActivityMajor", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.strRewardType1 = kLineWords[10].Trim();   //奖励1(类型)
				nColumn = 12;
				if (11 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVActivityMajor", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.strRewardType2 = kLineWords[11].Trim();   //奖励2(类型)
				nColumn = 13;
				if (12 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVActivityMajor", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.strRewardType3 = kLineWords[12].Trim();   //奖励3(类型)
				nColumn = 14;
				if (13 >= kLineWords.Length)
				{
					Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVActivityMajor", nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				kItem.sactRule = kLineWords[13].Trim();   //活动规则
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVActivityMajor, line {1}",
						                                              kItem.id, nLine));
					sLine = reader.ReadLine();
					nLine++;
					continue;
				}
				// The ContainsKey check above means Add cannot throw for a repeated id here.
				m_kItems.Add(kItem.id, kItem);
				// 读取下一行
				sLine = reader.ReadLine();
				nLine++;
			}
			// On the normal path the reader is closed once the end of the text is reached.
			reader.Close();
			reader.Dispose();
		} catch (Exception e) {
			// The row and column in the log come from nLine and nColumn as they stood when the
			// exception was thrown.
			Debug.LogError("CSVActivityMajor load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVActivityMajor row:{0} col:{1} ", nLine, nColumn));
			reader.Close();
			reader.Dispose();
		} finally {
			// This runs after both success and failure, which is what keeps the parse from being
			// repeated.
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

		// This value is the key that was looked up, so a true result only confirms the id exists.
		nValue = kItem.id;
		return true;
	}

	/// <summary>
	/// This is an overload with a different signature from object.GetType(), so calling GetType()
	/// with no arguments still returns the runtime System.Type.
	/// </summary>
	public bool GetType(int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nType;
		return true;
	}

	public bool GetParam(int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nParam;
		return true;
	}

	/// <summary>
	/// When the id is missing, the fallback is string.Empty rather than null.
	/// </summary>
	public bool GetName(int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.sname;
		return true;
	}

	public bool GetSysLimit(int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nSysLimit;
		return true;
	}

	/// <summary>
	/// It returns the integer from the sixth column as it was parsed.
	/// </summary>
	public bool GetjumpId(int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.njumpId;
		return true;
	}

	public bool GetActTexure(int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.sactTexure;
		return true;
	}

	public bool GetNametexure(int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.snametexure;
		return true;
	}

	public bool GetBgSprite(int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.sbgSprite;
		return true;
	}

	public bool GetActDesc(int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.sactDesc;
		return true;
	}

	/// <summary>
	/// The three reward getters return the trimmed text of columns 11, 12 and 13 without further
	/// parsing.
	/// </summary>
	public bool GetRewardType1(int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strRewardType1;
		return true;
	}

	public bool GetRewardType2(int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strRewardType2;
		return true;
	}

	public bool GetRewardType3(int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strRewardType3;
		return true;
	}

	/// <summary>
	/// This is the last column of a row; a row shorter than 14 columns is never stored, so for a
	/// known id this getter has a value.
	/// </summary>
	public bool GetActRule(int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.sactRule;
		return true;
	}

}
