/*
 * Loads an arena level table from a preloaded text asset into a dictionary keyed by id, and
 * returns its fields by id. The asset bytes go first to AESEncryptor.TryDecrypt. If that fails,
 * the text is unmasked with XOR. The result is then read line by line, three header lines are
 * skipped, and each row's thirty columns are converted into an Item. Loading happens once, in the
 * private constructor that Instance() runs on first use, so _asset and IsLoaded must be set before
 * that first call. Every Get method goes through GetItem and returns false for an id that is not
 * in the table.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class CSVArenaLevel
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVArenaLevel";

	/// <summary>
	/// Rows keyed by the value of the first column and filled by InitCSV. It stays empty when
	/// loading returns before parsing. When a conversion error stops the load, it keeps the rows
	/// added before that error.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

	/// <summary>
	/// One parsed row. The Nth field declared here holds column N, from id in column 1 to
	/// nStrongAddLosePoint in column 30. Integer fields go through Convert.ToInt32 and string
	/// fields are trimmed.
	/// </summary>
	public class Item
	{
		public int		id;
		public int		nType;
		public int		nSubType;
		public string		strName;
		public string		strIcon;
		public int		nTotalBattleCount;
		public int		nAdvNeedWinCount;
		public int		nAdvNeedPoint;
		public int		nAddWinPoint;
		public int		nAddLosePoint;
		public int		nReduceLosePoint;
		public int		nAdvLoseReducePoint;
		public string		strAdvlevel;
		public string		strLoserReward;
		public string		strNormalWinnerReward;
		public string		strEarlyWinnerReward;
		public string		strDailyReward;
		public string		strDailyStoneReward;
		public string		strLevelUpReward;
		public string		strLevelUpStoneReward;
		public string		strAdvLoserReward;
		public string		strAdvWinnerReward;
		public string		strLoserDetails;
		public string		strWinnerDetails;
		public int		nWeakAddWinPoint;
		public int		nWeakAddLosePoint;
		public int		nNormalAddWinPoint;
		public int		nNormalAddLosePoint;
		public int		nStrongAddWinPoint;
		public int		nStrongAddLosePoint;
	}

	/// <summary>
	/// Created lazily by Instance() and never reassigned inside this class, so the table is parsed
	/// at most once.
	/// </summary>
	static private CSVArenaLevel ms_kInstance = null;
	/// <summary>
	/// Raw table asset that must be assigned before the first Instance() call. The finally block in
	/// InitCSV unloads it and sets it back to null once parsing has started, whether parsing
	/// succeeded or threw.
	/// </summary>
	public static TextAsset _asset = null;
	/// <summary>
	/// Must be true at the first Instance() call, or InitCSV logs an error and returns with an
	/// empty table. Nothing in this class sets it.
	/// </summary>
	public static bool IsLoaded = false;

	/// <summary>
	/// Private, so the only way to build the table is Instance(). All parsing runs here,
	/// synchronously, before the instance is returned.
	/// </summary>
	private CSVArenaLevel()
	{
		InitCSV();
	}

	/// <summary>
	/// The constructor only runs while ms_kInstance is null. A table that came out empty is still
	/// cached and returned by later calls, and no second load is attempted.
	/// </summary>
	public static CSVArenaLevel Instance()
	{
		if (null == ms_kInstance)
		{
			ms_kInstance = new CSVArenaLevel();
		}

		return ms_kInstance;
	}

	/// <summary>
	/// Returns the row for an id, or null when the id is absent. Every Get method below wraps this
	/// single dictionary lookup.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item kItem = null;
		if (m_kItems.TryGetValue(nIndex, out kItem))
		{
			return kItem;
		}

		return null;
	}

	/// <summary>
	/// Parses _asset into m_kItems, checking each row column by column. A row that is too short is
	/// logged and dropped. A cell that fails conversion ends the whole load through the catch
	/// block. A repeated id is logged and dropped.
	/// </summary>
	private void InitCSV()
	{
		// A null asset is logged and the table is left empty.
		if (_asset == null)
		{
			Debug.LogError ("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVArenaLevel");
			return;
		}
		// This check comes after the null test. With a non-null asset and IsLoaded false, the
		// method returns before the try block, so the finally block never runs and the asset is
		// not unloaded.
		if (!IsLoaded)
		{
			Debug.LogError (" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		// When TryDecrypt reports failure, the text is treated as masked instead and unmasked char
		// by char below.
		string content;
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out content))
		{
            char[] ret = _asset.text.ToCharArray();
            for (int i = 0; i < ret.Length; i++)
            {
                // 0 and 0xFF are left as they are, because XOR with 0xFF would turn each into the
                // other. Every other char has its low eight bits flipped, so 0x0F becomes 0xF0.
                if (ret[i] == 0xFF || ret[i] == 0)
                {
                    continue;
                }
                ret[i] ^= (char)0xFF;
            }
            content = new String(ret);
		}

		// The text is turned back into UTF-8 bytes only so a StreamReader can return it one line
		// at a time.
		byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(content);
        MemoryStream stream = new MemoryStream(byteArray);

        StreamReader sr = null; 
		int nLine = 4;
        int curCol = 0;
        try
        {
            sr = new StreamReader(stream, System.Text.Encoding.UTF8);
            // The first two lines are discarded. The third supplies the column labels, and their
            // count is the width every data row is compared against.
            sr.ReadLine();
			sr.ReadLine();
			string line = sr.ReadLine();
			string[] label = CSVReader.SplitCsvLine(line);
			int nRowNum = label.Length;

			line = sr.ReadLine();
			while (line != null)
			{
				string[] content_split = CSVReader.SplitCsvLine(line);
				// A width mismatch is only logged and the row is still parsed. Fields beyond the
				// thirtieth are ignored. A shorter row is dropped by the column checks: a row of
				// 12 fields fills columns 1 to 12, then the check for column 13 (12 >= 12) logs
				// and skips it.
				if (content_split.Length != nRowNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVArenaLevel: {1} != {2}", nLine, content_split.Length, nRowNum));              
				}

				// A new Item for each line. It is stored only after it passes every column check
				// and the duplicate test, so a dropped row leaves no partial entry.
				Item kItem = new Item();
                
				// Each step sets curCol before reading that column, so a parse failure is reported
				// at the right column.
				curCol = 1;
				// Each guard has the form k >= Length and runs before content_split[k] is read,
				// confirming at least k+1 fields exist.
				if (0 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				// Convert.ToInt32 throws on empty, non-numeric or out-of-range text. The exception
				// leaves the loop, so no later row is read.
				kItem.id = Convert.ToInt32(content_split[0]);
				curCol = 2;
				if (1 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nType = Convert.ToInt32(content_split[1]);
				curCol = 3;
				if (2 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nSubType = Convert.ToInt32(content_split[2]);
				curCol = 4;
				if (3 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				// String columns are trimmed. Integer columns go to Convert.ToInt32 untrimmed, and
				// it accepts leading and trailing whitespace.
				kItem.strName = content_split[3].Trim();
				curCol = 5;
				if (4 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.strIcon = content_split[4].Trim();
				curCol = 6;
				if (5 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nTotalBattleCount = Convert.ToInt32(content_split[5]);
				curCol = 7;
				if (6 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nAdvNeedWinCount = Convert.ToInt32(content_split[6]);
				curCol = 8;
				if (7 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nAdvNeedPoint = Convert.ToInt32(content_split[7]);
				curCol = 9;
				if (8 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nAddWinPoint = Convert.ToInt32(content_split[8]);
				curCol = 10;
				if (9 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nAddLosePoint = Convert.ToInt32(content_split[9]);
				curCol = 11;
				if (10 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nReduceLosePoint = Convert.ToInt32(content_split[10]);
				curCol = 12;
				if (11 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nAdvLoseReducePoint = Convert.ToInt32(content_split[11]);
				curCol = 13;
				if (12 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				// Text cells are stored as they are apart from trimming. No format is checked
				// here, so an empty cell becomes an empty string, not an error.
				kItem.strAdvlevel = content_split[12].Trim();
				curCol = 14;
				if (13 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.strLoserReward = content_split[13].Trim();
				curCol = 15;
				if (14 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.strNormalWinnerReward = content_split[14].Trim();
				curCol = 16;
				if (15 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.strEarlyWinnerReward = content_split[15].Trim();
				curCol = 17;
				if (16 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.strDailyReward = content_split[16].Trim();
				curCol = 18;
				if (17 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.strDailyStoneReward = content_split[17].Trim();
				curCol = 19;
				if (18 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 19 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.strLevelUpReward = content_split[18].Trim();
				curCol = 20;
				if (19 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 20 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.strLevelUpStoneReward = content_split[19].Trim();
				curCol = 21;
				if (20 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 21 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.strAdvLoserReward = content_split[20].Trim();
				curCol = 22;
				if (21 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 22 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.strAdvWinnerReward = content_split[21].Trim();
				curCol = 23;
				if (22 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 23 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.strLoserDetails = content_split[22].Trim();
				curCol = 24;
				if (23 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 24 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.strWinnerDetails = content_split[23].Trim();
				curCol = 25;
				if (24 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 25 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				// Columns 25 to 30 come after the text columns. A row that lacks only these last
				// numeric cells still fails its length check and is dropped entirely, not stored
				// with zeros.
				kItem.nWeakAddWinPoint = Convert.ToInt32(content_split[24]);
				curCol = 26;
				if (25 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 26 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nWeakAddLosePoint = Convert.ToInt32(content_split[25]);
				curCol = 27;
				if (26 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 27 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nNormalAddWinPoint = Convert.ToInt32(content_split[26]);
				curCol = 28;
				if (27 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 28 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nNormalAddLosePoint = Convert.ToInt32(content_split[27]);
				curCol = 29;
				if (28 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 29 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nStrongAddWinPoint = Convert.ToInt32(content_split[28]);
				curCol = 30;
				if (29 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 30 in Line {0} CSVArenaLevel", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				// Only after all thirty columns are read does the row reach the duplicate-id check
				// and the dictionary.
				kItem.nStrongAddLosePoint = Convert.ToInt32(content_split[29]);

				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVArenaLevel, line {1}", kItem.id, nLine));
                    line = sr.ReadLine();
                    nLine += 1;
                    continue;
                }
				m_kItems.Add(kItem.id, kItem);

				line = sr.ReadLine();
				nLine += 1;
			}
            
            // Normal end of stream. The reader is closed here, and the finally block still runs
            // after this return.
            sr.Close();
            sr.Dispose();
            return;
        }
        catch (Exception ex)
        {
			// Any exception ends the load, such as FormatException or OverflowException from
			// Convert.ToInt32. Rows added before the failing one stay in m_kItems, and the log
			// gives the file line and the 1-based column being read.
			Debug.LogError("CSVArenaLevel load failed");
			Debug.LogError(ex.Message);
			Debug.LogError(string.Format("Error in CSVArenaLevel row:{0} col:{1} ", nLine, curCol));
            sr.Close();
            sr.Dispose();
            return;
        }
		finally
		{
			// Runs after either return above, so once parsing has been attempted the asset is
			// released and _asset is cleared. The table cannot be rebuilt from it later.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// Each Get method looks up the row by id, copies one field to the out value and returns true.
	/// For a missing id it returns false with 0 or string.Empty. A stored 0 can only be told apart
	/// from a missing id by the return value.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		// On a hit the out value equals the key that was passed in, so this call works as an
		// existence check.
		nValue = kItem.id;
		return true;
	}
	/// <summary>
	/// This is an overload next to object.GetType(), because the signatures differ. Calls with no
	/// arguments still reach the inherited method.
	/// </summary>
	public bool GetType(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nType;
		return true;
	}
	public bool GetSubType(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nSubType;
		return true;
	}
	/// <summary>
	/// String getters give string.Empty on a miss. On a hit they give the trimmed cell, which can
	/// itself be empty.
	/// </summary>
	public bool GetName(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strName;
		return true;
	}
	public bool GetIcon(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strIcon;
		return true;
	}
	/// <summary>
	/// Integer getters return the converted cell unchanged. No range is enforced, so negative
	/// values from the table pass through.
	/// </summary>
	public bool GetTotalBattleCount(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nTotalBattleCount;
		return true;
	}
	public bool GetAdvNeedWinCount(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nAdvNeedWinCount;
		return true;
	}
	public bool GetAdvNeedPoint(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nAdvNeedPoint;
		return true;
	}
	public bool GetAddWinPoint(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nAddWinPoint;
		return true;
	}
	public bool GetAddLosePoint(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nAddLosePoint;
		return true;
	}
	public bool GetReduceLosePoint(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nReduceLosePoint;
		return true;
	}
	public bool GetAdvLoseReducePoint(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nAdvLoseReducePoint;
		return true;
	}
	public bool GetAdvlevel(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strAdvlevel;
		return true;
	}
	public bool GetLoserReward(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strLoserReward;
		return true;
	}
	public bool GetNormalWinnerReward(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strNormalWinnerReward;
		return true;
	}
	public bool GetEarlyWinnerReward(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strEarlyWinnerReward;
		return true;
	}
	public bool GetDailyReward(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strDailyReward;
		return true;
	}
	public bool GetDailyStoneReward(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strDailyStoneReward;
		return true;
	}
	public bool GetLevelUpReward(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strLevelUpReward;
		return true;
	}
	public bool GetLevelUpStoneReward(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strLevelUpStoneReward;
		return true;
	}
	public bool GetAdvLoserReward(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strAdvLoserReward;
		return true;
	}
	public bool GetAdvWinnerReward(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strAdvWinnerReward;
		return true;
	}
	public bool GetLoserDetails(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strLoserDetails;
		return true;
	}
	public bool GetWinnerDetails(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kItem.strWinnerDetails;
		return true;
	}
	/// <summary>
	/// The Weak, Normal and Strong pairs read columns 25 to 30 in that order. A row exists here
	/// only if all six of those cells were present and numeric.
	/// </summary>
	public bool GetWeakAddWinPoint(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nWeakAddWinPoint;
		return true;
	}
	public bool GetWeakAddLosePoint(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nWeakAddLosePoint;
		return true;
	}
	public bool GetNormalAddWinPoint(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nNormalAddWinPoint;
		return true;
	}
	public bool GetNormalAddLosePoint(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nNormalAddLosePoint;
		return true;
	}
	public bool GetStrongAddWinPoint(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nStrongAddWinPoint;
		return true;
	}
	/// <summary>
	/// Reads the thirtieth and last column. Like every getter here, it costs one dictionary lookup
	/// through GetItem.
	/// </summary>
	public bool GetStrongAddLosePoint(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nStrongAddLosePoint;
		return true;
	}
}
