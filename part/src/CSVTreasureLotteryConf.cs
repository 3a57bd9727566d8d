/*
 * Holds a table of nine integer columns per row, parsed once into a dictionary keyed by the first
 * column, with one getter per column. Instance() creates the object on first use, and the private
 * constructor calls InitCSV. InitCSV depends on _asset and IsLoaded being set before that first
 * call. The asset's bytes go through AESEncryptor.TryDecrypt, and if that fails, a bitwise
 * inversion of its text is used instead. The result is split into lines: two are dropped, one
 * header gives the expected width, and each remaining line becomes an Item unless it is short or
 * repeats an id. All getters go through GetItem and return false with 0 for an absent id.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System;
using UnityEngine;

public class CSVTreasureLotteryConf
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVTreasureLotteryConf";
    /// <summary>
    /// Assigned once and kept for the life of the program; if the first load found nothing, the
    /// empty instance is what every later caller receives.
    /// </summary>
    private static CSVTreasureLotteryConf ms_kInstance = null;
    /// <summary>
    /// Consumed by InitCSV: after the parse attempt it is unloaded and nulled, so another instance
    /// could not be built from it.
    /// </summary>
    public static TextAsset _asset = null;
    public static bool IsLoaded = false;

    /// <summary>
    /// Every stored Item has all nine fields read from its row, since a row lacking any of them is
    /// skipped before Add.
    /// </summary>
    public class Item
    {
        public int      id = 0;                         // 序号
        public int      nAddLuck = 0;		            // 单次增加的幸运值
        public int      nMaxLuck = 0;		            // 最大幸运值
        public int      nLotCostType = 0;		        // 抽奖消耗道具类型
        public int      nLotCostSubType = 0;		    // 抽奖消耗道具子类型
        public int      nLotCostCount = 0;		        // 单次拉杆消耗数量
        public int      nRefreshCostType = 0;		    // 刷新消耗道具类型
        public int      nRefreshCostSubType = 0;		// 刷新消耗道具子类型
        public int      nRefreshCostCount = 0;		    // 刷新消耗数量
    };
    /// <summary>
    /// Filled only by InitCSV and public, so callers can also read or change it directly.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    private CSVTreasureLotteryConf()
    {
        InitCSV();
    }

    /// <summary>
    /// The parse happens inside this first call, so its cost and any logged errors appear wherever
    /// Instance() is first used.
    /// </summary>
    public static CSVTreasureLotteryConf Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVTreasureLotteryConf();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// A null return means the id was never loaded, whether because no such row existed or because
    /// loading stopped early.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item kResult = null;
        if (m_kItems.TryGetValue(nIndex, out kResult))
        {
            return kResult;
        }
        return null;
    }

    private void InitCSV()
    {
        // A missing asset is logged and the table stays empty; because ms_kInstance is still set
        // afterwards, this state is permanent.
        if(_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVTreasureLotteryConf");
            return;
        }

        // Checked after _asset, so a non-null asset is still ignored while IsLoaded is false, and
        // it is not unloaded.
        if(!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        string strText = null;

        // The AES path gets the raw bytes; the fallback path works on the asset's text instead.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out strText))
        {
            char[] ciphertext = _asset.text.ToCharArray();
            for (int i = 0; i < ciphertext.Length; i++)
            {
                // Chars equal to 0x00 or 0xff pass through unchanged; every other char has its low
                // byte inverted, e.g. 0x31 becomes 0xCE.
                if (ciphertext[i] == 0xff || ciphertext[i] == 0x00) continue;
                ciphertext[i] = (char)(ciphertext[i] ^ 0xff);
            }

            strText = new string(ciphertext);
        }
        // Re-encoding as UTF-8 and reading back with the same encoding gives ReadLine the same
        // characters to split into lines.
        byte[] bytes = Encoding.UTF8.GetBytes(strText);

        MemoryStream swPath = new MemoryStream(bytes);

        //根据特定编码方式，把 Byte 块中的一个字节序列解码为一个字符串。

        StreamReader sr = null;
        // Starts at 4, the line number of the first data row after two dropped lines and one
        // header.
        int nLine = 4;
        int nCol = 0;
        try
        {
            sr = new StreamReader(swPath, Encoding.UTF8);
            string strLine;
            // These two reads advance past the first two lines without checking them.
            sr.ReadLine();
            sr.ReadLine();
            strLine = sr.ReadLine();
            string[] strHeadLine = CSVReader.SplitCsvLine(strLine);
            // Rows are checked against this count but parsed by fixed positions, so extra trailing
            // fields are ignored.
            int nColumnNum = strHeadLine.Length;
            strLine = sr.ReadLine();
            string[] splitString;
            // The loop stops when ReadLine returns null at the end of the text.
            while (strLine != null)
            {
                splitString = CSVReader.SplitCsvLine(strLine);
                // A mismatch is logged but not skipped; a short row is logged and skipped at the
                // first missing index.
                if (splitString.Length != nColumnNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVTreasureLotteryConf: {1} != {2}", nLine, splitString.Length, nColumnNum));
                }

                Item kItem = new Item();
				{
                    // nCol tracks the one-based column being parsed so the catch block can report
                    // where a bad value was found.
                    nCol = 1;
                    if (0 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVTreasureLotteryConf", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					// The id is parsed first, so a bad id throws with nCol 1 before anything else
					// in the row is read.
					kItem.id = Convert.ToInt32(splitString[0]);
                    nCol = 2;
                    if (1 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVTreasureLotteryConf", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					kItem.nAddLuck = Convert.ToInt32(splitString[1]);
                    nCol = 3;
                    if (2 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVTreasureLotteryConf", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					kItem.nMaxLuck = Convert.ToInt32(splitString[2]);
                    nCol = 4;
                    if (3 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVTreasureLotteryConf", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					kItem.nLotCostType = Convert.ToInt32(splitString[3]);
                    nCol = 5;
                    if (4 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVTreasureLotteryConf", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					kItem.nLotCostSubType = Convert.ToInt32(splitString[4]);
                    nCol = 6;
                    if (5 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVTreasureLotteryConf", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					kItem.nLotCostCount = Convert.ToInt32(splitString[5]);
                    nCol = 7;
                    if (6 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVTreasureLotteryConf", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					kItem.nRefreshCostType = Convert.ToInt32(splitString[6]);
                    nCol = 8;
                    if (7 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVTreasureLotteryConf", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					kItem.nRefreshCostSubType = Convert.ToInt32(splitString[7]);
                    nCol = 9;
                    if (8 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVTreasureLotteryConf", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					// The ninth column is the last one read; any later fields on the row are
					// dropped.
					kItem.nRefreshCostCount = Convert.ToInt32(splitString[8]);
				}
                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(kItem.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVTreasureLotteryConf, line {1}", kItem.id, nLine));
                    strLine = sr.ReadLine();
                    nLine++;
                    continue;
                }
                // Reached only when all nine fields parsed and the id is new, so m_kItems holds
                // one Item per distinct id.
                m_kItems.Add(kItem.id, kItem);
                strLine = sr.ReadLine();
                nLine++;
            }
            // Closing the reader here only happens on the success path; the catch does the same on
            // failure.
            sr.Close();
            sr.Dispose();
        }
        catch(Exception e)
        {
            // An exception ends the loop, so rows after the failing one are never read, though
            // earlier rows remain stored.
            Debug.LogError("CSVTreasureLotteryConf load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVTreasureLotteryConf row:{0} col:{1} ", nLine, nCol));
            sr.Close();
            sr.Dispose();
        }
        finally
        {
            // Runs after both success and failure of the try block, releasing the asset whatever
            // happened.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
	
	/// <summary>
	/// Returns csvid itself on success, as stored ids match their keys.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
				return  false;
		}
		nValue = kItem.id;
		return true;
	}
	
	/// <summary>
	/// Like the other getters, it yields 0 with false for an unknown id, so a stored 0 is told
	/// apart only by the return value.
	/// </summary>
	public bool GetAddLuck(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
				return  false;
		}
		nValue = kItem.nAddLuck;
		return true;
	}
	
	public bool GetMaxLuck(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
				return  false;
		}
		nValue = kItem.nMaxLuck;
		return true;
	}
	
	public bool GetLotCostType(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
				return  false;
		}
		nValue = kItem.nLotCostType;
		return true;
	}
	
	public bool GetLotCostSubType(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
				return  false;
		}
		nValue = kItem.nLotCostSubType;
		return true;
	}
	
	public bool GetLotCostCount(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
				return  false;
		}
		nValue = kItem.nLotCostCount;
		return true;
	}
	
	public bool GetRefreshCostType(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
				return  false;
		}
		nValue = kItem.nRefreshCostType;
		return true;
	}
	
	public bool GetRefreshCostSubType(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
				return  false;
		}
		nValue = kItem.nRefreshCostSubType;
		return true;
	}
	
	/// <summary>
	/// Last of the per-column getters; each differs only in which Item field it copies to nValue.
	/// </summary>
	public bool GetRefreshCostCount(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
				return  false;
		}
		nValue = kItem.nRefreshCostCount;
		return true;
	}
}
