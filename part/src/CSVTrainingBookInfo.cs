using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// CSV entrance. It loads data from csv file to memory.
/// Use CSVTrainingBookInfo.Instance().m_kItems to get data item, which can also use for loop.
/// There are also some useful api, just go read them.
/// </summary>
public class CSVTrainingBookInfo
{
    /// <summary>
    /// Every table class shares this bundle name and differs only in ASSET_NAME, which names this
    /// table's asset inside it.
    /// </summary>
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVTrainingBookInfo";
    static CSVTrainingBookInfo ms_kInstance;
    /// <summary>
    /// Set from outside before the first Instance() call. InitCSV unloads it and clears it
    /// afterwards.
    /// </summary>
    public static TextAsset _asset;
    /// <summary>
    /// Must be true before Instance() is first called. Otherwise the instance is created empty and
    /// never reloaded.
    /// </summary>
    public static bool IsLoaded = false;

    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    private CSVTrainingBookInfo()
    {
        InitCSV();
    }

    /// <summary>
    /// Builds the instance on first call and never rebuilds it, even after a failed load. There is
    /// no lock.
    /// </summary>
    public static CSVTrainingBookInfo Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVTrainingBookInfo();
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

    /// <summary>
    /// Decodes _asset, skips three header lines and parses 14 columns per row. Loading stops at the
    /// first exception, keeping the rows already added.
    /// </summary>
    void InitCSV()
    {
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVTrainingBookInfo");
            return;
        }

        // Returns before the try block, so the finally does not run and _asset stays loaded on
        // this path.
        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string aesTest = null;
        // If the bytes do not decrypt, every char except 0 and 255 is XORed with 255. Applying it
        // twice gives the original char back, e.g. 65 becomes 190 and then 65 again.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out aesTest))
        {
            char[] ca = _asset.text.ToCharArray();
            for (int i = 0; i < ca.Length; ++i)
            {
                // Skipping 0 and 255 keeps them from turning into each other.
                if (ca[i] == 255 || ca[i] == 0)
                    continue;
                ca[i] ^= (char)255;
            }
            aesTest = new string(ca);
        }

        // The decoded string is encoded back to UTF-8 bytes so it can be read line by line.
        byte[] buf = System.Text.Encoding.UTF8.GetBytes(aesTest);
        MemoryStream memoryStream = new MemoryStream(buf);

        StreamReader sr = null;
        // Three header lines come before the data, so the first data row is file line 4.
        int nRow = 4;
        // Holds the 1-based column being parsed, for the error log in the catch block.
        int nColumn = 0;
        try
        {
            sr = new StreamReader(memoryStream, Encoding.UTF8);
            // 读取并忽略头2行，第3行用于获取列数
            sr.ReadLine();
            sr.ReadLine();
            String strLine = sr.ReadLine();
            var header = CSVReader.SplitCsvLine(strLine);
            // Column count comes from the third header line, 14 columns for this table.
            int nColumnNum = header.Length;
            strLine = sr.ReadLine();

            while (strLine != null)
            {
                var vals = CSVReader.SplitCsvLine(strLine);
                // Only logged. A short row is then skipped at its first missing column.
                if (vals.Length != nColumnNum)
                {
                    Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVTrainingBookInfo: {1} != {2}", nRow, vals.Length, nColumnNum));
                }
                Item kItem = new Item();
                nColumn = 1;

                // This and the later checks log a missing column and skip the row.
                if (0 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookInfo", nRow, 1));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                // Every integer column goes through Convert.ToInt32, so an empty or non-numeric
                // cell throws and ends the load at that row and column.
                kItem.id = System.Convert.ToInt32(vals[0]);
                nColumn = 2;

                if (1 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookInfo", nRow, 2));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.nType = System.Convert.ToInt32(vals[1]);
                nColumn = 3;

                if (2 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookInfo", nRow, 3));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.nColor = System.Convert.ToInt32(vals[2]);
                nColumn = 4;

                if (3 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookInfo", nRow, 4));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.nLevel = System.Convert.ToInt32(vals[3]);
                nColumn = 5;

                if (4 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookInfo", nRow, 5));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                // String columns are trimmed of surrounding whitespace. An empty cell stays an
                // empty string.
                kItem.strName = vals[4].Trim();
                nColumn = 6;

                if (5 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookInfo", nRow, 6));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.strIcon = vals[5].Trim();
                nColumn = 7;

                if (6 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookInfo", nRow, 7));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.strBroder = vals[6].Trim();
                nColumn = 8;

                if (7 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookInfo", nRow, 8));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.nWuli = System.Convert.ToInt32(vals[7]);
                nColumn = 9;

                if (8 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookInfo", nRow, 9));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.nBing = System.Convert.ToInt32(vals[8]);
                nColumn = 10;

                if (9 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookInfo", nRow, 10));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.nZhili = System.Convert.ToInt32(vals[9]);
                nColumn = 11;

                if (10 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookInfo", nRow, 11));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.nNeedCardSoul = System.Convert.ToInt32(vals[10]);
                nColumn = 12;

                if (11 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookInfo", nRow, 12));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.nNeedCount = System.Convert.ToInt32(vals[11]);
                nColumn = 13;

                if (12 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookInfo", nRow, 13));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.nDestroyCardSoul = System.Convert.ToInt32(vals[12]);
                nColumn = 14;

                if (13 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookInfo", nRow, 14));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.strDesc = vals[13].Trim();
                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(kItem.id))
                {
                    Debug.LogError(String.Format("The id {0} is duplicated in CSVTrainingBookInfo, line {1}", kItem.id, nRow));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }
                m_kItems.Add(kItem.id, kItem);
                // readline
                strLine = sr.ReadLine();
                ++nRow;
            }
            // Reached only when no row threw. The catch closes the reader itself.
            sr.Close();
            sr.Dispose();
        }
        catch (Exception exp)
        {
            // 更新表时常有数据类型不符等等情况出现，导致加载出错，此处进行Debug输出，辅助程序员定位出现运行时错误的文件位置
            Debug.LogError("CSVTrainingBookInfo load failed");
            // Only rows before the failing one are in m_kItems.
            Debug.LogError(exp.Message);
            Debug.LogError(String.Format("Error in CSVTrainingBookInfo row:{0} col:{1} ", nRow, nColumn));
            sr.Close();
            sr.Dispose();
        }
        finally
        {
            // Runs on success and on failure alike. After this, _asset is null and cannot be
            // parsed again.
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
    /// Get value of column nType.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetType(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nType;
        return true;
    }

    /// <summary>
    /// Get value of column nColor.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetColor(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nColor;
        return true;
    }

    /// <summary>
    /// Get value of column nLevel.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetLevel(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nLevel;
        return true;
    }

    /// <summary>
    /// Get value of column strName.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="strValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetName(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = kItem.strName;
        return true;
    }

    /// <summary>
    /// Get value of column strIcon.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="strValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetIcon(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = kItem.strIcon;
        return true;
    }

    /// <summary>
    /// Get value of column strBroder.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="strValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetBroder(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = kItem.strBroder;
        return true;
    }

    /// <summary>
    /// Get value of column nWuli.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetWuli(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nWuli;
        return true;
    }

    /// <summary>
    /// Get value of column nBing.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetBing(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nBing;
        return true;
    }

    /// <summary>
    /// Get value of column nZhili.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetZhili(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nZhili;
        return true;
    }

    /// <summary>
    /// Get value of column nNeedCardSoul.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetNeedCardSoul(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nNeedCardSoul;
        return true;
    }

    /// <summary>
    /// Get value of column nNeedCount.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetNeedCount(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nNeedCount;
        return true;
    }

    /// <summary>
    /// Get value of column nDestroyCardSoul.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="nValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetDestroyCardSoul(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nDestroyCardSoul;
        return true;
    }

    /// <summary>
    /// Get value of column strDesc.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="strValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetDesc(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = kItem.strDesc;
        return true;
    }

    #endregion

    /// <summary>
    /// One data row. Field order follows CSV columns 1 to 14.
    /// </summary>
    public class Item
    {
        public int id;
        public int nType;
        public int nColor;
        public int nLevel;
        public string strName;
        public string strIcon;
        public string strBroder;
        public int nWuli;
        public int nBing;
        public int nZhili;
        public int nNeedCardSoul;
        public int nNeedCount;
        public int nDestroyCardSoul;
        public string strDesc;
    }
}
