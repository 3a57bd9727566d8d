/*
 * Loads a table of area paths from a text asset into m_kItems keyed by integer id. Each row holds
 * a name, a current map id, x, y and z floats, and a target map id. On the first Instance() call
 * the constructor runs InitCSV, which decodes _asset, skips three header lines, and parses seven
 * columns per line. It uses integer conversion for the ids and culture-invariant float parsing for
 * the coordinates. GetItem and the Get* accessors read the finished dictionary. _asset and
 * IsLoaded have to be set before that first call, since InitCSV unloads and clears _asset
 * afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using System.Text;

/// <summary>
/// CSVAreaPath是根据策划配置表CSVAreaPath.csv自动生成的表格对应的读取工具类
/// </summary>
public class CSVAreaPath
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVAreaPath";

    /// <summary>
    /// Created once by Instance() and never reassigned, so this class parses its table at most
    /// once.
    /// </summary>
    private static CSVAreaPath ms_kInstance = null;
    /// <summary>
    /// Keyed by the first column. A repeated id is skipped; the first one is kept.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    /// <summary>
    /// Seven columns in order: id, strName, nCurMapID, fX, fY, fZ, nTargetMapID.
    /// </summary>
    public class Item
    {
        public int id;
        public string strName;
        public int nCurMapID;
        public float fX;
        public float fY;
        public float fZ;
        public int nTargetMapID;
    }

    /// <summary>
    /// InitCSV reads this once, and its finally block unloads it and sets it to null.
    /// </summary>
    public static TextAsset _asset = null;
    public static bool IsLoaded = false;

    private CSVAreaPath()
    {
        InitCSV();
    }

    /// <summary>
    /// If the asset was missing on the first call, the cached instance has an empty m_kItems and
    /// stays that way.
    /// </summary>
    public static CSVAreaPath Instance()
    {
        if (null == ms_kInstance)
        {
            ms_kInstance = new CSVAreaPath();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Null for any id that did not make it into m_kItems.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item item;
        if (m_kItems.TryGetValue(nIndex, out item))
        {
            return item;
        }

        return null;
    }
        
    /// <summary>
    /// Parses in file order into m_kItems; an exception stops the loop, but rows added before it
    /// remain.
    /// </summary>
    private void InitCSV()
    {
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVAreaPath");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string str = null;

        // TryDecrypt is tried first; only when it returns false is the text XORed with 0xFF per
        // char. For example, 0x35 becomes 0xCA, and applying the loop again restores 0x35.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out str))
        {
            char[] c = _asset.text.ToCharArray();
            for (int i = 0; i < c.Length; ++i)
            {
                // 0x00 and 0xFF are exempt because each would turn into the other.
                if (c[i] != (char)0xFF && c[i] != (char)0x0) // 0xFF和0x0不加密
                {
			        //按位异或运算。按位异或(^) 是一种类似于按位或(|)的算法，但有一个不同之处，当两位都为 1 时，异或会产生一个 0。 
                    c[i] = (char)(c[i] ^ (char)0xFF);
                }
            }
            str = new string(c);
        }
        // Re-encoding to UTF-8 bytes feeds a MemoryStream so ReadLine can split the text into
        // lines.
        byte[] byteArray = Encoding.UTF8.GetBytes(str);
        MemoryStream ms = new MemoryStream(byteArray);
        StreamReader reader = null;
        int nRow = 4;
        int nCol = 0;
        try
        {
            reader = new StreamReader(ms, Encoding.UTF8);
            string noUsed = reader.ReadLine(); // 表格名称
            noUsed = reader.ReadLine(); // 表格描述
            string szLine = reader.ReadLine(); // 表头行
            string[] dataList = CSVReader.SplitCsvLine(szLine);
            // The header row fixes the expected width; a row with more fields than this still
            // loads, and its extra fields are never read.
            int nColumnNum = dataList.Length;
            szLine = reader.ReadLine();
            while (szLine != null)
            {
                dataList = CSVReader.SplitCsvLine(szLine);
                // A width mismatch is only logged. A missing column is logged and the row is
                // skipped.
                if (dataList.Length != nColumnNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVAreaPath: {1} != {2}", nRow, dataList.Length, nColumnNum));
                }

                Item item = new Item();

                nCol = 1;
                if (0 >= dataList.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVAreaPath", nRow));
                    szLine = reader.ReadLine();
                    nRow++;
                    continue;
                }
                item.id = Convert.ToInt32(dataList[0]);

    

                nCol = 2;
                if (1 >= dataList.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVAreaPath", nRow));
                    szLine = reader.ReadLine();
                    nRow++;
                    continue;
                }
                item.strName = dataList[1].Trim();

    

                nCol = 3;
                if (2 >= dataList.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVAreaPath", nRow));
                    szLine = reader.ReadLine();
                    nRow++;
                    continue;
                }
                // Map ids go through Convert.ToInt32, which throws on non-integer text and aborts
                // the remaining rows.
                item.nCurMapID = Convert.ToInt32(dataList[2]);

    

                nCol = 4;
                if (3 >= dataList.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVAreaPath", nRow));
                    szLine = reader.ReadLine();
                    nRow++;
                    continue;
                }
                // InvariantCulture fixes the decimal separator as '.', so "12.5" parses as 12.5
                // even on a device whose culture writes it "12,5".
                item.fX = float.Parse(dataList[3], System.Globalization.CultureInfo.InvariantCulture);

    

                nCol = 5;
                if (4 >= dataList.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVAreaPath", nRow));
                    szLine = reader.ReadLine();
                    nRow++;
                    continue;
                }
                item.fY = float.Parse(dataList[4], System.Globalization.CultureInfo.InvariantCulture);

    

                nCol = 6;
                if (5 >= dataList.Length)
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVAreaPath", nRow));
                    szLine = reader.ReadLine();
                    nRow++;
                    continue;
                }
                // A coordinate that fails float.Parse throws; the catch reports nCol 4, 5 or 6 for
                // x, y or z.
                item.fZ = float.Parse(dataList[5], System.Globalization.CultureInfo.InvariantCulture);

    

                nCol = 7;
                if (6 >= dataList.Length)
                {
                    Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVAreaPath", nRow));
                    szLine = reader.ReadLine();
                    nRow++;
                    continue;
                }
                item.nTargetMapID = Convert.ToInt32(dataList[6]);



                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVAreaPath, line {1}", item.id, nRow));
                    szLine = reader.ReadLine();
                    nRow++;
                    continue;
                }
                m_kItems.Add(item.id, item);
                szLine = reader.ReadLine();
                nRow++;
            }
            reader.Close(); reader.Dispose();
        }
        catch (Exception e)
        {
            Debug.LogError("CSVAreaPath load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVAreaPath row:{0} col:{1} ", nRow, nCol));
            reader.Close(); 
            reader.Dispose();
        }
        finally
        {
            // Runs after both the normal path and the catch, releasing the asset in either case.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
        /// <summary>
        /// GetId returns true and echoes csvid when the row exists, and 0 and false otherwise.
        /// </summary>
        public bool GetId(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (null == item)
            {
                nValue = 0;
                return false;
            }
            nValue = item.id;
            return true;
        }

        /// <summary>
        /// On a miss strValue is string.Empty and the result is false.
        /// </summary>
        public bool GetName(int csvid, out string strValue)
        {
            Item item = GetItem(csvid);
            if (null == item)
            {
                strValue = string.Empty;
                return false;
            }
            strValue = item.strName;
            return true;
        }

        public bool GetCurMapID(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (null == item)
            {
                nValue = 0;
                return false;
            }
            nValue = item.nCurMapID;
            return true;
        }

        /// <summary>
        /// The coordinate accessors give 0 on a miss, which matches a real 0 coordinate, so callers
        /// must check the returned bool.
        /// </summary>
        public bool GetX(int csvid, out float fValue)
        {
            Item item = GetItem(csvid);
            if (null == item)
            {
                fValue = 0;
                return false;
            }
            fValue = item.fX;
            return true;
        }

        public bool GetY(int csvid, out float fValue)
        {
            Item item = GetItem(csvid);
            if (null == item)
            {
                fValue = 0;
                return false;
            }
            fValue = item.fY;
            return true;
        }

        public bool GetZ(int csvid, out float fValue)
        {
            Item item = GetItem(csvid);
            if (null == item)
            {
                fValue = 0;
                return false;
            }
            fValue = item.fZ;
            return true;
        }

        /// <summary>
        /// Returns the stored target map id, or 0 and false when csvid is not in the table.
        /// </summary>
        public bool GetTargetMapID(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (null == item)
            {
                nValue = 0;
                return false;
            }
            nValue = item.nTargetMapID;
            return true;
        }

}
