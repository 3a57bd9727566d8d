/*
 * Loads three CSV text assets into in-memory tables keyed by the integer in each row's first
 * column, and offers typed lookups over them. Each class is a lazy singleton whose private
 * constructor runs InitCSV once, so its static _asset must be assigned and IsLoaded set to true
 * before the first Instance() call. InitCSV decodes the asset, skips three header lines, parses
 * each data row column by column into an Item and stores it in m_kItems. It then unloads and
 * clears the asset. Every Get* accessor goes through GetItem and reports a missing id by returning
 * false with 0 or string.Empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;

#region CSVCupTeam
/// <summary>
/// Singleton table of rows with eighteen columns, one per Item field, in declaration order. Column
/// 17 holds up to four '|'-separated integers.
/// </summary>
public class CSVCupTeam
{
    /// <summary>
    /// One parsed data row; column N of the CSV fills the Nth field below, so reordering fields
    /// here must match the column order in InitCSV.
    /// </summary>
    public class Item
    {
        public int id;
        /// <summary>
        /// Stored as trimmed text, not parsed as a number, despite its prefix.
        /// </summary>
        public string nTryoutOpen;
        public int nTryoutDuration;
        public int nTryoutShowResultTime;
        public int nMasterServerID;
        public int nMasterServerTestID;
        public string strOpenTime;
        public int nProtectTime;
        public int nTryoutDelayTime;
        public int nPeriod;
        public string strLoserReward;
        public string strWinnerReward;
        public int nTeamSize;
        public int nTeamCountMax;
        public int nGuessDuration;
        public int nChampionReward;
        /// <summary>
        /// Always four slots; entries the CSV does not supply stay 0 because each row gets a fresh
        /// Item.
        /// </summary>
        public int[] arrTopRewards = new int[4];
        public string strName;
    }

    /// <summary>
    /// Highest index written into arrTopRewards; the parse loop uses &lt;=, so indices 0 to 3 are
    /// filled, matching the array length of 4.
    /// </summary>
    public static readonly int Max_arrTopRewardsIndex = 3;

    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVCupTeam";
    /// <summary>
    /// Created by the first Instance() call and never replaced, so a failed or empty load stays in
    /// effect for the rest of the run.
    /// </summary>
    private static CSVCupTeam ms_kInstance = null;
    
    /// <summary>
    /// Lazily builds the table on first use with no locking; the constructor loads the data, so
    /// callers must have set _asset and IsLoaded beforehand.
    /// </summary>
    public static CSVCupTeam Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVCupTeam();
        }
        return ms_kInstance;
    }
    /// <summary>
    /// Keyed by the id column; only rows that parsed completely and carried a new id are present.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
    
    /// <summary>
    /// Consumed by InitCSV, which unloads it and sets it to null once parsing starts, so it cannot
    /// feed a second load.
    /// </summary>
    public static TextAsset _asset;
    public static bool IsLoaded = false;

    /// <summary>
    /// Returns null for an id that was never loaded; the typed getters below turn that into false.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item pItem = null;
        if (m_kItems.TryGetValue(nIndex, out pItem))
            return pItem;
        else
            return null;
    }

    /// <summary>
    /// Private, so loading happens only through Instance().
    /// </summary>
    CSVCupTeam()
    {
        InitCSV();
    }

    void InitCSV()
    {
        // A null asset is logged and the table is left empty.
        if (_asset == null)
        {
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCupTeam");
			return;
		}		
		// Like the null check, this returns before the try block, so the finally that unloads
		// _asset does not run and the asset stays assigned.
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
        
        string str;
        // Tries AES decryption of the raw bytes first; if that fails, the asset's text is treated
        // as XOR-masked instead.
        if(!AESEncryptor.TryDecrypt(_asset.bytes, out str))
        {
            // Flips every bit of each char with XOR 0xFF; for example 'A' (0x41) becomes 0xBE, and
            // applying the same mask again restores it.
            char[] chars = _asset.text.ToCharArray();
            for (var n = 0; n < chars.Length; ++n)
            {
                // Chars equal to 0 or 0xFF are left as they are, since XOR would turn each into
                // the other.
                if (chars[n] == 0xFF || chars[n] == 0)
                    continue;
                chars[n] ^= (char)0xFF;
            }
            str = new string (chars);
        }
        // Re-encodes the decoded text as UTF-8 so StreamReader can read it line by line.
        byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes(str);
		MemoryStream streamMemory = new MemoryStream( utf8Bytes );
        StreamReader reader = null;
		int line = 4;
        // Holds the 1-based column being parsed, so the catch block can report where a conversion
        // failed.
        int col = 0;
		try
		{
			reader = new StreamReader( streamMemory, System.Text.Encoding.UTF8);
            //Read head
			reader.ReadLine();				// name line
            reader.ReadLine();				// type line
			// The third header line sets columnNum, the column count that every data row is
			// checked against.
			string lineBuffer = reader.ReadLine();	// desc line
            string[] cells = CSVReader.SplitCsvLine(lineBuffer);
			int columnNum = cells.Length;
			lineBuffer = reader.ReadLine();
			while (lineBuffer != null)
			{
				cells = CSVReader.SplitCsvLine (lineBuffer);
				// A count mismatch is only logged; the row is still parsed, and its fields are
				// read until a column runs out.
				if (cells.Length != columnNum) 
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCupTeam: {1} != {2}", 
					    line, cells.Length, columnNum));
				}
				Item pItem = new Item();
				// col is set before each bounds check and conversion; if cells[2] is not an
				// integer, the error log reports col 3.
				col = 1;
				// Each "less than N" check logs and skips the short row.
				if (0 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCupTeam", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				// Convert.ToInt32 throws FormatException on text such as "" or "abc"; that aborts
				// the whole load in the catch block instead of skipping the row.
				pItem.id = Convert.ToInt32(cells[0]);
				col = 2;
				if (1 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCupTeam", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.nTryoutOpen = cells[1].Trim();
				col = 3;
				if (2 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCupTeam", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.nTryoutDuration = Convert.ToInt32(cells[2]);
				col = 4;
				if (3 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCupTeam", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.nTryoutShowResultTime = Convert.ToInt32(cells[3]);
				col = 5;
				if (4 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVCupTeam", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.nMasterServerID = Convert.ToInt32(cells[4]);
				col = 6;
				if (5 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVCupTeam", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.nMasterServerTestID = Convert.ToInt32(cells[5]);
				col = 7;
				if (6 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVCupTeam", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.strOpenTime = cells[6].Trim();
				col = 8;
				if (7 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVCupTeam", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.nProtectTime = Convert.ToInt32(cells[7]);
				col = 9;
				if (8 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVCupTeam", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.nTryoutDelayTime = Convert.ToInt32(cells[8]);
				col = 10;
				if (9 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVCupTeam", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.nPeriod = Convert.ToInt32(cells[9]);
				col = 11;
				if (10 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVCupTeam", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.strLoserReward = cells[10].Trim();
				col = 12;
				if (11 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVCupTeam", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.strWinnerReward = cells[11].Trim();
				col = 13;
				if (12 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVCupTeam", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.nTeamSize = Convert.ToInt32(cells[12]);
				col = 14;
				if (13 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVCupTeam", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.nTeamCountMax = Convert.ToInt32(cells[13]);
				col = 15;
				if (14 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVCupTeam", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.nGuessDuration = Convert.ToInt32(cells[14]);
				col = 16;
				if (15 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVCupTeam", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.nChampionReward = Convert.ToInt32(cells[15]);
				col = 17;
				if (16 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVCupTeam", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				// An empty cell gives no entries; otherwise "10|20" splits into two strings and
				// leaves slots 2 and 3 at 0.
				string[] arr = cells[16].Trim().Length == 0 ? new string[0] : cells[16].Trim().Split('|');
                // Stops at whichever comes first, index 3 or the end of the split; a fifth value
                // such as in "1|2|3|4|5" is ignored, and a non-integer part throws like any
                // numeric cell.
                for (int i = 0; i <= Max_arrTopRewardsIndex && i < arr.Length; i++) 
				{
					pItem.arrTopRewards[i] = Convert.ToInt32(arr[i]);
				}
				col = 18;
				if (17 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVCupTeam", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.strName = cells[17].Trim();
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(pItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVCupTeam, line {1}", pItem.id, line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				m_kItems.Add(pItem.id, pItem);
				lineBuffer = reader.ReadLine();
				line++;
			}
            // Reached only when every line has been read; the catch path closes the reader itself.
            reader.Close();
            reader.Dispose();
        }
		catch (Exception e)
		{
            Debug.LogError("CSVCupTeam load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVCupTeam row:{0} col:{1} ", line, col));
			reader.Close ();
			reader.Dispose ();
		}
		finally
		{	
			// Runs on both success and failure once the try block is entered, so the asset's
			// memory is released and _asset cannot be parsed again.
			Resources.UnloadAsset(_asset);
			_asset = null;
        }
	}			
	
	/// <summary>
	/// Returns the id itself when present, which makes it an existence check for csvid.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = pItem.id;
			return true;
		}
	}
	/// <summary>
	/// Returns the column as trimmed text; string.Empty with false means the id is absent, not that
	/// the cell was blank.
	/// </summary>
	public bool GetTryoutOpen(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.nTryoutOpen;
			return true;
		}
	}
	/// <summary>
	/// Int getters follow one pattern: false and 0 for an unknown id, so a stored 0 can only be
	/// told apart by the return value.
	/// </summary>
	public bool GetTryoutDuration(int csvid, out int nValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = pItem.nTryoutDuration;
			return true;
		}
	}
	public bool GetTryoutShowResultTime(int csvid, out int nValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = pItem.nTryoutShowResultTime;
			return true;
		}
	}
	public bool GetMasterServerID(int csvid, out int nValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = pItem.nMasterServerID;
			return true;
		}
	}
	public bool GetMasterServerTestID(int csvid, out int nValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = pItem.nMasterServerTestID;
			return true;
		}
	}
	/// <summary>
	/// Returns the raw trimmed text of column 7; no date or time parsing happens here.
	/// </summary>
	public bool GetOpenTime(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.strOpenTime;
			return true;
		}
	}
	public bool GetProtectTime(int csvid, out int nValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = pItem.nProtectTime;
			return true;
		}
	}
	public bool GetTryoutDelayTime(int csvid, out int nValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = pItem.nTryoutDelayTime;
			return true;
		}
	}
	public bool GetPeriod(int csvid, out int nValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = pItem.nPeriod;
			return true;
		}
	}
	/// <summary>
	/// Reward columns 11 and 12 are kept as unparsed strings; any inner format is left to the
	/// caller.
	/// </summary>
	public bool GetLoserReward(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.strLoserReward;
			return true;
		}
	}
	public bool GetWinnerReward(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.strWinnerReward;
			return true;
		}
	}
	public bool GetTeamSize(int csvid, out int nValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = pItem.nTeamSize;
			return true;
		}
	}
	public bool GetTeamCountMax(int csvid, out int nValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = pItem.nTeamCountMax;
			return true;
		}
	}
	public bool GetGuessDuration(int csvid, out int nValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = pItem.nGuessDuration;
			return true;
		}
	}
	/// <summary>
	/// Unlike the reward strings, column 16 is parsed as a single integer at load time.
	/// </summary>
	public bool GetChampionReward(int csvid, out int nValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = pItem.nChampionReward;
			return true;
		}
	}
	/// <summary>
	/// Column 18 is the last one read; a row shorter than 18 cells never reaches the table, so a
	/// stored name is never null.
	/// </summary>
	public bool GetName(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.strName;
			return true;
		}
	}
};
#endregion 


#region CSVCupTeamBet
/// <summary>
/// Singleton table of cup betting rewards keyed by id. It loads with the same steps and failure
/// rules as CSVCupTeam: a decode fallback, three header lines, short rows and duplicate ids logged
/// and skipped, and an abort on the first bad cell.
/// </summary>
public class CSVCupTeamBet
{
    /// <summary>
    /// One bet row: an integer id followed by eight text columns, all trimmed and none parsed
    /// further.
    /// </summary>
    public class Item
    {
        public int id;
        public string strBetValue;
        public string strBetReward1;
        public string strBetReward2;
        public string strBetReward3;
        public string strBetReward4;
        public string strBetReward5;
        public string strBetReward6;
        public string strBetReward7;
    }

    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVCupTeamBet";
    private static CSVCupTeamBet ms_kInstance = null;
    
    /// <summary>
    /// Same lazy, lock-free singleton as CSVCupTeam.Instance; the first call triggers the load and
    /// fixes its outcome.
    /// </summary>
    public static CSVCupTeamBet Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVCupTeamBet();
        }
        return ms_kInstance;
    }
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
    
    public static TextAsset _asset;
    public static bool IsLoaded = false;

    /// <summary>
    /// Null for an unknown id; each typed getter below maps that to false.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item pItem = null;
        if (m_kItems.TryGetValue(nIndex, out pItem))
            return pItem;
        else
            return null;
    }

    CSVCupTeamBet()
    {
        InitCSV();
    }

    /// <summary>
    /// Needs _asset and IsLoaded to be set; either missing makes it log and return with the table
    /// empty.
    /// </summary>
    void InitCSV()
    {
        if (_asset == null)
        {
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCupTeamBet");
			return;
		}		
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
        
        string str;
        // Same two-step decode as CSVCupTeam: AES first, then the XOR 0xFF fallback that leaves 0
        // and 0xFF chars unchanged.
        if(!AESEncryptor.TryDecrypt(_asset.bytes, out str))
        {
            char[] chars = _asset.text.ToCharArray();
            for (var n = 0; n < chars.Length; ++n)
            {
                if (chars[n] == 0xFF || chars[n] == 0)
                    continue;
                chars[n] ^= (char)0xFF;
            }
            str = new string (chars);
        }
        byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes(str);
		MemoryStream streamMemory = new MemoryStream( utf8Bytes );
        StreamReader reader = null;
		// Starts at 4 so logs name the file line, counting the three header lines.
		int line = 4;
        int col = 0;
		try
		{
			reader = new StreamReader( streamMemory, System.Text.Encoding.UTF8);
            //Read head
			reader.ReadLine();				// name line
            reader.ReadLine();				// type line
			string lineBuffer = reader.ReadLine();	// desc line
            string[] cells = CSVReader.SplitCsvLine(lineBuffer);
			int columnNum = cells.Length;
			lineBuffer = reader.ReadLine();
			while (lineBuffer != null)
			{
				cells = CSVReader.SplitCsvLine (lineBuffer);
				// Only logged; a row with extra cells still loads, and a short row is caught by
				// the per-column checks below.
				if (cells.Length != columnNum) 
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCupTeamBet: {1} != {2}", 
					    line, cells.Length, columnNum));
				}
				Item pItem = new Item();
				col = 1;
				if (0 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCupTeamBet", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				// The only numeric column here; a non-integer id throws and aborts the remaining
				// rows.
				pItem.id = Convert.ToInt32(cells[0]);
				col = 2;
				if (1 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCupTeamBet", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				// Kept as text even though the column name suggests a value; callers parse it if
				// needed.
				pItem.strBetValue = cells[1].Trim();
				col = 3;
				if (2 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCupTeamBet", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.strBetReward1 = cells[2].Trim();
				col = 4;
				if (3 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCupTeamBet", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.strBetReward2 = cells[3].Trim();
				col = 5;
				if (4 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVCupTeamBet", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.strBetReward3 = cells[4].Trim();
				col = 6;
				if (5 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVCupTeamBet", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.strBetReward4 = cells[5].Trim();
				col = 7;
				if (6 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVCupTeamBet", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.strBetReward5 = cells[6].Trim();
				col = 8;
				if (7 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVCupTeamBet", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.strBetReward6 = cells[7].Trim();
				col = 9;
				if (8 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVCupTeamBet", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.strBetReward7 = cells[8].Trim();
				if (m_kItems.ContainsKey(pItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVCupTeamBet, line {1}", pItem.id, line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				// A duplicate id was logged and skipped above, as in CSVCupTeam.
				m_kItems.Add(pItem.id, pItem);
				lineBuffer = reader.ReadLine();
				line++;
			}
            reader.Close();
            reader.Dispose();
        }
		catch (Exception e)
		{
            // Rows loaded before the failing one remain available; the log gives the file line and
            // 1-based column.
            Debug.LogError("CSVCupTeamBet load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVCupTeamBet row:{0} col:{1} ", line, col));
			reader.Close ();
			reader.Dispose ();
		}
		finally
		{	
			// Unloads the asset whether parsing succeeded or threw.
			Resources.UnloadAsset(_asset);
			_asset = null;
        }
	}			
	
	/// <summary>
	/// Returns true only for ids that were stored, so it checks whether a bet row exists.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = pItem.id;
			return true;
		}
	}
	/// <summary>
	/// string.Empty with false means no such id, which differs from a stored empty cell returned
	/// with true.
	/// </summary>
	public bool GetBetValue(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.strBetValue;
			return true;
		}
	}
	public bool GetBetReward1(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.strBetReward1;
			return true;
		}
	}
	public bool GetBetReward2(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.strBetReward2;
			return true;
		}
	}
	public bool GetBetReward3(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.strBetReward3;
			return true;
		}
	}
	public bool GetBetReward4(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.strBetReward4;
			return true;
		}
	}
	public bool GetBetReward5(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.strBetReward5;
			return true;
		}
	}
	public bool GetBetReward6(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.strBetReward6;
			return true;
		}
	}
	/// <summary>
	/// Column 9 is the last read for this table; rows with fewer than nine cells were skipped.
	/// </summary>
	public bool GetBetReward7(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.strBetReward7;
			return true;
		}
	}
};
#endregion 


#region CSVDailySignContent
/// <summary>
/// Singleton table of seven-column rows: an integer id and six trimmed text columns, loaded with
/// the same decode, header and failure rules as the tables above.
/// </summary>
public class CSVDailySignContent
{
    /// <summary>
    /// Apart from id, every field is a string, including those with the c prefix.
    /// </summary>
    public class Item
    {
        public int id;
        public string strRun;
        public string cTianGan;
        public string cDiZhi;
        public string cShuXiang;
        public string cDayName;
        public string cMonName;
    }

    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVDailySignContent";
    private static CSVDailySignContent ms_kInstance = null;
    
    /// <summary>
    /// First call constructs and loads the table; the instance is kept even if loading logged an
    /// error.
    /// </summary>
    public static CSVDailySignContent Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVDailySignContent();
        }
        return ms_kInstance;
    }
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
    
    public static TextAsset _asset;
    public static bool IsLoaded = false;

    /// <summary>
    /// Null when the id is missing; the getters report that as false.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item pItem = null;
        if (m_kItems.TryGetValue(nIndex, out pItem))
            return pItem;
        else
            return null;
    }

    CSVDailySignContent()
    {
        InitCSV();
    }

    void InitCSV()
    {
        // A null asset is logged and the table is left empty.
        if (_asset == null)
        {
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVDailySignContent");
			return;
		}		
		// Returning here skips the finally block, so _asset is not unloaded in this case.
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
        
        string str;
        // AES decryption first, falling back to the XOR 0xFF mask that skips 0 and 0xFF chars.
        if(!AESEncryptor.TryDecrypt(_asset.bytes, out str))
        {
            char[] chars = _asset.text.ToCharArray();
            for (var n = 0; n < chars.Length; ++n)
            {
                if (chars[n] == 0xFF || chars[n] == 0)
                    continue;
                chars[n] ^= (char)0xFF;
            }
            str = new string (chars);
        }
        byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes(str);
		MemoryStream streamMemory = new MemoryStream( utf8Bytes );
        StreamReader reader = null;
		// File line of the first data row, after the name, type and description header lines.
		int line = 4;
        int col = 0;
		try
		{
			reader = new StreamReader( streamMemory, System.Text.Encoding.UTF8);
            //Read head
			reader.ReadLine();				// name line
            reader.ReadLine();				// type line
			string lineBuffer = reader.ReadLine();	// desc line
            string[] cells = CSVReader.SplitCsvLine(lineBuffer);
			int columnNum = cells.Length;
			lineBuffer = reader.ReadLine();
			while (lineBuffer != null)
			{
				cells = CSVReader.SplitCsvLine (lineBuffer);
				// A mismatch against the description line's count is logged, and parsing of the
				// row continues.
				if (cells.Length != columnNum) 
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVDailySignContent: {1} != {2}", 
					    line, cells.Length, columnNum));
				}
				Item pItem = new Item();
				col = 1;
				if (0 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVDailySignContent", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				// The id is the only column converted to an integer; a bad value ends the load
				// here.
				pItem.id = Convert.ToInt32(cells[0]);
				col = 2;
				if (1 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVDailySignContent", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.strRun = cells[1].Trim();
				col = 3;
				if (2 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVDailySignContent", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.cTianGan = cells[2].Trim();
				col = 4;
				if (3 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVDailySignContent", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.cDiZhi = cells[3].Trim();
				col = 5;
				if (4 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVDailySignContent", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.cShuXiang = cells[4].Trim();
				col = 6;
				if (5 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVDailySignContent", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				pItem.cDayName = cells[5].Trim();
				col = 7;
				if (6 >= cells.Length) 
				{
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVDailySignContent", line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				// Column 7 is the last read; a row with fewer than seven cells is logged and
				// skipped.
				pItem.cMonName = cells[6].Trim();
				if (m_kItems.ContainsKey(pItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVDailySignContent, line {1}", pItem.id, line));
					lineBuffer = reader.ReadLine();
					line++;
					continue;
				}
				// A duplicate id was logged and skipped above; the first one is kept.
				m_kItems.Add(pItem.id, pItem);
				lineBuffer = reader.ReadLine();
				line++;
			}
            reader.Close();
            reader.Dispose();
        }
		catch (Exception e)
		{
            // Parsing stops at the first exception, and the table keeps only the rows added before
            // it.
            Debug.LogError("CSVDailySignContent load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVDailySignContent row:{0} col:{1} ", line, col));
			reader.Close ();
			reader.Dispose ();
		}
		finally
		{	
			// Releases the asset after the try or catch path, leaving _asset null.
			Resources.UnloadAsset(_asset);
			_asset = null;
        }
	}			
	
	/// <summary>
	/// Serves as an existence check; the returned value equals csvid when true.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = pItem.id;
			return true;
		}
	}
	/// <summary>
	/// Returns the second column as trimmed text, or string.Empty with false for an unknown id.
	/// </summary>
	public bool GetRun(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.strRun;
			return true;
		}
	}
	public bool GetTianGan(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.cTianGan;
			return true;
		}
	}
	public bool GetDiZhi(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.cDiZhi;
			return true;
		}
	}
	public bool GetShuXiang(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.cShuXiang;
			return true;
		}
	}
	public bool GetDayName(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.cDayName;
			return true;
		}
	}
	/// <summary>
	/// Same pattern as the other text getters; a true result can still carry an empty string from a
	/// blank cell.
	/// </summary>
	public bool GetMonName(int csvid, out string strValue)
    {
        Item pItem = GetItem(csvid);
		if (pItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = pItem.cMonName;
			return true;
		}
	}
};
#endregion 
