/*
 * Parses a thirteen-column CSV text asset into Item records keyed by id. Each record mixes integer
 * fields (nStyle, nJuexingLevel, addWu, addZhi, addBing, addRetinue) with trimmed string fields
 * (three skill ids, nSkillIcon and two talent choices). The static _asset and IsLoaded must be set
 * before Instance() is first called, since the constructor runs InitCSV immediately and InitCSV
 * unloads the asset when it finishes. The text is either decrypted or XOR-decoded, then read line
 * by line, with every cell checked for presence before it is converted. Lookups then go through
 * GetItem, and each per-field getter reports a missing id with a false return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class CSVCardJuexingTalent
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVCardJuexingTalent";
	
	private static CSVCardJuexingTalent ms_kInstance = null;

	/// <summary>
	/// Populated once during construction and not changed by any code shown here. Callers read it
	/// directly or through the getters.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>(); 

	public static TextAsset _asset = null;
	public static bool IsLoaded = false;

	private CSVCardJuexingTalent()
	{
		InitCSV();
	}

	/// <summary>
	/// Creating the instance is what triggers parsing. If _asset was not ready, the cached instance
	/// keeps an empty table for the rest of the run.
	/// </summary>
	public static CSVCardJuexingTalent Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVCardJuexingTalent();
		}
		return ms_kInstance;
	}
	
	public Item GetItem(int nIndex)
	{
		Item kItem = null;
		if (m_kItems.TryGetValue(nIndex, out kItem))
		{
			return kItem;
		}
		return null;
	}

	void InitCSV()
	{
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCardJuexingTalent");
			return;
		}

		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string dataString;
		// The AES path is tried first. The XOR fallback below handles assets that
		// AESEncryptor.TryDecrypt does not accept.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out dataString))
		{
			char[] chars = _asset.text.ToCharArray();
			for (int i = 0; i < chars.Length; ++i) 
			{
				// Only 0xFF and NUL pass through unchanged. Every other char has its low eight
				// bits flipped, so 0x20 becomes 0xDF.
				if (chars[i] == 0xff || chars[i] == '\0') continue;
				chars[i] ^= (char)0xff;
			}
			dataString = new String(chars);
		}

		// The decoded string is turned back into UTF-8 bytes so that StreamReader can split it
		// into lines.
		var bytes = System.Text.Encoding.UTF8.GetBytes(dataString);
		MemoryStream stream=new MemoryStream(bytes);

		StreamReader streamReader = null;
		// Tracks the 1-based file line of the row being parsed, so the first data row after the
		// three header lines reports as 4.
		int iRowNumber = 0 + 4;
		int iColumn = 0;
		try
		{
			streamReader = new StreamReader(stream, System.Text.Encoding.UTF8);

			streamReader.ReadLine();
			streamReader.ReadLine();
	
			string szLineString = streamReader.ReadLine();
            string[] rows = CSVReader.SplitCsvLine(szLineString);
			// Rows are compared with this header width, so adding a column to the sheet also needs
			// a matching parse step below.
			int iColumnNum = rows.Length;

			szLineString = streamReader.ReadLine();
			while (szLineString != null)
			{
                rows = CSVReader.SplitCsvLine(szLineString);
				// A row of the wrong width is logged but still parsed. It is dropped only if it
				// lacks one of the thirteen columns read below.
				if (rows.Length != iColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCardJuexingTalent: {1} != {2}", iRowNumber, rows.Length, iColumnNum));
				}

				Item kItem = new Item();
				iColumn = 1;
				// iColumn is set before each cell is read, so the catch block can report which
				// cell failed. For example, a bad addWu on the second data row logs "row:5 col:8".
				if (0 >= rows.Length) { Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCardJuexingTalent", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.id = Convert.ToInt32(rows[0]);
				iColumn = 2;
				if (1 >= rows.Length) { Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCardJuexingTalent", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nStyle = Convert.ToInt32(rows[1]);
				iColumn = 3;
				if (2 >= rows.Length) { Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCardJuexingTalent", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nJuexingLevel = Convert.ToInt32(rows[2]);
				iColumn = 4;
				if (3 >= rows.Length) { Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCardJuexingTalent", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				// String cells are trimmed, so " 1001 " is stored as "1001". Integer cells go
				// straight to Convert.ToInt32.
				kItem.nQiangSkillID = rows[3].Trim();
				iColumn = 5;
				if (4 >= rows.Length) { Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVCardJuexingTalent", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nGongSkillID = rows[4].Trim();
				iColumn = 6;
				if (5 >= rows.Length) { Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVCardJuexingTalent", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nQiSkillID = rows[5].Trim();
				iColumn = 7;
				if (6 >= rows.Length) { Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVCardJuexingTalent", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nSkillIcon = rows[6].Trim();
				iColumn = 8;
				if (7 >= rows.Length) { Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVCardJuexingTalent", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				// The four add* columns must be integers. An empty cell throws, which stops the
				// whole load rather than just this row.
				kItem.addWu = Convert.ToInt32(rows[7]);
				iColumn = 9;
				if (8 >= rows.Length) { Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVCardJuexingTalent", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.addZhi = Convert.ToInt32(rows[8]);
				iColumn = 10;
				if (9 >= rows.Length) { Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVCardJuexingTalent", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.addBing = Convert.ToInt32(rows[9]);
				iColumn = 11;
				if (10 >= rows.Length) { Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVCardJuexingTalent", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.addRetinue = Convert.ToInt32(rows[10]);
				iColumn = 12;
				if (11 >= rows.Length) { Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVCardJuexingTalent", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nTalentChoice1 = rows[11].Trim();
				iColumn = 13;
				if (12 >= rows.Length) { Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVCardJuexingTalent", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				// Last column read. Any fields after the thirteenth are not read.
				kItem.nTalentChoice2 = rows[12].Trim();

				// The duplicate test runs only after all thirteen columns parse, so a duplicate id
				// with a bad cell still aborts the load.
				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVCardJuexingTalent, line {1}", kItem.id, iRowNumber));
					szLineString = streamReader.ReadLine();
					iRowNumber++;
					continue;
				}

				m_kItems.Add(kItem.id, kItem);

				szLineString = streamReader.ReadLine();
				iRowNumber++;
			}

			// Reached only when every line parsed without throwing. A partial table after an
			// exception still keeps the rows already added.
			streamReader.Close();
			streamReader.Dispose();
		}
		catch (Exception ex)
		{
			Debug.LogError("CSVCardJuexingTalent load failed");
			Debug.LogError(ex.Message);
			Debug.LogError(string.Format("Error in CSVCardJuexingTalent row:{0} col:{1} ", iRowNumber, iColumn));
			streamReader.Close();
			streamReader.Dispose();
		}
		finally
		{
			// Always unloads the asset, so the table cannot be rebuilt later from the same field.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	public bool GetId(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.id;
		return true;
	}

	public bool GetStyle(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nStyle;
		return true;
	}

	public bool GetJuexingLevel(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nJuexingLevel;
		return true;
	}

	/// <summary>
	/// On a miss the output is string.Empty, which looks the same as a blank cell. The bool return
	/// is the only way to tell the two apart.
	/// </summary>
	public bool GetQiangSkillID(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.nQiangSkillID;
		return true;
	}

	public bool GetGongSkillID(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.nGongSkillID;
		return true;
	}

	public bool GetQiSkillID(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.nQiSkillID;
		return true;
	}

	public bool GetSkillIcon(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.nSkillIcon;
		return true;
	}

	/// <summary>
	/// Integer getters give 0 on a miss. Because a stored cell can also be 0, check the return
	/// value.
	/// </summary>
	public bool GetAddWu(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.addWu;
		return true;
	}

	public bool GetAddZhi(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.addZhi;
		return true;
	}

	public bool GetAddBing(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.addBing;
		return true;
	}

	public bool GetAddRetinue(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.addRetinue;
		return true;
	}

	public bool GetTalentChoice1(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.nTalentChoice1;
		return true;
	}

	public bool GetTalentChoice2(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.nTalentChoice2;
		return true;
	}

	/// <summary>
	/// One parsed row. Despite the n prefix, the skill id, icon and talent choice fields hold
	/// strings.
	/// </summary>
	public class Item
	{
		public int id;
		public int nStyle;
		public int nJuexingLevel;
		public string nQiangSkillID;
		public string nGongSkillID;
		public string nQiSkillID;
		public string nSkillIcon;
		public int addWu;
		public int addZhi;
		public int addBing;
		public int addRetinue;
		public string nTalentChoice1;
		public string nTalentChoice2;
	}
}
