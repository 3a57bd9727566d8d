/*
 * Loads a level table from a Unity TextAsset into a dictionary keyed by id, once, and answers
 * lookups for each column. The first Instance() call builds the single instance, and its
 * constructor parses the asset at once. Callers must set _asset and IsLoaded before that call;
 * after parsing starts, the asset is unloaded and the field is cleared. The text comes from
 * AESEncryptor.TryDecrypt or, when that reports failure, from flipping the characters of the
 * asset's text with 0xFF. It is then split line by line and mapped by column position onto Item
 * objects. Each getter goes through GetItem and returns false with 0 or an empty string when the
 * id is absent.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// The constructor is private, so the table can only be built through Instance(), and parsing
/// happens inside that first call.
/// </summary>
public class CSVLevel
{
	/// <summary>
	/// One parsed data row. Columns are read by position, column 1 into id through column 45 into
	/// nJoinRound, so the order of the steps in InitCSV must match the column order of the file.
	/// String cells are trimmed and numeric cells are converted from the raw cell text.
	/// </summary>
	public class Item
	{
		/// <summary>
		/// Key in m_kItems. A later row with the same value is logged and dropped, so the first row
		/// in the file wins.
		/// </summary>
		public int id;
		public int nType;
		public string strChapterID;
		public string strChaperName;
		public string strSectionName;
		public int nSectionID;
		public int nTaskGroupID;
		public int isCity;
		public int nVictoryCondition;
		public int nMap;
		public int nDropBagID;
		public int nDropMaxCount;
		public int nDropWeapon1;
		public int nDropWeapon2;
		public int nDropWeapon3;
		public int nDropWeapon4;
		public int nStrategy;
		public int nWarrior0;
		public int nWarrior1;
		public int nWarrior2;
		public int nWarrior3;
		public int nWarrior4;
		public int nJiangHunId;
		public int nJiangHunWarrior;
		public int nTroopRuneSkill;
		public int nSkillPriority1;
		public int nSkillPriority2;
		public int nSkillPriority3;
		public int nSkillPriority4;
		public int nSkillPriority5;
		public int nIconDummyIndex;
		public int nLinkType;
		public string strDesc;
		public int nNeedMilitaryOrder;
		public int nNeedZhanli;
		public int nNeedLevel;
		public int nStandardZhanli;
		public int nCardLotteryType;
		public int nExtraType;
		public int nExtraNum;
		/// <summary>
		/// The only non-integer numeric column, column 41. It is read with the invariant culture,
		/// unlike the Convert.ToInt32 columns.
		/// </summary>
		public float fItemPro;
		public int nItemNum;
		public int nBrother1;
		public int nBrother2;
		public int nJoinRound;
 	}

    /// <summary>
    /// Filled only by InitCSV, in file order. It stays empty if the asset was null or IsLoaded was
    /// false when Instance() was first called. It is public, so callers can read or change it
    /// without going through the getters.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

	/// <summary>
	/// Set on the first Instance() call and never reset in this class, so a table that loaded empty
	/// stays empty for the rest of the process.
	/// </summary>
	private static CSVLevel ms_kInstance = null;
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVLevel";
    /// <summary>
    /// Must be assigned before the first Instance() call. The finally block in InitCSV passes it to
    /// Resources.UnloadAsset and sets it to null, so the same asset cannot be parsed twice.
    /// </summary>
    public static TextAsset _asset = null;
    /// <summary>
    /// Only read here. It must be true together with a non-null _asset, or InitCSV logs an error
    /// and returns with the table empty.
    /// </summary>
    public static bool IsLoaded = false;

    private CSVLevel()
    {
		InitCSV();
    }

    /// <summary>
    /// Lazily creates the instance. The first caller pays the whole cost of decrypting and parsing,
    /// and later callers get the same object back.
    /// </summary>
    public static CSVLevel Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVLevel();
        }

        return ms_kInstance;
    }

    /// <summary>
    /// Returns null rather than throwing for an unknown id. Every Get* accessor below relies on
    /// this null to report a miss.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item item;
        if (m_kItems.TryGetValue(nIndex, out item))
        {
            return item;
        }

        return null;
    }

	/// <summary>
	/// Decodes the asset to text, skips two lines, takes the header from the third line, then turns
	/// each later line into an Item. Both early returns happen before the try, so in those cases
	/// the finally block does not run and the asset is not unloaded.
	/// </summary>
	void InitCSV()
	{
		// A null asset is logged and the table is left empty.
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVLevel");
			return;
		}

		// Reached only when _asset is present. This case also leaves the dictionary empty without
		// touching the asset.
		if (!IsLoaded)
		{
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
        
		string csv = null;
		// When TryDecrypt reports failure, csv is rebuilt from the asset's text below, so both
		// paths reach the UTF-8 step with a string.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out csv))
		{
			// Works on _asset.text, the asset as Unity decodes it to text, not on the raw bytes.
			// Each character other than 0 and 0xFF is XORed with 0xFF. For example, 0x41 becomes
			// 0xBE, and applying the same step again gives 0x41 back. The two skipped values would
			// otherwise turn into each other.
			char[] buffer = _asset.text.ToCharArray();
			for (int i = 0; i < buffer.Length; i++)
			{
				//不对csv中的空行解密，可以避免出现原本是无效字符的情况
				if (buffer[i] == 0xFF || buffer[i] == 0)
					continue;
				buffer[i] ^= (char)0xFF;
			}

			csv = new string(buffer);
		}
		// The string is re-encoded as UTF-8 only so that a StreamReader can walk it with ReadLine.
		byte[] src = System.Text.Encoding.UTF8.GetBytes(csv);
		MemoryStream Ms = new MemoryStream(src);
        StreamReader sr = null;

        // Starts at 4 because the two skipped lines and the header come before the first data
        // line. Every path that moves to the next line also adds one, so log messages give the
        // line number in the file.
        int row = 4;
        // The 1-based index of the column being converted. It is set before each cell so that the
        // catch can report the failing cell; a bad number in buffer[5] reports col 6.
        int col = 0;
        try
        {
            sr = new StreamReader(Ms, System.Text.Encoding.UTF8);
            string line;

            // 服务器分隔符 忽略前两行
            sr.ReadLine();
            sr.ReadLine();

            // 第三行 表头
            line = sr.ReadLine();
            string[] header = CSVReader.SplitCsvLine(line);
            // Used only for the column-count warning. Columns are mapped by position, never by
            // header name.
            int headerNum = header.Length;

            // read each line to the line is null
            // 数据读取
            line = sr.ReadLine();
            // Ends when ReadLine returns null at the end of the stream.
            while (line != null)
            {
                string[] buffer = CSVReader.SplitCsvLine (line);
                // A mismatch is only reported; a short row is skipped at its first missing column.
                if(buffer.Length != headerNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVLevel: {1} != {2}", row, buffer.Length, headerNum));
                }

                // A fresh Item per line. It reaches m_kItems only after all 45 cells are read and
                // the id check passes.
                Item item = new Item();
                col = 1;
                // A missing column is logged and the row is skipped.
                if(0 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                // Convert.ToInt32 throws on an empty or non-numeric cell. The exception jumps to
                // the catch and stops the whole load, and rows already added stay in m_kItems.
                item.id = Convert.ToInt32(buffer[0]);
                col = 2;
                // Every check below follows the same pattern: it tests that the next index exists,
                // logs, reads the next line, bumps row and continues. Reading the next line before
                // continue is required, or the loop would parse the same line forever.
                if(1 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nType = Convert.ToInt32(buffer[1]);
                col = 3;
                if(2 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                // String cells are trimmed. An empty cell gives an empty string instead of
                // throwing, unlike the integer columns.
                item.strChapterID = buffer[2].Trim();
                col = 4;
                if(3 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.strChaperName = buffer[3].Trim();
                col = 5;
                if(4 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.strSectionName = buffer[4].Trim();
                col = 6;
                if(5 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                // Unlike the string columns, integer cells are passed untrimmed straight to
                // Convert.ToInt32.
                item.nSectionID = Convert.ToInt32(buffer[5]);
                col = 7;
                if(6 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nTaskGroupID = Convert.ToInt32(buffer[6]);
                col = 8;
                if(7 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.isCity = Convert.ToInt32(buffer[7]);
                col = 9;
                if(8 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nVictoryCondition = Convert.ToInt32(buffer[8]);
                col = 10;
                if(9 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nMap = Convert.ToInt32(buffer[9]);
                col = 11;
                if(10 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nDropBagID = Convert.ToInt32(buffer[10]);
                col = 12;
                if(11 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nDropMaxCount = Convert.ToInt32(buffer[11]);
                col = 13;
                if(12 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nDropWeapon1 = Convert.ToInt32(buffer[12]);
                col = 14;
                if(13 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nDropWeapon2 = Convert.ToInt32(buffer[13]);
                col = 15;
                if(14 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nDropWeapon3 = Convert.ToInt32(buffer[14]);
                col = 16;
                if(15 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nDropWeapon4 = Convert.ToInt32(buffer[15]);
                col = 17;
                if(16 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nStrategy = Convert.ToInt32(buffer[16]);
                col = 18;
                if(17 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                // The warrior columns are numbered from 0 in their names, while the drop-weapon
                // and skill-priority columns start at 1. All of them are still read by position.
                item.nWarrior0 = Convert.ToInt32(buffer[17]);
                col = 19;
                if(18 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 19 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nWarrior1 = Convert.ToInt32(buffer[18]);
                col = 20;
                if(19 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 20 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nWarrior2 = Convert.ToInt32(buffer[19]);
                col = 21;
                if(20 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 21 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nWarrior3 = Convert.ToInt32(buffer[20]);
                col = 22;
                if(21 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 22 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nWarrior4 = Convert.ToInt32(buffer[21]);
                col = 23;
                if(22 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 23 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nJiangHunId = Convert.ToInt32(buffer[22]);
                col = 24;
                if(23 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 24 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nJiangHunWarrior = Convert.ToInt32(buffer[23]);
                col = 25;
                if(24 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 25 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nTroopRuneSkill = Convert.ToInt32(buffer[24]);
                col = 26;
                if(25 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 26 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nSkillPriority1 = Convert.ToInt32(buffer[25]);
                col = 27;
                if(26 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 27 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nSkillPriority2 = Convert.ToInt32(buffer[26]);
                col = 28;
                if(27 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 28 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nSkillPriority3 = Convert.ToInt32(buffer[27]);
                col = 29;
                if(28 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 29 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nSkillPriority4 = Convert.ToInt32(buffer[28]);
                col = 30;
                if(29 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 30 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nSkillPriority5 = Convert.ToInt32(buffer[29]);
                col = 31;
                if(30 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 31 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nIconDummyIndex = Convert.ToInt32(buffer[30]);
                col = 32;
                if(31 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 32 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nLinkType = Convert.ToInt32(buffer[31]);
                col = 33;
                if(32 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 33 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                // Column 33 is the only free-text column after the first few, and it is trimmed
                // like the other strings.
                item.strDesc = buffer[32].Trim();
                col = 34;
                if(33 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 34 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nNeedMilitaryOrder = Convert.ToInt32(buffer[33]);
                col = 35;
                if(34 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 35 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nNeedZhanli = Convert.ToInt32(buffer[34]);
                col = 36;
                if(35 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 36 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nNeedLevel = Convert.ToInt32(buffer[35]);
                col = 37;
                if(36 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 37 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nStandardZhanli = Convert.ToInt32(buffer[36]);
                col = 38;
                if(37 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 38 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nCardLotteryType = Convert.ToInt32(buffer[37]);
                col = 39;
                if(38 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 39 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nExtraType = Convert.ToInt32(buffer[38]);
                col = 40;
                if(39 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 40 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nExtraNum = Convert.ToInt32(buffer[39]);
                col = 41;
                if(40 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 41 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                // float.Parse uses the invariant culture, so on a device whose decimal mark is a
                // comma, a value like "0.5" still reads as 0.5.
                item.fItemPro = float.Parse(buffer[40], System.Globalization.CultureInfo.InvariantCulture);
                col = 42;
                if(41 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 42 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nItemNum = Convert.ToInt32(buffer[41]);
                col = 43;
                if(42 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 43 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nBrother1 = Convert.ToInt32(buffer[42]);
                col = 44;
                if(43 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 44 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                item.nBrother2 = Convert.ToInt32(buffer[43]);
                col = 45;
                if(44 >= buffer.Length)
                {
                    Debug.LogError(string.Format("Column is less than 45 in Line {0} CSVLevel", row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                // The last column read. Any cells past index 44 are ignored, which is why a row
                // longer than the header only gets the warning.
                item.nJoinRound = Convert.ToInt32(buffer[44]);

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if(m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVLevel, line {1}", item.id, row));
                    line = sr.ReadLine();
                    row += 1;
                    continue;
                }
                // Add comes after the ContainsKey check, so a repeated id never reaches Add and
                // cannot throw here.
                m_kItems.Add(item.id, item);

                line = sr.ReadLine();
                row += 1;
            }

            // Closing the reader also closes the MemoryStream it wraps. The return still runs the
            // finally, so the asset is unloaded after a successful parse too.
            sr.Close();
            sr.Dispose();
            return;

        }
        catch (Exception e)
        {
            // Any exception from splitting or converting ends the load here. The dictionary keeps
            // every row added before the failing line, and the messages give that line and column.
            Debug.LogError("CSVLevel load failed");
            Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVLevel row:{0} col:{1} ", row, col));

            sr.Close();
            sr.Dispose();
            return;
        }
		finally
		{
			// Runs after both the success and the failure paths of the try. Afterwards _asset is
			// null, so the static field no longer points at the unloaded asset.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}


		/// <summary>
		/// The dictionary key is item.id when InitCSV adds the entry, so a hit gives nValue equal
		/// to csvid and the bool is the real answer. For example, if row 1001 exists, GetId(1001,
		/// out v) returns true with v = 1001; otherwise it returns false with v = 0.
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
		/// Takes an int and an out parameter, so it is an overload beside object.GetType() and does
		/// not hide it. A miss gives 0, the same as a stored 0, so callers must check the return
		/// value.
		/// </summary>
		public bool GetType(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nType;
			return true;
		}

		/// <summary>
		/// Returns the trimmed cell. On a miss strValue is string.Empty, which is also what an
		/// empty cell gives, so only the bool tells the two cases apart.
		/// </summary>
		public bool GetChapterID(int csvid, out string strValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				strValue = string.Empty;
				return false;
			}

			strValue = item.strChapterID;
			return true;
		}

		public bool GetChaperName(int csvid, out string strValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				strValue = string.Empty;
				return false;
			}

			strValue = item.strChaperName;
			return true;
		}

		public bool GetSectionName(int csvid, out string strValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				strValue = string.Empty;
				return false;
			}

			strValue = item.strSectionName;
			return true;
		}

		/// <summary>
		/// Read with Convert.ToInt32 like the other integer columns. A row only exists here if this
		/// cell converted successfully.
		/// </summary>
		public bool GetSectionID(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nSectionID;
			return true;
		}

		public bool GetTaskGroupID(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nTaskGroupID;
			return true;
		}

		/// <summary>
		/// Returns the stored integer as is. No conversion to bool happens here, so any value from
		/// the file is passed through.
		/// </summary>
		public bool GetIsCity(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.isCity;
			return true;
		}

		public bool GetVictoryCondition(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nVictoryCondition;
			return true;
		}

		/// <summary>
		/// Column 10 of the row, returned unchanged. A miss also gives 0, so check the bool before
		/// using the value.
		/// </summary>
		public bool GetMap(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nMap;
			return true;
		}

		public bool GetDropBagID(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nDropBagID;
			return true;
		}

		public bool GetDropMaxCount(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nDropMaxCount;
			return true;
		}

		/// <summary>
		/// Columns 13 to 16 each have their own field and accessor. There is no indexed form, so
		/// adding a slot means a new field, a new parsing step and a new getter.
		/// </summary>
		public bool GetDropWeapon1(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nDropWeapon1;
			return true;
		}

		public bool GetDropWeapon2(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nDropWeapon2;
			return true;
		}

		public bool GetDropWeapon3(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nDropWeapon3;
			return true;
		}

		public bool GetDropWeapon4(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nDropWeapon4;
			return true;
		}

		public bool GetStrategy(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nStrategy;
			return true;
		}

		/// <summary>
		/// Columns 18 to 22 map to nWarrior0 through nWarrior4 in order. Swapping two parsing steps
		/// in InitCSV would silently swap what these getters return.
		/// </summary>
		public bool GetWarrior0(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nWarrior0;
			return true;
		}

		public bool GetWarrior1(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nWarrior1;
			return true;
		}

		public bool GetWarrior2(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nWarrior2;
			return true;
		}

		public bool GetWarrior3(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nWarrior3;
			return true;
		}

		public bool GetWarrior4(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nWarrior4;
			return true;
		}

		/// <summary>
		/// Column 23. Like every getter, it returns a copy of an int, so callers cannot change the
		/// table through it.
		/// </summary>
		public bool GetJiangHunId(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nJiangHunId;
			return true;
		}

		public bool GetJiangHunWarrior(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nJiangHunWarrior;
			return true;
		}

		public bool GetTroopRuneSkill(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nTroopRuneSkill;
			return true;
		}

		/// <summary>
		/// Columns 26 to 30 map to nSkillPriority1 through nSkillPriority5. Each getter reads one
		/// of them only.
		/// </summary>
		public bool GetSkillPriority1(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nSkillPriority1;
			return true;
		}

		public bool GetSkillPriority2(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nSkillPriority2;
			return true;
		}

		public bool GetSkillPriority3(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nSkillPriority3;
			return true;
		}

		public bool GetSkillPriority4(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nSkillPriority4;
			return true;
		}

		public bool GetSkillPriority5(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nSkillPriority5;
			return true;
		}

		public bool GetIconDummyIndex(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nIconDummyIndex;
			return true;
		}

		public bool GetLinkType(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nLinkType;
			return true;
		}

		/// <summary>
		/// Column 33, trimmed at load. On a miss strValue is string.Empty, the same as for an empty
		/// description, so the bool is the only reliable signal.
		/// </summary>
		public bool GetDesc(int csvid, out string strValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				strValue = string.Empty;
				return false;
			}

			strValue = item.strDesc;
			return true;
		}

		public bool GetNeedMilitaryOrder(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nNeedMilitaryOrder;
			return true;
		}

		/// <summary>
		/// Column 35. A missing row yields 0, which a caller comparing against this value would
		/// treat as no requirement unless it checks the bool.
		/// </summary>
		public bool GetNeedZhanli(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nNeedZhanli;
			return true;
		}

		public bool GetNeedLevel(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nNeedLevel;
			return true;
		}

		/// <summary>
		/// Column 37, read like the other integer columns. Its value is only as stored in the file.
		/// </summary>
		public bool GetStandardZhanli(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nStandardZhanli;
			return true;
		}

		public bool GetCardLotteryType(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nCardLotteryType;
			return true;
		}

		/// <summary>
		/// Column 39. It is read and returned as a raw integer with no mapping here.
		/// </summary>
		public bool GetExtraType(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nExtraType;
			return true;
		}

		public bool GetExtraNum(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nExtraNum;
			return true;
		}

		/// <summary>
		/// Gets the value read with float.Parse in the invariant culture, so it does not depend on
		/// the culture in use when the table was loaded.
		/// </summary>
		public bool GetItemPro(int csvid, out float fValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				fValue = 0;
				return false;
			}

			fValue = item.fItemPro;
			return true;
		}

		/// <summary>
		/// Column 42, the column after the one float column. A bad float in column 41 would have
		/// ended the load before this cell was read.
		/// </summary>
		public bool GetItemNum(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nItemNum;
			return true;
		}

		/// <summary>
		/// Columns 43 and 44 are read into nBrother1 and nBrother2 respectively. Each is returned
		/// on its own.
		/// </summary>
		public bool GetBrother1(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nBrother1;
			return true;
		}

		public bool GetBrother2(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nBrother2;
			return true;
		}

		/// <summary>
		/// Column 45, the last one read. A row shorter than 45 cells is skipped before it is added,
		/// so a hit means this cell was present in the file.
		/// </summary>
		public bool GetJoinRound(int csvid, out int nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}

			nValue = item.nJoinRound;
			return true;
		}

}
