/*
 * Loads a table of adventure configuration rows from a text asset into a dictionary keyed by id
 * and serves it through one lazily created instance. Each row holds three float values, a begin
 * and end id pair, and a text field. The static _asset and IsLoaded must be set before the first
 * Instance() call, since construction parses immediately and the object is then cached. Parsing
 * follows the same path as the adventure table: a decryption attempt with a character-inversion
 * fallback, two discarded lines, a header line that sets the expected column count, then
 * positional parsing of each line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;

public class CSVAdventureBigConfig
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVAdventureBigConfig";

    #region members variable
    /// <summary>
    /// Assigned only in Instance() when null and never reset, so the outcome of the first parse
    /// stands for the run.
    /// </summary>
    private static CSVAdventureBigConfig ms_kInstance;
    public static TextAsset _asset;
    public static bool IsLoaded;
    /// <summary>
    /// A row is stored only if it had at least 7 fields, parsed without an exception, and had an id
    /// not seen before.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
    #endregion

    #region ctor
    private CSVAdventureBigConfig()
    {
        InitCSV();
    }
    #endregion

    #region APIs
    public static CSVAdventureBigConfig Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVAdventureBigConfig();
        }

        return ms_kInstance;
    }

    public Item GetItem(int nIndex)
    {
        Item kItem = null;
        if (m_kItems.TryGetValue(nIndex, out kItem))
            return kItem;
        else
            return null;
    }
    #endregion

    #region internal implements
    /// <summary>
    /// Same guards, text fallback, skip rules and asset release as the adventure table loader. Only
    /// the row layout differs.
    /// </summary>
    private void InitCSV()
    {
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVAdventureBigConfig");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string csvdata = null;

        if (!AESEncryptor.TryDecrypt(_asset.bytes, out csvdata))
        {
            char[] fileChars = _asset.text.ToCharArray();
            for (int i = 0; i < fileChars.Length; ++i)
            {
                if (fileChars[i] != '\xFF' && fileChars[i] != '\x00')
                {
                    fileChars[i] ^= '\xFF';
                }
            }
            csvdata = new string(fileChars);
        }

        byte[] btytes = System.Text.Encoding.UTF8.GetBytes(csvdata);
        MemoryStream ms = new MemoryStream(btytes);

        StreamReader sr = null;
        int nLine = 4; // csv中实际数据开始的行数
        int nCol = 0;

        try
        {
            sr = new StreamReader(ms, System.Text.Encoding.UTF8);

            sr.ReadLine();  // 注释行数据
            sr.ReadLine(); // 解释行数据

            string curLine = sr.ReadLine(); // 标题行数据
            string[] fields = CSVReader.SplitCsvLine(curLine);
            int nColNum = fields.Length;

            curLine = sr.ReadLine(); // 实际数据
            while (curLine != null)
            {
                fields = CSVReader.SplitCsvLine(curLine);

                // A mismatch is only logged. For example, a 5-field row is read through nBeginID
                // and then skipped at the 6-column check.
                if (fields.Length != nColNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVAdventureBigConfig: {1} != {2}",
                                                 nLine, fields.Length, nColNum));
                }

                Item aItem = new Item();
                // A missing column is logged and the row is skipped.
                nCol = 1;
                if (0 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVAdventureBigConfig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.id = Convert.ToInt32(fields[0]);
                nCol = 2;
                if (1 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVAdventureBigConfig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // Parsed with the invariant culture, so a value such as 0.25 is read with a dot
                // separator whatever the device locale. float.Parse throws on empty or non-numeric
                // text, which ends the whole load through the catch.
                aItem.fNotNom = float.Parse(fields[1], System.Globalization.CultureInfo.InvariantCulture);
                nCol = 3;
                if (2 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVAdventureBigConfig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.fNomNotReward = float.Parse(fields[2], System.Globalization.CultureInfo.InvariantCulture);
                nCol = 4;
                if (3 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVAdventureBigConfig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.fReward = float.Parse(fields[3], System.Globalization.CultureInfo.InvariantCulture);
                nCol = 5;
                if (4 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVAdventureBigConfig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // The two id columns are integers. An empty cell here throws and stops loading at
                // this row, with col:5 in the log.
                aItem.nBeginID = Convert.ToInt32(fields[4]);
                nCol = 6;
                if (5 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVAdventureBigConfig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                aItem.nEndID = Convert.ToInt32(fields[5]);
                nCol = 7;
                if (6 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVAdventureBigConfig", nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // The last column read and the only text field, trimmed of surrounding whitespace.
                aItem.strInvalidString = fields[6].Trim();

                // A duplicate id is logged and that row is skipped; the earlier row is kept.
                if (m_kItems.ContainsKey(aItem.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVAdventureBigConfig, line {1}",
                                                 aItem.id, nLine));
                    curLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // Keyed by id, so GetId returns the requested id whenever it succeeds.
                m_kItems.Add(aItem.id, aItem);

                curLine = sr.ReadLine();
                ++nLine;
            }
            sr.Close();
            sr.Dispose();
            sr = null;
        }
        catch (Exception e)
        {
            Debug.LogError("CSVAdventureBigConfig load failed");
            Debug.LogError(e.Message);

            // nLine and nCol identify the file line and the 1-based column that threw.
            Debug.LogError(string.Format("Error in CSVAdventureBigConfig row:{0} col:{1} ", nLine, nCol));
            sr.Close();
            sr.Dispose();
            sr = null;
        }
        finally
        {
            // Releases the asset after both success and failure, then clears the reference.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
    #endregion

    #region Getter
    public bool GetId(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.id;
            return true;
        }
    }
    /// <summary>
    /// Float getters return 0.0F and false for a missing id. The bool is what distinguishes absence
    /// from a stored zero.
    /// </summary>
    public bool GetNotNom(int csvid, out float fValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0.0F;
            return false;
        }
        else
        {
            fValue = item.fNotNom;
            return true;
        }
    }
    public bool GetNomNotReward(int csvid, out float fValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0.0F;
            return false;
        }
        else
        {
            fValue = item.fNomNotReward;
            return true;
        }
    }
    public bool GetReward(int csvid, out float fValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0.0F;
            return false;
        }
        else
        {
            fValue = item.fReward;
            return true;
        }
    }
    /// <summary>
    /// Returns the stored begin id as parsed. Nothing here compares it with nEndID.
    /// </summary>
    public bool GetBeginID(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.nBeginID;
            return true;
        }
    }
    public bool GetEndID(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = item.nEndID;
            return true;
        }
    }
    /// <summary>
    /// Returns string.Empty and false when no row has the id.
    /// </summary>
    public bool GetInvalidString(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = item.strInvalidString;
            return true;
        }
    }
    #endregion

    #region nested class
    /// <summary>
    /// One row, with fields in column order from id at index 0 to strInvalidString at index 6.
    /// </summary>
    public class Item
    {
        public int id;
        public float fNotNom;
        public float fNomNotReward;
        public float fReward;
        public int nBeginID;
        public int nEndID;
        public string strInvalidString;
    }
    #endregion

}
