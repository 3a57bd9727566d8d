/*
 * Loads a table of rune stages from a text asset into a dictionary keyed by integer id, then
 * answers lookups from it. The static _asset and IsLoaded must be set before the first Instance()
 * call, whose constructor runs InitCSV once. InitCSV decodes the asset, skips three header lines
 * and reads nine columns per line: eight integer or string cells and a final decimal parsed as
 * float. It then releases the asset. The instance is cached for the rest of the run, so a failed
 * load is not retried. After that, the Get methods only read m_kItems.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVRuneLevel
{
    /// <summary>
    /// Cached instance; it stays null until Instance() is first called and is never reset in this
    /// class.
    /// </summary>
    static private CSVRuneLevel ms_kInstance = null;

    /// <summary>
    /// One stage row. Fields are filled in column order: integers through Convert.ToInt32, sReward
    /// trimmed, and fRate through float.Parse.
    /// </summary>
    public class Item
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id;
        /// <summary>
        /// 战力
        /// </summary>
        public int nZhanli;
        /// <summary>
        /// 对标战力
        /// </summary>
        public int nStandardZhanli;
        /// <summary>
        /// 关卡表格ID(CSVLevel.cs) 
        /// </summary>
        public int nCSVLevelId;
        /// <summary>
        /// 符文经验ID
        /// </summary>
        public int nRuneDropId;
        /// <summary>
        /// 战力值
        /// </summary>
        public int nRuneDropCount;
        /// <summary>
        /// 奖励类型
        /// </summary>
        public string sReward;
        /// <summary>
        /// 显示关卡ID
        /// </summary>
        public int nShowCSVId;
        /// <summary>
        /// 激战系数
        /// </summary>
        public float fRate;
    }

    /// <summary>
    /// Rows by id, public and mutable after loading. If an id repeats, only its first row is kept.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    public const string UAB_NAME   = "CSV" ;
    public const string ASSET_NAME = "CSVRuneLevel" ;
    /// <summary>
    /// Asset to parse; it must be assigned before the first Instance() call. InitCSV unloads it and
    /// sets it to null once parsing has begun.
    /// </summary>
    public static TextAsset _asset;
    /// <summary>
    /// If false when the instance is built, InitCSV logs and returns, and the table stays empty.
    /// </summary>
    public static bool IsLoaded = false;

    /// <summary>
    /// Private, so construction, and therefore parsing, happens only through Instance().
    /// </summary>
    private CSVRuneLevel()
    {
        InitCSV();
    }

    /// <summary>
    /// 获取类的唯一实例
    /// </summary>
    /// <returns>类的唯一实例</returns>
    static public CSVRuneLevel Instance()
    {
        // Lazy creation with no lock; the first call does the full decode and parse.
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVRuneLevel();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Returns null for any id that never made it into m_kItems, including ids on lines dropped as
    /// short.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item ret;
        if (m_kItems.TryGetValue(nIndex, out ret))
        {
            return ret;
        }
        return null;
    }

    /// <summary>
    /// Parses _asset into m_kItems. Early returns for a null asset or a false IsLoaded happen
    /// before the try, so in those cases nothing is unloaded. A parse exception logs the row and
    /// column, ends the loop, and keeps the rows already added.
    /// </summary>
    void InitCSV()
    {
        if (_asset == null)
        {
            Debug.LogError ("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVRuneLevel");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        // 解密

        string stringData = null;
        // When AESEncryptor.TryDecrypt reports failure, the asset text is XOR-ed char by char with
        // 0xff instead. Chars equal to 0xff or NUL are skipped, so they pass through unchanged.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out stringData))
        {
            var data = _asset.text.ToCharArray();

            // 解密
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] == 0xff || data[i] == '\x00')
                {
                    continue;
                }
                data[i] ^= (char)0xff;
            }

            stringData = new string (data);
        }

        // The decoded text goes back to UTF-8 bytes so that a StreamReader can split it into
        // lines.
        var dataBytes = Encoding.UTF8.GetBytes(stringData);
        var stream = new MemoryStream(dataBytes);
        StreamReader reader = null;
        // The first data line is row 4 because three header lines precede it. col is the 1-based
        // column last started and is reported by the catch block.
        int row = 4, col = 0;

        try
        {
            reader = new StreamReader(stream, Encoding.UTF8);

            reader.ReadLine();//中文注释行
            reader.ReadLine();//变量名
            string lineStr = reader.ReadLine();//变量类型行
            // The column count of the type line is the reference width for every data line.
            string[] splitStr = CSVReader.SplitCsvLine(lineStr);
            int numCol = splitStr.Length;


            lineStr = reader.ReadLine();//数据行
            while (lineStr != null)
            {
                splitStr = CSVReader.SplitCsvLine(lineStr);
                // A width difference is only logged; a line with too few cells is dropped further
                // down.
                if (splitStr.Length != numCol)
                {
                    Debug.LogError ("ColumnNum is not equal in line " + row 
                       + " of CSVRuneLevel" + ": " + splitStr.Length + " != " + numCol);
                }
                Item tmp = new Item();
                // col is set before each check and parse. If the nRuneDropCount cell fails, for
                // example, the log shows col 6.
                col = 1;
                if (0 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 1 in " + "Line " + row + " CSVRuneLevel");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                // An empty or non-numeric id cell makes Convert.ToInt32 throw. That ends the whole
                // load, not just this line.
                tmp.id = System.Convert.ToInt32(splitStr[0]);
                col = 2;
                // A line with exactly k cells passes the first k checks, fills those fields, and
                // is then dropped at the next check. A 7-cell line, for example, is dropped before
                // nShowCSVId.
                if (1 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 2 in " + "Line " + row + " CSVRuneLevel");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.nZhanli = System.Convert.ToInt32(splitStr[1]);
                col = 3;
                if (2 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 3 in " + "Line " + row + " CSVRuneLevel");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.nStandardZhanli = System.Convert.ToInt32(splitStr[2]);
                col = 4;
                if (3 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 4 in " + "Line " + row + " CSVRuneLevel");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.nCSVLevelId = System.Convert.ToInt32(splitStr[3]);
                col = 5;
                if (4 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 5 in " + "Line " + row + " CSVRuneLevel");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.nRuneDropId = System.Convert.ToInt32(splitStr[4]);
                col = 6;
                if (5 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 6 in " + "Line " + row + " CSVRuneLevel");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.nRuneDropCount = System.Convert.ToInt32(splitStr[5]);
                col = 7;
                if (6 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 7 in " + "Line " + row + " CSVRuneLevel");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.sReward = splitStr[6].Trim();
                col = 8;
                if (7 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 8 in " + "Line " + row + " CSVRuneLevel");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.nShowCSVId = System.Convert.ToInt32(splitStr[7]);
                col = 9;
                // With eight cells the line is dropped here, so no stored row ever has a default
                // fRate caused by a missing ninth cell.
                if (8 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 9 in " + "Line " + row + " CSVRuneLevel");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                // float.Parse uses the invariant culture's decimal separator, a point.
                tmp.fRate = float.Parse(splitStr[8], System.Globalization.CultureInfo.InvariantCulture);

                // A repeated id keeps the first row; later lines are logged and skipped.
                if (m_kItems.ContainsKey(tmp.id))
                {
                    Debug.LogError("The id " + tmp.id + " is duplicated in CSVRuneLevel, line " + row);
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                m_kItems.Add(tmp.id,tmp);

                lineStr = reader.ReadLine();
                row++;
            }
            reader.Close();
            reader.Dispose();
        }
        catch (Exception ex)
        {
            Debug.LogError ("CSVRuneLevel load failed");
            Debug.LogError (ex.Message);
            Debug.LogError ("Error in CSVRuneLevel row:" + row + " col:" + col + " ");
            reader.Close();
            reader.Dispose();
        }
        finally
        {
            // Runs once the try block was entered, whether parsing finished or threw, so the asset
            // is always released at this point.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
    
    
    /// <summary>
    /// Every Get method returns false with 0 or string.Empty for an unknown id, and true with a
    /// copy of the field otherwise. GetId hands back csvid itself.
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
    
    public bool GetZhanli(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        
        nValue = item.nZhanli;
        return true;
    }
    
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
    
    public bool GetCSVLevelId(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        
        nValue = item.nCSVLevelId;
        return true;
    }
    
    public bool GetRuneDropId(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        
        nValue = item.nRuneDropId;
        return true;
    }
    
    public bool GetRuneDropCount(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        
        nValue = item.nRuneDropCount;
        return true;
    }
    
    /// <summary>
    /// sReward is stored as trimmed text; this class does not interpret it.
    /// </summary>
    public bool GetReward(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        
        strValue = item.sReward;
        return true;
    }
    
    public bool GetShowCSVId(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        
        nValue = item.nShowCSVId;
        return true;
    }
    
    /// <summary>
    /// An absent id gives 0 with false. A stored fRate of 0 can only be told apart from that by the
    /// returned bool.
    /// </summary>
    public bool GetRate(int csvid, out float fValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0;
            return false;
        }
        
        fValue = item.fRate;
        return true;
    }
}
