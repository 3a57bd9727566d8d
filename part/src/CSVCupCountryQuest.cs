/*
 * Loads a quest table from a text asset into a dictionary of Item rows, keyed by the integer in
 * column 0, and serves each column through lookup methods. Callers must set the static _asset and
 * IsLoaded before the first Instance() call. The private constructor runs InitCSV only once, and
 * the singleton is cached whatever that load produced. InitCSV turns the asset into text, either
 * with AESEncryptor.TryDecrypt or, when that fails, by flipping bits of each character. It then
 * skips two header lines, takes the expected width from the third line and parses every later line
 * into an Item. GetItem and the Get* methods only read the finished dictionary, and return null,
 * or false with a default value, for an id that was never loaded.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

/// <summary>
/// Marked serializable so serializers can store an instance's m_kItems; the static fields such as
/// _asset and IsLoaded are not part of that.
/// </summary>
[System.Serializable]
public class CSVCupCountryQuest
{
    public  const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVCupCountryQuest";

    /// <summary>
    /// One parsed row. The 30 fields map in order to CSV columns 0 to 29. String fields are
    /// trimmed, int fields go through Convert.ToInt32, and the two float fields go through
    /// float.Parse.
    /// </summary>
    [System.Serializable]
    public class Item
    {
            /// <summary>
            /// Column 0 and the dictionary key. When a later row repeats an id, that later row is
            /// dropped.
            /// </summary>
            public  int id;
            public  string  strTitle;
            /// <summary>
            /// Stored as whatever integer the cell holds; nothing in the loader limits it to 0 or
            /// 1.
            /// </summary>
            public  int  bStart;
            public  int  nType;
            public  string  strIcon;
            /// <summary>
            /// Columns 5 and 6. Nothing checks that the maximum is at least the minimum; both are
            /// kept as read.
            /// </summary>
            public  float  nPvpZhanliMin;
            public  float  nPvpZhanliMax;
            /// <summary>
            /// Column 7. The loader does not compare this count with how many of the six choice
            /// columns are filled.
            /// </summary>
            public  int  nChoiceCount;
            /// <summary>
            /// Columns 8 to 13 hold the six choices, 14 to 19 the next-quest cells and 20 to 25 the
            /// costs, all kept as trimmed text.
            /// </summary>
            public  string  strChoice1;
            public  string  strChoice2;
            public  string  strChoice3;
            public  string  strChoice4;
            public  string  strChoice5;
            public  string  strChoice6;
            /// <summary>
            /// Kept as text and not checked against the ids in m_kItems, so a value here may name a
            /// row that was never loaded.
            /// </summary>
            public  string  strNextQuest1;
            public  string  strNextQuest2;
            public  string  strNextQuest3;
            public  string  strNextQuest4;
            public  string  strNextQuest5;
            public  string  strNextQuest6;
            public  string  strCost1;
            public  string  strCost2;
            public  string  strCost3;
            public  string  strCost4;
            public  string  strCost5;
            public  string  strCost6;
            /// <summary>
            /// Despite the prefix, columns 26 to 29 are read as trimmed strings with no numeric
            /// conversion.
            /// </summary>
            public  string  nReward1;
            public  string  nReward2;
            public  string  nReward3;
            public  string  nReward4;
    }


    /// <summary>
    /// Set on the first Instance() call and never reset in this class, so InitCSV runs at most
    /// once.
    /// </summary>
    private static CSVCupCountryQuest ms_kInstance;
    /// <summary>
    /// Must be assigned from outside before the first Instance(). Once parsing starts, the finally
    /// block in InitCSV unloads it and sets it to null, whether the parse succeeded or threw.
    /// </summary>
    public static TextAsset _asset;
    /// <summary>
    /// Must be true when InitCSV runs. If it is false, the load stops with an error and the table
    /// stays empty.
    /// </summary>
    public static bool IsLoaded;
    /// <summary>
    /// Private, so Instance() is the only way to build the object, and the whole load happens
    /// during construction.
    /// </summary>
    private CSVCupCountryQuest()
    {
        InitCSV();
    }

    /// <summary>
    /// Filled only by InitCSV. Because the field is public, outside code can add or remove rows
    /// after loading.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();


    /// <summary>
    /// Lazily builds the singleton. If _asset was null or IsLoaded was false at that moment, the
    /// empty table is cached, and later calls do not retry even after _asset is set.
    /// </summary>
    public static CSVCupCountryQuest Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVCupCountryQuest();
        }
        return ms_kInstance;
    }


    /// <summary>
    /// Returns the row for an id, or null when no row with that id was loaded. That includes rows
    /// skipped for missing columns and every row after a parse exception.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        if (m_kItems.TryGetValue(nIndex, out var result))
        {
            return result;
        }

        return null;
    }

    /// <summary>
    /// Runs once, from the constructor. An exception while parsing ends the whole load. Rows added
    /// before it stay in m_kItems, and later lines are never read.
    /// </summary>
    private void InitCSV()
    {
        // A null asset is logged and the table is left empty.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCupCountryQuest");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            // This return comes before the try block, so the finally block never runs: the asset
            // is not unloaded and _asset keeps its value.
            return;
        }

        string text = null;
        // AESEncryptor.TryDecrypt is tried first on the raw bytes. Only when it reports failure is
        // the asset's text transformed below instead.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out text))
        {
            // Fallback path: each character is XORed with 0xFF, so 'A' (0x41) becomes 0xBE.
            // Characters 0 and 255 are left as they are. For code points above 255, only the low
            // eight bits flip, so 0x4E2D becomes 0x4ED2.
            char[] array = _asset.text.ToCharArray();
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] != 255 && array[i] != 0)
                {
                    char c = array[i];
                    array[i] = (char)(c ^ 0xFF);
                }
            }
            text = new string(array);
        }

        // The text is encoded back to UTF-8 bytes so a StreamReader can split it into lines with
        // ReadLine.
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        MemoryStream stream = new MemoryStream(bytes);
        StreamReader streamReader = null;
        // 1-based line number used in log messages. Three lines are read before the first data
        // row, so that row reports as 4, and each later read adds one.
        int num = 0 + 4;
        // 1-based column being parsed, reported together with num in the catch block. A bad cell
        // in nPvpZhanliMin, for example, logs col:6.
        int num2 = 0;
        try
        {
            streamReader = new StreamReader(stream, Encoding.UTF8);
            // The first two lines are discarded without being split.
            streamReader.ReadLine();
            streamReader.ReadLine();

            // The third line is split only to set num3, the expected column count for the mismatch
            // check; it is never stored as a row.
            var line = streamReader.ReadLine();
            string[] array2 = CSVReader.SplitCsvLine(line);
            int num3 = array2.Length;
            line = streamReader.ReadLine();
            while (line != null)
            {
                array2 = CSVReader.SplitCsvLine(line);
                // A width mismatch is only logged. The row is still parsed, and a short row is
                // then skipped at its first missing column.
                if (array2.Length != num3)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCupCountryQuest: {1} != {2}", num, array2.Length, num3));
                }

                Item item = new Item();
                // num2 is set before each column's bounds check, so when a conversion throws, the
                // catch reports that same column.
                num2 = 1;
                // A missing column is logged and the row is skipped.
                if (0 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                // Convert.ToInt32 throws on an empty or non-numeric cell. That goes to the catch
                // and ends the load; it does not skip just this row.
                item.id = Convert.ToInt32(array2[0]);

                num2 = 2;
                if (1 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                // Trim removes surrounding whitespace, so an empty cell gives an empty string
                // here, not null.
                item.strTitle = array2[1].Trim();

                num2 = 3;
                if (2 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.bStart = Convert.ToInt32(array2[2]);

                num2 = 4;
                if (3 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                // Stored without a range check; GetType(int, out int) returns it.
                item.nType = Convert.ToInt32(array2[3]);

                num2 = 5;
                if (4 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.strIcon = array2[4].Trim();

                num2 = 6;
                if (5 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                // float.Parse uses the invariant culture. Under a culture that uses a comma as
                // the decimal separator, "1.5" still reads as 1.5.
                item.nPvpZhanliMin = float.Parse(array2[5], System.Globalization.CultureInfo.InvariantCulture);

                num2 = 7;
                if (6 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.nPvpZhanliMax = float.Parse(array2[6], System.Globalization.CultureInfo.InvariantCulture);

                num2 = 8;
                if (7 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                // Same rule as the other int columns: an empty cell here throws and stops the
                // load, while a row with too few cells is only skipped.
                item.nChoiceCount = Convert.ToInt32(array2[7]);

                num2 = 9;
                if (8 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.strChoice1 = array2[8].Trim();

                num2 = 10;
                if (9 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.strChoice2 = array2[9].Trim();

                num2 = 11;
                if (10 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.strChoice3 = array2[10].Trim();

                num2 = 12;
                if (11 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.strChoice4 = array2[11].Trim();

                num2 = 13;
                if (12 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.strChoice5 = array2[12].Trim();

                num2 = 14;
                if (13 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.strChoice6 = array2[13].Trim();

                num2 = 15;
                if (14 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                // Columns 14 to 19 are read exactly like the choice columns, one bounds check per
                // cell.
                item.strNextQuest1 = array2[14].Trim();

                num2 = 16;
                if (15 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.strNextQuest2 = array2[15].Trim();

                num2 = 17;
                if (16 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.strNextQuest3 = array2[16].Trim();

                num2 = 18;
                if (17 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.strNextQuest4 = array2[17].Trim();

                num2 = 19;
                if (18 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 19 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.strNextQuest5 = array2[18].Trim();

                num2 = 20;
                if (19 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 20 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.strNextQuest6 = array2[19].Trim();

                num2 = 21;
                if (20 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 21 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                // Columns 20 to 25 follow the same pattern. A row that ends inside them is logged
                // once, at its first missing column, and dropped.
                item.strCost1 = array2[20].Trim();

                num2 = 22;
                if (21 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 22 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.strCost2 = array2[21].Trim();

                num2 = 23;
                if (22 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 23 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.strCost3 = array2[22].Trim();

                num2 = 24;
                if (23 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 24 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.strCost4 = array2[23].Trim();

                num2 = 25;
                if (24 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 25 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.strCost5 = array2[24].Trim();

                num2 = 26;
                if (25 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 26 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.strCost6 = array2[25].Trim();

                num2 = 27;
                if (26 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 27 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.nReward1 = array2[26].Trim();

                num2 = 28;
                if (27 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 28 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.nReward2 = array2[27].Trim();

                num2 = 29;
                if (28 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 29 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.nReward3 = array2[28].Trim();

                num2 = 30;
                if (29 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 30 in Line {0} CSVCupCountryQuest", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                // Column 29 is the last one read. Cells beyond it are ignored, so a row with 30 or
                // more cells passes every bounds check.
                item.nReward4 = array2[29].Trim();

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVCupCountryQuest, line {1}", item.id, num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                // The ContainsKey check above keeps Add from throwing on a repeated id.
                m_kItems.Add(item.id, item);
                line = streamReader.ReadLine();
                num++;
            }

            // Closing the StreamReader also closes the MemoryStream it wraps.
            streamReader.Close();
            streamReader.Dispose();
        }
        catch (Exception ex)
        {
            Debug.LogError("CSVCupCountryQuest load failed");
            Debug.LogError(ex.Message);
            // num and num2 still hold the line and column that were being parsed when the
            // exception was thrown.
            Debug.LogError(string.Format("Error in CSVCupCountryQuest row:{0} col:{1} ", num, num2));
            streamReader.Close();
            streamReader.Dispose();
        }
        finally
        {
            // Runs after both success and failure, so the asset is unloaded once and _asset is
            // null afterwards. A second InitCSV would stop at the null check.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }


    /// <summary>
    /// Echoes the id back when it exists, so it works as an existence check. For a missing id,
    /// nValue is 0 and the result is false.
    /// </summary>
    public bool GetId(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.id;
        return true;
    }

    /// <summary>
    /// A missing id gives string.Empty, never null. The same fallback holds for every string getter
    /// below.
    /// </summary>
    public bool GetTitle(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strTitle;
        return true;
    }

    /// <summary>
    /// Returns the raw stored integer; a missing id and a stored 0 both give 0 and differ only in
    /// the bool result.
    /// </summary>
    public bool GetStart(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.bStart;
        return true;
    }

    /// <summary>
    /// Overloads object.GetType() by its parameters, so GetType() with no arguments still returns
    /// the runtime type. This overload returns nType.
    /// </summary>
    public bool GetType(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nType;
        return true;
    }

    public bool GetIcon(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strIcon;
        return true;
    }

    /// <summary>
    /// fValue is 0 for a missing id, which can only be told apart from a stored 0 by the bool
    /// result.
    /// </summary>
    public bool GetPvpZhanliMin(int csvid, out float fValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0;
            return false;
        }
        fValue = item.nPvpZhanliMin;
        return true;
    }

    public bool GetPvpZhanliMax(int csvid, out float fValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0;
            return false;
        }
        fValue = item.nPvpZhanliMax;
        return true;
    }

    /// <summary>
    /// Returns the stored count as read. It is not derived from how many choice strings are
    /// non-empty.
    /// </summary>
    public bool GetChoiceCount(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nChoiceCount;
        return true;
    }

    /// <summary>
    /// A true result can still return an empty string when the cell was empty. Choices 2 to 6 below
    /// behave the same way.
    /// </summary>
    public bool GetChoice1(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strChoice1;
        return true;
    }

    public bool GetChoice2(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strChoice2;
        return true;
    }

    public bool GetChoice3(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strChoice3;
        return true;
    }

    public bool GetChoice4(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strChoice4;
        return true;
    }

    public bool GetChoice5(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strChoice5;
        return true;
    }

    public bool GetChoice6(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strChoice6;
        return true;
    }

    /// <summary>
    /// Returns the cell text as stored. To follow it, the caller converts it to an id and calls
    /// GetItem, which returns null for an id that isn't loaded.
    /// </summary>
    public bool GetNextQuest1(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strNextQuest1;
        return true;
    }

    public bool GetNextQuest2(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strNextQuest2;
        return true;
    }

    public bool GetNextQuest3(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strNextQuest3;
        return true;
    }

    public bool GetNextQuest4(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strNextQuest4;
        return true;
    }

    public bool GetNextQuest5(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strNextQuest5;
        return true;
    }

    public bool GetNextQuest6(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strNextQuest6;
        return true;
    }

    /// <summary>
    /// Cost cells are returned as text with no parsing. Cost2 to Cost6 below work the same way.
    /// </summary>
    public bool GetCost1(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strCost1;
        return true;
    }

    public bool GetCost2(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strCost2;
        return true;
    }

    public bool GetCost3(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strCost3;
        return true;
    }

    public bool GetCost4(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strCost4;
        return true;
    }

    public bool GetCost5(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strCost5;
        return true;
    }

    public bool GetCost6(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strCost6;
        return true;
    }

    /// <summary>
    /// Returns the trimmed text of column 26 even though the field carries an n prefix.
    /// </summary>
    public bool GetReward1(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.nReward1;
        return true;
    }

    public bool GetReward2(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.nReward2;
        return true;
    }

    public bool GetReward3(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.nReward3;
        return true;
    }

    /// <summary>
    /// Last column getter; it reads column 29, the final cell parsed per row.
    /// </summary>
    public bool GetReward4(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.nReward4;
        return true;
    }
}
