/*
 * Loads the NPC table from a text asset into a dictionary keyed by id and answers lookups by
 * field. Instance() builds the single CSVNPC on first use, and its constructor runs InitCSV, so
 * _asset must be assigned and IsLoaded set before that first call. InitCSV turns the asset bytes
 * into text and skips two lines. It takes the column count from the third line, then parses each
 * later line into an eleven-column Item, skipping short rows and repeated ids. It then unloads the
 * asset and clears _asset. GetItem and the Get* methods only read m_kItems; for an unknown id they
 * return false and a default value.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// NPC表
/// </summary>
public class CSVNPC
{
	public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVNPC";
	/// <summary>
	/// Cached by Instance(). Once it is set, the table is never parsed again, even if that first
	/// parse produced no rows.
	/// </summary>
	private static CSVNPC ms_kInstance = null;
    /// <summary>
    /// Must be assigned before the first Instance() call. After parsing, InitCSV unloads it and
    /// sets it back to null, whether parsing succeeded or failed.
    /// </summary>
    public static TextAsset _asset;
    /// <summary>
    /// InitCSV refuses to parse unless this is true. In that case the instance stays with an empty
    /// table, because Instance() does not retry.
    /// </summary>
    public static bool IsLoaded = false;

	/// <summary>
	/// Keyed by the value of the first column. Filled only inside InitCSV and read by GetItem.
	/// </summary>
	public Dictionary<Int32, Item> m_kItems = new Dictionary<Int32, Item>();

    /// <summary>
    /// 表行
    /// </summary>
    public class Item
    {
        public Int32 id;//编号
        public Int32 iType;//NPC类型
        public Int32 iMapID;//地图编号
        public float fX;//NPCX坐标
        public float fY;//NPCY坐标
        public float fZ;//NPCZ坐标
        public string strName;//名称
        public string strTexture;//模型
        public string str2dAnimation;//2D动作
        public Int32 nFunction;//NPC功能
        public Int32 nActivityID;//活动ID

		public Item() {
		}
	}

    /// <summary>
    /// Private, so the only way to get an instance is Instance(). Constructing it parses the whole
    /// table immediately.
    /// </summary>
    CSVNPC()
    {
        InitCSV();
    }

	/// <summary>
	/// The first call constructs the instance and runs the parse. Every later call returns that
	/// same object.
	/// </summary>
	public static CSVNPC Instance()
    {
        if (ms_kInstance == null)
		{
            ms_kInstance = new CSVNPC();
		}
        return ms_kInstance;
	}

    /// <summary>
    /// Returns null for an id that is not in the table. Each getter below relies on this to detect
    /// a miss.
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
    /// Steps in order: check the preconditions, get the text, read the three lines before the data,
    /// parse the data rows, then release the asset in finally. The two early returns come before
    /// the try, so in those cases the asset is not unloaded.
    /// </summary>
    void InitCSV()
    {
        if(_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVNPC");
            return;
        }

        if(!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        
        // If TryDecrypt reports failure, the asset's text is used instead. Each character in it is
        // XORed with 0xFF. For example, 0x41 becomes 0xBE and 0xBE becomes 0x41.
        string content = null;
        if(!AESEncryptor.TryDecrypt(_asset.bytes, out content))
        {
            char[] arrText = _asset.text.ToCharArray();
            for(int i = 0; i < arrText.Length; ++i)
            {
                // Characters equal to 0 or 0xFF are left untouched. XOR would swap these two
                // values, so they pass through unchanged.
                if(arrText[i] != '\xFF'
                    && arrText[i] != 0)
                {
                    arrText[i] ^= '\xFF';
                }
            }
            content = new string(arrText);
        }
        
        // The text is encoded back to UTF-8 bytes so that a StreamReader can hand it out one line
        // at a time.
        byte[] array = Encoding.UTF8.GetBytes(content);
		MemoryStream tm = new MemoryStream(array);
		StreamReader sr = null;
        // row is the 1-based file line used in messages. It starts at 4 because three lines are
        // read before the first data row. col is the 1-based column being parsed, reported by the
        // catch block.
        int row = 4;
        int col = 0;
        try{
        sr = new StreamReader(tm, Encoding.UTF8);
        string line;
        // The first two lines are discarded. The third is split only to learn how many columns a
        // data row is expected to have.
        sr.ReadLine();
        sr.ReadLine();
        line = sr.ReadLine();
        string[] strArray = CSVReader.SplitCsvLine(line);
        int columnNum = strArray.Length;
        line = sr.ReadLine();
        while (line != null)
		{ 
            strArray = CSVReader.SplitCsvLine(line);
            // A width mismatch is only logged. Parsing goes on, and a short row is then skipped at
            // its first missing column.
            if(strArray.Length != columnNum)
            {
                Debug.LogError( string.Format("ColumnNum is not equal in line {0} of CSVNPC: {1} != {2}", 
                    row, strArray.Length, columnNum));
            }
            Item item = new Item();
            // col is set before each bounds check so that a parse exception reports the right
            // cell. Example: a 5-field row passes the checks up to col 5, then at col 6 the test 5
            // >= 5 holds, so the row is logged as having fewer than 6 columns and is skipped.
            col = 1;
            if(0 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNPC", 1, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            // Convert.ToInt32 throws on text that is not an integer. That jumps to the catch block
            // and stops the whole load, though rows added earlier are kept.
            item.id = Convert.ToInt32(strArray[0]);
            col = 2;
            if(1 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNPC", 2, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            item.iType = Convert.ToInt32(strArray[1]);
            col = 3;
            if(2 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNPC", 3, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            item.iMapID = Convert.ToInt32(strArray[2]);
            col = 4;
            if(3 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNPC", 4, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            // Single.Parse uses the invariant culture, so the decimal separator does not depend
            // on the device locale.
            item.fX = Single.Parse(strArray[3], System.Globalization.CultureInfo.InvariantCulture);
            col = 5;
            if(4 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNPC", 5, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            item.fY = Single.Parse(strArray[4], System.Globalization.CultureInfo.InvariantCulture);
            col = 6;
            if(5 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNPC", 6, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            item.fZ = Single.Parse(strArray[5], System.Globalization.CultureInfo.InvariantCulture);
            col = 7;
            if(6 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNPC", 7, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            // Text columns are trimmed. Numeric columns are handed to the converters as they
            // stand.
            item.strName = strArray[6].Trim();
            col = 8;
            if(7 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNPC", 8, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            item.strTexture = strArray[7].Trim();
            col = 9;
            if(8 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNPC", 9, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            item.str2dAnimation = strArray[8].Trim();
            col = 10;
            if(9 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNPC", 10, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            item.nFunction = Convert.ToInt32(strArray[9]);
            col = 11;
            if(10 >= strArray.Length)
            {
                Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVNPC", 11, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            // The eleventh column is the last one read. Any extra columns on a wider row are
            // ignored.
            item.nActivityID = Convert.ToInt32(strArray[10]);

            // A duplicate id is logged and that row is skipped; the first one is kept.
            if(m_kItems.ContainsKey(item.id))
            {
                Debug.LogError(string.Format("The id {0} is duplicated in CSVNPC, line {1}", 
                    item.id, row));
                line = sr.ReadLine();
                ++row;
                continue;
            }
            // An Item is added only after all eleven columns have parsed, so a skipped row never
            // leaves a partly filled entry.
            m_kItems.Add(item.id, item);
            line = sr.ReadLine();
            ++row;
		}

		sr.Close();
		sr.Dispose();
        
        
        } catch(Exception e)
		{
			// Any exception from splitting or converting lands here. It ends parsing, leaves rows
			// added so far in m_kItems, and logs row and col to point at the failing cell.
			Debug.LogError("CSVNPC load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVNPC row:{0} col:{1} ", row, col));
			sr.Close();
			sr.Dispose();
			return;
		}
		finally
		{
			// Runs after normal completion and after the catch block's return. From then on,
			// _asset is null.
			Resources.UnloadAsset(_asset);
            _asset = null;
		}
    } 

    	/// <summary>
        /// 获取编号
        /// </summary>
		public bool GetId( int csvid, out Int32 nValue)
		{
			// Each getter in this class looks the id up with GetItem. On a miss it sets the output
			// to 0, or to string.Empty for text fields, and returns false. On a hit it copies one
			// field and returns true.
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
        /// 获取NPC类型
        /// </summary>
		public bool GetType( int csvid, out Int32 nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}
			nValue = item.iType;
			return true;
		}
		
		/// <summary>
        /// 获取地图编号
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
        /// 获取NPCX坐标
        /// </summary>
		public bool GetX( int csvid, out float fValue)
		{
			// A return value of false, not an output of 0, is what tells a missing id apart from
			// an NPC placed at coordinate 0.
			Item item = GetItem(csvid);
			if (item == null)
			{
				fValue = 0;
				return false;
			}
			fValue = item.fX;
			return true;
		}
		
		/// <summary>
        /// 获取NPCY坐标
        /// </summary>
		public bool GetY( int csvid, out float fValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				fValue = 0;
				return false;
			}
			fValue = item.fY;
			return true;
		}
		
		/// <summary>
        /// 获取NPCZ坐标
        /// </summary>
		public bool GetZ( int csvid, out float fValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				fValue = 0;
				return false;
			}
			fValue = item.fZ;
			return true;
		}
		
		/// <summary>
        /// 获取名称
        /// </summary>
		public bool GetName( int csvid, out string strValue)
		{
			// For a found row, the name is the trimmed text of the seventh column.
			Item item = GetItem(csvid);
			if (item == null)
			{
				strValue = string.Empty;
				return false;
			}
			strValue = item.strName;
			return true;
		}
		
		/// <summary>
        /// 获取模型
        /// </summary>
		public bool GetTexture( int csvid, out string strValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				strValue = string.Empty;
				return false;
			}
			strValue = item.strTexture;
			return true;
		}
		
		/// <summary>
        /// 获取2D动作
        /// </summary>
		public bool GetStr2dAnimation( int csvid, out string strValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				strValue = string.Empty;
				return false;
			}
			strValue = item.str2dAnimation;
			return true;
		}
		
		/// <summary>
        /// 获取NPC功能
        /// </summary>
		public bool GetFunction( int csvid, out Int32 nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}
			nValue = item.nFunction;
			return true;
		}
		
		/// <summary>
        /// 获取活动ID
        /// </summary>
		public bool GetActivityID( int csvid, out Int32 nValue)
		{
			Item item = GetItem(csvid);
			if (item == null)
			{
				nValue = 0;
				return false;
			}
			nValue = item.nActivityID;
			return true;
		}
		
}
