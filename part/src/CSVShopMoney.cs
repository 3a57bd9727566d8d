/*
 * Builds a lookup of 14-column rows, keyed by the integer in the first column, from a Unity text
 * asset. Each field is exposed through a Get* accessor that returns false for an unknown id. The
 * first call to Instance() constructs the object and runs InitCSV exactly once, so the static
 * _asset and IsLoaded must be in place beforehand. InitCSV first tries AES decryption of the asset
 * bytes and falls back to an XOR unmask of its text. It then discards three header lines, parses
 * every later line column by column and finally unloads the asset whatever the outcome.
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
public class CSVShopMoney
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVShopMoney";
    // 自动生成的代码
    public class Item
    {
        /// <summary>
        /// Dictionary key taken from column 1; only the first row with a given value is stored.
        /// </summary>
        public int id; //编号
        /// <summary>
        /// This and the other int fields are read with Convert.ToInt32, which throws on blank or
        /// non-integer text and stops the whole load.
        /// </summary>
        public int nMoneyValue; //获得钻石数量
        public int nExtraMoney; //额外赠送钻石
        public int nPlatformType; //平台参数
        public int nPlatformMoneyValue; //平台参数钻石
        /// <summary>
        /// Column 6 must hold a whole integer, unlike fActualPrice in column 12, which may carry a
        /// fraction.
        /// </summary>
        public int nRMBValue; //购买价格(RMB)
        /// <summary>
        /// String fields are trimmed of surrounding whitespace when read.
        /// </summary>
        public string sGoodsName; //商品名称
        public int nOperaterID; //运营商ID
        public string sCenterIcon; //钻石图标
        public string sExtraIcon; //额外赠送图标
        public string sPriceIcon; //价格图标
        /// <summary>
        /// Column 12 is the only float column; a value such as 6.5 keeps its fraction.
        /// </summary>
        public float fActualPrice; //实际充值金额(元)
        /// <summary>
        /// Parsed like any int column, so the table may hold any integer here, not only 0 or 1.
        /// </summary>
        public int iIsLunaCard; //是否为月卡商品
        /// <summary>
        /// The last column, 14. A row must reach this column to be stored at all.
        /// </summary>
        public string strGifts; //赠送物品
    }
    /// <summary>
    /// Filled only by InitCSV and left empty when InitCSV returns before parsing. After a mid-file
    /// exception it keeps every row that was added before the failure.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
    /// <summary>
    /// Private, so the single instance from Instance() is the only one that ever parses the table.
    /// </summary>
    private CSVShopMoney()
    {
        InitCSV();
    }

    /// <summary>
    /// Lazy creation with one null check. A load that failed or found no asset is never repeated,
    /// because ms_kInstance is already set afterwards.
    /// </summary>
    public static CSVShopMoney Instance()
    {
        if (null == ms_kInstance)
        {
            ms_kInstance = new CSVShopMoney();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Returns null for an unknown id; the Get* accessors turn that into a false result with a
    /// default value.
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
        if (_asset == null)
        {
            UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVShopMoney");
            return;
        }

        // Returning here skips the try/finally, so the asset is neither parsed nor unloaded on
        // this path.
        if (!IsLoaded)
        {
            UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        // Filled by TryDecrypt when it succeeds. Otherwise it comes from the fallback loop, which
        // XORs each char with 255 except chars 0 and 255, which the mask would swap with each
        // other. A second pass of the same loop restores the input.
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

        // The round trip through UTF-8 bytes exists only to feed a StreamReader, whose ReadLine
        // splits on any of the usual line endings.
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
            string strLine = kReader.ReadLine(); //第三行是参数名
            string[] aszCol = CSVReader.SplitCsvLine(strLine);
            // The column count of the third header line is the width that each data row is
            // compared against.
            int nColNumDefine = aszCol.Length;

            strLine = kReader.ReadLine();
            while (strLine != null)
            {
                aszCol = CSVReader.SplitCsvLine(strLine);
                // A mismatch is logged but does not skip the row. A wider row still yields its
                // first 14 columns; a narrower one is cut off by the checks that follow.
                if (aszCol.Length != nColNumDefine)
                {
                    UnityEngine.Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVShopMoney: {1} != {2}", nLineNum, aszCol.Length, nColNumDefine));
                }
                
                Item kItem = new Item();
                // For example, a 12-column row gets fActualPrice from column 12. Then at nColNum
                // 13 the test 12 >= 12 holds, so "less than 13" is logged and the row is dropped
                // before reaching the dictionary.
                nColNum = 1;
                // A row shorter than 14 columns is logged and skipped.
                if (0 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVShopMoney", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                // Any conversion exception ends the while loop at once, so no later line of the
                // file is read.
                kItem.id = Convert.ToInt32(aszCol[0]);
                
                nColNum = 2;
                if (1 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVShopMoney", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.nMoneyValue = Convert.ToInt32(aszCol[1]);
                
                nColNum = 3;
                if (2 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVShopMoney", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.nExtraMoney = Convert.ToInt32(aszCol[2]);
                
                nColNum = 4;
                if (3 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVShopMoney", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.nPlatformType = Convert.ToInt32(aszCol[3]);
                
                nColNum = 5;
                if (4 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVShopMoney", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.nPlatformMoneyValue = Convert.ToInt32(aszCol[4]);
                
                nColNum = 6;
                if (5 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVShopMoney", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.nRMBValue = Convert.ToInt32(aszCol[5]);
                
                nColNum = 7;
                if (6 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVShopMoney", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                // Trimmed, so surrounding spaces in the CSV cell do not reach callers of
                // GetGoodsName.
                kItem.sGoodsName = aszCol[6].Trim();
                
                nColNum = 8;
                if (7 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVShopMoney", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.nOperaterID = Convert.ToInt32(aszCol[7]);
                
                nColNum = 9;
                if (8 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVShopMoney", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.sCenterIcon = aszCol[8].Trim();
                
                nColNum = 10;
                if (9 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVShopMoney", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.sExtraIcon = aszCol[9].Trim();
                
                nColNum = 11;
                if (10 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVShopMoney", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.sPriceIcon = aszCol[10].Trim();
                
                nColNum = 12;
                if (11 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVShopMoney", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                // float.Parse uses the invariant culture. Where the decimal separator is a comma, a
                // value like "6.5" still reads as 6.5.
                kItem.fActualPrice = float.Parse(aszCol[11], System.Globalization.CultureInfo.InvariantCulture);
                
                nColNum = 13;
                if (12 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVShopMoney", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                // Whatever integer the cell holds is stored unchanged.
                kItem.iIsLunaCard = Convert.ToInt32(aszCol[12]);
                
                nColNum = 14;
                if (13 >= aszCol.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVShopMoney", nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                kItem.strGifts = aszCol[13].Trim();
                // The duplicate is logged with its id and row and skipped; the first is kept.
                if (this.m_kItems.ContainsKey(kItem.id)) 
                {
                    UnityEngine.Debug.LogError(string.Format("The id {0} is duplicated in CSVShopMoney, line {1}", kItem.id, nLineNum));
                    strLine = kReader.ReadLine();
                    nLineNum++;
                    continue;
                }
                // The ContainsKey check just above guarantees this Add sees a new key.
                this.m_kItems.Add(kItem.id, kItem);
                
                strLine = kReader.ReadLine();
                nLineNum++;
            }
            kReader.Close();
            kReader.Dispose();
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("CSVShopMoney load failed");
            UnityEngine.Debug.LogError(e.Message);
            // For example, text that is not a number in column 12 of the second data row logs
            // row:5 col:12.
            UnityEngine.Debug.LogError(string.Format("Error in CSVShopMoney row:{0} col:{1} ", nLineNum, nColNum));
            kReader.Close();
            kReader.Dispose();
        }
        finally
        {
            // Runs on success and failure alike, releasing the asset and clearing _asset so it is
            // not parsed a second time.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }

    /// <summary>
    /// Returns the id it was given, so it only tells whether that id is present.
    /// </summary>
    public bool GetId(int csvid, out int nValue)
    {
        CSVShopMoney.Item element = GetItem(csvid);
        if (element == null)
        {
            nValue = 0; 
            return false;
        }
        nValue = element.id;
        return true;
    }
    public bool GetMoneyValue(int csvid, out int nValue)
    {
        CSVShopMoney.Item element = GetItem(csvid);
        if (element == null)
        {
            nValue = 0; 
            return false;
        }
        nValue = element.nMoneyValue;
        return true;
    }
    public bool GetExtraMoney(int csvid, out int nValue)
    {
        CSVShopMoney.Item element = GetItem(csvid);
        if (element == null)
        {
            nValue = 0; 
            return false;
        }
        nValue = element.nExtraMoney;
        return true;
    }
    public bool GetPlatformType(int csvid, out int nValue)
    {
        CSVShopMoney.Item element = GetItem(csvid);
        if (element == null)
        {
            nValue = 0; 
            return false;
        }
        nValue = element.nPlatformType;
        return true;
    }
    public bool GetPlatformMoneyValue(int csvid, out int nValue)
    {
        CSVShopMoney.Item element = GetItem(csvid);
        if (element == null)
        {
            nValue = 0; 
            return false;
        }
        nValue = element.nPlatformMoneyValue;
        return true;
    }
    public bool GetRMBValue(int csvid, out int nValue)
    {
        CSVShopMoney.Item element = GetItem(csvid);
        if (element == null)
        {
            nValue = 0; 
            return false;
        }
        nValue = element.nRMBValue;
        return true;
    }
    /// <summary>
    /// String accessors output String.Empty rather than null when the id is missing.
    /// </summary>
    public bool GetGoodsName(int csvid, out string strValue)
    {
        CSVShopMoney.Item element = GetItem(csvid);
        if (element == null)
        {
            strValue = System.String.Empty; 
            return false;
        }
        strValue = element.sGoodsName;
        return true;
    }
    public bool GetOperaterID(int csvid, out int nValue)
    {
        CSVShopMoney.Item element = GetItem(csvid);
        if (element == null)
        {
            nValue = 0; 
            return false;
        }
        nValue = element.nOperaterID;
        return true;
    }
    public bool GetCenterIcon(int csvid, out string strValue)
    {
        CSVShopMoney.Item element = GetItem(csvid);
        if (element == null)
        {
            strValue = System.String.Empty; 
            return false;
        }
        strValue = element.sCenterIcon;
        return true;
    }
    public bool GetExtraIcon(int csvid, out string strValue)
    {
        CSVShopMoney.Item element = GetItem(csvid);
        if (element == null)
        {
            strValue = System.String.Empty; 
            return false;
        }
        strValue = element.sExtraIcon;
        return true;
    }
    public bool GetPriceIcon(int csvid, out string strValue)
    {
        CSVShopMoney.Item element = GetItem(csvid);
        if (element == null)
        {
            strValue = System.String.Empty; 
            return false;
        }
        strValue = element.sPriceIcon;
        return true;
    }
    /// <summary>
    /// A missing id yields 0.0 and false, so a stored price of 0 is told apart only by the return
    /// value.
    /// </summary>
    public bool GetActualPrice(int csvid, out float fValue)
    {
        CSVShopMoney.Item element = GetItem(csvid);
        if (element == null)
        {
            fValue = (float)(0.0f); 
            return false;
        }
        fValue = element.fActualPrice;
        return true;
    }
    /// <summary>
    /// Reports the raw integer from column 13; callers decide what counts as set.
    /// </summary>
    public bool GetIsLunaCard(int csvid, out int nValue)
    {
        CSVShopMoney.Item element = GetItem(csvid);
        if (element == null)
        {
            nValue = 0; 
            return false;
        }
        nValue = element.iIsLunaCard;
        return true;
    }
    public bool GetGifts(int csvid, out string strValue)
    {
        CSVShopMoney.Item element = GetItem(csvid);
        if (element == null)
        {
            strValue = System.String.Empty; 
            return false;
        }
        strValue = element.strGifts;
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
    /// Assigned once by Instance() and never cleared in this class.
    /// </summary>
    static CSVShopMoney ms_kInstance = null;
}
