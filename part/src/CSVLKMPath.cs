/*
 * Loads path rows from a text asset into a dictionary keyed by id on the first Instance() call,
 * and then answers lookups by id. The text is produced, split and checked against a header width
 * in the same way as the weapon card table. Each data line then becomes an Item of five cells, two
 * of them floats parsed with the invariant culture. An early exit leaves an empty instance that
 * stays cached. A parse attempt that reaches the try unloads the asset and clears _asset when it
 * ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;

public class CSVLKMPath
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVLKMPath";
    private static CSVLKMPath ms_kInstance = null;
    /// <summary>
    /// Must be set, together with IsLoaded, before the first Instance() call. It is null again
    /// after a parse attempt that reached the try.
    /// </summary>
    public static TextAsset _asset = null;
    public static bool IsLoaded = false;

    /* Content Part */
    public class Item
    {
        /// <summary>
        /// Column 0 and the dictionary key. The fields below take columns 1 to 4 in declaration
        /// order, and nSize holds the float from column 4.
        /// </summary>
        public int id;                                                    
        public int nScence;                                               
        /// <summary>
        /// Kept as the trimmed cell text; nothing in this class splits it into coordinates.
        /// </summary>
        public string strPosition;                                        
        public float fTargetHight;                                        
        public float nSize;                                               
    }
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
    /* Content Part End */

    private CSVLKMPath()
    {
        InitCSV();
    }

    /// <summary>
    /// The first call parses. A failed parse is never retried, because the instance stays cached.
    /// </summary>
    public static CSVLKMPath Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVLKMPath();
        }
        return ms_kInstance;
    }


    public Item GetItem(int nIndex)
    {
        Item iValue;
        if (m_kItems.TryGetValue(nIndex, out iValue))
        {
            return iValue;
        }
        else
        {
            return null;
        }
    }


    private void InitCSV()
    {
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVLKMPath");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        int col = 0;
        int row = 4;
        string tmp;
        // When TryDecrypt fails, the fallback XORs each character except '\0' and '\xff' with 0xFF
        // and parses the result.
        bool decryptSuccess = AESEncryptor.TryDecrypt(_asset.bytes, out tmp);
        //解密密文
        if (!decryptSuccess)
        {
            char[] chars = _asset.text.ToCharArray();
            for (int i = 0; i < chars.Length; ++i)
            {
                if (chars[i] == '\0' || chars[i] == '\xff')
                {
                    continue;
                }
                chars[i] = (char)(chars[i] ^ '\xff');
            }
            tmp = new string(chars);
        }
        byte[] arr = Encoding.UTF8.GetBytes(tmp);
        MemoryStream stream = new MemoryStream(arr);
        StreamReader reader = null;
        try
        {
            reader = new StreamReader(stream, Encoding.UTF8);
            reader.ReadLine();
            reader.ReadLine();
            string line = reader.ReadLine();
            string[] sdata = CSVReader.SplitCsvLine(line);
            int colCount = sdata.Length;
            line = reader.ReadLine();
            // Each skip path advances line and row itself before continuing, so row keeps matching
            // the file line number.
            while (line != null)
            {
                sdata = CSVReader.SplitCsvLine(line);
                // A mismatch is only logged. A missing column is logged and the row is skipped.
                if (sdata.Length != colCount)
                {
                    Debug.LogError($"ColumnNum is not equal in line {row} of CSVLKMPath: {sdata.Length} != {colCount}");
                }
                Item item = new Item();
                col = 1;
                if (0 >= sdata.Length)
                {
                    Debug.LogError($"Column is less than 1 in Line {row} CSVLKMPath");
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                item.id = Convert.ToInt32(sdata[0]);

                col = 2;
                if (1 >= sdata.Length)
                {
                    Debug.LogError($"Column is less than 2 in Line {row} CSVLKMPath");
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                item.nScence = Convert.ToInt32(sdata[1]);

                col = 3;
                if (2 >= sdata.Length)
                {
                    Debug.LogError($"Column is less than 3 in Line {row} CSVLKMPath");
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                // A trimmed string cell, kept without further parsing.
                item.strPosition = sdata[2].Trim();

                col = 4;
                if (3 >= sdata.Length)
                {
                    Debug.LogError($"Column is less than 4 in Line {row} CSVLKMPath");
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                // float.Parse uses the invariant culture's number format and throws on an empty
                // cell, which aborts the rest of the load.
                item.fTargetHight = float.Parse(sdata[3], System.Globalization.CultureInfo.InvariantCulture);

                col = 5;
                if (4 >= sdata.Length)
                {
                    Debug.LogError($"Column is less than 5 in Line {row} CSVLKMPath");
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                // Same rules as column 4. In the invariant format the fraction must be written
                // with '.', and a non-numeric cell throws and ends the load.
                item.nSize = float.Parse(sdata[4], System.Globalization.CultureInfo.InvariantCulture);


                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError($"The id {item.id} is duplicated in CSVLKMPath, line {row}");
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                m_kItems.Add(item.id, item);
                line = reader.ReadLine();
                row++;
            }
            reader.Close();
            reader.Dispose();
        }
        catch (Exception ex)
        {
            // Rows stored before the failure remain available, and later lines are never read.
            Debug.LogError("CSVLKMPath load failed");
            Debug.LogError(ex.Message);
            Debug.LogError($"Error in CSVLKMPath row:{row} col:{col} ");
            reader.Close();
            reader.Dispose();
        }
        finally
        {
            // Not reached by the two early returns above, which sit outside the try.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }


    /* Getter Function */

    public bool GetId(int csvid, out int nValue)
    {
        // All getters share one rule. A missing id gives the default (0, 0f or string.Empty) and
        // false; otherwise they give the stored field and true.
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = default(int);
            return false;
        }
        nValue = item.id;
        return true;
    }

    public bool GetScence(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = default(int);
            return false;
        }
        nValue = item.nScence;
        return true;
    }

    public bool GetPosition(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strPosition;
        return true;
    }

    public bool GetTargetHight(int csvid, out float fValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            fValue = default(float);
            return false;
        }
        fValue = item.fTargetHight;
        return true;
    }

    public bool GetSize(int csvid, out float fValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            fValue = default(float);
            return false;
        }
        fValue = item.nSize;
        return true;
    }

}
