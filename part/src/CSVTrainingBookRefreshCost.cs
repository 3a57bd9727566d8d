/*
 * Loads one CSV table into an in-memory dictionary of rows keyed by id, and offers per-column
 * lookups. The first Instance() call builds the single instance, and its constructor runs InitCSV.
 * That call needs the static _asset to be set and IsLoaded to be true beforehand. InitCSV turns
 * the asset into text, reads the rows into m_kItems, and then always unloads and clears _asset.
 * The Get methods all read through GetItem.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// CSV entrance. It loads data from csv file to memory.
/// Use CSVTrainingBookRefreshCost.Instance().m_kItems to get data item, which can also use for loop.
/// There are also some useful api, just go read them.
/// </summary>
public class CSVTrainingBookRefreshCost
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVTrainingBookRefreshCost";
    static CSVTrainingBookRefreshCost ms_kInstance;
    /// <summary>
    /// Set by outside code before the first Instance() call. InitCSV sets it back to null, so the
    /// asset is read only once.
    /// </summary>
    public static TextAsset _asset;
    public static bool IsLoaded = false;

    /// <summary>
    /// Keyed by the first column. When an id appears twice, the earlier row is kept.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    private CSVTrainingBookRefreshCost()
    {
        InitCSV();
    }

    /// <summary>
    /// The instance is cached even when InitCSV bailed out or failed. Later calls then return the
    /// same empty or partial table and never reload.
    /// </summary>
    public static CSVTrainingBookRefreshCost Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVTrainingBookRefreshCost();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Returns null for an unknown id instead of throwing.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item kItem;
        if (m_kItems.TryGetValue(nIndex, out kItem))
            return kItem;
        return null;
    }

    void InitCSV()
    {
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVTrainingBookRefreshCost");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string aesTest = null;
        // When TryDecrypt reports failure, the fallback XORs each char of the asset text with 255.
        // Chars 0 and 255 are skipped, so those two values stay unchanged.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out aesTest))
        {
            char[] ca = _asset.text.ToCharArray();
            for (int i = 0; i < ca.Length; ++i)
            {
                if (ca[i] == 255 || ca[i] == 0)
                    continue;
                ca[i] ^= (char)255;
            }
            aesTest = new string(ca);
        }

        // The text is encoded back to UTF-8 so that a StreamReader can split it into lines.
        byte[] buf = System.Text.Encoding.UTF8.GetBytes(aesTest);
        MemoryStream memoryStream = new MemoryStream(buf);

        StreamReader sr = null;
        int nRow = 4;
        int nColumn = 0;
        try
        {
            sr = new StreamReader(memoryStream, Encoding.UTF8);
            // 读取并忽略头2行，第3行用于获取列数
            sr.ReadLine();
            sr.ReadLine();
            String strLine = sr.ReadLine();
            var header = CSVReader.SplitCsvLine(strLine);
            // The header's cell count is used only for the mismatch log below.
            int nColumnNum = header.Length;
            strLine = sr.ReadLine();

            while (strLine != null)
            {
                var vals = CSVReader.SplitCsvLine(strLine);
                // A mismatch is only logged. A short row is skipped later, at its first missing
                // column.
                if (vals.Length != nColumnNum)
                {
                    Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVTrainingBookRefreshCost: {1} != {2}", nRow, vals.Length, nColumnNum));
                }
                Item kItem = new Item();
                nColumn = 1;

                // This and the later checks log and skip a short row.
                if (0 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookRefreshCost", nRow, 1));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                // A cell that is not an integer makes ToInt32 throw. Control then jumps to the
                // catch, which keeps the rows already added and drops the rest.
                kItem.id = System.Convert.ToInt32(vals[0]);
                nColumn = 2;

                if (1 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookRefreshCost", nRow, 2));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.nNum = System.Convert.ToInt32(vals[1]);
                nColumn = 3;

                // Example: row "7,2" splits into 2 cells, so 2 >= 2 logs "Column is less than 3"
                // and the row is skipped. Row "7,2,50" instead gives id 7, nNum 2 and nParam1 50.
                if (2 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookRefreshCost", nRow, 3));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.nParam1 = System.Convert.ToInt32(vals[2]);
                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(kItem.id))
                {
                    Debug.LogError(String.Format("The id {0} is duplicated in CSVTrainingBookRefreshCost, line {1}", kItem.id, nRow));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }
                m_kItems.Add(kItem.id, kItem);
                // readline
                strLine = sr.ReadLine();
                ++nRow;
            }
            sr.Close();
            sr.Dispose();
        }
        catch (Exception exp)
        {
            // 更新表时常有数据类型不符等等情况出现，导致加载出错，此处进行Debug输出，辅助程序员定位出现运行时错误的文件位置
            Debug.LogError("CSVTrainingBookRefreshCost load failed");
            Debug.LogError(exp.Message);
            Debug.LogError(String.Format("Error in CSVTrainingBookRefreshCost row:{0} col:{1} ", nRow, nColumn));
            sr.Close();
            sr.Dispose();
        }
        finally
        {
            // Runs whether parsing succeeded or threw, so the asset is released either way.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }

    #region API
    /// <summary>
    /// Get value of column id.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetId(int csvid, out int nValue)
    {
        // For an unknown id, each getter here outputs 0 and returns false.
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.id;
        return true;
    }

    /// <summary>
    /// Get value of column nNum.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetNum(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nNum;
        return true;
    }

    /// <summary>
    /// Get value of column nParam1.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetParam1(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nParam1;
        return true;
    }

    #endregion

    public class Item
    {
        public int id;
        public int nNum;
        public int nParam1;
    }
}
