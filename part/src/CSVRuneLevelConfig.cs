/*
 * Loads a table of rune event settings from a text asset into a dictionary keyed by integer id,
 * then answers lookups from it. The static _asset and IsLoaded must be set before the first
 * Instance() call, whose constructor runs InitCSV once. InitCSV decodes the asset, skips three
 * header lines and reads nine cells per line. The eighth cell is a '|'-separated list of integers
 * that fills a fixed ten-slot array. The asset is released afterwards and the instance stays
 * cached. Scalar fields are read through the Get methods; the price array is reached only through
 * GetItem.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVRuneLevelConfig
{
    /// <summary>
    /// Cached instance; null until Instance() is first called, and never reset here.
    /// </summary>
    static private CSVRuneLevelConfig ms_kInstance = null;

    /// <summary>
    /// One settings row. Each Item allocates its own ten-slot arrResetPrice, sized from
    /// Max_arrResetPriceIndex + 1. Slots the list cell does not reach keep 0.
    /// </summary>
    public class Item
    {
        /// <summary>
        /// 索引
        /// </summary>
        public int id;
        /// <summary>
        /// 符文工坊师傅
        /// </summary>
        public int nMasterId;
        /// <summary>
        /// 符文工坊师傅开服活动展示（就是那个海大胡子图片配置，ID需要和JXSJ_HuoDong_ShowConfig.csv中一致）
        /// </summary>
        public int nMasterServerTestId;
        /// <summary>
        /// 活动开始时间
        /// </summary>
        public string sStartTime;
        /// <summary>
        /// 活动周期
        /// </summary>
        public int nInterval;
        /// <summary>
        /// 活动偏移（一天中的偏移）
        /// </summary>
        public int nOffset;
        /// <summary>
        /// 最大刷新次数
        /// </summary>
        public int nMaxResetCount;
        /// <summary>
        /// 刷新花钱
        /// </summary>
        public int[] arrResetPrice = new int[Max_arrResetPriceIndex + 1];
        /// <summary>
        /// 刷新失败保底
        /// </summary>
        public int nFailCount;
    }

    /// <summary>
    /// Highest valid index of arrResetPrice, used both to size the array and to stop the fill loop.
    /// With the value 9 there are slots 0 to 9. Raising it enlarges every Item and lets longer
    /// lists through.
    /// </summary>
    public static readonly int Max_arrResetPriceIndex = 9;

    /// <summary>
    /// Rows by id, public and mutable after loading; the first row for a repeated id is the one
    /// kept.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    public const string UAB_NAME   = "CSV" ;
    public const string ASSET_NAME = "CSVRuneLevelConfig" ;
    /// <summary>
    /// Must be assigned before the first Instance() call. InitCSV unloads it and clears it once
    /// parsing has begun.
    /// </summary>
    public static TextAsset _asset;
    /// <summary>
    /// If false when the instance is built, nothing is parsed and the cached instance keeps an
    /// empty table.
    /// </summary>
    public static bool IsLoaded = false;

    /// <summary>
    /// Private, so the parse happens only when Instance() first constructs the object.
    /// </summary>
    private CSVRuneLevelConfig()
    {
        InitCSV();
    }

    /// <summary>
    /// 获取类的唯一实例
    /// </summary>
    /// <returns>类的唯一实例</returns>
    static public CSVRuneLevelConfig Instance()
    {
        // Lazy creation without a lock; the first call pays for the whole load.
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVRuneLevelConfig();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Returns null when no row with this id was added. Callers that need arrResetPrice go through
    /// this method.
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
    /// Parses _asset into m_kItems. A null asset or a false IsLoaded logs an error and returns
    /// before the try, so the asset is left loaded. A parse exception logs the row and column,
    /// stops the loop, and keeps the rows already added.
    /// </summary>
    void InitCSV()
    {
        if (_asset == null)
        {
            Debug.LogError ("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVRuneLevelConfig");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        // 解密

        string stringData = null;
        // If AESEncryptor.TryDecrypt reports failure, each char of the asset text is XOR-ed with
        // 0xff instead, except chars equal to 0xff or NUL, which stay as they are.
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

        // The decoded text is re-encoded to UTF-8 so that StreamReader can read it line by line.
        var dataBytes = Encoding.UTF8.GetBytes(stringData);
        var stream = new MemoryStream(dataBytes);
        StreamReader reader = null;
        // Data rows are numbered from 4 because three header lines come first. col is the 1-based
        // column in progress and appears in the catch log.
        int row = 4, col = 0;

        try
        {
            reader = new StreamReader(stream, Encoding.UTF8);

            reader.ReadLine();//中文注释行
            reader.ReadLine();//变量名
            string lineStr = reader.ReadLine();//变量类型行
            string[] splitStr = CSVReader.SplitCsvLine(lineStr);
            // Width taken from the type line; data lines are compared against it.
            int numCol = splitStr.Length;


            lineStr = reader.ReadLine();//数据行
            while (lineStr != null)
            {
                splitStr = CSVReader.SplitCsvLine(lineStr);
                // A width mismatch is only logged; a short row is skipped below.
                if (splitStr.Length != numCol)
                {
                    Debug.LogError ("ColumnNum is not equal in line " + row 
                       + " of CSVRuneLevelConfig" + ": " + splitStr.Length + " != " + numCol);
                }
                Item tmp = new Item();
                // col is set before each check and parse, so a failing parse on splitStr[k] is
                // logged as col k+1.
                col = 1;
                if (0 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 1 in " + "Line " + row + " CSVRuneLevelConfig");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                // Convert.ToInt32 throws on an empty or non-numeric cell, which ends the entire
                // load through the catch block.
                tmp.id = System.Convert.ToInt32(splitStr[0]);
                col = 2;
                // A line with exactly k cells fills its first k fields and is then dropped at the
                // next check. A 3-cell line, for example, never reaches m_kItems.
                if (1 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 2 in " + "Line " + row + " CSVRuneLevelConfig");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.nMasterId = System.Convert.ToInt32(splitStr[1]);
                col = 3;
                if (2 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 3 in " + "Line " + row + " CSVRuneLevelConfig");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.nMasterServerTestId = System.Convert.ToInt32(splitStr[2]);
                col = 4;
                if (3 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 4 in " + "Line " + row + " CSVRuneLevelConfig");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                // sStartTime is stored as trimmed text; it is not parsed as a time here.
                tmp.sStartTime = splitStr[3].Trim();
                col = 5;
                if (4 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 5 in " + "Line " + row + " CSVRuneLevelConfig");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.nInterval = System.Convert.ToInt32(splitStr[4]);
                col = 6;
                if (5 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 6 in " + "Line " + row + " CSVRuneLevelConfig");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.nOffset = System.Convert.ToInt32(splitStr[5]);
                col = 7;
                if (6 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 7 in " + "Line " + row + " CSVRuneLevelConfig");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.nMaxResetCount = System.Convert.ToInt32(splitStr[6]);
                col = 8;
                if (7 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 8 in " + "Line " + row + " CSVRuneLevelConfig");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                // The cell is a '|'-separated list. "10|20|30" fills slots 0 to 2 and leaves slots
                // 3 to 9 at 0. Entries beyond the tenth are ignored. An empty cell gives no
                // entries.
                string[] splitArrayStr = splitStr[7].Trim().Length == 0 ? new string[0] : splitStr[7].Trim().Split('|');
                for (int i = 0; i <= Max_arrResetPriceIndex && i < splitArrayStr.Length; i++)
                {
                    // Entries are converted without trimming, and an empty entry throws. For
                    // example, "10||30" fails on its second entry, and the log reports col 8.
                    tmp.arrResetPrice[i] = System.Convert.ToInt32(splitArrayStr[i]);
                }
                // Set only after the whole list has been converted, so any failure inside the list
                // is reported as col 8.
                col = 9;
                // A line with only eight cells still has its price list parsed, but it is dropped
                // here and never added.
                if (8 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 9 in " + "Line " + row + " CSVRuneLevelConfig");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.nFailCount = System.Convert.ToInt32(splitStr[8]);

                // A repeated id keeps the first row; later lines are logged with their row number
                // and skipped.
                if (m_kItems.ContainsKey(tmp.id))
                {
                    Debug.LogError("The id " + tmp.id + " is duplicated in CSVRuneLevelConfig, line " + row);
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
            Debug.LogError ("CSVRuneLevelConfig load failed");
            Debug.LogError (ex.Message);
            Debug.LogError ("Error in CSVRuneLevelConfig row:" + row + " col:" + col + " ");
            reader.Close();
            reader.Dispose();
        }
        finally
        {
            // Runs once the try block was entered, so the asset is released and _asset cleared
            // whether or not parsing finished.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
    
    
    /// <summary>
    /// Each Get method returns false with 0 or string.Empty for an unknown id, and true with the
    /// field otherwise. GetId returns csvid itself.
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
    
    public bool GetMasterId(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        
        nValue = item.nMasterId;
        return true;
    }
    
    public bool GetMasterServerTestId(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        
        nValue = item.nMasterServerTestId;
        return true;
    }
    
    public bool GetStartTime(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        
        strValue = item.sStartTime;
        return true;
    }
    
    public bool GetInterval(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        
        nValue = item.nInterval;
        return true;
    }
    
    public bool GetOffset(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        
        nValue = item.nOffset;
        return true;
    }
    
    public bool GetMaxResetCount(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        
        nValue = item.nMaxResetCount;
        return true;
    }

    /// <summary>
    /// No Get method returns arrResetPrice. Reading it through GetItem gives the stored array
    /// itself, so writing to it changes the loaded table.
    /// </summary>
    public bool GetFailCount(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        
        nValue = item.nFailCount;
        return true;
    }
}
