/*
 * Loads the navigation NPC table from a text asset into a dictionary keyed by id. Each row holds a
 * map id, an NPC id, two function strings and two note strings. Instance() creates the single
 * CSVNavNPC on first use, and its constructor runs InitCSV, which needs _asset assigned and
 * IsLoaded true beforehand. InitCSV gets the text, skips three lines, parses seven columns per
 * row, drops short rows and repeated ids, and unloads the asset in finally. The getters wrap
 * GetItem and report a missing id by returning false.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 寻路NPC表
/// </summary>
public class CSVNavNPC
{
	public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVNavNPC";
	private static CSVNavNPC ms_kInstance = null;
    /// <summary>
    /// Set before the first Instance() call. InitCSV unloads it and nulls it after parsing, so a
    /// second parse could not find it.
    /// </summary>
    public static TextAsset _asset;
    /// <summary>
    /// Checked after _asset. If it is false, the table stays empty for the life of the cached
    /// instance.
    /// </summary>
    public static bool IsLoaded = false;

	/// <summary>
	/// Keyed by the integer in column 0. Filled only by InitCSV.
	/// </summary>
	public Dictionary<Int32, Item> m_kItems = new Dictionary<Int32, Item>();

    /// <summary>
    /// 表行
    /// </summary>
    public class Item
    {
        public Int32 id;//编号
        public Int32 iMapID;//地图ID
        public Int32 iNPCID;//NPCID
        public string strFunction1;//寻路功能
        public string strFunction2;//功能备选
        public string strNote1;//介绍说明
        public string strNote2;//备注

		public Item() {
		}
	}

    CSVNavNPC()
    {
        InitCSV();
    }

	/// <summary>
	/// The first call builds the instance and parses the table. Later calls return the same object
	/// and never parse again.
	/// </summary>
	public static CSVNavNPC Instance()
    {
        if (ms_kInstance == null)
		{
            ms_kInstance = new CSVNavNPC();
		}
        return ms_kInstance;
	}

    /// <summary>
    /// Returns null when the id is absent. The Get* methods turn that null into a false result.
    /// </summary>
    public Item GetItem(int nIndex)
	{
		Item data = null;
		if (m_kItems.TryGetValue(nIndex,out data))
		{
			return data;
		}
		return null;
	}

    /// <summary>
    /// Preconditions first, then text, then three lines before the data, then one Item per data
    /// line. The finally block releases the asset only once the try has been entered.
    /// </summary>
    void InitCSV()
    {
        if(_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVNavNPC");
            return;
        }

        if(!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        
        string content = null;
        // The fallback when TryDecrypt fails: every character of _asset.text except 0 and 0xFF is
        // XORed with 0xFF.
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
        // row starts at 4, the 1-based line of the first data row after the three lines read
        // below. col names the column being parsed when an exception is caught.
        int row = 4;
        int col = 0;
        try{
        sr = new StreamReader(tm, Encoding.UTF8);
        string line;
        // Two lines are skipped. The third gives columnNum, which is used only for the width
        // warning.
        sr.ReadLine();
        sr.ReadLine();
        line = sr.ReadLine();
        string[] strArray = CSVReader.SplitCsvLine(line);
        int columnNum = strArray.Length;
        line = sr.ReadLine();
        while (line != null)
		{ 
            strArray = CSVReader.SplitCsvLine(line);
            // A column-count mismatch is logged but does not stop the row. A missing column
            // is logged below and the row is skipped.
            if(strArray.Length != columnNum)
            {
                Debug.LogError( string.Format("ColumnNum is not equal in line {0} of CSVNavNPC: {1} != {2}", 
                    row, strArray.Length, columnNum));
            }
            Item item = new Item();
            // Example: a row with 4 fields fills id, map id, NPC id and the first function. At col
            // 5 the test 4 >= 4 holds, so the row is skipped and reported as having fewer than 5
            // columns.
            col = 1;
            if(0 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNavNPC", 1, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            // The id, map id and NPC id go through Convert.ToInt32. Non-integer text throws, which
            // aborts the remaining rows.
            item.id = Convert.ToInt32(strArray[0]);
            col = 2;
            if(1 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNavNPC", 2, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            item.iMapID = Convert.ToInt32(strArray[1]);
            col = 3;
            if(2 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNavNPC", 3, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            item.iNPCID = Convert.ToInt32(strArray[2]);
            col = 4;
            if(3 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNavNPC", 4, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            // The four text columns are trimmed. An empty cell gives an empty string and does not
            // cause a skip.
            item.strFunction1 = strArray[3].Trim();
            col = 5;
            if(4 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNavNPC", 5, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            item.strFunction2 = strArray[4].Trim();
            col = 6;
            if(5 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNavNPC", 6, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            item.strNote1 = strArray[5].Trim();
            col = 7;
            if(6 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNavNPC", 7, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            // The seventh column is the last one read. Extra columns are ignored.
            item.strNote2 = strArray[6].Trim();

            // A duplicate id is logged and that row is skipped; the first one is kept.
            if(m_kItems.ContainsKey(item.id))
            {
                Debug.LogError(string.Format("The id {0} is duplicated in CSVNavNPC, line {1}", 
                    item.id, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            // An Item is stored only after all seven columns have been read.
            m_kItems.Add(item.id, item);
            line = sr.ReadLine();
            ++row;
		}

		sr.Close();
		sr.Dispose();
        
        
        } catch(Exception e)
		{
			// Reached on any exception during splitting or conversion. Rows already stored stay
			// available, and row and col locate the bad cell.
			Debug.LogError("CSVNavNPC load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVNavNPC row:{0} col:{1} ", row, col));
			sr.Close();
			sr.Dispose();
			return;
		}
		finally
		{
			// Runs on success and after the catch block, unloading the asset and clearing _asset.
			Resources.UnloadAsset(_asset);
            _asset = null;
		}
    } 

    	/// <summary>
        /// 获取编号
        /// </summary>
		public bool GetId( int csvid, out Int32 nValue)
		{
			// Each getter in this class copies one field for a known id and returns true. For an
			// unknown id it returns false, with 0 for numbers or string.Empty for text.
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
        /// 获取地图ID
        /// </summary>
		public bool GetMapID( int csvid, out Int32 nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}
			nValue = item.iMapID;
			return true;
		}
		
		/// <summary>
        /// 获取NPCID
        /// </summary>
		public bool GetNPCID( int csvid, out Int32 nValue)
		{
			// Returns the NPC id from the third column of the row with this id.
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}
			nValue = item.iNPCID;
			return true;
		}
		
		/// <summary>
        /// 获取寻路功能
        /// </summary>
		public bool GetFunction1( int csvid, out string strValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				strValue = string.Empty;
				return false;
			}
			strValue = item.strFunction1;
			return true;
		}
		
		/// <summary>
        /// 获取功能备选
        /// </summary>
		public bool GetFunction2( int csvid, out string strValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				strValue = string.Empty;
				return false;
			}
			strValue = item.strFunction2;
			return true;
		}
		
		/// <summary>
        /// 获取介绍说明
        /// </summary>
		public bool GetNote1( int csvid, out string strValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				strValue = string.Empty;
				return false;
			}
			strValue = item.strNote1;
			return true;
		}
		
		/// <summary>
        /// 获取备注
        /// </summary>
		public bool GetNote2( int csvid, out string strValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				strValue = string.Empty;
				return false;
			}
			strValue = item.strNote2;
			return true;
		}
		
}
