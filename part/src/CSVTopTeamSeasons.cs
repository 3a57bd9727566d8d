/*
 * Loads a ten-column table of rows keyed by an integer id from a Unity text asset and serves it
 * through a single, lazily built instance. Three columns are kept as trimmed strings, two as
 * '|'-separated int lists, and the rest as ints. Instance() constructs the object, and its
 * constructor runs InitCSV, so _asset and IsLoaded must be set first. InitCSV reads the text,
 * decrypted or XORed with 255, skips three header lines, adds one Item per complete row to
 * m_kItems, and then unloads the asset. Each getter reads one field by id and returns false with a
 * default for an unknown id.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;

public class CSVTopTeamSeasons
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVTopTeamSeasons";
	/// <summary>
	/// Built once. An empty table from a failed first load is kept and returned for the rest of the
	/// run.
	/// </summary>
	private static CSVTopTeamSeasons ms_kInstance = null;
	/// <summary>
	/// Needed at the first Instance() call. It is unloaded and set to null after the parse.
	/// </summary>
	public static UnityEngine.TextAsset _asset;
	public static bool IsLoaded = false;
	/// <summary>
	/// Highest index written into arrFinalTeamReward: 4 - 1 = 3.
	/// </summary>
	public static readonly int Max_arrFinalTeamRewardIndex = 4 - 1;
	/// <summary>
	/// Highest index written into arrFinalServerReward: 5 - 1 = 4.
	/// </summary>
	public static readonly int Max_arrFinalServerRewardIndex = 5 - 1;
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	private CSVTopTeamSeasons()
	{
		InitCSV();
	}

	public static CSVTopTeamSeasons Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVTopTeamSeasons();
		}
		return ms_kInstance;
	}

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
	/// Short rows and duplicate ids are logged and skipped. An exception from a bad number ends the
	/// parse and keeps only the rows added so far.
	/// </summary>
	void InitCSV()
	{
		if (_asset == null)
		{
			UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVTopTeamSeasons");
			return;
		}
		if (!IsLoaded)
		{
			UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
		String strAssetBytesText = null;
		// When TryDecrypt fails, the asset text is used with each char other than 0 and 255 XORed
		// with 255.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out strAssetBytesText))
		{
			char[] strAssetBytes = _asset.text.ToCharArray();
			for (int i = 0; i < strAssetBytes.Length; i++)
			{
				if (strAssetBytes[i] == (char)255 || strAssetBytes[i] == (char)0)
				{
					continue;
				}
				strAssetBytes[i] ^= (char)255;
			}
			strAssetBytesText = new string(strAssetBytes);
		}

		byte[] byteArray = Encoding.UTF8.GetBytes(strAssetBytesText);
		MemoryStream stream = new MemoryStream(byteArray);
		String strLine = null;
		StreamReader streamReader = null;
		// Starts at 4 because three header lines come before the first data line; it is used only
		// in error messages.
		int nRow = 4;
		int nCol = 0;
		try
		{
			streamReader = new StreamReader(stream, Encoding.UTF8);
			streamReader.ReadLine();
			streamReader.ReadLine();
			// The third header line sets the expected column count. A data row with a different
			// count is only logged, not skipped.
			strLine = streamReader.ReadLine();
			string[] strSplitLine = CSVReader.SplitCsvLine(strLine);
			int nLineSplitCount = strSplitLine.Length;
			strLine = streamReader.ReadLine();
			while (strLine != null)
			{
				strSplitLine = CSVReader.SplitCsvLine(strLine);
				if(strSplitLine.Length != nLineSplitCount)
				{
					UnityEngine.Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVTopTeamSeasons: {1} != {2}", nRow, strSplitLine.Length, nLineSplitCount));
                }
				Item kItem = new Item();
				nCol = 1;
				// A short row is logged and skipped here.
				if (0 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVTopTeamSeasons", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				// An empty or non-numeric id throws, which sends control to the catch and ends the
				// parse.
				kItem.id = Convert.ToInt32(strSplitLine[0]);
				nCol = 2;
				if (1 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVTopTeamSeasons", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				// Time columns are kept as trimmed strings; nothing here checks or parses their
				// format.
				kItem.strOpenTime = strSplitLine[1].Trim();
				nCol = 3;
				if (2 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVTopTeamSeasons", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.nDurationTime = Convert.ToInt32(strSplitLine[2]);
				nCol = 4;
				if (3 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVTopTeamSeasons", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.iTrialTeamReward = Convert.ToInt32(strSplitLine[3]);
				nCol = 5;
				if (4 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVTopTeamSeasons", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.iTrialWinGradeReward = Convert.ToInt32(strSplitLine[4]);
				nCol = 6;
				if (5 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVTopTeamSeasons", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.iTrialFailGradeReward = Convert.ToInt32(strSplitLine[5]);
				nCol = 7;
				if (6 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVTopTeamSeasons", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				{ //Array
					// Up to four '|'-separated ints; extras are dropped and missing slots stay 0.
					// An empty cell gives no entries.
					String[] arrayreaderstringvalues = strSplitLine[6].Trim().Length == 0 ? new string[0] : strSplitLine[6].Trim().Split('|');
					for (int arrayreaderindex = 0; arrayreaderindex <= Max_arrFinalTeamRewardIndex && arrayreaderindex < arrayreaderstringvalues.Length; ++arrayreaderindex)
					{
						kItem.arrFinalTeamReward[arrayreaderindex] = Convert.ToInt32(arrayreaderstringvalues[arrayreaderindex]);
					}
				}
				nCol = 8;
				if (7 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVTopTeamSeasons", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				{ //Array
					// Up to five values. "1|2" sets slots 0 and 1 and leaves slots 2 to 4 at 0,
					// while a sixth value would be dropped.
					String[] arrayreaderstringvalues = strSplitLine[7].Trim().Length == 0 ? new string[0] : strSplitLine[7].Trim().Split('|');
					for (int arrayreaderindex = 0; arrayreaderindex <= Max_arrFinalServerRewardIndex && arrayreaderindex < arrayreaderstringvalues.Length; ++arrayreaderindex)
					{
						kItem.arrFinalServerReward[arrayreaderindex] = Convert.ToInt32(arrayreaderstringvalues[arrayreaderindex]);
					}
				}
				nCol = 9;
				if (8 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVTopTeamSeasons", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.strPrimaryTime = strSplitLine[8].Trim();
				nCol = 10;
				if (9 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVTopTeamSeasons", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				kItem.strAdvancedTime = strSplitLine[9].Trim();
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id))
				{
					UnityEngine.Debug.LogError(string.Format("The id {0} is duplicated in CSVTopTeamSeasons, line {1}", kItem.id, nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				// Reached only when all ten columns were read, so no partial Item is stored.
				m_kItems.Add(kItem.id, kItem);
				strLine = streamReader.ReadLine();
				nRow++;
			}

			streamReader.Close();
			streamReader.Dispose();
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogError("CSVTopTeamSeasons load failed");
			UnityEngine.Debug.LogError(e.Message);
			// Rows already added stay in m_kItems, and later lines are not read.
			UnityEngine.Debug.LogError(string.Format("Error in CSVTopTeamSeasons row:{0} col:{1} ", nRow, nCol));
			streamReader.Close();
			streamReader.Dispose();
		}
		finally
		{
			// Not reached by the early returns before the try, so in those cases the asset stays
			// loaded.
			UnityEngine.Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// True only when the id has a row, and the value is then the same id that was passed in.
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
	/// Like the other string getters, gives string.Empty with false for an unknown id. A blank cell
	/// in a found row gives an empty string with true.
	/// </summary>
	public bool GetOpenTime(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
            return false;
		}
		strValue = kItem.strOpenTime;
		return true;
	}

	/// <summary>
	/// Unknown ids give 0 with false, so a stored 0 is told apart only by the return value.
	/// </summary>
	public bool GetDurationTime(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.nDurationTime;
		return true;
	}

	public bool GetTrialTeamReward(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.iTrialTeamReward;
		return true;
	}

	public bool GetTrialWinGradeReward(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.iTrialWinGradeReward;
		return true;
	}

	public bool GetTrialFailGradeReward(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
            return false;
		}
		nValue = kItem.iTrialFailGradeReward;
		return true;
	}

	public bool GetPrimaryTime(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
            return false;
		}
		strValue = kItem.strPrimaryTime;
		return true;
	}

	public bool GetAdvancedTime(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
            return false;
		}
		strValue = kItem.strAdvancedTime;
		return true;
	}

	public class Item
	{
		public int id;

		public string strOpenTime;

		public int nDurationTime;

		public int iTrialTeamReward;

		public int iTrialWinGradeReward;

		public int iTrialFailGradeReward;

		/// <summary>
		/// Four slots from the seventh column; slots beyond the given values stay 0.
		/// </summary>
		public int[] arrFinalTeamReward = new int[4];

		/// <summary>
		/// Five slots from the eighth column, filled the same way.
		/// </summary>
		public int[] arrFinalServerReward = new int[5];

		public string strPrimaryTime;

		public string strAdvancedTime;

		public Item()
		{
		}
	}

}
