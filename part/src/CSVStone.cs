/*
 * Builds a table of stone rows keyed by integer id, once, from a text asset that outside code must
 * place in the static _asset field and flag through IsLoaded before the first Instance call. The
 * private constructor runs InitCSV. InitCSV decodes the asset (AES first, else a per-character
 * XOR) and skips three header lines, using the third only to learn the expected column count. It
 * turns each later line into an Item stored in m_kItems, then releases the asset whatever the
 * outcome. After that, GetItem and the Get* accessors only read the dictionary, each returning
 * false with a zero or empty value when the id is absent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;
public class CSVStone
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVStone";
	/// <summary>
	/// Assigned only after the constructor, and so InitCSV, has returned.
	/// </summary>
	private static CSVStone ms_kInstance = null;
    /// <summary>
    /// Must be assigned before the first Instance call; InitCSV unloads it and sets it back to null
    /// in its finally block once parsing has been attempted.
    /// </summary>
    public static TextAsset _asset;
    /// <summary>
    /// Must be true, along with a non-null _asset, or InitCSV returns early with nothing parsed.
    /// </summary>
    public static bool IsLoaded = false;
	/// <summary>
	/// Filled only by InitCSV, one entry per accepted row; each key equals that Item's id field.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	private CSVStone()
	{
		InitCSV();
	}
	/// <summary>
	/// Parsing cost is paid on the first call; every later call returns the same object even if the
	/// load returned early or threw, so an empty or partial table is never rebuilt.
	/// </summary>
	public static CSVStone Instance()
	{
		if (null == ms_kInstance)
		{
			ms_kInstance = new CSVStone();
		}
		return ms_kInstance;		
	}
	/// <summary>
	/// Returns null rather than throwing for an unknown id; each Get* accessor below relies on that
	/// null to report failure.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item kItem;
		if (m_kItems.TryGetValue(nIndex, out kItem))
		return kItem;
		return null;
	}
	/// <summary>
	/// One parsed row; fields follow file column order, from column 1 (id) to column 12 (strStone).
	/// String fields are trimmed, integer fields come from Convert.ToInt32.
	/// </summary>
	public class Item
	{
		public System.Int32 id;
		public System.String strName;
		public System.Int32 nType;
		public System.Int32 nLevel;
		public System.Int32 nUpgradeTimes;
		public System.Int32 nUseStone;
		public System.Int32 nNeedCardSoul;
		public System.Int32 nWuli;
		public System.Int32 nZhili;
		public System.Int32 nBingli;
		public System.String strUpgrade;
		public System.String strStone;
	}
	private void InitCSV()
	{
        // Both checks return before the try block, so the finally that unloads the asset does not
        // run and _asset stays assigned.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVStone" );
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
            // Fallback decode: each char except 0x00 and 0xff is XORed with 0xff, which flips its
            // low eight bits, so 0x41 becomes 0xBE. Those two values are skipped because XOR would
            // turn each into the other.
            char[] buffers = _asset.text.ToCharArray();
            for (int index = 0; index < buffers.Length; index++)
            {
                if (buffers[index] == (char)0xff || buffers[index] == (char)0x00)
                    continue;
                
                buffers[index] ^= (char)0xff;
            }
        
            content = new string(buffers);
        }

        // The decoded string is re-encoded as UTF-8 and read back with a UTF-8 StreamReader so
        // ReadLine can split it into lines.
        byte[] byteArray = Encoding.UTF8.GetBytes(content);
        
        MemoryStream tempS1 = new MemoryStream(byteArray);
		StreamReader sr = null;
		// nLine starts at 4 because three header lines come before the first data row, making it
		// the 1-based file line used in log messages; nColumn holds the 1-based cell being parsed
		// when an exception is thrown.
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
			// Only the length of this third header line is used: it sets the column count each
			// data row is compared against.
			string[] lLine = CSVReader.SplitCsvLine(strLine);
			int nColumnNum = lLine.Length;
            // The loop ends when ReadLine returns null at end of text; blank lines are not
            // filtered before splitting.
            strLine = sr.ReadLine();
			while (strLine != null)
			{
				lLine = CSVReader.SplitCsvLine(strLine);
				// A mismatch is only logged. The row is still parsed, and a short row is skipped
				// at its first missing column.
				if(lLine.Length != nColumnNum)
				Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVStone: {1} != {2}", nLine, lLine.Length, nColumnNum));

				 // A fresh Item per row; cells beyond column 12 are never read, so extra cells are
				 // ignored.
				 Item kItem = new Item();
				 nColumn = 1;
				 // These bounds checks log a missing column and skip the row.
				 if((0) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVStone", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 // Convert.ToInt32 throws on empty or non-numeric text; the catch then ends the
				 // whole load, so this row and every later one are lost while rows already added
				 // stay in m_kItems.
				 kItem.id = Convert.ToInt32(lLine[0]);
				 nColumn = 2;
				 if((1) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVStone", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 // Strings are trimmed, while integer cells go to Convert.ToInt32 as they are.
				 kItem.strName = lLine[1].Trim();
				 nColumn = 3;
				 if((2) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVStone", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nType = Convert.ToInt32(lLine[2]);
				 nColumn = 4;
				 if((3) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVStone", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nLevel = Convert.ToInt32(lLine[3]);
				 nColumn = 5;
				 if((4) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVStone", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nUpgradeTimes = Convert.ToInt32(lLine[4]);
				 nColumn = 6;
				 if((5) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVStone", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nUseStone = Convert.ToInt32(lLine[5]);
				 nColumn = 7;
				 if((6) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVStone", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nNeedCardSoul = Convert.ToInt32(lLine[6]);
				 nColumn = 8;
				 if((7) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVStone", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nWuli = Convert.ToInt32(lLine[7]);
				 nColumn = 9;
				 if((8) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVStone", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nZhili = Convert.ToInt32(lLine[8]);
				 nColumn = 10;
				 if((9) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVStone", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.nBingli = Convert.ToInt32(lLine[9]);
				 nColumn = 11;
				 if((10) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVStone", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.strUpgrade = lLine[10].Trim();
				 nColumn = 12;
				 if((11) >= lLine.Length)
				 {
				 	Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVStone", nLine ));
				 	strLine = sr.ReadLine();
				 	nLine++;
				 	continue;
				 }
				 kItem.strStone = lLine[11].Trim();
				// A repeated id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(kItem.id))
				{
				   Debug.LogError(string.Format("The id {0} is duplicated in CSVStone, line {1}", kItem.id, nLine));
				   strLine = sr.ReadLine();
				   nLine++;
				   continue;
				}
		 		// Reached only when all twelve cells were present, parsed, and the id is new.
		 		m_kItems.Add(kItem.id, kItem);

	      		strLine = sr.ReadLine();
				nLine++;
     		}

		   // Closing the reader also closes the MemoryStream it wraps.
		   sr.Close();
           sr.Dispose();
     	}
     	catch(System.Exception ex)
     	{
     		// Logs the row and column reached when the exception was thrown; a non-numeric nType
     		// in the first data row reports row:4 col:3.
     		Debug.LogError("CSVStone load failed");
     		Debug.LogError(ex.Message);
     		Debug.LogError(string.Format("Error in CSVStone row:{0} col:{1} ", nLine, nColumn) );
     		sr.Close();
            sr.Dispose();
     	}
        finally
        {
            // Runs after a finished parse and after a caught failure alike, freeing the asset and
            // clearing the static reference.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
	/// <summary>
	/// Returns csvid itself for a present row, since ids are the dictionary keys, so it acts as an
	/// existence test.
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
	/// String accessors report a missing row with string.Empty instead of null; a present row gives
	/// the trimmed cell.
	/// </summary>
	public bool GetName(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strName;

		return true;
	}
	/// <summary>
	/// Takes an id, so it is an overload beside the parameterless object.GetType, not a replacement
	/// for it.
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
	public bool GetLevel(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nLevel;

		return true;
	}
	public bool GetUpgradeTimes(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nUpgradeTimes;

		return true;
	}
	public bool GetUseStone(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nUseStone;

		return true;
	}
	public bool GetNeedCardSoul(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nNeedCardSoul;

		return true;
	}
	public bool GetWuli(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nWuli;

		return true;
	}
	public bool GetZhili(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nZhili;

		return true;
	}
	public bool GetBingli(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nBingli;

		return true;
	}
	public bool GetUpgrade(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strUpgrade;

		return true;
	}
	/// <summary>
	/// Last accessor; returns the trimmed twelfth cell of the row.
	/// </summary>
	public bool GetStone(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strStone;

		return true;
	}
}
