/*
 * Loads a three-column integer table keyed by id, with the same life cycle as CSVStone. Outside
 * code sets _asset and IsLoaded, and the first Instance call parses the asset into m_kItems and
 * releases it. After that, GetId, GetBlaze and GetNeedDiamond only read the dictionary, each
 * returning false with 0 when the id has no row.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;
public class CSVStoneReset
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVStoneReset";
	/// <summary>
	/// Created on the first Instance call and kept even if the load logged an error, so an empty
	/// table stays empty for the rest of the run.
	/// </summary>
	private static CSVStoneReset ms_kInstance = null;
    /// <summary>
    /// Must be set before the first Instance call; cleared by InitCSV's finally block once parsing
    /// has been attempted.
    /// </summary>
    public static TextAsset _asset;
    public static bool IsLoaded = false;
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	private CSVStoneReset()
	{
		InitCSV();
	}
	public static CSVStoneReset Instance()
	{
		if (null == ms_kInstance)
		{
			ms_kInstance = new CSVStoneReset();
		}
		return ms_kInstance;		
	}
	/// <summary>
	/// Returns null for an unknown id; the accessors turn that into a false result.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item kItem;
		if (m_kItems.TryGetValue(nIndex, out kItem))
		return kItem;
		return null;
	}
	/// <summary>
	/// Row shape: column 1 is id, and columns 2 and 3 fill nBlaze and nNeedDiamond.
	/// </summary>
	public class Item
	{
		public System.Int32 id;
		public System.Int32 nBlaze;
		public System.Int32 nNeedDiamond;
	}
	/// <summary>
	/// Same decode and parse steps as CSVStone, with three integer columns. A row with fewer than
	/// three cells is logged and skipped.
	/// </summary>
	private void InitCSV()
	{
        // These early returns come before the try block, so the asset is neither parsed nor
        // unloaded.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVStoneReset" );
            return;
        }
        if (IsLoaded == false)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        string content = null;
        //We first check if it is encrypted with AES. If not, decrypt in original way.
        if(!AESEncryptor.TryDecrypt(_asset.bytes, out content))
        {
            // Characters 0x00 and 0xff are left alone; every other character is XORed with 0xff,
            // so 0x30 becomes 0xCF, and a second pass would restore it.
            char[] buffers = _asset.text.ToCharArray();
            for (int index = 0; index < buffers.Length; index++)
            {
                if (buffers[index] == (char)0xff || buffers[index] == (char)0x00)
                    continue;
                
                buffers[index] ^= (char)0xff;
            }
        
            content = new string(buffers);
        }

        byte[] byteArray = Encoding.UTF8.GetBytes(content);
        
        MemoryStream tempS1 = new MemoryStream(byteArray);
		StreamReader sr = null;
		int nLine = 4;
		int nColumn = 0;
        try
        {
            string strLine;
            sr = new StreamReader(tempS1, System.Text.Encoding.UTF8);
            //line 0
            sr.ReadLine();
            //line 1
            sr.ReadLine();
            //line _CLIENT_DATA_HAS_TYPE_
            strLine = sr.ReadLine();
			string[] lLine = CSVReader.SplitCsvLine(strLine);
			// Column count comes from the third header line; data rows are compared against it,
			// but a mismatch is only logged.
			int nColumnNum = lLine.Length;
            strLine = sr.ReadLine();
			while (strLine != null)
			{
				lLine = CSVReader.SplitCsvLine(strLine);
				if(lLine.Length != nColumnNum)
				Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVStoneReset: {1} != {2}", nLine, lLine.Length, nColumnNum));

				 Item kItem = new Item();
				 nColumn = 1;
				 if((0) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVStoneReset", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 // A non-numeric or empty cell makes Convert.ToInt32 throw, which ends the whole
				 // load in the catch below, with earlier rows kept.
				 kItem.id = Convert.ToInt32(lLine[0]);
				 nColumn = 2;
				 if((1) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVStoneReset", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nBlaze = Convert.ToInt32(lLine[1]);
				 nColumn = 3;
				 if((2) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVStoneReset", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nNeedDiamond = Convert.ToInt32(lLine[2]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(kItem.id))
				{
				   Debug.LogError(string.Format("The id {0} is duplicated in CSVStoneReset, line {1}", kItem.id, nLine));
				   strLine = sr.ReadLine();
				   nLine++;
				   continue;
				}
		 		// Only rows with all three cells parsed and a new id get here.
		 		m_kItems.Add(kItem.id, kItem);

	      		strLine = sr.ReadLine();
				nLine++;
     		}

		   sr.Close();
           sr.Dispose();
     	}
     	catch(System.Exception ex)
     	{
     		Debug.LogError("CSVStoneReset load failed");
     		Debug.LogError(ex.Message);
     		// For a bad nNeedDiamond cell in the second data row this logs row:5 col:3.
     		Debug.LogError(string.Format("Error in CSVStoneReset row:{0} col:{1} ", nLine, nColumn) );
     		sr.Close();
            sr.Dispose();
     	}
        finally
        {
            // Unloads and clears the asset on every path that entered the try block.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
	/// <summary>
	/// Returns csvid itself when the row exists, so it works as an existence check.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.id;

		return true;
	}
	public bool GetBlaze(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nBlaze;

		return true;
	}
	public bool GetNeedDiamond(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nNeedDiamond;

		return true;
	}
}
