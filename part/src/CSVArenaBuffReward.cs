/*
 * Loads a two-column table, an integer id and a reward string, from a text asset into m_kItems for
 * lookup by id. The first Instance() call constructs the only object. Its InitCSV decodes _asset,
 * skips three header lines, parses each data line into an Item, and then unloads and clears
 * _asset. GetItem, GetId and GetReward read the dictionary afterwards, so _asset and IsLoaded must
 * be ready before that first call.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using System.Text;

/// <summary>
/// CSVArenaBuffReward是根据策划配置表CSVArenaBuffReward.csv自动生成的表格对应的读取工具类
/// </summary>
public class CSVArenaBuffReward
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVArenaBuffReward";

    private static CSVArenaBuffReward ms_kInstance = null;
    /// <summary>
    /// Each id maps to the first row that carried it; later repeats are logged and dropped.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    /// <summary>
    /// id is column 1; strReward is column 2, trimmed and stored as text without further parsing.
    /// </summary>
    public class Item
    {
        public int id;
        public string strReward;
    }

    public static TextAsset _asset = null;
    public static bool IsLoaded = false;

    private CSVArenaBuffReward()
    {
        InitCSV();
    }

    /// <summary>
    /// Creates and parses on first call; an instance built when the asset was missing remains
    /// cached with no rows.
    /// </summary>
    public static CSVArenaBuffReward Instance()
    {
        if (null == ms_kInstance)
        {
            ms_kInstance = new CSVArenaBuffReward();
        }
        return ms_kInstance;
    }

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
    /// A load that throws keeps the rows added before the failure and logs the row and column.
    /// </summary>
    private void InitCSV()
    {
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVArenaBuffReward");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string str = null;

        // If TryDecrypt fails, each char other than 0x00 and 0xFF is XORed with 0xFF, so 0x30
        // becomes 0xCF.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out str))
        {
            char[] c = _asset.text.ToCharArray();
            for (int i = 0; i < c.Length; ++i)
            {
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
        int nRow = 4;
        int nCol = 0;
        try
        {
            reader = new StreamReader(ms, Encoding.UTF8);
            string noUsed = reader.ReadLine(); // 表格名称
            noUsed = reader.ReadLine(); // 表格描述
            string szLine = reader.ReadLine(); // 表头行
            string[] dataList = CSVReader.SplitCsvLine(szLine);
            // The header width only feeds the mismatch log below; fields past the second are never
            // read, so a wider row still loads.
            int nColumnNum = dataList.Length;
            szLine = reader.ReadLine();
            while (szLine != null)
            {
                dataList = CSVReader.SplitCsvLine(szLine);
                // A width mismatch is only logged. A row without a second column is skipped.
                if (dataList.Length != nColumnNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVArenaBuffReward: {1} != {2}", nRow, dataList.Length, nColumnNum));
                }

                Item item = new Item();

                nCol = 1;
                if (0 >= dataList.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVArenaBuffReward", nRow));
                    szLine = reader.ReadLine();
                    nRow++;
                    continue;
                }
                // A non-integer id throws here and ends the load for all remaining lines.
                item.id = Convert.ToInt32(dataList[0]);

    

                nCol = 2;
                if (1 >= dataList.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVArenaBuffReward", nRow));
                    szLine = reader.ReadLine();
                    nRow++;
                    continue;
                }
                item.strReward = dataList[1].Trim();


                
                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVArenaBuffReward, line {1}", item.id, nRow));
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
            Debug.LogError("CSVArenaBuffReward load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVArenaBuffReward row:{0} col:{1} ", nRow, nCol));
            reader.Close(); 
            reader.Dispose();
        }
        finally
        {
            // Runs on both success and failure, so the asset is unloaded in either case.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
        /// <summary>
        /// Returns true with csvid echoed back when the row exists; otherwise nValue is 0.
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

        /// <summary>
        /// Hands back the trimmed reward text; on a miss it gives string.Empty and false.
        /// </summary>
        public bool GetReward(int csvid, out string strValue)
        {
            Item item = GetItem(csvid);
            if (null == item)
            {
                strValue = string.Empty;
                return false;
            }
            strValue = item.strReward;
            return true;
        }

}
