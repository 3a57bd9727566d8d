/*
 * Loads a table of adventure rows from a text asset into a dictionary keyed by id and serves it
 * through one lazily created instance. Each row holds an id, a prologue text, an end text and five
 * reward groups. The static _asset and IsLoaded must be set before the first Instance() call,
 * because the private constructor parses immediately and the resulting object is cached. InitCSV
 * turns the asset into text, discards two leading lines, takes the expected column count from the
 * third, and parses every later line positionally into an Item. Every getter resolves the id
 * through GetItem and returns false with a default value when no row has that id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;

public class CSVAdventureBig
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVAdventureBig";

    #region members variable
    /// <summary>
    /// Cached single instance, assigned only inside Instance() when null. Since it is private and
    /// never reset, a first call made before the asset was ready leaves an empty table for the rest
    /// of the run.
    /// </summary>
    private static CSVAdventureBig ms_kInstance;
    /// <summary>
    /// Raw table asset that has to be assigned before the first Instance() call. InitCSV unloads it
    /// and sets it back to null once parsing ends, whether parsing succeeded or threw.
    /// </summary>
    public static TextAsset _asset;
    /// <summary>
    /// Must already be true when the constructor runs, otherwise InitCSV logs and leaves the table
    /// empty. Nothing in this class ever sets it.
    /// </summary>
    public static bool IsLoaded;
    /// <summary>
    /// Parsed rows keyed by their id column. A row lands here only if it had at least 33 fields,
    /// every conversion succeeded, and its id was not already present.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
    #endregion

    #region ctor
    /// <summary>
    /// Private, so instances come only from Instance(). The whole parse happens here, exactly once
    /// per instance.
    /// </summary>
    private CSVAdventureBig()
    {
        InitCSV();
    }
    #endregion

    #region APIs
    /// <summary>
    /// Creates the instance on the first call, which runs the full parse synchronously before
    /// returning. Every later call returns that same object without reparsing.
    /// </summary>
    public static CSVAdventureBig Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVAdventureBig();
        }

        return ms_kInstance;
    }

    /// <summary>
    /// Returns the stored row for the id, or null when no row with that id was added. Every getter
    /// below is built on this lookup.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item kItem = null;
        if (m_kItems.TryGetValue(nIndex, out kItem))
            return kItem;
        else
            return null;
    }
    #endregion

    #region internal implements
    /// <summary>
    /// Fills m_kItems from _asset. Each early return leaves the dictionary empty, and once the try
    /// is reached the asset is released in finally on every path.
    /// </summary>
    private void InitCSV()
    {
        // This guard and the IsLoaded guard both sit before the try, so on these paths nothing is
        // parsed and the asset is not unloaded.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVAdventureBig");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string csvdata = null;

        // First tries to treat the raw bytes as encrypted data. If TryDecrypt reports failure, the
        // asset's text is used instead, after the character inversion below.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out csvdata))
        {
            // Every char other than 0xFF and 0x00 is XORed with 0xFF, which flips its low byte;
            // for example 0x41 becomes 0xBE. The two excluded values pass through unchanged, so a
            // zero char never turns into 0xFF.
            char[] fileChars = _asset.text.ToCharArray();
            for (int i = 0; i < fileChars.Length; ++i)
            {
                if (fileChars[i] != '\xFF' && fileChars[i] != '\x00')
                {
                    fileChars[i] ^= '\xFF';
                }
            }
            csvdata = new string(fileChars);
        }

        // The text is encoded as UTF-8 and wrapped in a stream so StreamReader.ReadLine can
        // consume it one line at a time.
        byte[] btytes = System.Text.Encoding.UTF8.GetBytes(csvdata);
        MemoryStream ms = new MemoryStream(btytes);

        StreamReader sr = null;
        // nLine tracks the 1-based file line held in curLine. Three lines are read before the
        // first data line, so it starts at 4, and it is incremented every time a new line is read.
        int nLine = 4; // csv中实际数据开始的行数
        // Holds the 1-based number of the column being parsed, so the catch block can report where
        // a conversion threw.
        int nCol = 0;

        try
        {
            sr = new StreamReader(ms, System.Text.Encoding.UTF8);

            sr.ReadLine();  // 注释行数据
            sr.ReadLine(); // 解释行数据

            // Only the field count of this third line is kept. It becomes nColNum, the count every
            // data row is compared against.
            string curLine = sr.ReadLine(); // 标题行数据
            string[] fields = CSVReader.SplitCsvLine(curLine);
            int nColNum = fields.Length;

            curLine = sr.ReadLine(); // 实际数据
            // Runs until ReadLine returns null at the end of the text. Every branch that continues
            // reads the next line and bumps nLine first; skipping that would reparse the same line
            // forever.
            while (curLine != null)
            {
                fields = CSVReader.SplitCsvLine(curLine);

                // A count mismatch is only logged, and the row is still parsed. Extra trailing
                // fields are ignored, and short rows are dropped by the checks below. For example,
                // a 20-field row is read through fields[19], then skipped at the 21st-column check
                // without being added.
                if (fields.Length != nColNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVAdventureBig: {1} != {2}",
                                                 nLine, fields.Length, nColNum));
                }

                // Filled positionally, each column index feeding one fixed field. The item is
                // stored only after all 33 columns have been read.
                Item aItem = new Item();
                // Before each check, nCol is set to the 1-based number of the column about to be
                // read, which matches the number in the skip message and the catch log.
                nCol = 1;
                // A missing column is logged and the row is skipped.
                if (0 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // Convert.ToInt32 throws on empty text, on text that is not an integer, and on
                // values outside the int range. The exception leaves the loop through the catch,
                // so later rows are not loaded, although rows already added remain.
                aItem.id = Convert.ToInt32(fields[0]);
                nCol = 2;
                if (1 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // Text columns are trimmed of surrounding whitespace. Integer columns go to
                // Convert.ToInt32 untrimmed.
                aItem.strPrologue = fields[1].Trim();
                nCol = 3;
                if (2 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.strEnd = fields[2].Trim();
                nCol = 4;
                if (3 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // From index 3 on, the columns come in five groups of six: reward name, message
                // text, reward description, then type, value and calc value as integers. Group k
                // starts at index 6k-3, so group 1 spans 3 to 8 and group 5 spans 27 to 32.
                aItem.strRewardName1 = fields[3].Trim();
                nCol = 5;
                if (4 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.strMsgText1 = fields[4].Trim();
                nCol = 6;
                if (5 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.strRewardDesc1 = fields[5].Trim();
                nCol = 7;
                if (6 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // If this conversion throws, the catch log reports col:7, because nCol was set to
                // 7 just above.
                aItem.nRewardType1 = Convert.ToInt32(fields[6]);
                nCol = 8;
                if (7 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.nRewardValue1 = Convert.ToInt32(fields[7]);
                nCol = 9;
                if (8 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.nCalcValue1 = Convert.ToInt32(fields[8]);
                nCol = 10;
                if (9 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // The second reward group, columns 9 to 14, is read exactly like the first.
                aItem.strRewardName2 = fields[9].Trim();
                nCol = 11;
                if (10 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.strMsgText2 = fields[10].Trim();
                nCol = 12;
                if (11 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.strRewardDesc2 = fields[11].Trim();
                nCol = 13;
                if (12 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.nRewardType2 = Convert.ToInt32(fields[12]);
                nCol = 14;
                if (13 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.nRewardValue2 = Convert.ToInt32(fields[13]);
                nCol = 15;
                if (14 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.nCalcValue2 = Convert.ToInt32(fields[14]);
                nCol = 16;
                if (15 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // The third reward group spans columns 15 to 20.
                aItem.strRewardName3 = fields[15].Trim();
                nCol = 17;
                if (16 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.strMsgText3 = fields[16].Trim();
                nCol = 18;
                if (17 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.strRewardDesc3 = fields[17].Trim();
                nCol = 19;
                if (18 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 19 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.nRewardType3 = Convert.ToInt32(fields[18]);
                nCol = 20;
                if (19 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 20 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.nRewardValue3 = Convert.ToInt32(fields[19]);
                nCol = 21;
                if (20 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 21 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.nCalcValue3 = Convert.ToInt32(fields[20]);
                nCol = 22;
                if (21 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 22 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // The fourth reward group spans columns 21 to 26.
                aItem.strRewardName4 = fields[21].Trim();
                nCol = 23;
                if (22 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 23 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.strMsgText4 = fields[22].Trim();
                nCol = 24;
                if (23 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 24 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.strRewardDesc4 = fields[23].Trim();
                nCol = 25;
                if (24 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 25 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.nRewardType4 = Convert.ToInt32(fields[24]);
                nCol = 26;
                if (25 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 26 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.nRewardValue4 = Convert.ToInt32(fields[25]);
                nCol = 27;
                if (26 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 27 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.nCalcValue4 = Convert.ToInt32(fields[26]);
                nCol = 28;
                if (27 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 28 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // The fifth group spans columns 27 to 32. fields[32] is the last field read, which
                // is why every stored row has at least 33 fields.
                aItem.strRewardName5 = fields[27].Trim();
                nCol = 29;
                if (28 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 29 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.strMsgText5 = fields[28].Trim();
                nCol = 30;
                if (29 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 30 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.strRewardDesc5 = fields[29].Trim();
                nCol = 31;
                if (30 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 31 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.nRewardType5 = Convert.ToInt32(fields[30]);
                nCol = 32;
                if (31 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 32 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.nRewardValue5 = Convert.ToInt32(fields[31]);
                nCol = 33;
                if (32 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 33 in Line {0} CSVAdventureBig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.nCalcValue5 = Convert.ToInt32(fields[32]);

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(aItem.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVAdventureBig, line {1}",
                                                 aItem.id, nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // The dictionary key and item.id are always equal. GetId relies on this.
                m_kItems.Add(aItem.id, aItem);

                // Advances past a successfully stored row, the same way each skip branch does.
                curLine = sr.ReadLine();
                ++nLine;
            }
            // Closes the reader on normal completion. The catch closes it on the failure path.
            sr.Close();
            sr.Dispose();
            sr = null;
        }
        catch (Exception e)
        {
            // An exception stops parsing at the failing row. The log reports the row as its file
            // line number and the column as the 1-based column being read when it threw.
            Debug.LogError("CSVAdventureBig load failed");
            Debug.LogError(e.Message);

            Debug.LogError(string.Format("Error in CSVAdventureBig row:{0} col:{1} ", nLine, nCol));
            sr.Close();
            sr.Dispose();
            sr = null;
        }
        finally
        {
            // Runs after both outcomes so the asset's memory is released. Because _asset becomes
            // null, any later InitCSV call would stop at the null guard.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
    #endregion

    #region Getter
    /// <summary>
    /// When the row exists, returns true with the id itself, since rows are keyed by their own id.
    /// Otherwise returns false with 0.
    /// </summary>
    public bool GetId(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.id;
            return true;
        }
    }
    /// <summary>
    /// Like every string getter here, it yields string.Empty and false for a missing id. Check the
    /// bool before treating an empty string as real data.
    /// </summary>
    public bool GetPrologue(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = item.strPrologue;
            return true;
        }
    }
    /// <summary>
    /// Returns the row's trimmed column 2 text.
    /// </summary>
    public bool GetEnd(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = item.strEnd;
            return true;
        }
    }
    /// <summary>
    /// The first group's getters read columns 3 to 8 of the row.
    /// </summary>
    public bool GetRewardName1(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = item.strRewardName1;
            return true;
        }
    }
    public bool GetMsgText1(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = item.strMsgText1;
            return true;
        }
    }
    public bool GetRewardDesc1(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = item.strRewardDesc1;
            return true;
        }
    }
    /// <summary>
    /// Integer getters return 0 with false for a missing id. Because 0 can also be a stored value,
    /// the bool is the only reliable presence test.
    /// </summary>
    public bool GetRewardType1(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.nRewardType1;
            return true;
        }
    }
    public bool GetRewardValue1(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.nRewardValue1;
            return true;
        }
    }
    public bool GetCalcValue1(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.nCalcValue1;
            return true;
        }
    }
    /// <summary>
    /// The second group's getters read columns 9 to 14.
    /// </summary>
    public bool GetRewardName2(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = item.strRewardName2;
            return true;
        }
    }
    public bool GetMsgText2(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = item.strMsgText2;
            return true;
        }
    }
    public bool GetRewardDesc2(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = item.strRewardDesc2;
            return true;
        }
    }
    public bool GetRewardType2(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.nRewardType2;
            return true;
        }
    }
    public bool GetRewardValue2(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.nRewardValue2;
            return true;
        }
    }
    public bool GetCalcValue2(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.nCalcValue2;
            return true;
        }
    }
    /// <summary>
    /// The third group's getters read columns 15 to 20.
    /// </summary>
    public bool GetRewardName3(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = item.strRewardName3;
            return true;
        }
    }
    public bool GetMsgText3(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = item.strMsgText3;
            return true;
        }
    }
    public bool GetRewardDesc3(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = item.strRewardDesc3;
            return true;
        }
    }
    public bool GetRewardType3(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.nRewardType3;
            return true;
        }
    }
    public bool GetRewardValue3(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.nRewardValue3;
            return true;
        }
    }
    public bool GetCalcValue3(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.nCalcValue3;
            return true;
        }
    }
    /// <summary>
    /// The fourth group's getters read columns 21 to 26.
    /// </summary>
    public bool GetRewardName4(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = item.strRewardName4;
            return true;
        }
    }
    public bool GetMsgText4(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = item.strMsgText4;
            return true;
        }
    }
    public bool GetRewardDesc4(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = item.strRewardDesc4;
            return true;
        }
    }
    public bool GetRewardType4(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.nRewardType4;
            return true;
        }
    }
    public bool GetRewardValue4(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.nRewardValue4;
            return true;
        }
    }
    public bool GetCalcValue4(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.nCalcValue4;
            return true;
        }
    }
    /// <summary>
    /// The fifth group's getters read columns 27 to 32.
    /// </summary>
    public bool GetRewardName5(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = item.strRewardName5;
            return true;
        }
    }
    public bool GetMsgText5(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = item.strMsgText5;
            return true;
        }
    }
    public bool GetRewardDesc5(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = item.strRewardDesc5;
            return true;
        }
    }
    public bool GetRewardType5(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.nRewardType5;
            return true;
        }
    }
    public bool GetRewardValue5(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.nRewardValue5;
            return true;
        }
    }
    /// <summary>
    /// Reads column 32, the last column parsed for each row.
    /// </summary>
    public bool GetCalcValue5(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.nCalcValue5;
            return true;
        }
    }
    #endregion

    #region nested class
    /// <summary>
    /// One parsed row, with fields in column order: id is column 0 and nCalcValue5 is column 32.
    /// </summary>
    public class Item
    {
        public int id;
        public string strPrologue;
        public string strEnd;
        /// <summary>
        /// Start of the first of five reward groups. Each group's six fields sit together in the
        /// same order.
        /// </summary>
        public string strRewardName1;
        public string strMsgText1;
        public string strRewardDesc1;
        public int nRewardType1;
        public int nRewardValue1;
        public int nCalcValue1;
        public string strRewardName2;
        public string strMsgText2;
        public string strRewardDesc2;
        public int nRewardType2;
        public int nRewardValue2;
        public int nCalcValue2;
        public string strRewardName3;
        public string strMsgText3;
        public string strRewardDesc3;
        public int nRewardType3;
        public int nRewardValue3;
        public int nCalcValue3;
        public string strRewardName4;
        public string strMsgText4;
        public string strRewardDesc4;
        public int nRewardType4;
        public int nRewardValue4;
        public int nCalcValue4;
        public string strRewardName5;
        public string strMsgText5;
        public string strRewardDesc5;
        public int nRewardType5;
        public int nRewardValue5;
        public int nCalcValue5;
    }
    #endregion

}
