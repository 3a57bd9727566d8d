/*
 * Loads a six-column table (int id, trimmed name, three ints and a float speed) from a TextAsset
 * into a dictionary keyed by id, and answers lookups by id. Before the first Instance() call,
 * other code must set _asset and IsLoaded. Instance() creates the single object, whose constructor
 * runs InitCSV exactly once. InitCSV decodes the asset and parses every line after the three
 * header lines, then unloads the asset whatever the outcome. Each Get* accessor goes through
 * GetItem and reports a missing id with false and a default out value.
 */
using System;
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class CSVOperationGong
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVOperationGong";

    /// <summary>
    /// Fields map to columns 1 to 6 in declaration order. strOpName is trimmed, fMoveSpeed is
    /// parsed as a float and the rest are parsed with Convert.ToInt32.
    /// </summary>
    public class Item
    {
        public int id;// ID
        public string strOpName;// 操作名
        public int nPath;// 轨迹
        public int nMethod;// 运动方式
        public int nFormatioin;// 阵型
        public float fMoveSpeed;// 运动速度

    }

    /// <summary>
    /// Assigned once and never cleared, so a failed or empty first load is kept for every later
    /// Instance() call.
    /// </summary>
    private static CSVOperationGong ms_kInstance = null;

    /// <summary>
    /// InitCSV unloads this asset and nulls the field once it reaches its try block.
    /// </summary>
    public static TextAsset _asset = null;

    /// <summary>
    /// Only consulted when _asset is non-null. If it is false, the table stays empty.
    /// </summary>
    public static bool IsLoaded = false;


    /// <summary>
    /// Holds only rows whose six columns were all read; short rows and repeated ids never reach
    /// Add.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    private CSVOperationGong()
    {
        InitCSV();
    }

    /// <summary>
    /// Creating the instance runs the full load, so the first caller pays for decoding and parsing.
    /// </summary>
    public static CSVOperationGong Instance()
    {
        if (null == ms_kInstance)
        {
            ms_kInstance = new CSVOperationGong();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Returns null for an absent id, so callers must check before reading fields.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item kItem = null;
        if (m_kItems.TryGetValue(nIndex, out kItem))
        {
            return kItem;
        }

        return null;
    }

    /// <summary>
    /// Decodes _asset, skips the three header lines and adds one Item per line, skipping short rows
    /// and duplicate ids. The first exception stops the load, leaving the rows already added.
    /// </summary>
    void InitCSV()
    {
        // Returning here or at the IsLoaded check skips the finally block, so the asset is not
        // unloaded.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVOperationGong");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string content = null;
        // If TryDecrypt rejects the bytes, each char of the asset text is XOR-ed with 0xff, except
        // chars 0x00 and 0xff, which stay unchanged. For example, 0xD1 becomes 0x2E ('.').
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out content))
        {
            // 如果不是Python格式的CSV，则进行其他格式的解密
            char[] tmp = _asset.text.ToCharArray();
            for (int i = 0; i < tmp.Length; ++i)
            {
                if (tmp[i] == (char)0xff || tmp[i] == (char)0x00)
                {
                    continue;
                }
                tmp[i] = (char)(tmp[i] ^ 0xff);
            }
            content = new String(tmp);
        }
        // The text goes back to UTF-8 bytes only so that StreamReader can split it with ReadLine.
        byte[] bytes = Encoding.UTF8.GetBytes(content);
        MemoryStream ms = new MemoryStream(bytes);
        StreamReader reader = null;
        int iLine = 4;
        int col = 0;  // 当前问题列
        try
        {
            reader = new StreamReader(ms, Encoding.UTF8);
            {
                reader.ReadLine();	//表头
                reader.ReadLine();

                //主表都不根据类型读取
                String sourceline = reader.ReadLine(); //类型行

                String[] source = CSVReader.SplitCsvLine(sourceline);
                // This count is used only to log width mismatches. Columns beyond the sixth are
                // read past and ignored.
                int columns = source.Length;	//总列数

                //Read content
                String str = reader.ReadLine();
                while (str != null)
                {

                    String[] kData = CSVReader.SplitCsvLine(str);
                    // A mismatch is only logged. A row with too few columns is skipped below.
                    if (kData.Length != columns)
                    {
                        Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVOperationGong: {1} != {2}", iLine, kData.Length, columns));
                    }

                    // The Item is filled column by column and added only after all six parse. A
                    // five-field row, for example, stops at col 6 and is logged and skipped.
                    Item kItem = new Item();
                    col = 1;
                    if (0 >= kData.Length)
                    {
                        Debug.LogError(String.Format("Column is less than 1 in Line {0} CSVOperationGong", iLine));
                        str = reader.ReadLine();
                        ++iLine;
                        continue;
                    }
                    // Convert.ToInt32 throws on "", "x" or "2.5", which jumps to the catch block.
                    kItem.id = Convert.ToInt32(kData[0]);

                    col = 2;
                    if (1 >= kData.Length)
                    {
                        Debug.LogError(String.Format("Column is less than 2 in Line {0} CSVOperationGong", iLine));
                        str = reader.ReadLine();
                        ++iLine;
                        continue;
                    }
                    // The name is the only column read without parsing, so any text is accepted
                    // after trimming spaces.
                    kItem.strOpName = kData[1].Trim();

                    col = 3;
                    if (2 >= kData.Length)
                    {
                        Debug.LogError(String.Format("Column is less than 3 in Line {0} CSVOperationGong", iLine));
                        str = reader.ReadLine();
                        ++iLine;
                        continue;
                    }
                    kItem.nPath = Convert.ToInt32(kData[2]);

                    col = 4;
                    if (3 >= kData.Length)
                    {
                        Debug.LogError(String.Format("Column is less than 4 in Line {0} CSVOperationGong", iLine));
                        str = reader.ReadLine();
                        ++iLine;
                        continue;
                    }
                    kItem.nMethod = Convert.ToInt32(kData[3]);

                    col = 5;
                    if (4 >= kData.Length)
                    {
                        Debug.LogError(String.Format("Column is less than 5 in Line {0} CSVOperationGong", iLine));
                        str = reader.ReadLine();
                        ++iLine;
                        continue;
                    }
                    // The three integer columns follow the same rule as the id: any value
                    // Convert.ToInt32 rejects aborts the rest of the file.
                    kItem.nFormatioin = Convert.ToInt32(kData[4]);

                    col = 6;
                    // Speed is the last required column, so this check decides whether a row of
                    // exactly five fields is kept.
                    if (5 >= kData.Length)
                    {
                        Debug.LogError(String.Format("Column is less than 6 in Line {0} CSVOperationGong", iLine));
                        str = reader.ReadLine();
                        ++iLine;
                        continue;
                    }
                    // float.Parse uses the invariant culture, so a decimal point reads the same
                    // where the decimal separator is a comma.
                    kItem.fMoveSpeed = float.Parse(kData[5], System.Globalization.CultureInfo.InvariantCulture);

                    // A duplicate id is logged and that row is skipped; the first one is kept.
                    if (m_kItems.ContainsKey(kItem.id))
                    {
                        Debug.LogError(String.Format("The id {0} is duplicated in CSVOperationGong, line {1}", kItem.id, iLine));
                        str = reader.ReadLine();
                        ++iLine;
                        continue;
                    }

                    // Add cannot find an existing key, because ContainsKey was tested above.
                    m_kItems.Add(kItem.id, kItem);

                    //读取下一行数据
                    str = reader.ReadLine();	//读取数据
                    ++iLine;
                }
                // Reached only after the last line has been read without an exception.
                reader.Close();
                reader.Dispose();
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("CSVOperationGong load failed");
            Debug.LogError(ex.Message);
            // col holds the 1-based column being parsed when the exception was thrown. For
            // example, "row:4 col:6" means the first data row's speed could not be parsed.
            Debug.LogError(String.Format("Error in CSVOperationGong row:{0} col:{1} ", iLine, col));
            reader.Close();
            reader.Dispose();
        }
        finally
        {
            // Runs on both success and failure, so the asset is released once whichever way
            // parsing ends.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }

    /// <summary>
    /// nValue equals csvid when found, so this is effectively an existence test.
    /// </summary>
    public bool GetId(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        nValue = 0;
        if (kItem != null)
        {
            nValue = kItem.id;
            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// strValue is "" when the id is missing. A found row can also hold "" if its name cell was
    /// blank, so the return value is what tells the two apart.
    /// </summary>
    public bool GetOpName(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        strValue = "";
        if (kItem != null)
        {
            strValue = kItem.strOpName;
            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// nValue is 0 for an unknown id; use the return value to tell that from a stored 0.
    /// </summary>
    public bool GetPath(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        nValue = 0;
        if (kItem != null)
        {
            nValue = kItem.nPath;
            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// Same pattern as GetPath, for column 4.
    /// </summary>
    public bool GetMethod(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        nValue = 0;
        if (kItem != null)
        {
            nValue = kItem.nMethod;
            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// Same pattern as GetPath, for column 5.
    /// </summary>
    public bool GetFormatioin(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        nValue = 0;
        if (kItem != null)
        {
            nValue = kItem.nFormatioin;
            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// fValue is 0 when the id is missing. Otherwise it is the value float.Parse read with the
    /// invariant culture.
    /// </summary>
    public bool GetMoveSpeed(int csvid, out float fValue)
    {
        Item kItem = GetItem(csvid);
        fValue = 0;
        if (kItem != null)
        {
            fValue = kItem.fMoveSpeed;
            return true;
        }
        else
        {
            return false;
        }

    }

}
