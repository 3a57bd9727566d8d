/*
 * Loads calendar rows from a CSV text asset into a dictionary keyed by id, and serves them through
 * one lazily created instance. Before the first call to Instance, the static _asset must hold the
 * asset and IsLoaded must be true; otherwise the constructor logs an error and the dictionary
 * stays empty. InitCSV turns the asset into text, skips three header lines, parses each later row
 * into an Item, and then unloads the asset. GetItem does the lookups, and each GetX method wraps
 * it to return one field through an out parameter, with a bool that says whether the id exists.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections.Generic;

public class CSVCalendar
{
    /// <summary>
    /// One parsed row. Its fields are filled in column order 1 to 7, and a row that ends early is
    /// dropped before it reaches the dictionary.
    /// </summary>
    public class Item
    {
        public int id;
        public string sname;
        public int bisMajorAct;
        public float ntime;
        public string sshowday;
        public string sloopStart;
        public int nloopNum;
    }

    /// <summary>
    /// Keyed by each row's first column. Only InitCSV fills it, and each id is stored once.
    /// </summary>
    public Dictionary<Int32, Item> m_kItems = new Dictionary<Int32, Item>();

    private static CSVCalendar ms_kInstance = null;
    public const string UAB_NAME = @"CSV";
    public const string ASSET_NAME = @"CSVCalendar";
    /// <summary>
    /// Set from outside before the first Instance call. InitCSV clears it in its finally block
    /// whether or not parsing succeeded.
    /// </summary>
    public static TextAsset _asset;
    public static bool IsLoaded;

    private CSVCalendar()
    {
        InitCSV();
    }

    /// <summary>
    /// Parsing happens inside the constructor on the first call. Later calls return that same
    /// object, so a failed load is not retried.
    /// </summary>
    public static CSVCalendar Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVCalendar();

        }
        return ms_kInstance;
    }

    /// <summary>
    /// Returns null for an unknown id; the GetX methods rely on this to report false.
    /// </summary>
    public Item GetItem(Int32 nIndex)
    {
        if (m_kItems.TryGetValue(nIndex, out var kItem))
            return kItem;
        return null;
    }

    private void InitCSV()
    {
        if (null == _asset)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCalendar");
            return;
        }

        // When IsLoaded is false the method returns before touching _asset, as it does above when
        // _asset is null.
        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string str = null;
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out str))
        {
            // When TryDecrypt reports failure, the asset's text is transformed char by char. Chars
            // 0 and 255 are kept, and every other char is XORed with 255. For example, 65 becomes
            // 190 and 190 becomes 65, so applying the step twice restores the input.
            char[] chArray1 = _asset.text.ToCharArray();
            for (int i = 0; i < chArray1.Length; i++)
            {
                if (chArray1[i] == 255 || chArray1[i] == 0)
                {
                    continue;
                }
                chArray1[i] = (char)(chArray1[i] ^ 255);
            }
            str = new string(chArray1);
        }
        // The string is encoded back to UTF-8 bytes only so that StreamReader can read it line by
        // line.
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
        MemoryStream memStream = new MemoryStream(bytes);
        StreamReader reader = null;
        Int32 nLine = 4;
        Int32 nCol = 0;
        try
		{
            reader = new System.IO.StreamReader(memStream, System.Text.Encoding.UTF8);
            string line = reader.ReadLine();    //服务器标记
            line = reader.ReadLine();           //客户端标记
            line = reader.ReadLine();           //说明行
            string[] strlist = CSVReader.SplitCsvLine(line);
            // The expected column count comes from the description line, not from the number of
            // Item fields.
            Int32 nColumn = strlist.Length;
            line = reader.ReadLine();
			while (line != null)
			{
                strlist = CSVReader.SplitCsvLine(line);
                // A mismatch is only logged and parsing goes on; a short row is skipped below.
                if (strlist.Length != nColumn)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCalendar: {1} != {2}", nLine, strlist.Length, nColumn));
                }
                Item LoadItem = new Item();
                // nCol is the number of fields the next read needs. With 3 fields, id, sname and
                // bisMajorAct are read, then nCol 4 exceeds 3 and the row is dropped.
                nCol = 1;
                // A missing column is logged and the row is skipped.
                if (nCol > strlist.Length)
                {
                    Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVCalendar", nCol, nLine));
                    line = reader.ReadLine();
                    nLine++;
                    continue;
                }
                // Convert.ToInt32 throws on non-numeric text, which ends the whole loop in catch.
                // Rows added before that stay in the dictionary.
                LoadItem.id = Convert.ToInt32(strlist[0]);
                nCol++;
                if (nCol > strlist.Length)
                {
                    Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVCalendar", nCol, nLine));
                    line = reader.ReadLine();
                    nLine++;
                    continue;
                }
                LoadItem.sname = strlist[1].Trim();
                nCol++;
                if (nCol > strlist.Length)
                {
                    Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVCalendar", nCol, nLine));
                    line = reader.ReadLine();
                    nLine++;
                    continue;
                }
                LoadItem.bisMajorAct = Convert.ToInt32(strlist[2]);
                nCol++;
                //显示时间
                if (nCol > strlist.Length)
                {
                    Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVCalendar", nCol, nLine));
                    line = reader.ReadLine();
                    nLine++;
                    continue;
                }
                // float.Parse uses the invariant culture, so the file's decimal separator is a point on
                // every device.
                LoadItem.ntime = float.Parse(strlist[3], System.Globalization.CultureInfo.InvariantCulture);
                nCol++;
                //显示日
                if (nCol > strlist.Length)
                {
                    Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVCalendar", nCol, nLine));
                    line = reader.ReadLine();
                    nLine++;
                    continue;
                }
                LoadItem.sshowday = strlist[4].Trim();
                nCol++;
                //循环开始日期
                if (nCol > strlist.Length)
                {
                    Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVCalendar", nCol, nLine));
                    line = reader.ReadLine();
                    nLine++;
                    continue;
                }
                LoadItem.sloopStart = strlist[5].Trim();
                nCol++;
                //持续循环次数
                if (nCol > strlist.Length)
                {
                    Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVCalendar", nCol, nLine));
                    line = reader.ReadLine();
                    nLine++;
                    continue;
                }
                // Last column. From here on, every field of the row has been read.
                LoadItem.nloopNum = Convert.ToInt32(strlist[6]);
                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(LoadItem.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVCalendar, line {1}", LoadItem.id, nLine));
                    line = reader.ReadLine();
                    nLine++;
                    continue;
                }
                // The add happens only after all seven columns have parsed, so no partly filled
                // Item is stored.
                m_kItems.Add(LoadItem.id, LoadItem);
                line = reader.ReadLine();
                nLine++;
			}
		    reader.Close();
		    reader.Dispose();
        }
        catch (Exception exp)
        {
            // For example, a bad value in the ntime column of the sixth file line is reported as
            // row:6 col:4.
            Debug.LogError("CSVCalendar load failed");
            Debug.LogError(exp.Message);
            Debug.LogError(string.Format("Error in CSVCalendar row:{0} col:{1} ", nLine.ToString(), nCol));
            reader.Close();
            reader.Dispose();
        }
        finally
        {
            // Runs on success and on failure, so the asset is released once and _asset reads null
            // afterwards.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }

    }

    /// <summary>
    /// Keys are the ids themselves, so on success nValue equals csvid.
    /// </summary>
    public bool GetId(Int32 csvid, out Int32 nValue)
    {
        Item kItem = GetItem(csvid);
        if (null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.id;
        return true;
    }

    /// <summary>
    /// On a miss this gives string.Empty. A found row with a blank cell also gives an empty string
    /// after Trim, so only the bool tells the two cases apart.
    /// </summary>
    public bool GetName(Int32 csvid, out String strValue)
    {
        Item kItem = GetItem(csvid);
        if (null == kItem)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = kItem.sname;
        return true;
    }

    public bool GetBisMajorAct(Int32 csvid, out Int32 nValue)
    {
        Item kItem = GetItem(csvid);
        if (null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.bisMajorAct;
        return true;
    }

    /// <summary>
    /// On a miss this gives 0, which a stored row can also hold; the bool tells the two cases
    /// apart.
    /// </summary>
    public bool GetNtime(Int32 csvid, out float fValue)
    {
        Item kItem = GetItem(csvid);
        if (null == kItem)
        {
            fValue = 0f;
            return false;
        }
        fValue = kItem.ntime;
        return true;
    }

    public bool GetSshowday(Int32 csvid, out String strValue)
    {
        Item kItem = GetItem(csvid);
        if (null == kItem)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = kItem.sshowday;
        return true;
    }

    public bool GetSloopStart(Int32 csvid, out String strValue)
    {
        Item kItem = GetItem(csvid);
        if (null == kItem)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = kItem.sloopStart;
        return true;
    }

    /// <summary>
    /// Follows the same pattern: false and 0 when the id is absent.
    /// </summary>
    public bool GetNloopNum(Int32 csvid, out Int32 nValue)
    {
        Item kItem = GetItem(csvid);
        if (null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nloopNum;
        return true;
    }
}
