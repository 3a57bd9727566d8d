#region Header
/**
 * 名称：CSVSheetLottery
 
 * 描述：表格对象
 
 */
#endregion

using System;
using UnityEngine;
using System.Text;
using System.Collections.Generic;


/// <summary>
/// Singleton table of eight-column rows keyed by the first column. _asset and IsLoaded must be set
/// before Instance() is first called, since loading happens only in the constructor.
/// </summary>
public class CSVSheetLottery
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVSheetLottery";

    /// <summary>
    /// 单件实例。
    /// </summary>
    private static CSVSheetLottery ms_kInstance = null ;
    /// <summary>
    /// One parsed row. The integer fields come from Convert.ToInt32, and the two string fields,
    /// columns 6 and 7, are trimmed.
    /// </summary>
    public class Item
    {
		public int id;
		public int nSheetId;
		public int nSheetWeight;
		public int nRewardType;
		public int nCellIdx;
		public string strLineRewardLimit;
		public string strReward;
		public int nRewardWeight;

	}

    /// <summary>
    /// Source text for InitCSV. It is released and set to null in the finally block after the
    /// single parse.
    /// </summary>
    public static TextAsset _asset;
    public static bool IsLoaded = false;

    /// <summary>
    /// 构造函数。
    /// </summary>
    private CSVSheetLottery()
    {
        InitCSV();
    }

    /// <summary>
    /// CSVSheetLottery 单件实例访问。
    /// </summary>
    /// <returns>返回CSVSheetLottery 单件实例访问。</returns>
    public static CSVSheetLottery Instance()
    {
        // The instance is created and loaded on the first call only. If loading bailed out early,
        // the empty table stays cached.
        if (null == ms_kInstance)
        {
            ms_kInstance = new CSVSheetLottery();
        }

        return ms_kInstance;
    }


    /// <summary>
    /// Public and shared by every caller of Instance(), so any change made to it is seen by all
    /// lookups.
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
        
        // Both checks return before the try, which leaves _asset in place and the table empty.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVSheetLottery" );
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
            // Only the low eight bits of each char flip, so 0x4E2D becomes 0x4ED2. Chars 0 and
            // 0xFF are skipped, so they survive unchanged instead of swapping with each other.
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

		// Going back to UTF-8 bytes lets a StreamReader hand out the text one line at a time.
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
            // For example, a header with eight cells sets nSumColumn to 8.
            int nSumColumn = rowString.Length;
            content = reader.ReadLine();

            while (content != null)
            {
                rowString = CSVReader.SplitCsvLine(content);

                // A mismatched row is only reported here. A short row is skipped at its first
                // missing column.
                if (rowString.Length != nSumColumn)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVSheetLottery: {1} != {2}",
                        nLine, rowString.Length, nSumColumn));
                }

                Item kInfo = new Item();

                // nColumn is set before each field so the catch block can report which 1-based
                // column failed.
                nColumn = 1;
                if (0 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVSheetLottery", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                // An empty or non-numeric cell makes Convert.ToInt32 throw, which ends the whole
                // load at this row. Rows stored earlier remain.
                kInfo.id = Convert.ToInt32(rowString[0]);
                nColumn = 2;
                if (1 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVSheetLottery", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                kInfo.nSheetId = Convert.ToInt32(rowString[1]);
                nColumn = 3;
                // For example, the row 5,2,10 has three cells. Columns 1 to 3 are parsed, then
                // this check logs "less than 4" and drops the row.
                if (2 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVSheetLottery", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                kInfo.nSheetWeight = Convert.ToInt32(rowString[2]);
                nColumn = 4;
                if (3 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVSheetLottery", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                kInfo.nRewardType = Convert.ToInt32(rowString[3]);
                nColumn = 5;
                if (4 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVSheetLottery", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                kInfo.nCellIdx = Convert.ToInt32(rowString[4]);
                nColumn = 6;
                if (5 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVSheetLottery", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                // String columns are not converted, so an empty cell here is stored as an empty
                // string instead of failing.
                kInfo.strLineRewardLimit = rowString[5].Trim();
                nColumn = 7;
                if (6 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVSheetLottery", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                kInfo.strReward = rowString[6].Trim();
                nColumn = 8;
                if (7 >= rowString.Length)
                {
                    Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVSheetLottery", nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }
                // Once all eight cells are read, any cells beyond the eighth are ignored apart
                // from the mismatch log.
                kInfo.nRewardWeight = Convert.ToInt32(rowString[7]);

                // A duplicate id is reported and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(kInfo.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVSheetLottery, line {1}", kInfo.id, nLine));
                    content = reader.ReadLine();
                    ++nLine;
                    continue;
                }

                // Only a full row with a new id reaches this point. The reader then moves on to
                // the next line.
                m_kItems.Add(kInfo.id, kInfo);



                content = reader.ReadLine();
                ++nLine;
            }
            reader.Close();
            reader.Dispose();
        }
		catch(System.Exception ex)
		{
		    Debug.LogError( "CSVSheetLottery load failed" );
            Debug.LogError(ex.Message);
            // The reported row and column are those of the field being parsed when the exception
            // was thrown.
            Debug.LogError(string.Format("Error in CSVSheetLottery row:{0} col:{1} ", nLine, nColumn));
            reader.Close();
            reader.Dispose();
		}
        finally
        {
			// The asset is released on success and failure alike, so it cannot be parsed a second
			// time.
			Resources.UnloadAsset ( _asset );
            _asset = null;
        }
    }

    /// <summary>
    /// Each getter looks up csvid with GetItem. When no row has that id, it returns false with 0 or
    /// string.Empty.
    /// </summary>
    public bool GetId(int csvid, out int nValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            nValue = 0;
            return false;
        }

        // A found row's id always equals csvid, because rows are stored under their own id.
        nValue = kInfo.id;
        return true;
    }

    public bool GetSheetId(int csvid, out int nValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            nValue = 0;
            return false;
        }

        nValue = kInfo.nSheetId;
        return true;
    }

    public bool GetSheetWeight(int csvid, out int nValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            nValue = 0;
            return false;
        }

        nValue = kInfo.nSheetWeight;
        return true;
    }

    public bool GetRewardType(int csvid, out int nValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            nValue = 0;
            return false;
        }

        nValue = kInfo.nRewardType;
        return true;
    }

    public bool GetCellIdx(int csvid, out int nValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            nValue = 0;
            return false;
        }

        nValue = kInfo.nCellIdx;
        return true;
    }

    /// <summary>
    /// Returns the trimmed column 6 text as stored, with no further parsing.
    /// </summary>
    public bool GetLineRewardLimit(int csvid, out string strValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = kInfo.strLineRewardLimit;
        return true;
    }

    public bool GetReward(int csvid, out string strValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = kInfo.strReward;
        return true;
    }

    /// <summary>
    /// The value is whatever column 8 held; no range is checked.
    /// </summary>
    public bool GetRewardWeight(int csvid, out int nValue)
    {
        Item kInfo = GetItem(csvid);
        if (null == kInfo)
        {
            nValue = 0;
            return false;
        }

        nValue = kInfo.nRewardWeight;
        return true;
    }


}
