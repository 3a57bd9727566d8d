/*
 * Loads the notice table from a text asset into a dictionary keyed by id. Each row holds a notice
 * string, up to five condition values and up to two parameter values, the last two split on '|'.
 * Instance() creates the single CSVNotice on first use, and its constructor runs InitCSV, so
 * _asset and IsLoaded must be set before then. InitCSV skips three lines, parses four columns per
 * row, drops short rows and repeated ids, and unloads the asset. GetId and GetNotice read scalar
 * fields; the arrays are read through GetItem.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 显示条件表
/// </summary>
public class CSVNotice
{
	public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVNotice";
	private static CSVNotice ms_kInstance = null;
    public static TextAsset _asset;
    public static bool IsLoaded = false;

	public Dictionary<Int32, Item> m_kItems = new Dictionary<Int32, Item>();

	/// <summary>
	/// Highest indexes 4 and 1, giving arrays of 5 and 2 slots.
	/// </summary>
	public static readonly int Max_nArrCondIndex = 5 - 1;
	public static readonly int Max_nArrShowParamIndex = 2 - 1;

    /// <summary>
    /// 表行
    /// </summary>
    public class Item
    {
        public Int32 id;//编号
        public string strNotice;//公告
		/// <summary>
		/// Each Item gets its own zero-filled arrays. Slots the cell does not reach stay 0.
		/// </summary>
		public int[] nArrCond = new int[Max_nArrCondIndex + 1];//where条件
		public int[] nArrShowParam = new int[Max_nArrShowParamIndex + 1];//状态参数

		public Item() {
		}
	}

    CSVNotice()
    {
        InitCSV();
    }

	/// <summary>
	/// The first call parses the table. Later calls return the cached object.
	/// </summary>
	public static CSVNotice Instance()
    {
        if (ms_kInstance == null)
		{
            ms_kInstance = new CSVNotice();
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
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVNotice");
            return;
        }

        if(!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        
        string content = null;
        // If TryDecrypt fails, every character of the asset text except 0 and 0xFF is XORed with
        // 0xFF.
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
        // row starts at 4, the 1-based line of the first data row. col names the column being
        // parsed for the catch message.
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
                Debug.LogError( string.Format("ColumnNum is not equal in line {0} of CSVNotice: {1} != {2}", 
                    row, strArray.Length, columnNum));
            }
            Item item = new Item();
            col = 1;
            if(0 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNotice", 1, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            // A non-integer id makes Convert.ToInt32 throw and ends the load.
            item.id = Convert.ToInt32(strArray[0]);
            col = 2;
            if(1 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNotice", 2, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            item.strNotice = strArray[1].Trim();
            col = 3;
            if(2 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNotice", 3, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
			{
				// Empty pieces become 0 here instead of throwing. Example: "4||9" gives
				// {4,0,9,0,0}, and an empty cell splits into one empty piece, so slot 0 is set to
				// 0. Pieces past the fifth are ignored.
				string[] strArrayArray = strArray[2].Trim().Split(new char[] {'|'});
				for(int i = 0; i <= Max_nArrCondIndex && i < strArrayArray.Length; ++i)
				{
					item.nArrCond[i] = strArrayArray[i].Length == 0 ? 0 : Convert.ToInt32(strArrayArray[i]);
				}
			}
            col = 4;
            if(3 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNotice", 4, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
			{
				// An empty cell yields no pieces, so both slots stay 0. Example: "3|7|8" gives
				// {3,7}, and 8 is dropped. Unlike the condition column, an empty piece inside the
				// list, such as in "3||7", makes Convert.ToInt32 throw.
				string[] strArrayArray = strArray[3].Trim().Length == 0 ? new string[0] : strArray[3].Trim().Split(new char[] {'|'});
				for(int i = 0; i <= Max_nArrShowParamIndex && i < strArrayArray.Length; ++i)
				{
					item.nArrShowParam[i] = Convert.ToInt32(strArrayArray[i]);
				}
			}

            // Logged, and that row is skipped; the first one is kept.
            if(m_kItems.ContainsKey(item.id))
            {
                Debug.LogError(string.Format("The id {0} is duplicated in CSVNotice, line {1}", 
                    item.id, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            // Reached only after all four columns have parsed and the id is new.
            m_kItems.Add(item.id, item);
            line = sr.ReadLine();
            ++row;
		}

		sr.Close();
		sr.Dispose();
        
        
        } catch(Exception e)
		{
			// Any exception ends parsing. Rows stored earlier stay available, and row and col
			// point at the failing cell.
			Debug.LogError("CSVNotice load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVNotice row:{0} col:{1} ", row, col));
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
			// For an unknown id the output is 0 and the result is false. Otherwise it outputs the
			// id and returns true.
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
        /// 获取公告
        /// </summary>
		public bool GetNotice( int csvid, out string strValue)
		{
			// Returns false with string.Empty for an unknown id. Otherwise it outputs the trimmed
			// notice text.
			Item item = GetItem(csvid);
			if (item == null)
			{
				strValue = string.Empty;
				return false;
			}
			strValue = item.strNotice;
			return true;
		}
		
}
