#region Header
/**
 * 名称：CSVShopCard
 
 * 描述：表格对象
 
 */
#endregion

using System;
using UnityEngine;
using System.Text;
using System.Collections.Generic;


/// <summary>
/// Singleton table of three-integer rows keyed by the first column. The constructor loads it once,
/// so _asset and IsLoaded must be in place before Instance() is first called.
/// </summary>
public class CSVShopCard
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVShopCard";

    /// <summary>
    /// 单件实例。
    /// </summary>
    private static CSVShopCard ms_kInstance = null ;
    /// <summary>
    /// One parsed row. All three fields are ints, and an empty cell in any of them makes the load
    /// stop.
    /// </summary>
    public class Item
    {
		public int id;
		public int nShopID;
		public int nChargeLimit;

	}

    /// <summary>
    /// Parsed once; the finally block unloads it and sets it to null.
    /// </summary>
    public static TextAsset _asset;
    public static bool IsLoaded = false;

    /// <summary>
    /// 构造函数。
    /// </summary>
    private CSVShopCard()
    {
        InitCSV();
    }

    /// <summary>
    /// CSVShopCard 单件实例访问。
    /// </summary>
    /// <returns>返回CSVShopCard 单件实例访问。</returns>
    public static CSVShopCard Instance()
    {
        // On the first call the instance is built and InitCSV runs. If InitCSV returned early, the
        // cached table stays empty.
        if (null == ms_kInstance)
        {
            ms_kInstance = new CSVShopCard();
        }

        return ms_kInstance;
    }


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
        
        // These returns come before the try, so the asset is left loaded.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVShopCard" );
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
            // Each char other than 0 and 0xFF is XORed with 0xFF, so '0' (0x30) becomes 0xCF.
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

		// The UTF-8 bytes are wrapped in a MemoryStream so a StreamReader can return the text one
		// line at a time.
		byte[] byteArray = Encoding.UTF8.GetBytes (decodedStr);
		System.IO.MemoryStream kStream = new System.IO.MemoryStream(byteArray);

        System.IO.StreamReader reader = null;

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
            // For a three-column header this is 3. Extra cells in a data row only cause a log line
            // and are otherwise ignored.
            int nSumColumn = rowString.Length;
            content = reader.ReadLine();

            while (content != null)
            {
                rowString = CSVReader.SplitCsvLine(content);

                // A column mismatch is only logged. A row with fewer than three columns
                // is skipped.
                if (rowString.Length != nSumColumn)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVShopCard: {1} != {2}",
                        nLine, rowString.Length, nSumColumn));
                }

                Item kInfo = new Item();

                // nColumn records the 1-based field being converted, for the error report.
                nColumn = 1;
                if (0 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVShopCard", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                kInfo.id = Convert.ToInt32(rowString[0]);
                nColumn = 2;
                if (1 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVShopCard", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                kInfo.nShopID = Convert.ToInt32(rowString[1]);
                nColumn = 3;
                // For example, the row 7,2 has two cells: id and nShopID are read, then this check
                // logs and skips the row.
                if (2 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVShopCard", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                kInfo.nChargeLimit = Convert.ToInt32(rowString[2]);

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(kInfo.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVShopCard, line {1}", kInfo.id, nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }

                // Keyed by id, so GetItem finds this row by its first-column value.
                m_kItems.Add(kInfo.id, kInfo);



                content = reader.ReadLine();
                ++nLine;
            }
            reader.Close();
            reader.Dispose();
        }
		catch(System.Exception ex)
		{
		    Debug.LogError( "CSVShopCard load failed" );
            Debug.LogError(ex.Message);
            // A failed conversion stops reading, and rows already added remain in m_kItems.
            Debug.LogError(string.Format("Error in CSVShopCard row:{0} col:{1} ", nLine, nColumn));
            reader.Close();
            reader.Dispose();
		}
        finally
        {
			// This runs after success or failure, so the asset is read at most once.
			Resources.UnloadAsset ( _asset );
            _asset = null;
        }
    }

    /// <summary>
    /// Returns true and the row's id, which equals csvid, when the row is found; otherwise returns
    /// false and 0.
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

    public bool GetShopID(int csvid, out int nValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            nValue = 0;
            return false;
        }

        nValue = kInfo.nShopID;
        return true;
    }

    /// <summary>
    /// Uses the same lookup pattern: gives the column 3 value, or false with 0 when no row has that
    /// id.
    /// </summary>
    public bool GetChargeLimit(int csvid, out int nValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            nValue = 0;
            return false;
        }

        nValue = kInfo.nChargeLimit;
        return true;
    }


}
