/*
 * Loads the new-server ranking reward table from a text asset into a dictionary keyed by id. Each
 * row holds a day count and up to twenty reward mail ids. Instance() creates the single object on
 * first use, and its constructor runs InitCSV, which needs _asset and IsLoaded set first. InitCSV
 * gets the text, skips three lines, reads id and day, splits the third column on '|' into a fixed
 * array, drops short rows and repeated ids, and unloads the asset. Getters exist for id and day;
 * arrRewardMails is read through GetItem.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 新服排行奖励表
/// </summary>
public class CSVNewSerTopListReward
{
	public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVNewSerTopListReward";
	private static CSVNewSerTopListReward ms_kInstance = null;
    public static TextAsset _asset;
    public static bool IsLoaded = false;

	public Dictionary<Int32, Item> m_kItems = new Dictionary<Int32, Item>();

	/// <summary>
	/// The highest valid index, 19, so each reward array has 20 slots.
	/// </summary>
	public static readonly int Max_arrRewardMailsIndex = 20 - 1;

    /// <summary>
    /// 表行
    /// </summary>
    public class Item
    {
        public Int32 id;//编号
        public int nDay;//领奖天数
		/// <summary>
		/// Each Item gets its own zero-filled array. Slots with no value in the cell stay 0.
		/// </summary>
		public int[] arrRewardMails = new int[Max_arrRewardMailsIndex + 1];//奖励邮件

		public Item() {
		}
	}

    CSVNewSerTopListReward()
    {
        InitCSV();
    }

	/// <summary>
	/// Only the first call parses the table. Later calls return the cached object.
	/// </summary>
	public static CSVNewSerTopListReward Instance()
    {
        if (ms_kInstance == null)
		{
            ms_kInstance = new CSVNewSerTopListReward();
		}
        return ms_kInstance;
	}

    public Item GetItem(int nIndex)
	{
		Item data = null;
		if (m_kItems.TryGetValue(nIndex,out data))
		{
			return data;
		}
		return null;
	}

    void InitCSV()
    {
        if(_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVNewSerTopListReward");
            return;
        }

        if(!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        
        string content = null;
        // If TryDecrypt fails, the asset text is used with every character except 0 and 0xFF XORed
        // with 0xFF.
        if(!AESEncryptor.TryDecrypt(_asset.bytes, out content))
        {
            char[] arrText = _asset.text.ToCharArray();
            for(int i = 0; i < arrText.Length; ++i)
            {
                if(arrText[i] != '\xFF'
                    && arrText[i] != 0)
                {
                    arrText[i] ^= '\xFF';
                }
            }
            content = new string(arrText);
        }
        
        byte[] array = Encoding.UTF8.GetBytes(content);
		MemoryStream tm = new MemoryStream(array);
		StreamReader sr = null;
        // row starts at 4 because three lines are read before the data. col is 3 while the reward
        // list is parsed.
        int row = 4;
        int col = 0;
        try{
        sr = new StreamReader(tm, Encoding.UTF8);
        string line;
        sr.ReadLine();
        sr.ReadLine();
        line = sr.ReadLine();
        string[] strArray = CSVReader.SplitCsvLine(line);
        int columnNum = strArray.Length;
        line = sr.ReadLine();
        while (line != null)
		{ 
            strArray = CSVReader.SplitCsvLine(line);
            if(strArray.Length != columnNum)
            {
                Debug.LogError( string.Format("ColumnNum is not equal in line {0} of CSVNewSerTopListReward: {1} != {2}", 
                    row, strArray.Length, columnNum));
            }
            Item item = new Item();
            // Example: a 2-field row fills id and day, then fails the col 3 check 2 >= 2 and is
            // skipped.
            col = 1;
            if(0 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNewSerTopListReward", 1, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            item.id = Convert.ToInt32(strArray[0]);
            col = 2;
            if(1 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNewSerTopListReward", 2, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            item.nDay = Convert.ToInt32 (strArray[1]);
            col = 3;
            if(2 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNewSerTopListReward", 3, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
			{
				// Example: "101|102" fills slots 0 and 1 and leaves the other 18 at 0. An empty
				// cell skips the loop because its trimmed length is 0. Pieces past the twentieth
				// are ignored. An empty piece such as the middle one in "1||2" makes
				// Convert.ToInt32 throw, which ends the load.
				string[] strArrayArray = strArray[2].Trim().Split(new char[] {'|'});
				for(int i = 0; strArray[2].Trim().Length > 0 && i <= Max_arrRewardMailsIndex && i < strArrayArray.Length; ++i)
				{
					item.arrRewardMails[i] = Convert.ToInt32(strArrayArray[i]);
				}
			}

            // A duplicate id is logged and that row is skipped; the first one is kept.
            if(m_kItems.ContainsKey(item.id))
            {
                Debug.LogError(string.Format("The id {0} is duplicated in CSVNewSerTopListReward, line {1}", 
                    item.id, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            // Stored only when the id is new. A repeated id keeps the first row's rewards.
            m_kItems.Add(item.id, item);
            line = sr.ReadLine();
            ++row;
		}

		sr.Close();
		sr.Dispose();
        
        
        } catch(Exception e)
		{
			// Any parse exception stops the load here. Rows stored before it remain in m_kItems.
			Debug.LogError("CSVNewSerTopListReward load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVNewSerTopListReward row:{0} col:{1} ", row, col));
			sr.Close();
			sr.Dispose();
			return;
		}
		finally
		{
			// Runs after success and after the catch block, unloading the asset and clearing
			// _asset.
			Resources.UnloadAsset(_asset);
            _asset = null;
		}
    } 

    	/// <summary>
        /// 获取编号
        /// </summary>
		public bool GetId( int csvid, out Int32 nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}
			nValue = item.id;
			return true;
		}
		
		/// <summary>
        /// 获取领奖天数
        /// </summary>
		public bool GetDay( int csvid, out int nValue)
		{
			// Returns false with 0 for an unknown id. Otherwise it outputs the day count from the
			// second column.
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}
			nValue = item.nDay;
			return true;
		}
		
}
