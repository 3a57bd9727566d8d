#region Header
/**
 * 名称：CSVShop
 
 * 描述：表格对象
 
 */
#endregion

using System;
using UnityEngine;
using System.Text;
using System.Collections.Generic;


/// <summary>
/// Singleton table of eight integer columns keyed by the first. Outside code must set _asset and
/// IsLoaded before the first Instance() call.
/// </summary>
public class CSVShop
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVShop";

    /// <summary>
    /// 单件实例。
    /// </summary>
    private static CSVShop ms_kInstance = null ;
    /// <summary>
    /// One parsed row. Every field is an int, so an empty cell anywhere in a row aborts the load
    /// instead of defaulting to 0.
    /// </summary>
    public class Item
    {
		public int id;
		public int nIndex;
		public int nType;
		public int nSubType;
		public int nCount;
		public int nPrice;
		public int nDaily;
		public int nSortID;

	}

    /// <summary>
    /// Read once by InitCSV, then unloaded and cleared.
    /// </summary>
    public static TextAsset _asset;
    public static bool IsLoaded = false;

    /// <summary>
    /// 构造函数。
    /// </summary>
    private CSVShop()
    {
        InitCSV();
    }

    /// <summary>
    /// CSVShop 单件实例访问。
    /// </summary>
    /// <returns>返回CSVShop 单件实例访问。</returns>
    public static CSVShop Instance()
    {
        // The instance is created lazily on the first call. InitCSV runs inside the constructor
        // and is not retried later, even if it found no asset.
        if (null == ms_kInstance)
        {
            ms_kInstance = new CSVShop();
        }

        return ms_kInstance;
    }


    /// <summary>
    /// Filled only by InitCSV. The keys are the first-column ids, and each is kept from the first
    /// row that used it.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    public Item GetItem(int nIndex)
    {
        Item kInfo;
        if (m_kItems.TryGetValue(nIndex, out kInfo))
        {
            return kInfo;
        }

        return null;
    }

    private void InitCSV()
    {
        
        // Returning here skips the finally block, so the asset is kept and no rows are loaded.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVShop" );
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        string decodedStr;

        // Try AES decryption first
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out decodedStr))
        {
            // Fall back to XOR-255
            char[] allchar = _asset.text.ToCharArray();
            // Each char except 0 and 0xFF is XORed with 0xFF, so '1' (0x31) becomes 0xCE. Applying
            // the same step twice gives back the input.
            for (int i = 0; i < allchar.Length; i++)
            {
                if (allchar[i] == 0xFF || allchar[i] == 0)
                {
                    continue;
                }
                allchar[i] ^= (char)(0xFF);
            }
            decodedStr = new string(allchar);
        }

		// Re-encoding as UTF-8 lets the decoded text be read line by line with a StreamReader.
		byte[] byteArray = Encoding.UTF8.GetBytes (decodedStr);
		System.IO.MemoryStream kStream = new System.IO.MemoryStream(byteArray);

        System.IO.StreamReader reader = null;

        // Starts at 4 because three header lines come first: a skipped first line, a skipped
        // comment line and the column line.
        int nLine = 4;
        int nColumn = 0;
        try
        {
            reader = new System.IO.StreamReader(kStream, Encoding.UTF8);
            string content = reader.ReadLine();
            //首行注释
            reader.ReadLine();
            content = reader.ReadLine();
            string[] rowString = CSVReader.SplitCsvLine(content);
            // Width of the column line; each data row's cell count is compared with it.
            int nSumColumn = rowString.Length;
            content = reader.ReadLine();

            while (content != null)
            {
                rowString = CSVReader.SplitCsvLine(content);

                // A width mismatch is only logged. A missing column is logged and the row is
                // skipped.
                if (rowString.Length != nSumColumn)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVShop: {1} != {2}",
                        nLine, rowString.Length, nSumColumn));
                }

                Item kInfo = new Item();

                // nColumn tracks the 1-based field being converted, for the catch block's message.
                nColumn = 1;
                if (0 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVShop", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                // Convert.ToInt32 accepts surrounding spaces but throws on empty or non-numeric
                // text, which ends the load at this row.
                kInfo.id = Convert.ToInt32(rowString[0]);
                nColumn = 2;
                if (1 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVShop", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                kInfo.nIndex = Convert.ToInt32(rowString[1]);
                nColumn = 3;
                if (2 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVShop", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                kInfo.nType = Convert.ToInt32(rowString[2]);
                nColumn = 4;
                if (3 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVShop", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                kInfo.nSubType = Convert.ToInt32(rowString[3]);
                nColumn = 5;
                // For example, the 4-cell row 1,0,2,3 has columns 1 to 4 read, then this check
                // logs "less than 5" and drops the row.
                if (4 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVShop", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                kInfo.nCount = Convert.ToInt32(rowString[4]);
                nColumn = 6;
                if (5 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVShop", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                kInfo.nPrice = Convert.ToInt32(rowString[5]);
                nColumn = 7;
                if (6 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVShop", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                kInfo.nDaily = Convert.ToInt32(rowString[6]);
                nColumn = 8;
                if (7 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVShop", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                // Cells after the eighth are never read.
                kInfo.nSortID = Convert.ToInt32(rowString[7]);

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(kInfo.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVShop, line {1}", kInfo.id, nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }

                // The reader then advances to the next line, and nLine counts it.
                m_kItems.Add(kInfo.id, kInfo);



                content = reader.ReadLine();
                ++nLine;
            }
            reader.Close();
            reader.Dispose();
        }
		catch(System.Exception ex)
		{
		    Debug.LogError( "CSVShop load failed" );
            Debug.LogError(ex.Message);
            // These are the row and column of the failed conversion; every row after it is left
            // unread.
            Debug.LogError(string.Format("Error in CSVShop row:{0} col:{1} ", nLine, nColumn));
            reader.Close();
            reader.Dispose();
		}
        finally
        {
			// This runs after success and failure, freeing the asset so it is parsed at most once.
			Resources.UnloadAsset ( _asset );
            _asset = null;
        }
    }

    /// <summary>
    /// All getters share one pattern: look up csvid with GetItem, return false and 0 if it is
    /// absent, else return true and the field.
    /// </summary>
    public bool GetId(int csvid, out int nValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            nValue = 0;
            return false;
        }

        nValue = kInfo.id;
        return true;
    }

    public bool GetIndex(int csvid, out int nValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            nValue = 0;
            return false;
        }

        nValue = kInfo.nIndex;
        return true;
    }

    /// <summary>
    /// This overload takes parameters, so the parameterless GetType() inherited from object still
    /// returns the runtime type.
    /// </summary>
    public bool GetType(int csvid, out int nValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            nValue = 0;
            return false;
        }

        nValue = kInfo.nType;
        return true;
    }

    public bool GetSubType(int csvid, out int nValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            nValue = 0;
            return false;
        }

        nValue = kInfo.nSubType;
        return true;
    }

    public bool GetCount(int csvid, out int nValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            nValue = 0;
            return false;
        }

        nValue = kInfo.nCount;
        return true;
    }

    public bool GetPrice(int csvid, out int nValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            nValue = 0;
            return false;
        }

        nValue = kInfo.nPrice;
        return true;
    }

    /// <summary>
    /// Returns column 7 exactly as parsed; no range is applied.
    /// </summary>
    public bool GetDaily(int csvid, out int nValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            nValue = 0;
            return false;
        }

        nValue = kInfo.nDaily;
        return true;
    }

    /// <summary>
    /// Returns column 8 as parsed; this class does not sort by it.
    /// </summary>
    public bool GetSortID(int csvid, out int nValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            nValue = 0;
            return false;
        }

        nValue = kInfo.nSortID;
        return true;
    }


}
