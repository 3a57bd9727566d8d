/*
 * Loads the name table from a text asset into a dictionary keyed by id. Each row holds a surname,
 * a male name and a female name. Instance() creates the single CSVName on first use, and its
 * constructor runs InitCSV, so _asset and IsLoaded must be set before then. InitCSV gets the text,
 * skips three lines, parses four columns per row, skips short rows and repeated ids, and finally
 * unloads the asset. The getters read m_kItems through GetItem.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// NPC名字表
/// </summary>
public class CSVName
{
	public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVName";
	private static CSVName ms_kInstance = null;
    /// <summary>
    /// Must be assigned before the first Instance() call. It is set to null once InitCSV has parsed
    /// it.
    /// </summary>
    public static TextAsset _asset;
    /// <summary>
    /// If this is false, InitCSV logs and returns, and the cached instance keeps an empty table.
    /// </summary>
    public static bool IsLoaded = false;

	public Dictionary<Int32, Item> m_kItems = new Dictionary<Int32, Item>();

    /// <summary>
    /// 表行
    /// </summary>
    public class Item
    {
        public Int32 id;//序号
        public string strSurname;//姓
        public string strManName;//男名
        public string strFemaleName;//女名

		public Item() {
		}
	}

    CSVName()
    {
        InitCSV();
    }

	/// <summary>
	/// Only the first call runs the parse. Later calls return the cached object.
	/// </summary>
	public static CSVName Instance()
    {
        if (ms_kInstance == null)
		{
            ms_kInstance = new CSVName();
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

    /// <summary>
    /// The preconditions are checked before the try, so failing them neither unloads the asset nor
    /// clears _asset.
    /// </summary>
    void InitCSV()
    {
        if(_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVName");
            return;
        }

        if(!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        
        string content = null;
        // If TryDecrypt fails, each character of the asset text except 0 and 0xFF is XORed with
        // 0xFF instead.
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
        // Three lines are read before the first data row, so row starts at 4 and counts 1-based
        // file lines in messages.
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
                Debug.LogError( string.Format("ColumnNum is not equal in line {0} of CSVName: {1} != {2}", 
                    row, strArray.Length, columnNum));
            }
            Item item = new Item();
            // Example: a 3-field row fills id, surname and male name. At col 4 the test 3 >= 3
            // holds, so the row is logged and dropped without being added.
            col = 1;
            if(0 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVName", 1, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            item.id = Convert.ToInt32(strArray[0]);
            col = 2;
            if(1 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVName", 2, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            // Name columns are trimmed. An empty cell gives an empty string, not a skipped row.
            item.strSurname = strArray[1].Trim();
            col = 3;
            if(2 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVName", 3, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            item.strManName = strArray[2].Trim();
            col = 4;
            if(3 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVName", 4, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            item.strFemaleName = strArray[3].Trim();

            // A duplicate id is logged and that row is skipped; the first one is kept.
            if(m_kItems.ContainsKey(item.id))
            {
                Debug.LogError(string.Format("The id {0} is duplicated in CSVName, line {1}", 
                    item.id, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            // Reached only when all four columns have parsed and the id is new.
            m_kItems.Add(item.id, item);
            line = sr.ReadLine();
            ++row;
		}

		sr.Close();
		sr.Dispose();
        
        
        } catch(Exception e)
		{
			// A non-numeric id ends the load here. Rows parsed before it remain in m_kItems.
			Debug.LogError("CSVName load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVName row:{0} col:{1} ", row, col));
			sr.Close();
			sr.Dispose();
			return;
		}
		finally
		{
			// Runs after success and after the catch block, so the asset is released either way.
			Resources.UnloadAsset(_asset);
            _asset = null;
		}
    } 

    	/// <summary>
        /// 获取序号
        /// </summary>
		public bool GetId( int csvid, out Int32 nValue)
		{
			// Each getter in this class returns false for an unknown id, with 0 or string.Empty as
			// the output.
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
        /// 获取姓
        /// </summary>
		public bool GetSurname( int csvid, out string strValue)
		{
			// Returns the trimmed surname of the row with this id.
			Item item = GetItem(csvid);
			if (item == null)
			{
				strValue = string.Empty;
				return false;
			}
			strValue = item.strSurname;
			return true;
		}
		
		/// <summary>
        /// 获取男名
        /// </summary>
		public bool GetManName( int csvid, out string strValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				strValue = string.Empty;
				return false;
			}
			strValue = item.strManName;
			return true;
		}
		
		/// <summary>
        /// 获取女名
        /// </summary>
		public bool GetFemaleName( int csvid, out string strValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				strValue = string.Empty;
				return false;
			}
			strValue = item.strFemaleName;
			return true;
		}
		
}
