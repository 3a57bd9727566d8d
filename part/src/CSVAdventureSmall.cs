/*
 * Reads a table of adventure messages, each with a sender name and a reward pair, from a text
 * asset into m_kItems keyed by integer id. The first Instance() call constructs the only object,
 * and the constructor's InitCSV decodes _asset, drops three header lines, and maps six columns of
 * each data line onto an Item. Lookups go through GetItem, which the six Get* accessors wrap.
 * InitCSV frees and nulls _asset at the end, so the asset must be in place, with IsLoaded true,
 * before Instance() is first called.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using System.Text;

/// <summary>
/// CSVAdventureSmall是根据策划配置表CSVAdventureSmall.csv自动生成的表格对应的读取工具类
/// </summary>
public class CSVAdventureSmall
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVAdventureSmall";

    /// <summary>
    /// Set once by Instance(); the private constructor keeps any other code from triggering a
    /// second parse.
    /// </summary>
    private static CSVAdventureSmall ms_kInstance = null;
    /// <summary>
    /// Keyed by the first column. A repeated id is skipped, so each key holds its first row.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    /// <summary>
    /// Columns 1 to 6 of a data line, in this order; strSenderName is the fourth column.
    /// </summary>
    public class Item
    {
        public int id;
        public string strMsgText;
        public string strSprite;
        public string strSenderName;
        public int nRewardType;
        public int nRewardValue;
    }

    public static TextAsset _asset = null;
    /// <summary>
    /// Must be true when InitCSV runs, or it logs and parses nothing.
    /// </summary>
    public static bool IsLoaded = false;

    private CSVAdventureSmall()
    {
        InitCSV();
    }

    /// <summary>
    /// Lazy creation: the first caller pays for parsing the whole table. An instance built while
    /// the asset was missing stays cached and empty.
    /// </summary>
    public static CSVAdventureSmall Instance()
    {
        if (null == ms_kInstance)
        {
            ms_kInstance = new CSVAdventureSmall();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Null means the id was never stored: it was absent from the table, skipped as a short or
    /// repeated row, or cut off by an exception.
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
    /// Fills m_kItems in file order; a parse exception ends the loop but keeps the rows added
    /// before it.
    /// </summary>
    private void InitCSV()
    {
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVAdventureSmall");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string str = null;

        // Decoding tries TryDecrypt first and falls back to XOR with 0xFF per char only when it
        // returns false.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out str))
        {
            char[] c = _asset.text.ToCharArray();
            for (int i = 0; i < c.Length; ++i)
            {
                // XOR with 0xFF flips the low eight bits, so 0x61 becomes 0x9E. Skipping 0x00 and
                // 0xFF keeps them from turning into each other.
                if (c[i] != (char)0xFF && c[i] != (char)0x0) // 0xFF和0x0不加密
                {
			        //按位异或运算。按位异或(^) 是一种类似于按位或(|)的算法，但有一个不同之处，当两位都为 1 时，异或会产生一个 0。 
                    c[i] = (char)(c[i] ^ (char)0xFF);
                }
            }
            str = new string(c);
        }
        byte[] byteArray = Encoding.UTF8.GetBytes(str);
        MemoryStream ms = new MemoryStream(byteArray);
        StreamReader reader = null;
        // Starts at 4 because the name, description and header lines come first. It advances once
        // per data line on every path through the loop, so logs point at the right line.
        int nRow = 4;
        int nCol = 0;
        try
        {
            reader = new StreamReader(ms, Encoding.UTF8);
            string noUsed = reader.ReadLine(); // 表格名称
            noUsed = reader.ReadLine(); // 表格描述
            string szLine = reader.ReadLine(); // 表头行
            string[] dataList = CSVReader.SplitCsvLine(szLine);
            // nColumnNum comes from the header; a row with more fields than this is logged, and
            // its extra fields are never read.
            int nColumnNum = dataList.Length;
            szLine = reader.ReadLine();
            while (szLine != null)
            {
                dataList = CSVReader.SplitCsvLine(szLine);
                // A width mismatch is only logged. A row missing a column is skipped.
                if (dataList.Length != nColumnNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVAdventureSmall: {1} != {2}", nRow, dataList.Length, nColumnNum));
                }

                Item item = new Item();

                nCol = 1;
                if (0 >= dataList.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVAdventureSmall", nRow));
                    szLine = reader.ReadLine();
                    nRow++;
                    continue;
                }
                item.id = Convert.ToInt32(dataList[0]);

    

                nCol = 2;
                if (1 >= dataList.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVAdventureSmall", nRow));
                    szLine = reader.ReadLine();
                    nRow++;
                    continue;
                }
                item.strMsgText = dataList[1].Trim();

    

                nCol = 3;
                if (2 >= dataList.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVAdventureSmall", nRow));
                    szLine = reader.ReadLine();
                    nRow++;
                    continue;
                }
                item.strSprite = dataList[2].Trim();

    

                nCol = 4;
                if (3 >= dataList.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVAdventureSmall", nRow));
                    szLine = reader.ReadLine();
                    nRow++;
                    continue;
                }
                // Text columns are trimmed, so stray spaces around a sender name in the table do
                // not reach callers.
                item.strSenderName = dataList[3].Trim();

    

                nCol = 5;
                if (4 >= dataList.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVAdventureSmall", nRow));
                    szLine = reader.ReadLine();
                    nRow++;
                    continue;
                }
                // A reward field that is not an integer throws, and the catch logs it with nCol 5
                // or 6 and the current nRow.
                item.nRewardType = Convert.ToInt32(dataList[4]);

    

                nCol = 6;
                if (5 >= dataList.Length)
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVAdventureSmall", nRow));
                    szLine = reader.ReadLine();
                    nRow++;
                    continue;
                }
                item.nRewardValue = Convert.ToInt32(dataList[5]);



                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVAdventureSmall, line {1}", item.id, nRow));
                    szLine = reader.ReadLine();
                    nRow++;
                    continue;
                }
                m_kItems.Add(item.id, item);
                szLine = reader.ReadLine();
                nRow++;
            }
            reader.Close(); reader.Dispose();
        }
        catch (Exception e)
        {
            Debug.LogError("CSVAdventureSmall load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVAdventureSmall row:{0} col:{1} ", nRow, nCol));
            reader.Close(); 
            reader.Dispose();
        }
        finally
        {
            // Unloads the asset on every exit from the try, success or not.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
        /// <summary>
        /// Returns true with the id itself when that id is stored; on a miss the out value is 0.
        /// </summary>
        public bool GetId(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (null == item)
            {
                nValue = 0;
                return false;
            }
            nValue = item.id;
            return true;
        }

        public bool GetMsgText(int csvid, out string strValue)
        {
            Item item = GetItem(csvid);
            if (null == item)
            {
                strValue = string.Empty;
                return false;
            }
            strValue = item.strMsgText;
            return true;
        }

        public bool GetSprite(int csvid, out string strValue)
        {
            Item item = GetItem(csvid);
            if (null == item)
            {
                strValue = string.Empty;
                return false;
            }
            strValue = item.strSprite;
            return true;
        }

        /// <summary>
        /// Same pattern as the other text accessors: string.Empty and false when the id is not
        /// stored.
        /// </summary>
        public bool GetSenderName(int csvid, out string strValue)
        {
            Item item = GetItem(csvid);
            if (null == item)
            {
                strValue = string.Empty;
                return false;
            }
            strValue = item.strSenderName;
            return true;
        }

        public bool GetRewardType(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (null == item)
            {
                nValue = 0;
                return false;
            }
            nValue = item.nRewardType;
            return true;
        }

        /// <summary>
        /// A false return leaves nValue at 0, which a caller cannot tell from a real zero reward
        /// without checking the bool.
        /// </summary>
        public bool GetRewardValue(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (null == item)
            {
                nValue = 0;
                return false;
            }
            nValue = item.nRewardValue;
            return true;
        }

}
