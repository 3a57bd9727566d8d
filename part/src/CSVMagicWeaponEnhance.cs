/*
 * Loads a text asset into a table of rows keyed by integer id. The table is built once, on the
 * first call to Instance(), and read through GetItem and the Get… accessors. Before that first
 * call, the static _asset must hold the asset and IsLoaded must be true; otherwise the constructor
 * logs an error and the table stays empty for the life of the instance. InitCSV turns the asset
 * bytes into text, skips two lines, takes the expected width from a header line and parses each
 * later line into an Item. Once parsing ends, whether it succeeded or not, the asset is unloaded
 * and _asset is cleared.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;


public class CSVMagicWeaponEnhance
{
	#region Singleton
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVMagicWeaponEnhance";

	/// <summary>
	/// Set on the first Instance() call and never replaced, so a table that loaded empty stays
	/// empty.
	/// </summary>
	private static CSVMagicWeaponEnhance ms_kInstance;

	// asset
	public static UnityEngine.TextAsset _asset = null;
	/// <summary>
	/// This class only reads this flag. InitCSV checks it after _asset, and both must be set before
	/// the first Instance() call.
	/// </summary>
	public static bool IsLoaded = false;
	
	/// <summary>
	/// Filled only by InitCSV, with one entry per accepted row, keyed by the row's first column.
	/// The field is public and its Items are mutable, so a change made through any reference is
	/// seen by every caller.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

	/// <summary>
	/// One parsed row. Each of the six arrays has a fixed length of three, and any slot its cell
	/// does not supply stays 0.
	/// </summary>
	public class Item
	{
		public int id;
		public int[] arrKnife = new int[3];		public int[] arrSword = new int[3];		public int[] arrSpear = new int[3];		public int[] arrBow = new int[3];		public int[] arrFdFan = new int[3];		public int[] arrCommon = new int[3];		public int nCostCardSoul;		public int nCostBlood;		public float fRate;		public int nLevDown;		public int nBaodiquan;	}
	
	/// <summary>
	/// These are inclusive upper indexes for the parse loops, so at most three parts (indexes 0 to
	/// 2) are read from each '|'-separated cell. Each bound must stay below the array length of 3
	/// set in Item.
	/// </summary>
	public static readonly int Max_arrKnifeIndex = 2;	
	public static readonly int Max_arrSwordIndex = 2;	
	public static readonly int Max_arrSpearIndex = 2;	
	public static readonly int Max_arrBowIndex = 2;	
	public static readonly int Max_arrFdFanIndex = 2;	
	public static readonly int Max_arrCommonIndex = 2;	
	/// <summary>
	/// The constructor is private, so Instance() is the only way to build the table, and the load
	/// runs here once.
	/// </summary>
	private CSVMagicWeaponEnhance()
	{
		InitCSV();
	}

    /// <summary>
    /// Lazy: the first call builds and loads the table, and later calls return the same object
    /// without reloading.
    /// </summary>
    public static CSVMagicWeaponEnhance Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVMagicWeaponEnhance();
        }
        return ms_kInstance;
    }
    /// <summary>
    /// Returns the stored Item itself rather than a copy, or null when no row had that id. Every
    /// Get… accessor goes through this lookup.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item kItem;
        if (m_kItems.TryGetValue(nIndex, out kItem))
        {
            return kItem;
        }
		
        return null;
    }
	#endregion

    private void InitCSV()
	{
		if(_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVMagicWeaponEnhance");
			return;
		}
		// An unset _asset has returned above, leaving the table empty.
		if(!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
			
		string encrypttedString;
		// When TryDecrypt reports failure, the asset's text is used instead. Every character
		// except 255 and NUL is XORed with 255, which inverts its low eight bits: 'A' (65) becomes
		// 190.
		if( !AESEncryptor.TryDecrypt(_asset.bytes, out encrypttedString) )
		{
			char[] chArray = _asset.text.ToCharArray();
			for(int i = 0; i < chArray.Length; i++)
			{ 
				if(chArray[i] != 255 && chArray[i] != '\0')
					chArray[i] ^= (char)255;
			}
			encrypttedString = new String(chArray);
		}
		
		// The text is re-encoded as UTF-8 so that StreamReader can read it line by line. Disposing
		// the reader also closes this MemoryStream.
		byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(encrypttedString);                           
		MemoryStream stream = new MemoryStream(byteArray); 
 		
        StreamReader reader = null;
		int nRow = 4;
		int nCol = 0;
        try
        {
            reader = new StreamReader(stream, System.Text.Encoding.UTF8);
            // The first two lines are discarded. Only the third line is split, and its field count
            // becomes the width every data row is compared against.
            reader.ReadLine();
            reader.ReadLine();
            string line = reader.ReadLine();
            string[] arrSplitedLine = CSVReader.SplitCsvLine(line);
			int columnNum = arrSplitedLine.Length;
            line = reader.ReadLine();
            while (line != null)
            {
                arrSplitedLine = CSVReader.SplitCsvLine(line);
				// A width mismatch is only logged. A short row is skipped.
				if(arrSplitedLine.Length != columnNum)
				{
					Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVMagicWeaponEnhance: {1} != {2}",
						nRow,
						arrSplitedLine.Length,columnNum));
				}

				Item kItem = new Item();
				nCol = 1;
                // A missing column is logged and the row is skipped.
                if (0 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 1 in Line {0} CSVMagicWeaponEnhance", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				// An empty or non-numeric id makes Convert.ToInt32 throw. Any throw ends the whole
				// load in the catch block, keeping only the rows added before it.
				kItem.id = System.Convert.ToInt32(arrSplitedLine[0]);
                nCol = 2;
                if (1 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 2 in Line {0} CSVMagicWeaponEnhance", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				
				// A blank cell yields no parts, so arrKnife stays {0, 0, 0}. "4|9" gives {4, 9,
				// 0}, and "1|2|3|4" gives {1, 2, 3}, because the loop stops at Max_arrKnifeIndex.
				string[] arrarrSplitedLine_0 = arrSplitedLine[1].Trim().Length == 0 ? new string[0] : arrSplitedLine[1].Trim().Split('|');
                for (int arr_index = 0; arr_index <= Max_arrKnifeIndex && arr_index < arrarrSplitedLine_0.Length; ++arr_index)
                {
                    kItem.arrKnife[arr_index] = System.Convert.ToInt32(arrarrSplitedLine_0[arr_index]);
                }				
                nCol = 3;
                if (2 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 3 in Line {0} CSVMagicWeaponEnhance", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				
				string[] arrarrSplitedLine_1 = arrSplitedLine[2].Trim().Length == 0 ? new string[0] : arrSplitedLine[2].Trim().Split('|');
                for (int arr_index = 0; arr_index <= Max_arrSwordIndex && arr_index < arrarrSplitedLine_1.Length; ++arr_index)
                {
                    kItem.arrSword[arr_index] = System.Convert.ToInt32(arrarrSplitedLine_1[arr_index]);
                }				
                nCol = 4;
                if (3 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 4 in Line {0} CSVMagicWeaponEnhance", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				
				string[] arrarrSplitedLine_2 = arrSplitedLine[3].Trim().Length == 0 ? new string[0] : arrSplitedLine[3].Trim().Split('|');
                for (int arr_index = 0; arr_index <= Max_arrSpearIndex && arr_index < arrarrSplitedLine_2.Length; ++arr_index)
                {
                    kItem.arrSpear[arr_index] = System.Convert.ToInt32(arrarrSplitedLine_2[arr_index]);
                }				
                nCol = 5;
                if (4 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 5 in Line {0} CSVMagicWeaponEnhance", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				
				string[] arrarrSplitedLine_3 = arrSplitedLine[4].Trim().Length == 0 ? new string[0] : arrSplitedLine[4].Trim().Split('|');
                for (int arr_index = 0; arr_index <= Max_arrBowIndex && arr_index < arrarrSplitedLine_3.Length; ++arr_index)
                {
                    kItem.arrBow[arr_index] = System.Convert.ToInt32(arrarrSplitedLine_3[arr_index]);
                }				
                nCol = 6;
                if (5 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 6 in Line {0} CSVMagicWeaponEnhance", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				
				string[] arrarrSplitedLine_4 = arrSplitedLine[5].Trim().Length == 0 ? new string[0] : arrSplitedLine[5].Trim().Split('|');
                for (int arr_index = 0; arr_index <= Max_arrFdFanIndex && arr_index < arrarrSplitedLine_4.Length; ++arr_index)
                {
                    kItem.arrFdFan[arr_index] = System.Convert.ToInt32(arrarrSplitedLine_4[arr_index]);
                }				
                nCol = 7;
                if (6 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 7 in Line {0} CSVMagicWeaponEnhance", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				
				// This is the last of the six list columns, each read the same way. From column 8
				// onward every cell holds one value.
				string[] arrarrSplitedLine_5 = arrSplitedLine[6].Trim().Length == 0 ? new string[0] : arrSplitedLine[6].Trim().Split('|');
                for (int arr_index = 0; arr_index <= Max_arrCommonIndex && arr_index < arrarrSplitedLine_5.Length; ++arr_index)
                {
                    kItem.arrCommon[arr_index] = System.Convert.ToInt32(arrarrSplitedLine_5[arr_index]);
                }				
                nCol = 8;
                if (7 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 8 in Line {0} CSVMagicWeaponEnhance", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				// In these single-value cells, a '|' or an empty cell makes the conversion throw
				// and aborts the load.
				kItem.nCostCardSoul = System.Convert.ToInt32(arrSplitedLine[7]);
                nCol = 9;
                if (8 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 9 in Line {0} CSVMagicWeaponEnhance", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				kItem.nCostBlood = System.Convert.ToInt32(arrSplitedLine[8]);
                nCol = 10;
                if (9 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 10 in Line {0} CSVMagicWeaponEnhance", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				// Parsed with the invariant culture's decimal separator.
				kItem.fRate = float.Parse(arrSplitedLine[9], System.Globalization.CultureInfo.InvariantCulture);
                nCol = 11;
                if (10 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 11 in Line {0} CSVMagicWeaponEnhance", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				kItem.nLevDown = System.Convert.ToInt32(arrSplitedLine[10]);
                nCol = 12;
                if (11 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 12 in Line {0} CSVMagicWeaponEnhance", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				kItem.nBaodiquan = System.Convert.ToInt32(arrSplitedLine[11]);
				if(m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(String.Format("The id {0} is duplicated in CSVMagicWeaponEnhance, line {1}", kItem.id,nRow));
					line = reader.ReadLine();
					nRow++;
					continue;
				}
				// A duplicate id is logged and skipped above, so the first one is kept.
				m_kItems.Add(kItem.id, kItem);
                line = reader.ReadLine();
				nRow++;
            }
 
			// This is reached only when every line has been read. The catch block closes the
			// reader on its own path.
			reader.Close();
			reader.Dispose();            
        }
        catch (Exception e)
        {
            Debug.LogError("CSVMagicWeaponEnhance load failed");
            Debug.LogError(e.Message);
			Debug.LogError(String.Format("Error in CSVMagicWeaponEnhance row:{0} col:{1} ",
				nRow,nCol));
			reader.Close();
			reader.Dispose();			
        }
        finally
        {
        	// This runs after both success and failure, but not after the two early returns above,
        	// which leave _asset set.
        	Resources.UnloadAsset(_asset);
			_asset = null;
		}
		
    }
		
	/// <summary>
	/// Entries are keyed by their own id, so a hit always returns csvid unchanged. The useful
	/// result is the bool saying whether the row exists.
	/// </summary>
	public bool GetId(int csvid, out int nValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.id;
		return true;
	}
		
	/// <summary>
	/// Like every accessor here, this reports false and 0 for an unknown id. Callers must check the
	/// bool to tell a missing row from a stored 0.
	/// </summary>
	public bool GetCostCardSoul(int csvid, out int nValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nCostCardSoul;
		return true;
	}
		
	public bool GetCostBlood(int csvid, out int nValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nCostBlood;
		return true;
	}
		
	/// <summary>
	/// For an unknown id, fValue is 0 and the result is false. Otherwise it is the float parsed
	/// from the row's tenth column.
	/// </summary>
	public bool GetRate(int csvid, out float fValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			fValue = 0;
			return false;
		}
		fValue = item.fRate;
		return true;
	}
		
	public bool GetLevDown(int csvid, out int nValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nLevDown;
		return true;
	}
		
	public bool GetBaodiquan(int csvid, out int nValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nBaodiquan;
		return true;
	}
	
}
