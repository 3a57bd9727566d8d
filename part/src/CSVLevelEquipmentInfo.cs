/*
 * Loads a six-column table from a text asset into a dictionary keyed by each row's first column,
 * and serves lookups by that key. Instance() builds the single object on its first call. Its
 * constructor runs InitCSV, which needs the static _asset assigned and IsLoaded set to true
 * beforehand. InitCSV decodes the text, splits lines with CSVReader.SplitCsvLine and fills
 * m_kItems. Each row holds an int id, two more ints, two floats and a trimmed text column. Each
 * getter copies one field of a found row to an out value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public class CSVLevelEquipmentInfo
{
    /// <summary>
    /// One parsed row, with fields in column order: id, nLevelID, nEquipmentEffectID, fPosX, fPosY,
    /// strDes.
    /// </summary>
    public class Item
    {
        public int id;
        public int nLevelID;
        public int nEquipmentEffectID;
        public float fPosX;
        public float fPosY;
        public string strDes;
    }

    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVLevelEquipmentInfo";

    private static CSVLevelEquipmentInfo ms_kInstance = null;

    /// <summary>
    /// Must be set, with IsLoaded true, before the first Instance() call. Once parsing begins it is
    /// unloaded and set to null.
    /// </summary>
    public static TextAsset _asset = null;

    public static bool IsLoaded = false;

    private CSVLevelEquipmentInfo()
    {
        InitCSV();
    }

    /// <summary>
    /// Builds and loads the table on the first call only. An empty or failed load is cached too,
    /// and is not retried.
    /// </summary>
    public static CSVLevelEquipmentInfo Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVLevelEquipmentInfo();
        }
        return ms_kInstance;
    }

    public Item GetItem(int nIndex)
    {
        Item kItem;
        if (m_kItems.TryGetValue(nIndex, out kItem))
        {
            return kItem;
        }
        return null;
    }

    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    private void InitCSV()
    {
        // A null asset or a false IsLoaded returns before the try, so the asset is not unloaded on
        // those paths and the table stays empty.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVLevelEquipmentInfo");
            return;
        }
        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        //attempting to decrypt bytes
        string resultString = null;
        // When TryDecrypt fails, every char except 0 and 0xFF is XORed with 0xFF, so 0x41 becomes
        // 0xBE. Applying the same step twice gives back the original text.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out resultString))
        {
            //Legacy swap encription
            char[] chars = _asset.text.ToCharArray();
            for (int charIndex = 0; charIndex < chars.Length; charIndex++)
            {
                if(chars[charIndex] == 0xFF || chars[charIndex] == 0){
                    continue;
                }
                chars[charIndex] = (char)(chars[charIndex] ^ 0xFF);
            }
            resultString = new string(chars);
        }

        byte[] bytes = Encoding.UTF8.GetBytes(resultString);
        MemoryStream memStream = new MemoryStream(bytes);


        StreamReader reader = null;

        int nLine = 4;
        int nColumn = 0;

        try
        {

            reader = new StreamReader(memStream, Encoding.UTF8);

            //skip the headers
            reader.ReadLine();
            reader.ReadLine();


            string strLineInfo = reader.ReadLine();
            string[] columns = CSVReader.SplitCsvLine(strLineInfo);

            int nColumnNum = columns.Length;

            strLineInfo = reader.ReadLine();
            while (strLineInfo != null)
            {
                columns = CSVReader.SplitCsvLine(strLineInfo);
                // A count mismatch is only logged. A shorter row is skipped below at its first
                // missing column, and any columns after the sixth are ignored.
                if (columns.Length != nColumnNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVLevelEquipmentInfo: {1} != {2}", nLine, columns.Length, nColumnNum));
                }

                Item item = new Item();

                nColumn = 1;
                // A missing column is logged and the row is skipped.
                if (0 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVLevelEquipmentInfo", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                // A non-integer or out-of-range id throws, which ends the whole load in the catch.
                // Rows already added remain in the table.
                item.id = Convert.ToInt32(columns[0]);
                nColumn = 2;
                if (1 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVLevelEquipmentInfo", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nLevelID = Convert.ToInt32(columns[1]);
                nColumn = 3;
                if (2 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVLevelEquipmentInfo", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nEquipmentEffectID = Convert.ToInt32(columns[2]);
                nColumn = 4;
                if (3 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVLevelEquipmentInfo", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                // float.Parse uses the invariant culture, so on a system where the comma is the
                // decimal separator, "1.5" still parses as 1.5.
                item.fPosX = float.Parse(columns[3], System.Globalization.CultureInfo.InvariantCulture);
                nColumn = 5;
                if (4 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVLevelEquipmentInfo", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                // Parsed the same way as fPosX. Because this overload allows thousands separators,
                // a comma-decimal value such as 1,5 parses as 15 instead of failing.
                item.fPosY = float.Parse(columns[4], System.Globalization.CultureInfo.InvariantCulture);
                nColumn = 6;
                if (5 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVLevelEquipmentInfo", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                // A row needs all six columns to reach this point. Only this text column is
                // trimmed.
                item.strDes = columns[5].Trim();

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError( string.Format("The id {0} is duplicated in CSVLevelEquipmentInfo, line {1}", item.id, nLine));
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                // The id comes from column 1, so GetItem reads rows back by that first-column
                // value.
                m_kItems.Add(item.id, item);

                strLineInfo = reader.ReadLine();
                nLine++;
            }

            reader.Close();
            reader.Dispose();


        }
        catch (Exception e)
        {
            Debug.LogError("CSVLevelEquipmentInfo load failed");
            Debug.LogError(e.Message);
            // Logs the line and the column, counted from 1, that were being parsed. The column
            // reads 0 when the failure happened before the first data row.
            Debug.LogError(string.Format("Error in CSVLevelEquipmentInfo row:{0} col:{1} ", nLine, nColumn));

            reader.Close();
            reader.Dispose();
        }
        finally
        {
            // Runs after both success and failure, so the asset is released once parsing has
            // started.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
    /// <summary>
    /// Returns false and 0 on a miss. On a hit the value equals csvid, because rows are keyed by
    /// their id.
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
    public bool GetLevelID(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nLevelID;
        return true;
    }
    public bool GetEquipmentEffectID(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nEquipmentEffectID;
        return true;
    }
    /// <summary>
    /// On a miss fValue is 0, which only the false return separates from a stored 0.
    /// </summary>
    public bool GetPosX(int csvid, out float fValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0;
            return false;
        }
        fValue = item.fPosX;
        return true;
    }
    public bool GetPosY(int csvid, out float fValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0;
            return false;
        }
        fValue = item.fPosY;
        return true;
    }
    /// <summary>
    /// On a miss strValue is string.Empty, not null. A found row gives its trimmed description,
    /// which may also be empty.
    /// </summary>
    public bool GetDes(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strDes;
        return true;
    }
}
