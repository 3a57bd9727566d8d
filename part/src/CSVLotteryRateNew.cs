/*
 * Loads a 22-column table keyed by integer id from a CSV TextAsset into a singleton's dictionary,
 * with one getter per column. Each row holds an id, a text note and ten slots, each slot being a
 * GroupID followed by a GroupRate. The static _asset and IsLoaded must be set before the first
 * Instance() call, since the private constructor parses immediately and the instance is cached
 * whether or not parsing worked. InitCSV decodes the text, reads the third line for the expected
 * width, parses later lines by fixed position and releases the asset. All getters read through
 * GetItem.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO; 
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using Debug = UnityEngine.Debug;

public class CSVLotteryRateNew {
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVLotteryRateNew";

    /// <summary>
    /// Columns 3 to 22 alternate GroupID and GroupRate for slots 1 to 10. Slot n's id is at
    /// cols[2n] and its rate at cols[2n+1]; for example, slot 4 reads cols[8] and cols[9].
    /// </summary>
    public class Item {
        public int		id ;		//id
		public string		strNote ;		//注释
		public int		nGroupID_1 ;		//group_1
		public int		nGroupRate_1 ;		//group_1权重
		public int		nGroupID_2 ;		//group_2
		public int		nGroupRate_2 ;		//group_2权重
		public int		nGroupID_3 ;		//group_3
		public int		nGroupRate_3 ;		//group_3权重
		public int		nGroupID_4 ;		//group_4
		public int		nGroupRate_4 ;		//group_4权重
		public int		nGroupID_5 ;		//group_5
		public int		nGroupRate_5 ;		//group_5权重
		public int		nGroupID_6 ;		//group_6
		public int		nGroupRate_6 ;		//group_6权重
		public int		nGroupID_7 ;		//group_7
		public int		nGroupRate_7 ;		//group_7权重
		public int		nGroupID_8 ;		//group_8
		public int		nGroupRate_8 ;		//group_8权重
		public int		nGroupID_9 ;		//group_9
		public int		nGroupRate_9 ;		//group_9权重
		public int		nGroupID_10 ;		//group_10
		public int		nGroupRate_10;		//group_10权重
    }

    /// <summary>
    /// The parse consumes this once; afterwards the finally block sets it back to null.
    /// </summary>
    public static TextAsset _asset = null;
    /// <summary>
    /// InitCSV stops with an empty table unless this is true; nothing in this class sets it.
    /// </summary>
    public static bool IsLoaded = false;

    private CSVLotteryRateNew() {
        InitCSV();
    }
    private static CSVLotteryRateNew ms_kInstance = null;
    /// <summary>
    /// The table is built only inside the first call, so setting _asset afterwards has no effect on
    /// an instance already created.
    /// </summary>
    public static CSVLotteryRateNew Instance() {
        if (ms_kInstance == null)
            ms_kInstance = new CSVLotteryRateNew();
        return ms_kInstance;
    }

    /// <summary>
    /// Filled by InitCSV in file order, one entry per distinct id; being public, it can also be
    /// read directly.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    /// <summary>
    /// Returns null for an unknown id rather than throwing.
    /// </summary>
    public Item GetItem(int nIndex) {
        Item pkItem = null;
        if (m_kItems.TryGetValue(nIndex, out pkItem))
            return pkItem;
        return null;
    }

    void InitCSV() {
        // A null asset is logged and the table is left empty.
        if(_asset == null) {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVLotteryRateNew");
            return;
        }

        //添加CSV文件未载入情况下的保护
        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string pcData;
        // On a failed TryDecrypt the text is treated as masked: each char other than 0 and 255 is
        // XORed with 255, e.g. 100 ^ 255 = 155, and 0 and 255 stay as they are.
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

        // The string is encoded back to UTF-8 only so a StreamReader can split it into lines.
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(pcData);
        
        
        MemoryStream ms = new MemoryStream(bytes);
        StreamReader datastream = null;

        // nRow tracks the file line of the current row for log messages, starting at 4 because
        // three header lines come first. nCol names the field being read when an exception
        // escapes.
        int nRow = 4;
        int nCol = 0;

        try {
            datastream = new StreamReader(ms, Encoding.UTF8);

            // The first two header lines are read only to move past them; their content is not
            // used.
            string strLine1 = datastream.ReadLine();
            string strLine2 = datastream.ReadLine();
            string strLine3 = datastream.ReadLine();
            string[] cols3 = CSVReader.SplitCsvLine(strLine3);
            // The third line's column count is the width every data row is compared against; for
            // this table a full row has 22.
            int colNum = cols3.Length;

            string strLine = datastream.ReadLine();

            while(strLine != null)
            {
                string[] cols = CSVReader.SplitCsvLine(strLine);

                // A width mismatch is logged but does not stop parsing. A short row is skipped, and
                // a bad number, through Convert, throws.
                if (cols.Length != colNum)
                {
                    Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVLotteryRateNew: {1} != {2}", nRow, cols.Length, colNum));
                }

                Item item = new Item();
                // Fields are read strictly by position, so a column inserted or removed in the
                // file shifts every later value into the wrong slot.
                nCol = 1;if(0 >= cols.Length) { Debug.LogError(String.Format("Column is less than 1 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.id	 	= Convert.ToInt32(cols[0 ]);
                // The note is the only text column and is trimmed; every other column must parse
                // as an int.
                nCol = 2;if(1 >= cols.Length) { Debug.LogError(String.Format("Column is less than 2 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.strNote = cols[1 ].Trim();
                // An empty cell in any slot column makes Convert.ToInt32 throw FormatException,
                // which ends the whole load. Unused slots therefore need a number rather than a
                // blank.
                nCol = 3;if(2 >= cols.Length) { Debug.LogError(String.Format("Column is less than 3 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupID_1	 	= Convert.ToInt32(cols[2 ]);
                nCol = 4;if(3 >= cols.Length) { Debug.LogError(String.Format("Column is less than 4 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupRate_1	 	= Convert.ToInt32(cols[3 ]);
                nCol = 5;if(4 >= cols.Length) { Debug.LogError(String.Format("Column is less than 5 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupID_2	 	= Convert.ToInt32(cols[4 ]);
                nCol = 6;if(5 >= cols.Length) { Debug.LogError(String.Format("Column is less than 6 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupRate_2	 	= Convert.ToInt32(cols[5 ]);
                nCol = 7;if(6 >= cols.Length) { Debug.LogError(String.Format("Column is less than 7 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupID_3	 	= Convert.ToInt32(cols[6 ]);
                nCol = 8;if(7 >= cols.Length) { Debug.LogError(String.Format("Column is less than 8 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupRate_3	 	= Convert.ToInt32(cols[7 ]);
                nCol = 9;if(8 >= cols.Length) { Debug.LogError(String.Format("Column is less than 9 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupID_4	 	= Convert.ToInt32(cols[8 ]);
                nCol = 10;if(9 >= cols.Length) { Debug.LogError(String.Format("Column is less than 10 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupRate_4	 	= Convert.ToInt32(cols[9 ]);
                nCol = 11;if(10 >= cols.Length) { Debug.LogError(String.Format("Column is less than 11 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupID_5	 	= Convert.ToInt32(cols[10 ]);
                nCol = 12;if(11 >= cols.Length) { Debug.LogError(String.Format("Column is less than 12 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupRate_5	 	= Convert.ToInt32(cols[11 ]);
                // From here on, a short row is rejected at the first missing index. A row with 13
                // columns stops at nCol = 14 and is logged as "Column is less than 14".
                nCol = 13;if(12 >= cols.Length) { Debug.LogError(String.Format("Column is less than 13 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupID_6	 	= Convert.ToInt32(cols[12 ]);
                nCol = 14;if(13 >= cols.Length) { Debug.LogError(String.Format("Column is less than 14 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupRate_6	 	= Convert.ToInt32(cols[13 ]);
                nCol = 15;if(14 >= cols.Length) { Debug.LogError(String.Format("Column is less than 15 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupID_7	 	= Convert.ToInt32(cols[14 ]);
                nCol = 16;if(15 >= cols.Length) { Debug.LogError(String.Format("Column is less than 16 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupRate_7	 	= Convert.ToInt32(cols[15 ]);
                nCol = 17;if(16 >= cols.Length) { Debug.LogError(String.Format("Column is less than 17 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupID_8	 	= Convert.ToInt32(cols[16 ]);
                nCol = 18;if(17 >= cols.Length) { Debug.LogError(String.Format("Column is less than 18 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupRate_8	 	= Convert.ToInt32(cols[17 ]);
                nCol = 19;if(18 >= cols.Length) { Debug.LogError(String.Format("Column is less than 19 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupID_9	 	= Convert.ToInt32(cols[18 ]);
                nCol = 20;if(19 >= cols.Length) { Debug.LogError(String.Format("Column is less than 20 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupRate_9	 	= Convert.ToInt32(cols[19 ]);
                nCol = 21;if(20 >= cols.Length) { Debug.LogError(String.Format("Column is less than 21 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupID_10	 	= Convert.ToInt32(cols[20 ]);
                // This is the last field, so only rows with at least 22 columns are stored; extra
                // trailing columns are ignored apart from the width warning.
                nCol = 22;if(21 >= cols.Length) { Debug.LogError(String.Format("Column is less than 22 in Line {0} CSVLotteryRateNew", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.nGroupRate_10	 	= Convert.ToInt32(cols[21 ]);

                // The duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVLotteryRateNew, line {1}", item.id, nRow));
                    strLine = datastream.ReadLine();
                    nRow = nRow +1;
                    continue;
                }

                // The dictionary key and item.id are the same value, which is why GetId returns
                // the requested id on a hit.
                m_kItems.Add(item.id, item);
                strLine = datastream.ReadLine();
                nRow = nRow +1;
            }

            // Reached only when every line has been read without an exception.
            datastream.Close();
            datastream.Dispose();
        }
        catch(Exception ex)
        {

            // Parsing stops at the failing row; rows already added stay, and no later rows are
            // read. A non-numeric rate in slot 1 of the first data row logs row:4 col:4.
            Debug.LogError("CSVLotteryRateNew load failed");
            Debug.LogError(ex.Message);
            Debug.LogError(String.Format("Error in CSVLotteryRateNew row:{0} col:{1} ", nRow, nCol));

            
            datastream.Close();
            datastream.Dispose();
        }
        finally
        {
            // Runs after both the normal path and the catch, so the asset is released even if
            // parsing failed midway. The earlier early returns bypass it.
            Resources.UnloadAsset(_asset);             
            _asset = null;
        }

    }
    /// <summary>
    /// On a hit nValue equals csvid, so this mainly reports whether the id exists.
    /// </summary>
    public bool   GetId    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.id;	  	 	return true;
    }
    /// <summary>
    /// Gives string.Empty on a miss; a present row with an empty note also yields string.Empty but
    /// returns true.
    /// </summary>
    public bool   GetNote    ( int csvid,  out  string    strValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ strValue = string.Empty;        return false; }
        strValue = pItem.strNote;	 	return true;
    }
    /// <summary>
    /// Slot getters come in id/rate pairs that share one row, so both halves of a slot come from
    /// the same Item.
    /// </summary>
    public bool   GetGroupID_1    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupID_1;	  	 	return true;
    }
    /// <summary>
    /// Each getter does its own dictionary lookup; reading all ten slots this way means twenty
    /// lookups, whereas GetItem returns the row once.
    /// </summary>
    public bool   GetGroupRate_1    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupRate_1;	  	 	return true;
    }
    public bool   GetGroupID_2    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupID_2;	  	 	return true;
    }
    public bool   GetGroupRate_2    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupRate_2;	  	 	return true;
    }
    public bool   GetGroupID_3    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupID_3;	  	 	return true;
    }
    public bool   GetGroupRate_3    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupRate_3;	  	 	return true;
    }
    public bool   GetGroupID_4    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupID_4;	  	 	return true;
    }
    public bool   GetGroupRate_4    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupRate_4;	  	 	return true;
    }
    public bool   GetGroupID_5    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupID_5;	  	 	return true;
    }
    public bool   GetGroupRate_5    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupRate_5;	  	 	return true;
    }
    /// <summary>
    /// A miss sets 0, which cannot be told apart from a stored 0 except by the return value.
    /// </summary>
    public bool   GetGroupID_6    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupID_6;	  	 	return true;
    }
    public bool   GetGroupRate_6    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupRate_6;	  	 	return true;
    }
    public bool   GetGroupID_7    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupID_7;	  	 	return true;
    }
    public bool   GetGroupRate_7    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupRate_7;	  	 	return true;
    }
    public bool   GetGroupID_8    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupID_8;	  	 	return true;
    }
    public bool   GetGroupRate_8    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupRate_8;	  	 	return true;
    }
    public bool   GetGroupID_9    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupID_9;	  	 	return true;
    }
    public bool   GetGroupRate_9    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupRate_9;	  	 	return true;
    }
    public bool   GetGroupID_10    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupID_10;	  	 	return true;
    }
    /// <summary>
    /// The last column of the row; a miss returns false with 0, like every other numeric getter
    /// here.
    /// </summary>
    public bool   GetGroupRate_10    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.nGroupRate_10;	  	 	return true;
    }
}
