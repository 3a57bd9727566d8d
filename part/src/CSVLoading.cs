/*
 * Builds an id-keyed table from a CSV TextAsset and serves lookups through a lazily created
 * singleton. Before the first Instance() call, a loader must set the static _asset and IsLoaded.
 * The private constructor then runs InitCSV once. InitCSV decodes the asset, uses the third line
 * only to learn the expected column count, parses each later line into an Item and unloads the
 * asset.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO; 
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using Debug = UnityEngine.Debug;

public class CSVLoading {
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVLoading";

    public class Item {
        public int		id ;		//载入页面样式
		public string		strDesc ;		//页面dec简述
    }

    /// <summary>
    /// The text is parsed once: InitCSV's finally block unloads it and sets this back to null.
    /// </summary>
    public static TextAsset _asset = null;
    public static bool IsLoaded = false;

    private CSVLoading() {
        InitCSV();
    }
    private static CSVLoading ms_kInstance = null;
    /// <summary>
    /// The first call fixes the table's contents. If _asset is null or IsLoaded is false at that
    /// moment, the cached instance stays empty and later calls never parse again.
    /// </summary>
    public static CSVLoading Instance() {
        if (ms_kInstance == null)
            ms_kInstance = new CSVLoading();
        return ms_kInstance;
    }

    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    public Item GetItem(int nIndex) {
        Item pkItem = null;
        if (m_kItems.TryGetValue(nIndex, out pkItem))
            return pkItem;
        return null;
    }

    void InitCSV() {
        if(_asset == null) {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVLoading");
            return;
        }

        //添加CSV文件未载入情况下的保护
        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string pcData;
        // When TryDecrypt reports failure, the text is taken as masked. Each char other than 0 and
        // 255 has its low eight bits flipped, e.g. 65 ^ 255 = 190, while 0 and 255 pass through
        // unchanged.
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
            string[] cols3 = CSVReader.SplitCsvLine(strLine3);
            int colNum = cols3.Length;

            string strLine = datastream.ReadLine();

            while(strLine != null)
            {
                string[] cols = CSVReader.SplitCsvLine(strLine);

                if (cols.Length != colNum)
                {
                    Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVLoading: {1} != {2}", nRow, cols.Length, colNum));
                }

                Item item = new Item();
                // nCol is set before each field so the catch block can report which column failed.
                // A missing column is logged and the row is skipped.
                nCol = 1;if(0 >= cols.Length) { Debug.LogError(String.Format("Column is less than 1 in Line {0} CSVLoading", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.id	 	= Convert.ToInt32(cols[0 ]);
                nCol = 2;if(1 >= cols.Length) { Debug.LogError(String.Format("Column is less than 2 in Line {0} CSVLoading", nRow)); strLine = datastream.ReadLine(); nRow = nRow +1; continue; } item.strDesc = cols[1 ].Trim();

                if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVLoading, line {1}", item.id, nRow));
                    strLine = datastream.ReadLine();
                    nRow = nRow +1;
                    continue;
                }

                // A duplicate id was logged and skipped above; the first row is kept.
                m_kItems.Add(item.id, item);
                strLine = datastream.ReadLine();
                nRow = nRow +1;
            }

            datastream.Close();
            datastream.Dispose();
        }
        catch(Exception ex)
        {

            // An exception, such as Convert.ToInt32 failing on a non-numeric id, ends the whole
            // load, and rows added before it stay in m_kItems. A bad id in the first data row logs
            // row:4 col:1.
            Debug.LogError("CSVLoading load failed");
            Debug.LogError(ex.Message);
            Debug.LogError(String.Format("Error in CSVLoading row:{0} col:{1} ", nRow, nCol));

            
            datastream.Close();
            datastream.Dispose();
        }
        finally
        {
            // The early returns above exit before this try, so on those paths the asset is neither
            // unloaded nor cleared.
            Resources.UnloadAsset(_asset);             
            _asset = null;
        }

    }
    /// <summary>
    /// InitCSV keys each Item by its id, so a hit gives back csvid itself; the bool is the useful
    /// part.
    /// </summary>
    public bool   GetId    ( int csvid,  out  int    nValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ nValue = 0;        return false; }
        nValue = pItem.id;	  	 	return true;
    }
    /// <summary>
    /// A row with an empty description also yields string.Empty but returns true, so only the bool
    /// tells a miss apart.
    /// </summary>
    public bool   GetDesc    ( int csvid,  out  string    strValue     ) 
    {
        Item pItem = GetItem(csvid);
        if( null == pItem )		{ strValue = string.Empty;        return false; }
        strValue = pItem.strDesc;	 	return true;
    }
}
