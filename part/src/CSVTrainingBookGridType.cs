using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// CSV entrance. It loads data from csv file to memory.
/// Use CSVTrainingBookGridType.Instance().m_kItems to get data item, which can also use for loop.
/// There are also some useful api, just go read them.
/// </summary>
public class CSVTrainingBookGridType
{
    /// <summary>
    /// Every table class shares this bundle name and differs only in ASSET_NAME, which names this
    /// table's asset inside it.
    /// </summary>
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVTrainingBookGridType";
    static CSVTrainingBookGridType ms_kInstance;
    /// <summary>
    /// Set from outside before the first Instance() call. InitCSV reads it once and then unloads it
    /// and sets it back to null, so it cannot be parsed a second time.
    /// </summary>
    public static TextAsset _asset;
    /// <summary>
    /// Must be true before Instance() is first called. Otherwise InitCSV returns early and this
    /// instance stays empty for good.
    /// </summary>
    public static bool IsLoaded = false;

    /// <summary>
    /// Filled once by InitCSV and keyed by the first CSV column. Rows after a failing row are never
    /// added.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    /// <summary>
    /// Private so the only way in is Instance(), which makes sure the table is parsed at most once.
    /// </summary>
    private CSVTrainingBookGridType()
    {
        InitCSV();
    }

    /// <summary>
    /// Builds the instance on first call and never rebuilds it, even if that first load failed or
    /// found IsLoaded false. There is no lock, so the first call is expected from one thread.
    /// </summary>
    public static CSVTrainingBookGridType Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVTrainingBookGridType();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Returns null for an unknown id instead of throwing. The typed getters below rely on this to
    /// report false.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item kItem;
        if (m_kItems.TryGetValue(nIndex, out kItem))
            return kItem;
        return null;
    }

    /// <summary>
    /// Decodes _asset, skips three header lines and turns each following line into an Item. Errors
    /// are logged with the row and column, and loading stops at the first exception.
    /// </summary>
    void InitCSV()
    {
        // A null asset is logged and the table is left empty.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVTrainingBookGridType");
            return;
        }

        // Returns before the try block, so the finally below does not run and _asset is neither
        // unloaded nor cleared on this path.
        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string aesTest = null;
        // If the bytes do not decrypt, the text is treated as scrambled: each char is XORed with
        // 255. XOR with the same value undoes itself, e.g. 'A' (65) becomes 190 and 190 becomes
        // 65.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out aesTest))
        {
            char[] ca = _asset.text.ToCharArray();
            for (int i = 0; i < ca.Length; ++i)
            {
                // 0 and 255 are left as they are, since XOR would swap them with each other and
                // the 255s already in the text could not be told apart.
                if (ca[i] == 255 || ca[i] == 0)
                    continue;
                ca[i] ^= (char)255;
            }
            aesTest = new string(ca);
        }

        // The decoded text is encoded back to UTF-8 bytes so StreamReader can read it line by
        // line.
        byte[] buf = System.Text.Encoding.UTF8.GetBytes(aesTest);
        MemoryStream memoryStream = new MemoryStream(buf);

        StreamReader sr = null;
        // Starts at 4 because three header lines come before the first data row, so the logged row
        // matches the line number in the file.
        int nRow = 4;
        // Set to the 1-based column about to be parsed, so the catch block can report where a
        // conversion failed.
        int nColumn = 0;
        try
        {
            sr = new StreamReader(memoryStream, Encoding.UTF8);
            // 读取并忽略头2行，第3行用于获取列数
            sr.ReadLine();
            sr.ReadLine();
            String strLine = sr.ReadLine();
            var header = CSVReader.SplitCsvLine(strLine);
            // The column count is taken from the third header line. Every data row is checked
            // against it.
            int nColumnNum = header.Length;
            strLine = sr.ReadLine();

            while (strLine != null)
            {
                var vals = CSVReader.SplitCsvLine(strLine);
                // A mismatch is only logged. Parsing goes on, and a short row is then skipped at
                // the first missing index.
                if (vals.Length != nColumnNum)
                {
                    Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVTrainingBookGridType: {1} != {2}", nRow, vals.Length, nColumnNum));
                }
                Item kItem = new Item();
                nColumn = 1;

                // A missing column is logged and the row is skipped.
                if (0 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookGridType", nRow, 1));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                // Convert.ToInt32 throws FormatException on empty or non-numeric text, which stops
                // the whole load.
                kItem.id = System.Convert.ToInt32(vals[0]);
                nColumn = 2;

                if (1 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookGridType", nRow, 2));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.strTypeName = vals[1].Trim();
                nColumn = 3;

                if (2 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookGridType", nRow, 3));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.strBroderPath = vals[2].Trim();
                nColumn = 4;

                if (3 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookGridType", nRow, 4));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.strLimitType = vals[3].Trim();
                nColumn = 5;

                if (4 >= vals.Length)
                {
                    Debug.LogError(String.Format("Column is less than {1} in Line {0} CSVTrainingBookGridType", nRow, 5));
                    strLine = sr.ReadLine();
                    ++nRow;
                    continue;
                }

                kItem.strLimitDesc = vals[4].Trim();
                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(kItem.id))
                {
                    Debug.LogError(String.Format("The id {0} is duplicated in CSVTrainingBookGridType, line {1}", kItem.id, nRow));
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
            Debug.LogError("CSVTrainingBookGridType load failed");
            // Loading stops at the first bad row, so m_kItems keeps only the rows before it.
            Debug.LogError(exp.Message);
            Debug.LogError(String.Format("Error in CSVTrainingBookGridType row:{0} col:{1} ", nRow, nColumn));
            sr.Close();
            sr.Dispose();
        }
        finally
        {
            // Runs whether or not parsing succeeded, so the text asset memory is released and
            // _asset cannot be reused.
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
    /// Get value of column strTypeName.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="strValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetTypeName(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = kItem.strTypeName;
        return true;
    }

    /// <summary>
    /// Get value of column strBroderPath.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="strValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetBroderPath(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = kItem.strBroderPath;
        return true;
    }

    /// <summary>
    /// Get value of column strLimitType.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="strValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetLimitType(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = kItem.strLimitType;
        return true;
    }

    /// <summary>
    /// Get value of column strLimitDesc.
    /// </summary>
    /// <param name="csvid">csv's id</param>
    /// <param name="strValue">output value</param>
    /// <returns>if result is avaliable</returns>
    public bool GetLimitDesc(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = kItem.strLimitDesc;
        return true;
    }

    #endregion

    /// <summary>
    /// One data row. Field order follows the CSV columns 1 to 5.
    /// </summary>
    public class Item
    {
        public int id;
        public string strTypeName;
        public string strBroderPath;
        public string strLimitType;
        public string strLimitDesc;
    }
}
