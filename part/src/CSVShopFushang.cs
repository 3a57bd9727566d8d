/*
 * Loads a shop table from a Unity text asset into a dictionary keyed by the first column and
 * serves lookups from it. The one instance is built on the first Instance() call, whose
 * constructor runs InitCSV once. The static _asset must therefore be set and IsLoaded true before
 * that call; otherwise the table stays empty for the life of the instance. InitCSV decrypts or
 * unmasks the asset text, skips three header lines, turns each later row into an Item and then
 * unloads the asset. Each Get* accessor looks the id up through GetItem and returns false with a
 * default value when the id is absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// 该类自动生成，用来解析物理CSV文件，请勿修改！
/// 如果需要支持其他的物理CSV文件，请修改生成该类的源代码
/// </summary>
public class CSVShopFushang
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVShopFushang";
    // 自动生成的代码
    public class Item
    {
        /// <summary>
        /// Key in m_kItems, parsed from column 1; the dictionary keeps only the first row for any
        /// id.
        /// </summary>
        public int id;
        public int nCardID; //卡牌ID
        /// <summary>
        /// Kept as trimmed text from column 3 and never parsed as a number here.
        /// </summary>
        public string strPrice; //价格
        public string strMain;
        /// <summary>
        /// nCount and the int fields after it come from columns 5 to 11, in declaration order,
        /// through Convert.ToInt32.
        /// </summary>
        public int nCount;
        public int nType; //获得类型
        public int nNum; //获得数量
        public int nParam1;
        public int nParam2;
        public int nParam3;
        public int nParam4;
    }

    /// <summary>
    /// Filled only by InitCSV. It holds the rows that parsed fully before any exception, and it is
    /// empty when InitCSV returned early.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
    /// <summary>
    /// The private constructor means callers go through Instance(), so the table is parsed once per
    /// process.
    /// </summary>
    private CSVShopFushang()
    {
        InitCSV();
    }

    /// <summary>
    /// Creates the instance lazily. The null check is passed only once, so a first load that found
    /// no asset is not retried through this method.
    /// </summary>
    public static CSVShopFushang Instance()
    {
        if (null == ms_kInstance)
        {
            ms_kInstance = new CSVShopFushang();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Returns null rather than throwing for an unknown id, and every Get* accessor below relies on
    /// that to report false.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item kItem;
        if (m_kItems.TryGetValue(nIndex, out kItem))
            return kItem;
        return null;
    }
    // ^@^@^@ 需要手动编写的代码 ^@^@^@
    void InitCSV()
    {
        // A null asset is logged and the table is left empty.
        if (_asset == null)
        {
            UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVShopFushang");
            return;
        }

        // Both early returns come before the try block, so the finally that unloads the asset does
        // not run on these paths and _asset stays set.
        if (!IsLoaded)
        {
            UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        // If TryDecrypt reports failure, the asset text is unmasked char by char instead. Every
        // char except 0 and 255 is XORed with 255, which flips its low eight bits and undoes
        // itself when applied twice. 0 and 255 would swap under the mask, so skipping them leaves
        // both unchanged.
        string decodeCSVStr = null;
        // 解密失败走之前的逻辑
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out decodeCSVStr))
        {
            char[] chars = _asset.text.ToCharArray();
            for (int m = 0; m < chars.Length; m++)
            {
                if (chars[m] == 255 || chars[m] == 0) continue;
                chars[m] ^= (char)255;
            }

            decodeCSVStr = new string(chars);
        }

        // The string is turned back into UTF-8 bytes only so that a StreamReader can split it into
        // lines.
        byte[] bytes1 = Encoding.UTF8.GetBytes(decodeCSVStr);

        //以UTF-8的方式读取CSV，用来支持中文说明字符
        MemoryStream kSteam = new MemoryStream(bytes1);
        StreamReader kReader = null;
        int nLineNum = 4;
        int nColNum = 0;
        try
        {
            kReader = new StreamReader(kSteam, Encoding.UTF8);

            //先读取3行表头
            kReader.ReadLine();
            kReader.ReadLine();
            // Only the third header line is split; its column count becomes the expected width for
            // every data row.
            string strLine = kReader.ReadLine(); //第三行是参数名
            string[] aszCol = CSVReader.SplitCsvLine(strLine);
            int nColNumDefine = aszCol.Length;

            strLine = kReader.ReadLine();
            while (strLine != null)
            {
                aszCol = CSVReader.SplitCsvLine(strLine);
                // A width mismatch is only logged and the row is still parsed. Columns beyond the
                // eleventh are ignored, and a short row is caught by the per-column checks below.
                if (aszCol.Length != nColNumDefine)
                {
                    UnityEngine.Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVShopFushang: {1} != {2}", nLineNum, aszCol.Length, nColNumDefine));
                }
                
                Item kItem = new Item();
                // Each check below drops the row at its first missing column. For a 9-column row,
                // columns 1 to 9 are parsed; then at nColNum 10 the test 9 >= 9 holds, so "less
                // than 10" is logged and the row is never added.
                nColNum = 1;
                // A missing column is logged and the row is skipped.
                if (0 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVShopFushang", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                // Convert.ToInt32 throws on text that is not an integer. That exception leaves the
                // loop for the catch block, so this row and all later rows are not loaded, while
                // earlier rows stay in m_kItems.
                kItem.id = Convert.ToInt32(aszCol[0]);
                
                nColNum = 2;
                if (1 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVShopFushang", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.nCardID = Convert.ToInt32(aszCol[1]);
                
                nColNum = 3;
                if (2 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVShopFushang", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                // Text columns are trimmed; integer columns are handed to Convert.ToInt32 as they
                // are.
                kItem.strPrice = aszCol[2].Trim();
                
                nColNum = 4;
                if (3 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVShopFushang", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.strMain = aszCol[3].Trim();
                
                nColNum = 5;
                if (4 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVShopFushang", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.nCount = Convert.ToInt32(aszCol[4]);
                
                nColNum = 6;
                if (5 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVShopFushang", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.nType = Convert.ToInt32(aszCol[5]);
                
                nColNum = 7;
                if (6 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVShopFushang", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.nNum = Convert.ToInt32(aszCol[6]);
                
                nColNum = 8;
                if (7 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVShopFushang", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.nParam1 = Convert.ToInt32(aszCol[7]);
                
                nColNum = 9;
                if (8 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVShopFushang", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.nParam2 = Convert.ToInt32(aszCol[8]);
                
                nColNum = 10;
                if (9 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVShopFushang", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.nParam3 = Convert.ToInt32(aszCol[9]);
                
                nColNum = 11;
                if (10 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVShopFushang", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.nParam4 = Convert.ToInt32(aszCol[10]);
                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (this.m_kItems.ContainsKey(kItem.id)) 
                {
                    UnityEngine.Debug.LogError(string.Format("The id {0} is duplicated in CSVShopFushang, line {1}", kItem.id, nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                // Add cannot hit a duplicate key here because the ContainsKey check above has
                // already skipped repeats.
                this.m_kItems.Add(kItem.id, kItem);
                
                strLine = kReader.ReadLine();
                nLineNum++;
            }
            kReader.Close();
            kReader.Dispose();
        }
        catch (Exception e)
        {
            // The row and column come from nLineNum and nColNum at the moment of failure. For
            // example, a non-numeric card id on the fifth data row logs row:8 col:2.
            UnityEngine.Debug.LogError("CSVShopFushang load failed");
            UnityEngine.Debug.LogError(e.Message);
            UnityEngine.Debug.LogError(string.Format("Error in CSVShopFushang row:{0} col:{1} ", nLineNum, nColNum));
            kReader.Close();
            kReader.Dispose();
        }
        finally
        {
            // Runs after both success and failure, so the asset is released and _asset cleared
            // once parsing was attempted; a later InitCSV call would then take the null-asset
            // branch.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }

    /// <summary>
    /// Yields the same id that was passed in, so its real use is to report whether that id exists
    /// in the table.
    /// </summary>
    public bool GetId(int csvid, out int nValue)
    {
        CSVShopFushang.Item element = GetItem(csvid);
        if (element == null)
        {
            nValue = 0; 
            return false;
        }
        nValue = element.id;
        return true;
    }
    public bool GetCardID(int csvid, out int nValue)
    {
        CSVShopFushang.Item element = GetItem(csvid);
        if (element == null)
        {
            nValue = 0; 
            return false;
        }
        nValue = element.nCardID;
        return true;
    }
    /// <summary>
    /// String accessors give String.Empty, not null, for a missing id.
    /// </summary>
    public bool GetPrice(int csvid, out string strValue)
    {
        CSVShopFushang.Item element = GetItem(csvid);
        if (element == null)
        {
            strValue = System.String.Empty; 
            return false;
        }
        strValue = element.strPrice;
        return true;
    }
    public bool GetMain(int csvid, out string strValue)
    {
        CSVShopFushang.Item element = GetItem(csvid);
        if (element == null)
        {
            strValue = System.String.Empty; 
            return false;
        }
        strValue = element.strMain;
        return true;
    }
    public bool GetCount(int csvid, out int nValue)
    {
        CSVShopFushang.Item element = GetItem(csvid);
        if (element == null)
        {
            nValue = 0; 
            return false;
        }
        nValue = element.nCount;
        return true;
    }
    /// <summary>
    /// Takes an id and an out parameter, so it sits beside object.GetType() as an overload rather
    /// than replacing it.
    /// </summary>
    public bool GetType(int csvid, out int nValue)
    {
        CSVShopFushang.Item element = GetItem(csvid);
        if (element == null)
        {
            nValue = 0; 
            return false;
        }
        nValue = element.nType;
        return true;
    }
    public bool GetNum(int csvid, out int nValue)
    {
        CSVShopFushang.Item element = GetItem(csvid);
        if (element == null)
        {
            nValue = 0; 
            return false;
        }
        nValue = element.nNum;
        return true;
    }
    public bool GetParam1(int csvid, out int nValue)
    {
        CSVShopFushang.Item element = GetItem(csvid);
        if (element == null)
        {
            nValue = 0; 
            return false;
        }
        nValue = element.nParam1;
        return true;
    }
    public bool GetParam2(int csvid, out int nValue)
    {
        CSVShopFushang.Item element = GetItem(csvid);
        if (element == null)
        {
            nValue = 0; 
            return false;
        }
        nValue = element.nParam2;
        return true;
    }
    public bool GetParam3(int csvid, out int nValue)
    {
        CSVShopFushang.Item element = GetItem(csvid);
        if (element == null)
        {
            nValue = 0; 
            return false;
        }
        nValue = element.nParam3;
        return true;
    }
    public bool GetParam4(int csvid, out int nValue)
    {
        CSVShopFushang.Item element = GetItem(csvid);
        if (element == null)
        {
            nValue = 0; 
            return false;
        }
        nValue = element.nParam4;
        return true;
    }

    /// <summary>
    /// CSV资源数据引用
    /// </summary>
    public static TextAsset _asset = null;
    /// <summary>
    /// 是否已经加载
    /// </summary>
    public static bool IsLoaded = false;
    /// <summary>
    /// Set once by Instance() and never reset anywhere in this class.
    /// </summary>
    static CSVShopFushang ms_kInstance = null;
}
