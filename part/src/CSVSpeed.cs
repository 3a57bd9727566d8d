/*
 * Loads a table of an id plus three float speed columns from a text asset into a dictionary keyed
 * by id. The static _asset must be set and IsLoaded must be true before the first Instance() call,
 * since the constructor parses at once. InitCSV gets the text from AESEncryptor.TryDecrypt or,
 * when that fails, by XORing the asset's characters with 0xff. It skips two lines, takes the
 * column count from the header line, and parses each later line. The asset is unloaded afterwards,
 * and the getters read only from m_kItems through GetItem.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.IO;
using System.Text;
using System;

using UnityEngine;

public class CSVSpeed
{
    /// <summary>
    /// Only rows with all four cells present and parsed are stored.
    /// </summary>
    public class Item
    {
        public int id;  //ID
        public float fSpeedQiang;  //枪速度加成
        public float fSpeedGong;  //弓速度加成
        public float fSpeedQi;  //骑兵速度加成
    }
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVSpeed";

    private static CSVSpeed ms_kInstance = null;
    /// <summary>
    /// Cleared by InitCSV's finally once parsing starts, so it is needed only for the first
    /// Instance() call.
    /// </summary>
    public static UnityEngine.TextAsset _asset = null;

    /// <summary>
    /// If this is false at load time, nothing is parsed and the empty table stays cached.
    /// </summary>
    public static bool IsLoaded = false;

    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    CSVSpeed()
    {
        InitCSV();
    }

    static CSVSpeed()
    {

    }

    /// <summary>
    /// The first call builds the table and runs the load; later calls return the same object.
    /// </summary>
    public static CSVSpeed Instance()
    {
        if (null == ms_kInstance)
        {
            ms_kInstance = new CSVSpeed();
        }
        return ms_kInstance;
    }

    public Item GetItem(int nIndex)
    {
        Item kInfo;
        if (m_kItems.TryGetValue(nIndex, out kInfo))
        {
            return kInfo;
        }
        return null;
    }

    void InitCSV()
    {
        #region

        if (_asset == null)
        {
            UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVSpeed");  
            return;
        }
        if(!IsLoaded)
        {
            UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        #endregion
        string csvStr = null;
        // TryDecrypt is tried first. Only on failure does the XOR fallback run, flipping the low
        // eight bits of each char other than 0 and 0xff.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out csvStr))
        {
            char[] chArray = _asset.text.ToCharArray();
            for (int i = 0; i < chArray.Length; i++)
            {
                if ((chArray[i] != 0xff) && (chArray[i] != 0))
                {
                    chArray[i] = (char)(chArray[i] ^ 0xff);
                }
            }
            csvStr = new string(chArray);
        }

        byte[] byteArray = Encoding.UTF8.GetBytes(csvStr);
        MemoryStream stream = new MemoryStream(byteArray);

        
        StreamReader kReader = null;
        int iRow = 4;
        int iCol = 0;
        try
        {
            kReader = new StreamReader(stream, Encoding.UTF8);

            kReader.ReadLine();
            kReader.ReadLine();
            // 读取表名
            string strLine = kReader.ReadLine();
            string[] strNames = CSVReader.SplitCsvLine(strLine);
            int iNum = strNames.Length;
            strLine = kReader.ReadLine();
            while (strLine != null)
            {
                string[] values = CSVReader.SplitCsvLine(strLine);

                // A cell count different from the header's is logged, but parsing of the row
                // continues.
                if (values.Length != iNum)
                {
                    UnityEngine.Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVSpeed: {1} != {2}", iRow, values.Length, iNum));
                }

                Item kItem = new Item();

                iCol = 1;
                // Each check tests for the cell about to be read, so a row of 3 cells gets through
                // the first three columns and is skipped at iCol = 4.
                if (0 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVSpeed", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                // A non-integer id throws, which ends the whole load in the catch block.
                kItem.id = System.Convert.ToInt32(values[0]);
        
                iCol = 2;
                // A short row is logged and skipped.
                if (1 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVSpeed", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                // The three speed columns use Single.Parse, which follows the invariant culture's
                // decimal separator and throws on an empty cell.
                kItem.fSpeedQiang = Single.Parse(values[1], System.Globalization.CultureInfo.InvariantCulture);
        
                // iCol names the 1-based column being read, so an exception while parsing
                // values[2] is reported as col:3.
                iCol = 3;
                if (2 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVSpeed", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                // Parsed the same way as the first speed column.
                kItem.fSpeedGong = Single.Parse(values[2], System.Globalization.CultureInfo.InvariantCulture);
        
                iCol = 4;
                if (3 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVSpeed", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                // The last cell read; anything after it is ignored.
                kItem.fSpeedQi = Single.Parse(values[3], System.Globalization.CultureInfo.InvariantCulture);
        
                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(kItem.id))
                {
                    UnityEngine.Debug.LogError(string.Format("The id {0} is duplicated in CSVSpeed, line {1}", kItem.id, iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }
                // Stored only after all three floats parsed and the id was new.
                m_kItems.Add(kItem.id, kItem);

                strLine = kReader.ReadLine();
                iRow++;
            }

            // Closing the reader also closes the MemoryStream under it.
            kReader.Close();
            kReader.Dispose();
        }
        catch (System.Exception ex)
        {
            // An exception from any cell is logged with its row and column, and rows added earlier
            // stay in m_kItems.
            UnityEngine.Debug.LogError("CSVSpeed load failed");
            UnityEngine.Debug.LogError(ex.Message);
            UnityEngine.Debug.LogError(string.Format("Error in CSVSpeed row:{0} col:{1} ", iRow, iCol));
            kReader.Close();
            kReader.Dispose();
        }
        finally
        {
            // Releases the TextAsset after success or failure, once the try was entered.
            UnityEngine.Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
    
    /// <summary>
    /// Gets the d.
    /// ID
    /// </summary>
    /// <returns>The d.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="nValue">Int value</param>
    public bool GetId(int csvid, out int nValue)
    {
        // Same lookup shape as the other getters: false and 0 for an unknown id, otherwise the
        // stored id, which equals csvid.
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
    /// Gets the speed qiang.
    /// 枪速度加成
    /// </summary>
    /// <returns>The speed qiang.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="fValue">Single value</param>
    public bool GetSpeedQiang(int csvid, out float fValue)
    {
        // Returns the stored float as is; an unknown id gives 0f and false.
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            fValue = 0f;
            return false;
        }

        fValue = kItem.fSpeedQiang;
        return true;
    }

    /// <summary>
    /// Gets the speed gong.
    /// 弓速度加成
    /// </summary>
    /// <returns>The speed gong.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="fValue">Single value</param>
    public bool GetSpeedGong(int csvid, out float fValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            fValue = 0f;
            return false;
        }

        fValue = kItem.fSpeedGong;
        return true;
    }

    /// <summary>
    /// Gets the speed qi.
    /// 骑兵速度加成
    /// </summary>
    /// <returns>The speed qi.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="fValue">Single value</param>
    public bool GetSpeedQi(int csvid, out float fValue)
    {
        // Last getter. Check the returned bool, since 0f is also what an unknown id gives.
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            fValue = 0f;
            return false;
        }

        fValue = kItem.fSpeedQi;
        return true;
    }
}
#pragma warning restore 1591
