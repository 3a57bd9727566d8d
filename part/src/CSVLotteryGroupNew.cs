/*
 * Loads a six-column table keyed by integer id from a CSV TextAsset into a singleton's dictionary
 * and exposes per-field lookups. The static _asset and IsLoaded must be set before the first
 * Instance() call, because the private constructor parses right then and the result is cached for
 * good. Parsing skips three header lines, reads each later line by column position into an Item,
 * drops rows that are short or repeat an id, and unloads the asset when done. Every getter goes
 * through GetItem, so all reads come from that one dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO; 
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using Debug = UnityEngine.Debug;

public class CSVLotteryGroupNew {
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVLotteryGroupNew";

    /// <summary>
    /// One data row, read by position: id from the first column through strNotes from the sixth.
    /// </summary>
    public class Item {
        public int		id ;		//id
		public int		nGroupType ;		//抽奖池类型
		public int		nCardID ;		//CardID
		public int		nLevel ;		//卡牌等级
		public int		nAdvLevel ;		//卡牌进阶等级
		public string		strNotes ;		//卡牌信息描述
    }

    /// <summary>
    /// Consumed by the single parse: the finally block unloads it and resets it to null.
    /// </summary>
    public static TextAsset _asset = null;
    public static bool IsLoaded = false;

    private CSVLotteryGroupNew() {
        InitCSV();
    }
    private static CSVLotteryGroupNew ms_kInstance = null;
    /// <summary>
    /// If the asset is not ready on the first call, an empty table is cached and never rebuilt by
    /// this class.
    /// </summary>
    public static CSVLotteryGroupNew Instance() {
        if (ms_kInstance == null)
            ms_kInstance = new CSVLotteryGroupNew();
        return ms_kInstance;
    }

    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    /// <summary>
    /// Null on a miss; callers must check before touching fields.
    /// </summary>
    public Item GetItem(int nIndex) {
        Item pkItem = null;
        if (m_kItems.TryGetValue(nIndex, out pkItem))
            return pkItem;
        return null;
    }

    void InitCSV() {
        if(_asset == null) {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVLotteryGroupNew");
            return;
        }

        //添加CSV文件未载入情况下的保护
        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string pcData;
        // If TryDecrypt reports failure, each char except 0 and 255 is XORed with 255, e.g. 1
        // becomes 254; 0 and 255 are left as they are.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out pcData)) {
            char[] data2 = _asset.text.ToCharArray();
            for (int i = 0; i < data2.Length; ++i) {
                if (data2[i] == 255)
                    continue;
                if (data2[i] == 0)
                    continue;
                data2[i] ^= (char)255;
            }
            pcData = new string(data2);
        }

        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(pcData);
        
        
        MemoryStream ms = new MemoryStream(bytes);
        StreamReader datastream = null;

        int nRow = 4;
        int nCol = 0;

        try {
            datastream = new StreamReader(ms, Encoding.UTF8);

            string strLine1 = datastream.ReadLine();
            string strLine2 = datastream.ReadLine();
            string strLine3 = datastream.ReadLine();
            // The header row count sets the expected width of every data row. Six fields are read
            // per row, so a header with fewer columns still lets short rows be logged and skipped.
            string[] cols3 = CSVReader.SplitCsvLine(strLine3);
            int colNum = cols3.Length;

            string strLine = datastream.ReadLine();

            while(strLine != null)
            {
                string[] cols = CSVReader.SplitCsvLine(strLine);

                if (cols.Length != colNum)
                {
                    Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVLotteryGroupNew: {1} != {2}", nRow, cols.Length, colNum));
                }

                Item item = new Item();
                // A row with four columns gets through nCol = 4, then at nCol = 5 logs "Column is
                // less than 5" and moves on. The Item built so far is dropped, so no partial row
                // is stored.
                nCol = 1;if(0 >= cols.Length) { Debug.LogError(String.Format("Column is less than 1 in Line {0} CSVLotteryGroupNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.id	 	= Convert.ToInt32(cols[0 ]);
                nCol = 2;if(1 >= cols.Length) { Debug.LogError(String.Format("Column is less than 2 in Line {0} CSVLotteryGroupNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupType	 	= Convert.ToInt32(cols[1 ]);
                nCol = 3;if(2 >= cols.Length) { Debug.LogError(String.Format("Column is less than 3 in Line {0} CSVLotteryGroupNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nCardID	 	= Convert.ToInt32(cols[2 ]);
                nCol = 4;if(3 >= cols.Length) { Debug.LogError(String.Format("Column is less than 4 in Line {0} CSVLotteryGroupNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nLevel	 	= Convert.ToInt32(cols[3 ]);
                nCol = 5;if(4 >= cols.Length) { Debug.LogError(String.Format("Column is less than 5 in Line {0} CSVLotteryGroupNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nAdvLevel	 	= Convert.ToInt32(cols[4 ]);
                // Only the text column is trimmed; Convert.ToInt32 already accepts whitespace
                // around a plain number.
                nCol = 6;if(5 >= cols.Length) { Debug.LogError(String.Format("Column is less than 6 in Line {0} CSVLotteryGroupNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.strNotes = cols[5 ].Trim();

                // All six fields are parsed before this check, so a repeated id whose row has a
                // bad number throws and aborts the load instead of being skipped.
                if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVLotteryGroupNew, line {1}", item.id, nRow));
                    strLine = datastream.ReadLine();
                    nRow = nRow +1;
                    continue;
                }

                // A duplicate id is logged and skipped above; the first one is kept.
                m_kItems.Add(item.id, item);
                strLine = datastream.ReadLine();
                nRow = nRow +1;
            }

            datastream.Close();
            datastream.Dispose();
        }
        catch(Exception ex)
        {

            // Any exception stops parsing at that row; earlier rows remain in m_kItems and later
            // rows are never read. The row and column logged below point at the failing cell.
            Debug.LogError("CSVLotteryGroupNew load failed");
            Debug.LogError(ex.Message);
            Debug.LogError(String.Format("Error in CSVLotteryGroupNew row:{0} col:{1} ", nRow, nCol));

            
            datastream.Close();
            datastream.Dispose();
        }
        finally
        {
            // Runs after both success and failure inside the try, so the asset is released even
            // when parsing stops early.
            Resources.UnloadAsset(_asset);             
            _asset = null;
        }

    }
    /// <summary>
    /// Since InitCSV keys each Item by its id, a hit sets nValue to csvid itself.
    /// </summary>
    public bool   GetId    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.id;	  	 	return true;
    }
    /// <summary>
    /// Each getter does its own lookup, so reading several fields of one row repeats the search;
    /// GetItem returns the whole row in one step.
    /// </summary>
    public bool   GetGroupType    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupType;	  	 	return true;
    }
    public bool   GetCardID    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nCardID;	  	 	return true;
    }
    public bool   GetLevel    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nLevel;	  	 	return true;
    }
    public bool   GetAdvLevel    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nAdvLevel;	  	 	return true;
    }
    /// <summary>
    /// A stored empty note also gives string.Empty, with true; only the return value marks a
    /// missing id.
    /// </summary>
    public bool   GetNotes    ( int csvid,  out  string    strValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ strValue = string.Empty;        return false; }
        strValue = pItem.strNotes;	 	return true;
    }
}
