using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// CSV entrance. It loads data from csv file to memory.
/// Use CSVTrainingWarriorInfo.Instance().m_kItems to get data item, which can also use for loop.
/// There are also some useful api, just go read them.
/// </summary>
public class CSVTrainingWarriorInfo
{
    /// <summary>
    /// Every table class shares this bundle name and differs only in ASSET_NAME, which names this
    /// table's asset inside it.
    /// </summary>
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVTrainingWarriorInfo";
    static CSVTrainingWarriorInfo ms_kInstance;
    /// <summary>
    /// Set from outside before the first Instance() call, then unloaded and cleared by InitCSV.
    /// </summary>
    public static TextAsset _asset;
    /// <summary>
    /// Must be true before Instance() is first called, or the instance stays empty for good.
    /// </summary>
    public static bool IsLoaded = false;

    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    private CSVTrainingWarriorInfo()
    {
        InitCSV();
    }

    /// <summary>
    /// Built on first call and never rebuilt, even after a failed load. There is no lock.
    /// </summary>
    public static CSVTrainingWarriorInfo Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVTrainingWarriorInfo();
        }
        return ms_kInstance;
    }

    public Item GetItem(int nIndex)
    {
        Item kItem;
        if (m_kItems.TryGetValue(nIndex, out kItem))
            return kItem;
        return null;
    }

    /// <summary>
    /// Decodes _asset, skips three header lines and parses eight integer columns per row. Loading
    /// stops at the first exception, keeping earlier rows.
    /// </summary>
    void InitCSV()
    {
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVTrainingWarriorInfo");
            return;
        }

        // Returns before the try, so the finally does not run and _asset is not unloaded on this
        // path.
        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string aesTest = null;
        // If the bytes do not decrypt, every char except 0 and 255 is XORed with 255. Doing it
        // twice gives the input back, e.g. 48 becomes 207 and then 48 again.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out aesTest))
        {
            char[] ca = _asset.text.ToCharArray();
            for (int i = 0; i < ca.Length; ++i)
            {
                // 0 and 255 are skipped so they do not swap into each other.
                if (ca[i] == 255 || ca[i] == 0)
                    continue;
                ca[i] ^= (char)255;
            }
            aesTest = new string(ca);
        }

        byte[] buf = System.Text.Encoding.UTF8.GetBytes(aesTest);
        MemoryStream memoryStream = new MemoryStream(buf);

        StreamReader sr = null;
        // The first data row is file line 4, after three header lines.
        int nRow = 4;
        // Holds the 1-based column being parsed, for the catch block's log.
        int nColumn = 0;
        try
        {
            sr = new StreamReader(memoryStream, Encoding.UTF8);
            // 读取并忽略头2行，第3行用于获取列数
            sr.ReadLine();
            sr.ReadLine();
            String strLine = sr.ReadLine();
            var header = CSVReader.SplitCsvLine(strLine);
            // Rows are checked against the column count of the third header line, eight here.
            int nColumnNum = header.Length;
            strLine = sr.ReadLine();

            while (strLine != null)
            {
                var vals = CSVReader.SplitCsvLine(strLine);
                // Only logged. A row with fewer cells is skipped at the first missing index.
                if (vals.Length != nColumnNum)
                {
                    Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVTrainingWarriorInfo: {1} != {2}", nRow, vals.Length, nColumnNum));
                }
                Item kItem = new Item();
                nColumn = 1;

                // A missing column is logged and the row is skipped.
                if (0 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingWarriorInfo", nRow, 1));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                // Every column is an integer, so any empty or non-numeric cell throws and stops
                // the load at that row.
                kItem.id = System.Convert.ToInt32(vals[0]);
                nColumn = 2;

                if (1 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingWarriorInfo", nRow, 2));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.nBookType1 = System.Convert.ToInt32(vals[1]);
                nColumn = 3;

                if (2 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingWarriorInfo", nRow, 3));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.nBookType2 = System.Convert.ToInt32(vals[2]);
                nColumn = 4;

                if (3 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingWarriorInfo", nRow, 4));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.nBookType3 = System.Convert.ToInt32(vals[3]);
                nColumn = 5;

                if (4 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingWarriorInfo", nRow, 5));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.nBookType4 = System.Convert.ToInt32(vals[4]);
                nColumn = 6;

                if (5 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingWarriorInfo", nRow, 6));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.nBookType5 = System.Convert.ToInt32(vals[5]);
                nColumn = 7;

                if (6 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingWarriorInfo", nRow, 7));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.nTechType1 = System.Convert.ToInt32(vals[6]);
                nColumn = 8;

                if (7 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingWarriorInfo", nRow, 8));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.nTechType2 = System.Convert.ToInt32(vals[7]);
                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(kItem.id))
                {
                    Debug.LogError(String.Format("The id {0} is duplicated in CSVTrainingWarriorInfo, line {1}", kItem.id, nRow));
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
            Debug.LogError("CSVTrainingWarriorInfo load failed");
            Debug.LogError(exp.Message);
            Debug.LogError(String.Format("Error in CSVTrainingWarriorInfo row:{0} col:{1} ", nRow, nColumn));
            sr.Close();
            sr.Dispose();
        }
        finally
        {
            // Runs on success and on failure alike. After this, _asset is null.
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
    /// Get value of column nBookType1.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetBookType1(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nBookType1;
        return true;
    }

    /// <summary>
    /// Get value of column nBookType2.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetBookType2(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nBookType2;
        return true;
    }

    /// <summary>
    /// Get value of column nBookType3.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetBookType3(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nBookType3;
        return true;
    }

    /// <summary>
    /// Get value of column nBookType4.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetBookType4(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nBookType4;
        return true;
    }

    /// <summary>
    /// Get value of column nBookType5.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetBookType5(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nBookType5;
        return true;
    }

    /// <summary>
    /// Get value of column nTechType1.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetTechType1(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nTechType1;
        return true;
    }

    /// <summary>
    /// Get value of column nTechType2.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetTechType2(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nTechType2;
        return true;
    }

    #endregion

    /// <summary>
    /// One data row. Field order follows CSV columns 1 to 8.
    /// </summary>
    public class Item
    {
        public int id;
        public int nBookType1;
        public int nBookType2;
        public int nBookType3;
        public int nBookType4;
        public int nBookType5;
        public int nTechType1;
        public int nTechType2;
    }
}
