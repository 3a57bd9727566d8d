#region Header
/**
 * 名称：CSVServerPrompt
 
 * 描述：表格对象
 
 */
#endregion

using System;
using UnityEngine;
using System.Text;
using System.Collections.Generic;


/// <summary>
/// Singleton table keyed by the integer in each row's first column. External code must set _asset
/// and IsLoaded before the first Instance() call, because the constructor parses the asset only
/// once.
/// </summary>
public class CSVServerPrompt
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVServerPrompt";

    /// <summary>
    /// 单件实例。
    /// </summary>
    private static CSVServerPrompt ms_kInstance = null ;
    /// <summary>
    /// One parsed row: id comes from column 1, and strDesc from column 2 with surrounding
    /// whitespace trimmed.
    /// </summary>
    public class Item
    {
		public int id;
		public string strDesc;

	}

    /// <summary>
    /// Raw asset read by InitCSV. It is unloaded and set to null once parsing finishes, whether
    /// parsing succeeded or not.
    /// </summary>
    public static TextAsset _asset;
    public static bool IsLoaded = false;

    /// <summary>
    /// 构造函数。
    /// </summary>
    private CSVServerPrompt()
    {
        InitCSV();
    }

    /// <summary>
    /// CSVServerPrompt 单件实例访问。
    /// </summary>
    /// <returns>返回CSVServerPrompt 单件实例访问。</returns>
    public static CSVServerPrompt Instance()
    {
        // The first call creates the instance and runs InitCSV. The instance is cached even when
        // InitCSV returned early, so later calls never retry loading.
        if (null == ms_kInstance)
        {
            ms_kInstance = new CSVServerPrompt();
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
        
        // These early returns happen before the try block, so the asset is not unloaded and
        // m_kItems stays empty.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVServerPrompt" );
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
            // Each char is XORed with 0xFF, so 'A' (0x41) becomes 0xBE. Chars 0 and 0xFF are left
            // as they are, so neither turns into the other.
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

		// The text is re-encoded as UTF-8 bytes so that StreamReader.ReadLine can split it on \n,
		// \r or \r\n.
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
            // The third line fixes the expected column count that each data row is compared with.
            int nSumColumn = rowString.Length;
            content = reader.ReadLine();

            while (content != null)
            {
                rowString = CSVReader.SplitCsvLine(content);

                // A column-count mismatch is only logged. The row is still parsed, and a row
                // missing a column is then skipped.
                if (rowString.Length != nSumColumn)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVServerPrompt: {1} != {2}",
                        nLine, rowString.Length, nSumColumn));
                }

                Item kInfo = new Item();

                nColumn = 1;
                if (0 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVServerPrompt", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                // Convert.ToInt32 throws FormatException on an empty or non-numeric cell. The
                // catch then logs it and stops reading, and rows already added are kept.
                kInfo.id = Convert.ToInt32(rowString[0]);
                nColumn = 2;
                if (1 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVServerPrompt", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                kInfo.strDesc = rowString[1].Trim();

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(kInfo.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVServerPrompt, line {1}", kInfo.id, nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }

                m_kItems.Add(kInfo.id, kInfo);



                content = reader.ReadLine();
                ++nLine;
            }
            reader.Close();
            reader.Dispose();
        }
		catch(System.Exception ex)
		{
		    Debug.LogError( "CSVServerPrompt load failed" );
            Debug.LogError(ex.Message);
            // nColumn is the 1-based column being parsed when the exception occurred, and nLine is
            // its line in the text.
            Debug.LogError(string.Format("Error in CSVServerPrompt row:{0} col:{1} ", nLine, nColumn));
            reader.Close();
            reader.Dispose();
		}
        finally
        {
			// This runs after both success and failure, so the asset cannot be parsed a second
			// time.
			Resources.UnloadAsset ( _asset );
            _asset = null;
        }
    }

    /// <summary>
    /// Returns true with the row's id, which equals csvid, when the row exists; otherwise returns
    /// false with nValue set to 0.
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

    /// <summary>
    /// A missing id gives false and string.Empty.
    /// </summary>
    public bool GetDesc(int csvid, out string strValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = kInfo.strDesc;
        return true;
    }


}
