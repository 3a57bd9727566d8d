/*
 * Builds a lookup table of configuration rows keyed by integer id from a CSV text asset, and
 * creates it once on the first call to Instance(). Outside code must assign the static _asset and
 * set IsLoaded before that first call, because the private constructor runs InitCSV right away and
 * the cached instance is never rebuilt. InitCSV decodes the asset's text, reads two lines it
 * ignores, takes the column count from the third, and turns each later line into an Item of 26
 * fields stored in m_kItems. The asset is unloaded once parsing starts. The Get methods read
 * single fields of a row by id.
 */
using System.Collections.Generic;
using UnityEngine;

public class CSVArenaConf
{
	/// <summary>
	/// Lazy singleton. If this is called while _asset is null or IsLoaded is false, InitCSV only
	/// logs, and the empty instance stays cached for the rest of the run, so later calls return no
	/// rows.
	/// </summary>
	public static CSVArenaConf Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVArenaConf();
		}

		return ms_kInstance;
	}

	/// <summary>
	/// Returns null for an id that has no row. That includes ids of rows dropped as duplicates or
	/// as too short, and every id when loading failed.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item kEntry;
		if (m_kItems.TryGetValue(nIndex, out kEntry))
			return kEntry;
		return null;
	}
	
	/// <summary>
	/// Fills m_kItems from _asset. It is called only from the constructor, so it runs at most once
	/// for each instance.
	/// </summary>
	private void InitCSV()
	{
		// A null asset is logged and the table is left empty.
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVArenaConf");
			return;
		}

		// An early return here or above happens before the try block, so the finally that unloads
		// the asset does not run and _asset stays assigned.
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		// If TryDecrypt reports failure, the asset's text is decoded with the character loop below
		// instead.
		string strText = null;
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out strText))
		{
			char[] chrArrayCopy = _asset.text.ToCharArray();
			for (int i = 0; i < chrArrayCopy.Length; i++)
			{
				char uCurChar = chrArrayCopy[i];
				// Characters equal to 0xFF or 0x00 are kept, and every other character has its low
				// 8 bits flipped. For example, 0x41 becomes 0xBE and 0x0141 becomes 0x01BE, while
				// the upper bits of a 16-bit char stay as they are.
				if (uCurChar != 0xFF && uCurChar != 0x00)
				{
					chrArrayCopy[i] ^= (char)0xFF;
				}
			}

			strText = new string(chrArrayCopy);
		}

		// The decoded string is turned back into UTF-8 bytes so that a StreamReader can hand it
		// out line by line from memory.
		byte[] bytesText = System.Text.Encoding.UTF8.GetBytes(strText);
		System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(bytesText);
		System.IO.StreamReader streamReader = null;
		// Read the file and parse every item
		int r = 3 + 1;
		// c is the 1-based column being parsed. It is reported with r if an exception ends the
		// load.
		int c = 0;
		// All rows are parsed inside one try block, so a single row that throws leaves the table
		// partly filled with the rows that came before it.
		try
		{
			streamReader = new System.IO.StreamReader(memoryStream, System.Text.Encoding.UTF8);
			// The first two lines are read and discarded. Their contents are never used.
			streamReader.ReadLine();
			streamReader.ReadLine();
			string strLine = streamReader.ReadLine();
			string[] strArray = CSVReader.SplitCsvLine(strLine);
			// Every data row's width is compared against the number of cells in the third line.
			int nColumnNum = strArray.Length;
			strLine = streamReader.ReadLine();
			while (strLine != null)
			{
				strArray = CSVReader.SplitCsvLine(strLine);
				// A width mismatch is only logged, and the row is still parsed. A shorter row is
				// then skipped at its first missing index.
				if (strArray.Length != nColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVArenaConf: {1} != {2}", 
								  r, strArray.Length, nColumnNum));
				}

				// A fresh Item is filled field by field. It only reaches m_kItems if all 26
				// columns parse and its id is new.
				Item kEntry = new Item();
				c = 1;
				// A missing column is logged and the row is skipped. Numeric fields use
				// Convert.ToInt32, which throws on text that is not a number or does not fit in an
				// int.
				if (0 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				// Column 1 is the key. A value such as 7 becomes kEntry.id = 7, and it is checked
				// against existing keys only after the whole row has parsed.
				kEntry.id = System.Convert.ToInt32(strArray[0]);
				c = 2;
				if (1 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				// String columns are stored trimmed and are not checked further. Numeric columns
				// are passed to Convert.ToInt32 without trimming.
				kEntry.strStartTime = strArray[1].Trim();
				c = 3;
				if (2 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nRefreshRecover = System.Convert.ToInt32(strArray[2]);
				c = 4;
				if (3 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nRefreshCost = System.Convert.ToInt32(strArray[3]);
				c = 5;
				if (4 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nMatchZhanli = System.Convert.ToInt32(strArray[4]);
				c = 6;
				if (5 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nMaxTargetZhanli = System.Convert.ToInt32(strArray[5]);
				c = 7;
				if (6 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nStrongBuffProb = System.Convert.ToInt32(strArray[6]);
				c = 8;
				if (7 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nStrongBuff = System.Convert.ToInt32(strArray[7]);
				c = 9;
				if (8 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nRevengeBuff = System.Convert.ToInt32(strArray[8]);
				c = 10;
				if (9 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				// Columns 10 to 12 are kept as raw trimmed text. Their inner format is left to
				// whoever reads them.
				kEntry.strRewardBuffProb = strArray[9].Trim();
				c = 11;
				if (10 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.strRewardPointProb = strArray[10].Trim();
				c = 12;
				if (11 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.strDailyRewardPoint = strArray[11].Trim();
				c = 13;
				if (12 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nBuyChanceCount = System.Convert.ToInt32(strArray[12]);
				c = 14;
				if (13 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nMaxAutoRefreshCount = System.Convert.ToInt32(strArray[13]);
				c = 15;
				if (14 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nNormalLowScorePercent = System.Convert.ToInt32(strArray[14]);
				c = 16;
				if (15 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nNormalHighScorePercent = System.Convert.ToInt32(strArray[15]);
				c = 17;
				if (16 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nNormalLowScoreFix = System.Convert.ToInt32(strArray[16]);
				c = 18;
				if (17 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nNormalHighScoreFix = System.Convert.ToInt32(strArray[17]);
				c = 19;
				if (18 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 19 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nPowerLowScorePercent = System.Convert.ToInt32(strArray[18]);
				c = 20;
				if (19 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 20 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nPowerHighScorePercent = System.Convert.ToInt32(strArray[19]);
				c = 21;
				if (20 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 21 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nPowerLowScoreFix = System.Convert.ToInt32(strArray[20]);
				c = 22;
				if (21 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 22 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nPowerHighScoreFix = System.Convert.ToInt32(strArray[21]);
				c = 23;
				if (22 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 23 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nNormalLowSafe = System.Convert.ToInt32(strArray[22]);
				c = 24;
				if (23 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 24 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nNormalHighSafe = System.Convert.ToInt32(strArray[23]);
				c = 25;
				if (24 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 25 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				kEntry.nPowerLowSafe = System.Convert.ToInt32(strArray[24]);
				c = 26;
				if (25 >= strArray.Length)
				{
					Debug.LogError(string.Format("Column is less than 26 in Line {0} CSVArenaConf", r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				// This is the last column read. Any cells beyond index 25 in a wider row are
				// ignored once the width mismatch has been logged.
				kEntry.nPowerHighSafe = System.Convert.ToInt32(strArray[25]);

				// id part
				if (m_kItems.ContainsKey(kEntry.id))
				{
					// If an id repeats, the first row with that id is kept and each later row with
					// it is logged and dropped.
					Debug.LogError(string.Format("The id {0} is duplicated in CSVArenaConf, line {1}", 
					               kEntry.id, r));
					strLine = streamReader.ReadLine();
					r++;
					continue;
				}
				// Rows are stored only here, in file order. Nothing else adds to m_kItems in this
				// class.
				m_kItems.Add(kEntry.id, kEntry);

				// read next item
				strLine = streamReader.ReadLine();
				r++;
			}

			// On success the reader is closed explicitly. Because the reader is built over
			// memoryStream, closing it also releases the in-memory buffer.
			streamReader.Close();
			streamReader.Dispose();
		}
		catch (System.Exception e)
		{
			// A parse exception, such as text in a numeric column or a number outside int range,
			// stops the whole load. The rows stored before it stay in m_kItems.
			Debug.LogError("CSVArenaConf load failed");
			Debug.LogError(e.Message);
			// The row and column in this message use the same 1-based numbering as r and c. For
			// example, a bad value in column 3 of the first data row logs row:4 col:3.
			Debug.LogError(string.Format("Error in CSVArenaConf row:{0} col:{1} ", r, c));

			streamReader.Close();
			streamReader.Dispose();
		}
		finally
		{
			// The asset is released whether parsing succeeded or threw. _asset is then cleared, so
			// the text cannot be read again through this field.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// Being private, the constructor can only run through Instance(), which creates the table
	/// once.
	/// </summary>
	private CSVArenaConf()
	{
		InitCSV();
	}

	/// <summary>
	/// Public and mutable, so callers can add or remove rows after loading. Every Get method reads
	/// whatever the dictionary holds at that moment.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	/// <summary>
	/// Holds the single instance once Instance() has built it. It is never reset.
	/// </summary>
	private static CSVArenaConf ms_kInstance = null;

	/// <summary>
	/// One parsed data row. The fields follow the CSV's column order from column 1 (id) to column
	/// 26 (nPowerHighSafe).
	/// </summary>
	public class Item
	{
		public int id;
		public string strStartTime;
		public int nRefreshRecover;
		public int nRefreshCost;
		public int nMatchZhanli;
		public int nMaxTargetZhanli;
		public int nStrongBuffProb;
		public int nStrongBuff;
		public int nRevengeBuff;
		public string strRewardBuffProb;
		public string strRewardPointProb;
		public string strDailyRewardPoint;
		public int nBuyChanceCount;
		public int nMaxAutoRefreshCount;
		public int nNormalLowScorePercent;
		public int nNormalHighScorePercent;
		public int nNormalLowScoreFix;
		public int nNormalHighScoreFix;
		public int nPowerLowScorePercent;
		public int nPowerHighScorePercent;
		public int nPowerLowScoreFix;
		public int nPowerHighScoreFix;
		public int nNormalLowSafe;
		public int nNormalHighSafe;
		public int nPowerLowSafe;
		public int nPowerHighSafe;
	}

	/// <summary>
	/// These constants are not read anywhere in this class.
	/// </summary>
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVArenaConf";
	/// <summary>
	/// Set from outside before the first Instance() call. InitCSV sets it back to null after
	/// parsing.
	/// </summary>
	public static TextAsset _asset = null;
	/// <summary>
	/// InitCSV requires this flag to be true, and it never resets it.
	/// </summary>
	public static bool IsLoaded = false;

	/// <summary>
	/// Returns the key it was given when the row exists. A missing row gives false and 0, so
	/// callers must check the bool rather than treat 0 as data.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.id;
		return true;
	}

	/// <summary>
	/// A missing row gives false with string.Empty. A present row with an empty cell can also give
	/// an empty string, but the result is then true.
	/// </summary>
	public bool GetStartTime(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = item.strStartTime;
		return true;
	}

	public bool GetRefreshRecover(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nRefreshRecover;
		return true;
	}

	public bool GetRefreshCost(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nRefreshCost;
		return true;
	}

	public bool GetMatchZhanli(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nMatchZhanli;
		return true;
	}

	public bool GetMaxTargetZhanli(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nMaxTargetZhanli;
		return true;
	}

	public bool GetStrongBuffProb(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nStrongBuffProb;
		return true;
	}

	public bool GetStrongBuff(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nStrongBuff;
		return true;
	}

	public bool GetRevengeBuff(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nRevengeBuff;
		return true;
	}

	/// <summary>
	/// The string getters all follow the same pattern. They return the trimmed cell text as it was
	/// stored and never parse it.
	/// </summary>
	public bool GetRewardBuffProb(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = item.strRewardBuffProb;
		return true;
	}

	public bool GetRewardPointProb(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = item.strRewardPointProb;
		return true;
	}

	public bool GetDailyRewardPoint(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = item.strDailyRewardPoint;
		return true;
	}

	public bool GetBuyChanceCount(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nBuyChanceCount;
		return true;
	}

	public bool GetMaxAutoRefreshCount(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nMaxAutoRefreshCount;
		return true;
	}

	public bool GetNormalLowScorePercent(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nNormalLowScorePercent;
		return true;
	}

	public bool GetNormalHighScorePercent(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nNormalHighScorePercent;
		return true;
	}

	public bool GetNormalLowScoreFix(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nNormalLowScoreFix;
		return true;
	}

	public bool GetNormalHighScoreFix(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nNormalHighScoreFix;
		return true;
	}

	public bool GetPowerLowScorePercent(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nPowerLowScorePercent;
		return true;
	}

	public bool GetPowerHighScorePercent(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nPowerHighScorePercent;
		return true;
	}

	public bool GetPowerLowScoreFix(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nPowerLowScoreFix;
		return true;
	}

	public bool GetPowerHighScoreFix(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nPowerHighScoreFix;
		return true;
	}

	public bool GetNormalLowSafe(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nNormalLowSafe;
		return true;
	}

	public bool GetNormalHighSafe(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nNormalHighSafe;
		return true;
	}

	public bool GetPowerLowSafe(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nPowerLowSafe;
		return true;
	}

	/// <summary>
	/// The int getters, this last one included, return false and 0 for an unknown id. A stored
	/// value of 0 returns true.
	/// </summary>
	public bool GetPowerHighSafe(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}

		nValue = item.nPowerHighSafe;
		return true;
	}
}
