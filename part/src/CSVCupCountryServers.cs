/*
 * Loads a server table from a text asset into a dictionary of Item rows, keyed by column 0, and
 * answers lookups by that id. The static _asset and IsLoaded must be set before the first
 * Instance() call, which builds the singleton and runs InitCSV once. InitCSV gets text through
 * AESEncryptor.TryDecrypt or, failing that, a per-character XOR with 0xFF. It skips two header
 * lines, takes the expected width from the third, and parses six columns per row. The getters read
 * only the finished dictionary and return false, with 0 or string.Empty, for an unknown id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

[System.Serializable]
public class CSVCupCountryServers
{
    public  const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVCupCountryServers";

    /// <summary>
    /// One row. Fields map to columns 0 to 5. nServerName is a trimmed string; the other five go
    /// through Convert.ToInt32.
    /// </summary>
    [System.Serializable]
    public class Item
    {
            public  int id;
            public  int  nSeasonID;
            public  int  nServerID;
            public  string  nServerName;
            public  int  nCupCountryGroupID;
            public  int  nFaction;
    }


    /// <summary>
    /// Cached after the first Instance() call, even when the load logged an error and left the
    /// table empty or partial.
    /// </summary>
    private static CSVCupCountryServers ms_kInstance;
    /// <summary>
    /// Unloaded and set to null once parsing starts, so it cannot feed a second load.
    /// </summary>
    public static TextAsset _asset;
    public static bool IsLoaded;
    private CSVCupCountryServers()
    {
        InitCSV();
    }

    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();


    public static CSVCupCountryServers Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVCupCountryServers();
        }
        return ms_kInstance;
    }


    public Item GetItem(int nIndex)
    {
        if (m_kItems.TryGetValue(nIndex, out var result))
        {
            return result;
        }

        return null;
    }

    /// <summary>
    /// Any exception during parsing stops the load; rows added before it stay in m_kItems.
    /// </summary>
    private void InitCSV()
    {
        // A null asset is logged and the table stays empty. This return precedes the try block, so
        // nothing is unloaded.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCupCountryServers");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string text = null;
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out text))
        {
            // Each character except 0 and 255 is XORed with 0xFF, so 0x41 becomes 0xBE.
            char[] array = _asset.text.ToCharArray();
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] != 255 && array[i] != 0)
                {
                    char c = array[i];
                    array[i] = (char)(c ^ 0xFF);
                }
            }
            text = new string(array);
        }

        byte[] bytes = Encoding.UTF8.GetBytes(text);
        MemoryStream stream = new MemoryStream(bytes);
        StreamReader streamReader = null;
        int num = 0 + 4;
        // Holds the 1-based column in progress. A non-numeric nFaction cell, for example, logs
        // col:6.
        int num2 = 0;
        try
        {
            streamReader = new StreamReader(stream, Encoding.UTF8);
            streamReader.ReadLine();
            streamReader.ReadLine();

            var line = streamReader.ReadLine();
            string[] array2 = CSVReader.SplitCsvLine(line);
            // Width of the third line, used only for the mismatch message.
            int num3 = array2.Length;
            line = streamReader.ReadLine();
            while (line != null)
            {
                array2 = CSVReader.SplitCsvLine(line);
                // A mismatch is only logged. A short row is skipped at its first missing column.
                if (array2.Length != num3)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCupCountryServers: {1} != {2}", num, array2.Length, num3));
                }

                Item item = new Item();
                num2 = 1;
                // A missing column is logged and the row is skipped.
                if (0 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCupCountryServers", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                // An empty or non-numeric cell makes Convert.ToInt32 throw, which ends the whole
                // load.
                item.id = Convert.ToInt32(array2[0]);

                num2 = 2;
                if (1 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCupCountryServers", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.nSeasonID = Convert.ToInt32(array2[1]);

                num2 = 3;
                if (2 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCupCountryServers", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.nServerID = Convert.ToInt32(array2[2]);

                num2 = 4;
                if (3 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCupCountryServers", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                // Kept as trimmed text despite the n prefix.
                item.nServerName = array2[3].Trim();

                num2 = 5;
                if (4 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVCupCountryServers", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                item.nCupCountryGroupID = Convert.ToInt32(array2[4]);

                num2 = 6;
                if (5 >= array2.Length)
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVCupCountryServers", num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                // Last column read; any extra cells are ignored.
                item.nFaction = Convert.ToInt32(array2[5]);

                // The duplicate is logged and that row is skipped; the earlier row is kept.
                if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVCupCountryServers, line {1}", item.id, num));
                    line = streamReader.ReadLine();
                    num++;
                    continue;
                }

                m_kItems.Add(item.id, item);
                line = streamReader.ReadLine();
                num++;
            }

            streamReader.Close();
            streamReader.Dispose();
        }
        catch (Exception ex)
        {
            Debug.LogError("CSVCupCountryServers load failed");
            Debug.LogError(ex.Message);
            Debug.LogError(string.Format("Error in CSVCupCountryServers row:{0} col:{1} ", num, num2));
            streamReader.Close();
            streamReader.Dispose();
        }
        finally
        {
            // Runs on success and on failure alike, leaving _asset null.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }


    /// <summary>
    /// Returns the id itself, so it mainly reports whether the id exists.
    /// </summary>
    public bool GetId(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.id;
        return true;
    }

    public bool GetSeasonID(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nSeasonID;
        return true;
    }

    public bool GetServerID(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nServerID;
        return true;
    }

    /// <summary>
    /// string.Empty, never null, when the id is missing.
    /// </summary>
    public bool GetServerName(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.nServerName;
        return true;
    }

    public bool GetCupCountryGroupID(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nCupCountryGroupID;
        return true;
    }

    /// <summary>
    /// 0 for a missing id; check the bool to tell it from a stored 0.
    /// </summary>
    public bool GetFaction(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nFaction;
        return true;
    }
}
