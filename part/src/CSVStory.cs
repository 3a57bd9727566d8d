/*
 * Builds a table of fifteen-column rows keyed by id from a text asset that outside code stores in
 * _asset and marks through IsLoaded. The first Instance call runs InitCSV. InitCSV decodes the
 * asset with AES or else a per-character XOR and skips three header lines. It adds one Item per
 * complete data row to m_kItems, then unloads the asset. The accessors afterwards only read that
 * dictionary and return false, with 0 or string.Empty, for an id that has no row.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;
public class CSVStory
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVStory";
	/// <summary>
	/// Assigned after the constructor returns, so the object is cached even when InitCSV returned
	/// early or stopped on an exception; nothing reloads it.
	/// </summary>
	private static CSVStory ms_kInstance = null;
    /// <summary>
    /// Input asset, required before the first Instance call; InitCSV sets it to null in its finally
    /// block.
    /// </summary>
    public static TextAsset _asset;
    /// <summary>
    /// Must be true or InitCSV logs an error and leaves m_kItems empty.
    /// </summary>
    public static bool IsLoaded = false;
	/// <summary>
	/// Keyed by the row's id column; the first row with a given id is the one kept.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	private CSVStory()
	{
		InitCSV();
	}
	public static CSVStory Instance()
	{
		if (null == ms_kInstance)
		{
			ms_kInstance = new CSVStory();
		}
		return ms_kInstance;		
	}
	/// <summary>
	/// A null result means no row for nIndex; every Get* method below checks for it.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item kItem;
		if (m_kItems.TryGetValue(nIndex, out kItem))
		return kItem;
		return null;
	}
	/// <summary>
	/// Fields follow file column order, columns 1 to 15; strCondition, strNPCTexName, strBG and
	/// strConversation are trimmed strings, and the rest are integers.
	/// </summary>
	public class Item
	{
		public System.Int32 id;
		public System.Int32 nType;
		public System.Int32 nSpeaker;
		public System.Int32 nLocation;
		public System.String strCondition;
		public System.Int32 nTrigerType;
		public System.Int32 nBattlePercent;
		public System.Int32 nNextNPCID;
		public System.Int32 nNextValue;
		public System.Int32 nRewardType;
		public System.Int32 nRewardValue;
		public System.Int32 nSaveAnchor;
		public System.String strNPCTexName;
		public System.String strBG;
		public System.String strConversation;
	}
	private void InitCSV()
	{
        // Returning here happens before the try block, so _asset is not unloaded and stays set.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVStory" );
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
            // XOR with 0xff is its own inverse: 0x41 becomes 0xBE and 0xBE becomes 0x41. 0x00 and
            // 0xff are skipped so that neither turns into the other.
            char[] buffers = _asset.text.ToCharArray();
            for (int index = 0; index < buffers.Length; index++)
            {
                if (buffers[index] == (char)0xff || buffers[index] == (char)0x00)
                    continue;
                
                buffers[index] ^= (char)0xff;
            }
        
            content = new string(buffers);
        }

        // Round-trips through UTF-8 bytes so a StreamReader can supply the text line by line.
        byte[] byteArray = Encoding.UTF8.GetBytes(content);
        
        MemoryStream tempS1 = new MemoryStream(byteArray);
		StreamReader sr = null;
		// Three header lines are consumed first, so nLine names the 1-based file line of the row
		// being parsed; nColumn holds the 1-based cell in progress for the error log.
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
			// This third header line's cell count becomes the expected width for every data row.
			string[] lLine = CSVReader.SplitCsvLine(strLine);
			int nColumnNum = lLine.Length;
            strLine = sr.ReadLine();
			// Stops when ReadLine returns null at the end of the text.
			while (strLine != null)
			{
				lLine = CSVReader.SplitCsvLine(strLine);
				// Only logged. A row shorter than fifteen cells is skipped.
				if(lLine.Length != nColumnNum)
				Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVStory: {1} != {2}", nLine, lLine.Length, nColumnNum));

				 // A fresh Item per row; it is added only after all fifteen cells are read, so a
				 // skipped row leaves no partial entry.
				 Item kItem = new Item();
				 nColumn = 1;
				 if((0) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVStory", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 // Empty or non-numeric text makes Convert.ToInt32 throw; the catch below then
				 // ends the load, keeping rows already added and dropping the rest.
				 kItem.id = Convert.ToInt32(lLine[0]);
				 nColumn = 2;
				 if((1) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVStory", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nType = Convert.ToInt32(lLine[1]);
				 nColumn = 3;
				 if((2) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVStory", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nSpeaker = Convert.ToInt32(lLine[2]);
				 nColumn = 4;
				 if((3) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVStory", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nLocation = Convert.ToInt32(lLine[3]);
				 nColumn = 5;
				 if((4) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVStory", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 // String cells are trimmed, while integer cells go to Convert.ToInt32 untrimmed.
				 kItem.strCondition = lLine[4].Trim();
				 nColumn = 6;
				 if((5) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVStory", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nTrigerType = Convert.ToInt32(lLine[5]);
				 nColumn = 7;
				 if((6) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVStory", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nBattlePercent = Convert.ToInt32(lLine[6]);
				 nColumn = 8;
				 if((7) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVStory", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nNextNPCID = Convert.ToInt32(lLine[7]);
				 nColumn = 9;
				 if((8) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVStory", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nNextValue = Convert.ToInt32(lLine[8]);
				 nColumn = 10;
				 if((9) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVStory", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nRewardType = Convert.ToInt32(lLine[9]);
				 nColumn = 11;
				 if((10) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVStory", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nRewardValue = Convert.ToInt32(lLine[10]);
				 nColumn = 12;
				 if((11) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVStory", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nSaveAnchor = Convert.ToInt32(lLine[11]);
				 nColumn = 13;
				 if((12) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVStory", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.strNPCTexName = lLine[12].Trim();
				 nColumn = 14;
				 if((13) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVStory", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.strBG = lLine[13].Trim();
				 nColumn = 15;
				 if((14) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVStory", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 // Cell 15 is the last one read; any later cells in the row are ignored.
				 kItem.strConversation = lLine[14].Trim();
				// A repeated id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(kItem.id))
				{
				   Debug.LogError(string.Format("The id {0} is duplicated in CSVStory, line {1}", kItem.id, nLine));
				   strLine = sr.ReadLine();
				   nLine++;
				   continue;
				}
		 		// Reached only for rows with at least fifteen cells, every integer cell valid, and
		 		// a new id.
		 		m_kItems.Add(kItem.id, kItem);

	      		strLine = sr.ReadLine();
				nLine++;
     		}

		   // Close also closes the underlying MemoryStream.
		   sr.Close();
           sr.Dispose();
     	}
     	catch(System.Exception ex)
     	{
     		Debug.LogError("CSVStory load failed");
     		Debug.LogError(ex.Message);
     		// Example: a non-numeric nBattlePercent in the third data row logs row:6 col:7.
     		Debug.LogError(string.Format("Error in CSVStory row:{0} col:{1} ", nLine, nColumn) );
     		sr.Close();
            sr.Dispose();
     	}
        finally
        {
            // Runs on every path that entered the try block, whether parsing finished or threw.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
	/// <summary>
	/// Returns csvid itself for a present row, so it serves as an existence check.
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
	/// <summary>
	/// An overload of object.GetType that takes an id; the parameterless one is unaffected.
	/// </summary>
	public bool GetType(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nType;

		return true;
	}
	public bool GetSpeaker(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nSpeaker;

		return true;
	}
	public bool GetLocation(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nLocation;

		return true;
	}
	/// <summary>
	/// A missing row yields string.Empty and false; a present row yields the trimmed cell.
	/// </summary>
	public bool GetCondition(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strCondition;

		return true;
	}
	public bool GetTrigerType(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nTrigerType;

		return true;
	}
	public bool GetBattlePercent(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nBattlePercent;

		return true;
	}
	public bool GetNextNPCID(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nNextNPCID;

		return true;
	}
	public bool GetNextValue(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nNextValue;

		return true;
	}
	public bool GetRewardType(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nRewardType;

		return true;
	}
	public bool GetRewardValue(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nRewardValue;

		return true;
	}
	public bool GetSaveAnchor(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nSaveAnchor;

		return true;
	}
	public bool GetNPCTexName(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strNPCTexName;

		return true;
	}
	public bool GetBG(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strBG;

		return true;
	}
	/// <summary>
	/// Reads the last column of the row, trimmed at parse time.
	/// </summary>
	public bool GetConversation(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strConversation;

		return true;
	}
}
