/*
 * Loads a table of rune settings from a text asset into a dictionary keyed by integer id, then
 * answers lookups from it. The static _asset and IsLoaded must be set before the first Instance()
 * call. That call builds the single instance, whose constructor runs InitCSV exactly once. InitCSV
 * decodes the asset, skips three header lines, turns each later line into an Item of nine columns,
 * and finally unloads the asset. The instance is cached and never rebuilt, so a table that failed
 * to load stays empty for the rest of the run. GetItem and the Get methods only read m_kItems
 * after that.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVRuneConf
{
    /// <summary>
    /// Cached instance; it stays null until Instance() is first called, and nothing in this class
    /// resets it.
    /// </summary>
    static private CSVRuneConf ms_kInstance = null;

    /// <summary>
    /// One table row. InitCSV fills its fields in column order, trimming string cells and
    /// converting integer cells with Convert.ToInt32.
    /// </summary>
    public class Item
    {
        /// <summary>
        /// 索引
        /// </summary>
        public int id;
        /// <summary>
        /// 精练购买元素结晶花费
        /// </summary>
        public string strRefineCost;
        /// <summary>
        /// 符文精练暴击概率
        /// </summary>
        public int nCriticalRate;
        /// <summary>
        /// 精练多少次后必出大成功（或者暴击）
        /// </summary>
        public int nRefineEnsure;
        /// <summary>
        /// 铭刻单次消耗
        /// </summary>
        public string strEnchantCost;
        /// <summary>
        /// 洞悉购买道具
        /// </summary>
        public string strSmritiStoneCost;
        /// <summary>
        /// 洞悉购买元素结晶花费
        /// </summary>
        public string strSmritiQuanCost;
        /// <summary>
        /// 符文洞悉暴击概率
        /// </summary>
        public int nDiffSuccRate;
        /// <summary>
        /// 洞悉保证
        /// </summary>
        public int nDiffSmritiEnsure;
    }

    /// <summary>
    /// Rows by id. The dictionary is public and mutable, so callers can change it after loading.
    /// For a repeated id, the first row in the file is the one kept.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    public const string UAB_NAME   = "CSV" ;
    public const string ASSET_NAME = "CSVRuneConf" ;
    /// <summary>
    /// Asset to parse; it must be assigned before the first Instance() call. Once parsing has
    /// begun, InitCSV unloads it and sets this field back to null, so each assignment is used at
    /// most once.
    /// </summary>
    public static TextAsset _asset;
    /// <summary>
    /// Read once by InitCSV. If it is false when the instance is built, nothing is parsed, and
    /// because the instance is cached the table stays empty.
    /// </summary>
    public static bool IsLoaded = false;

    /// <summary>
    /// Private, so instances come only from Instance(). Construction is where the whole parse
    /// happens.
    /// </summary>
    private CSVRuneConf()
    {
        InitCSV();
    }

    /// <summary>
    /// 获取类的唯一实例
    /// </summary>
    /// <returns>类的唯一实例</returns>
    static public CSVRuneConf Instance()
    {
        // Lazy creation with no lock. The first call pays for the entire decode and parse; later
        // calls only return the cached object.
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVRuneConf();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Returns null when no row with this id was added, whether the id never appeared or its line
    /// was dropped as short.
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
    /// Parses _asset into m_kItems. If the asset is null or IsLoaded is false, it logs an error and
    /// returns before the try, so the asset is not unloaded. An exception during parsing stops at
    /// the failing line. The catch block logs that line's row and 1-based column, and rows added
    /// before it stay in the table.
    /// </summary>
    void InitCSV()
    {
        if (_asset == null)
        {
            Debug.LogError ("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVRuneConf");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        // 解密

        string stringData = null;
        // The AES path is tried first. If it reports failure, the asset text is decoded by XOR-ing
        // each char with 0xff, leaving chars equal to 0xff or NUL unchanged. For example, 0x41
        // becomes 0xBE, and applying the XOR again gives 0x41 back.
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

        // The decoded string is turned back into UTF-8 bytes so that StreamReader can hand it out
        // one line at a time.
        var dataBytes = Encoding.UTF8.GetBytes(stringData);
        var stream = new MemoryStream(dataBytes);
        StreamReader reader = null;
        // row numbers file lines from 1. Three header lines come first, so the first data line is
        // row 4. col holds the 1-based column being parsed and is what the catch block reports.
        int row = 4, col = 0;

        try
        {
            reader = new StreamReader(stream, Encoding.UTF8);

            reader.ReadLine();//中文注释行
            reader.ReadLine();//变量名
            string lineStr = reader.ReadLine();//变量类型行
            // The type line sets the column count that every data line is checked against.
            string[] splitStr = CSVReader.SplitCsvLine(lineStr);
            int numCol = splitStr.Length;


            lineStr = reader.ReadLine();//数据行
            while (lineStr != null)
            {
                splitStr = CSVReader.SplitCsvLine(lineStr);
                // A mismatch is only logged. Extra cells are ignored, and a line with too few
                // cells is dropped by the checks below.
                if (splitStr.Length != numCol)
                {
                    Debug.LogError ("ColumnNum is not equal in line " + row 
                       + " of CSVRuneConf" + ": " + splitStr.Length + " != " + numCol);
                }
                Item tmp = new Item();
                // Each col value is set before its length check and parse, so a parse that fails
                // on splitStr[k] is reported as col k+1.
                col = 1;
                if (0 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 1 in " + "Line " + row + " CSVRuneConf");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                // Convert.ToInt32 throws on an empty or non-numeric cell. The throw goes to the
                // catch block and ends the whole load, not just this line.
                tmp.id = System.Convert.ToInt32(splitStr[0]);
                col = 2;
                // Each "k >= Length" check drops a line that has only k cells. For example, a
                // 5-cell line fills id through strEnchantCost, is then dropped at the column-6
                // check, and is never added.
                if (1 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 2 in " + "Line " + row + " CSVRuneConf");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.strRefineCost = splitStr[1].Trim();
                col = 3;
                if (2 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 3 in " + "Line " + row + " CSVRuneConf");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.nCriticalRate = System.Convert.ToInt32(splitStr[2]);
                col = 4;
                if (3 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 4 in " + "Line " + row + " CSVRuneConf");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.nRefineEnsure = System.Convert.ToInt32(splitStr[3]);
                col = 5;
                if (4 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 5 in " + "Line " + row + " CSVRuneConf");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.strEnchantCost = splitStr[4].Trim();
                col = 6;
                if (5 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 6 in " + "Line " + row + " CSVRuneConf");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.strSmritiStoneCost = splitStr[5].Trim();
                col = 7;
                if (6 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 7 in " + "Line " + row + " CSVRuneConf");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.strSmritiQuanCost = splitStr[6].Trim();
                col = 8;
                if (7 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 8 in " + "Line " + row + " CSVRuneConf");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.nDiffSuccRate = System.Convert.ToInt32(splitStr[7]);
                col = 9;
                if (8 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 9 in " + "Line " + row + " CSVRuneConf");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.nDiffSmritiEnsure = System.Convert.ToInt32(splitStr[8]);

                // When an id repeats, the first row stays. Later rows are logged with their row
                // number and skipped.
                if (m_kItems.ContainsKey(tmp.id))
                {
                    Debug.LogError("The id " + tmp.id + " is duplicated in CSVRuneConf, line " + row);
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
            Debug.LogError ("CSVRuneConf load failed");
            Debug.LogError (ex.Message);
            Debug.LogError ("Error in CSVRuneConf row:" + row + " col:" + col + " ");
            reader.Close();
            reader.Dispose();
        }
        finally
        {
            // Runs whenever the try block was entered, even after a failure. The asset is always
            // released at that point and _asset is cleared.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
    
    
    /// <summary>
    /// Every Get method follows one pattern: look up csvid through GetItem; if absent, return false
    /// with 0 or string.Empty; otherwise copy the field and return true. On success GetId returns
    /// csvid itself, because rows are stored under their own id.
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
    /// String results are the trimmed cell text. Any splitting or parsing of a cost string happens
    /// outside this class.
    /// </summary>
    public bool GetRefineCost(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        
        strValue = item.strRefineCost;
        return true;
    }
    
    /// <summary>
    /// A stored 0 and a missing row give the same nValue; only the returned bool tells them apart.
    /// </summary>
    public bool GetCriticalRate(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        
        nValue = item.nCriticalRate;
        return true;
    }
    
    public bool GetRefineEnsure(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        
        nValue = item.nRefineEnsure;
        return true;
    }
    
    public bool GetEnchantCost(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        
        strValue = item.strEnchantCost;
        return true;
    }
    
    public bool GetSmritiStoneCost(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        
        strValue = item.strSmritiStoneCost;
        return true;
    }
    
    public bool GetSmritiQuanCost(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        
        strValue = item.strSmritiQuanCost;
        return true;
    }
    
    public bool GetDiffSuccRate(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        
        nValue = item.nDiffSuccRate;
        return true;
    }
    
    /// <summary>
    /// Last getter in this class. Like the others, it returns a copy of an int, so callers cannot
    /// change the stored row through it.
    /// </summary>
    public bool GetDiffSmritiEnsure(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        
        nValue = item.nDiffSmritiEnsure;
        return true;
    }
}
