/*
 * Loads a table of settings keyed by an integer id from a Unity text asset and serves it through a
 * single, lazily built instance. The first call to Instance() runs InitCSV, so the static _asset
 * and IsLoaded must be set before that call. InitCSV gets the text either through AESEncryptor or
 * by XOR-ing the raw text, then skips three header lines. It parses each later line into an Item
 * stored in m_kItems, and after the parse it unloads the asset and clears _asset. Each getter
 * finds an Item by id through GetItem and copies out one field, returning false with a default
 * value when the id has no row.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;

public class CSVTopTeamConf
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVTopTeamConf";
	/// <summary>
	/// Built at most once. If the first build finds no asset or IsLoaded is false, the empty
	/// instance is still kept and returned by every later call.
	/// </summary>
	private static CSVTopTeamConf ms_kInstance = null;
	/// <summary>
	/// Must be assigned before the first Instance() call. Once parsing starts, InitCSV unloads and
	/// clears it, so it serves a single load.
	/// </summary>
	public static UnityEngine.TextAsset _asset;
	/// <summary>
	/// Must be true at the first Instance() call, or InitCSV logs an error and leaves the table
	/// empty.
	/// </summary>
	public static bool IsLoaded = false;
	/// <summary>
	/// Highest index written into Item.nFinalWait: 4 - 1 = 3, which matches that array's length of
	/// 4.
	/// </summary>
	public static readonly int Max_nFinalWaitIndex = 4 - 1;
	/// <summary>
	/// Highest index written into Item.nExchangePrice: 3 - 1 = 2, which matches that array's length
	/// of 3.
	/// </summary>
	public static readonly int Max_nExchangePriceIndex = 3 - 1;
	/// <summary>
	/// Rows keyed by the first column. It is public, so other code can read or change the table
	/// directly.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	/// <summary>
	/// Private, so an instance can only come from Instance(), which loads the table as part of
	/// construction.
	/// </summary>
	private CSVTopTeamConf()
	{
		InitCSV();
	}

	public static CSVTopTeamConf Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVTopTeamConf();
		}
		return ms_kInstance;
	}

	/// <summary>
	/// Returns null instead of throwing for an unknown id. Every typed getter below relies on this
	/// to report a missing row.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item kItem;
		if (m_kItems.TryGetValue(nIndex, out kItem))
		{
			return kItem;
		}
		return null;
	}

	/// <summary>
	/// Runs once, from the constructor. A row that is too short or has a duplicate id is logged and
	/// skipped. Any exception, such as a non-numeric cell, ends the whole parse, and only the rows
	/// added before it stay in m_kItems.
	/// </summary>
	void InitCSV()
	{
		// A null asset is logged and the table is left empty.
		if (_asset == null)
		{
			UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVTopTeamConf");
			return;
		}
		if (!IsLoaded)
		{
			UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
		String strAssetBytesText = null;
		// If TryDecrypt rejects the bytes, the asset's text is used instead. In that text, each
		// char except 0 and 255 is XORed with 255, so a char of 65 becomes 190.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out strAssetBytesText))
		{
			char[] strAssetBytes = _asset.text.ToCharArray();
			for (int i = 0; i < strAssetBytes.Length; i++)
			{
				// Chars equal to 0 or 255 are left unchanged.
				if (strAssetBytes[i] == (char)255 || strAssetBytes[i] == (char)0)
				{
					continue;
				}
				strAssetBytes[i] ^= (char)255;
			}
			strAssetBytesText = new string(strAssetBytes);
		}

		// The text is turned back into UTF-8 bytes so that StreamReader can split it into lines.
		byte[] byteArray = Encoding.UTF8.GetBytes(strAssetBytesText);
		MemoryStream stream = new MemoryStream(byteArray);
		String strLine = null;
		StreamReader streamReader = null;
		// Line number used in error messages. It starts at 4 because three header lines come
		// before the first data line.
		int nRow = 4;
		// Last 1-based column reached, reported if an exception stops the parse.
		int nCol = 0;
		try
		{
			streamReader = new StreamReader(stream, Encoding.UTF8);
			// The first two header lines are read and discarded.
			streamReader.ReadLine();
			streamReader.ReadLine();
			// The third header line sets nLineSplitCount, the column count each data row is
			// compared against.
			strLine = streamReader.ReadLine();
			string[] strSplitLine = CSVReader.SplitCsvLine(strLine);
			int nLineSplitCount = strSplitLine.Length;
			strLine = streamReader.ReadLine();
			while (strLine != null)
			{
				strSplitLine = CSVReader.SplitCsvLine(strLine);
				// A mismatched column count is only logged; the row is still parsed, and a short
				// row is skipped at its first missing column.
				if(strSplitLine.Length != nLineSplitCount)
				{
					UnityEngine.Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVTopTeamConf: {1} != {2}", nRow, strSplitLine.Length, nLineSplitCount));
                }
				Item kItem = new Item();
				// nCol is set before each cell is read, so an exception message names the column
				// that failed.
				nCol = 1;
				// A short row takes the else branch, which logs it and skips the row.
				if (0 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVTopTeamConf", nRow));
					// Every skip path reads the next line and increments nRow before continue;
					// without that, the loop would process the same line again forever.
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				// Convert.ToInt32 throws on an empty or non-numeric cell, which aborts the whole
				// load through the catch below.
				kItem.id = Convert.ToInt32(strSplitLine[0]);
				nCol = 2;
				if (1 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.iMasterServerID = Convert.ToInt32(strSplitLine[1]);
				nCol = 3;
				if (2 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.iMasterServerTestID = Convert.ToInt32(strSplitLine[2]);
				nCol = 4;
				if (3 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.iIsTest = Convert.ToInt32(strSplitLine[3]);
				nCol = 5;
				if (4 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.nFetchTeamDuration = Convert.ToInt32(strSplitLine[4]);
				nCol = 6;
				if (5 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.nTrialWaitDuration = Convert.ToInt32(strSplitLine[5]);
				nCol = 7;
				if (6 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.nTrialPrepareDuration = Convert.ToInt32(strSplitLine[6]);
				nCol = 8;
				if (7 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				{ //Array
					// Cell holds up to four '|'-separated ints, e.g. "10|20|30" fills slots 0 to 2
					// and leaves slot 3 at 0. Extra values are ignored; an empty cell gives no
					// entries.
					String[] arrayreaderstringvalues = strSplitLine[7].Trim().Length == 0 ? new string[0] : strSplitLine[7].Trim().Split('|');
					// Stops at whichever comes first: four slots, or the number of values in the
					// cell.
					for (int arrayreaderindex = 0; arrayreaderindex <= Max_nFinalWaitIndex && arrayreaderindex < arrayreaderstringvalues.Length; ++arrayreaderindex)
					{
						kItem.nFinalWait[arrayreaderindex] = Convert.ToInt32(arrayreaderstringvalues[arrayreaderindex]);
					}
				}
				nCol = 9;
				if (8 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.nFinalPrepareDuration = Convert.ToInt32(strSplitLine[8]);
				nCol = 10;
				if (9 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.nRewardRate = Convert.ToInt32(strSplitLine[9]);
				nCol = 11;
				if (10 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.nBetRate1 = Convert.ToInt32(strSplitLine[10]);
				nCol = 12;
				if (11 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.nBetRate2 = Convert.ToInt32(strSplitLine[11]);
				nCol = 13;
				if (12 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.nBetRate3 = Convert.ToInt32(strSplitLine[12]);
				nCol = 14;
				if (13 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.nBetRate4 = Convert.ToInt32(strSplitLine[13]);
				nCol = 15;
				if (14 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.nExchangePowerLimit = Convert.ToInt32(strSplitLine[14]);
				nCol = 16;
				if (15 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.nExchangeType = Convert.ToInt32(strSplitLine[15]);
				nCol = 17;
				if (16 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				{ //Array
					// Follows the same rule as nFinalWait but with three slots. "5|6|7|8" fills
					// slots 0 to 2 with 5, 6 and 7, and the 8 is dropped.
					String[] arrayreaderstringvalues = strSplitLine[16].Trim().Length == 0 ? new string[0] : strSplitLine[16].Trim().Split('|');
					for (int arrayreaderindex = 0; arrayreaderindex <= Max_nExchangePriceIndex && arrayreaderindex < arrayreaderstringvalues.Length; ++arrayreaderindex)
					{
						kItem.nExchangePrice[arrayreaderindex] = Convert.ToInt32(arrayreaderstringvalues[arrayreaderindex]);
					}
				}
				nCol = 18;
				if (17 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.nBetMailId = Convert.ToInt32(strSplitLine[17]);
				nCol = 19;
				if (18 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 19 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.nBetRewardType = Convert.ToInt32(strSplitLine[18]);
				nCol = 20;
				if (19 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 20 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.nBetMaxReward = Convert.ToInt32(strSplitLine[19]);
				nCol = 21;
				if (20 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 21 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				// Kept as trimmed text without conversion, so any cell content is accepted.
				kItem.strLikeReward = strSplitLine[20].Trim();
				nCol = 22;
				if (21 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 22 in Line {0} CSVTopTeamConf", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.nUltraTeam = Convert.ToInt32(strSplitLine[21]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id))
				{
					UnityEngine.Debug.LogError(string.Format("The id {0} is duplicated in CSVTopTeamConf, line {1}", kItem.id, nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				// An Item is added only after all 22 columns have been read, so a row skipped
				// anywhere above leaves no partial Item in the table.
				m_kItems.Add(kItem.id, kItem);
				strLine = streamReader.ReadLine();
				nRow++;
			}

			streamReader.Close();
			streamReader.Dispose();
		}
		catch (Exception e)
		{
			// Rows added before the failing line stay in m_kItems, and no later lines are read.
			UnityEngine.Debug.LogError("CSVTopTeamConf load failed");
			UnityEngine.Debug.LogError(e.Message);
			// Row and column point to the cell being read when the exception was thrown.
			UnityEngine.Debug.LogError(string.Format("Error in CSVTopTeamConf row:{0} col:{1} ", nRow, nCol));
			streamReader.Close();
			streamReader.Dispose();
		}
		finally
		{
			// Runs after both success and a caught exception. It is not reached after the two
			// early returns, which happen before the try, so in those cases the asset stays
			// loaded.
			UnityEngine.Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// Returns the id it was given, so it works as an existence check: true only when a row with
	/// that id was loaded.
	/// </summary>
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

	/// <summary>
	/// Like each int getter here, sets 0 and returns false when the id has no row, so a stored 0 is
	/// told apart only by the return value.
	/// </summary>
	public bool GetMasterServerID(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.iMasterServerID;
		return true;
	}

	public bool GetMasterServerTestID(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.iMasterServerTestID;
		return true;
	}

	public bool GetIsTest(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.iIsTest;
		return true;
	}

	public bool GetFetchTeamDuration(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.nFetchTeamDuration;
		return true;
	}

	public bool GetTrialWaitDuration(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.nTrialWaitDuration;
		return true;
	}

	public bool GetTrialPrepareDuration(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.nTrialPrepareDuration;
		return true;
	}

	public bool GetFinalPrepareDuration(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.nFinalPrepareDuration;
		return true;
	}

	public bool GetRewardRate(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.nRewardRate;
		return true;
	}

	public bool GetBetRate1(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.nBetRate1;
		return true;
	}

	public bool GetBetRate2(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.nBetRate2;
		return true;
	}

	public bool GetBetRate3(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.nBetRate3;
		return true;
	}

	public bool GetBetRate4(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.nBetRate4;
		return true;
	}

	public bool GetExchangePowerLimit(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.nExchangePowerLimit;
		return true;
	}

	public bool GetExchangeType(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.nExchangeType;
		return true;
	}

	public bool GetBetMailId(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.nBetMailId;
		return true;
	}

	public bool GetBetRewardType(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.nBetRewardType;
		return true;
	}

	public bool GetBetMaxReward(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.nBetMaxReward;
		return true;
	}

	/// <summary>
	/// Gives string.Empty and false for an unknown id. A found row whose cell was blank also yields
	/// an empty string, but with true.
	/// </summary>
	public bool GetLikeReward(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
            return false;
		}
		strValue = kItem.strLikeReward;
		return true;
	}

	public bool GetUltraTeam(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.nUltraTeam;
		return true;
	}

	/// <summary>
	/// One data row, with its fields in the file's column order from the first column to the
	/// twenty-second.
	/// </summary>
	public class Item
	{
		public int id;

		public int iMasterServerID;

		public int iMasterServerTestID;

		public int iIsTest;

		public int nFetchTeamDuration;

		public int nTrialWaitDuration;

		public int nTrialPrepareDuration;

		/// <summary>
		/// Four slots filled from the eighth column. Slots beyond the values given stay 0.
		/// </summary>
		public int[] nFinalWait = new int[4];

		public int nFinalPrepareDuration;

		public int nRewardRate;

		public int nBetRate1;

		public int nBetRate2;

		public int nBetRate3;

		public int nBetRate4;

		public int nExchangePowerLimit;

		public int nExchangeType;

		/// <summary>
		/// Three slots filled from the seventeenth column, following the same rule as nFinalWait.
		/// </summary>
		public int[] nExchangePrice = new int[3];

		public int nBetMailId;

		public int nBetRewardType;

		public int nBetMaxReward;

		public string strLikeReward;

		public int nUltraTeam;

		public Item()
		{
		}
	}

}
