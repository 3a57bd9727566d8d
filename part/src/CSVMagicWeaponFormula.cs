/*
 * Builds a table of rows keyed by integer id from a text asset, once per instance, on the first
 * Instance() call. The private constructor runs InitCSV, and the Get… accessors read m_kItems
 * through GetItem. A stored row has sixteen columns: nine single integers, then four '|'-separated
 * list cells (the second of them floats), then three trimmed strings. The static _asset and
 * IsLoaded must both be set before that first call, or the table stays empty for good. The asset
 * is unloaded on every path that reaches parsing, so the load cannot be repeated.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;


public class CSVMagicWeaponFormula
{
	#region Singleton
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVMagicWeaponFormula";

	/// <summary>
	/// Assigned once by Instance() and never cleared, so a failed load is not retried.
	/// </summary>
	private static CSVMagicWeaponFormula ms_kInstance;

	// asset
	public static UnityEngine.TextAsset _asset = null;
	/// <summary>
	/// Read here but never set by this class. InitCSV refuses to parse while it is false.
	/// </summary>
	public static bool IsLoaded = false;
	
	/// <summary>
	/// Holds every accepted row by id. It is public and mutable, and GetItem hands out the same
	/// Item objects.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

	/// <summary>
	/// Each of the four arrays has a fixed length of ten. List slots not filled by a cell stay 0,
	/// or 0f for arrBaseEnhance. Stored rows always have all three strings assigned, because a row
	/// missing any column is skipped.
	/// </summary>
	public class Item
	{
		public int id;
		public int[] arrTargets = new int[10];		public float[] arrBaseEnhance = new float[10];		public int[] arrPassiveIDs = new int[10];		public int[] arrPassiveLevs = new int[10];		public int nType;		public int nQuality;		public int nSubType;		public int nLevel;		public int nCostSoul;		public int nMaterialType;		public int nMaterialValue;		public int nTarCsvID;		public string strName;		public string strSprite;		public string strDesc11;	}
	
	/// <summary>
	/// These are inclusive bounds, so each loop reads indexes 0 to 9 and at most ten parts per list
	/// cell. Each bound must stay below the array length of 10.
	/// </summary>
	public static readonly int Max_arrTargetsIndex = 9;	
	public static readonly int Max_arrBaseEnhanceIndex = 9;	
	public static readonly int Max_arrPassiveIDsIndex = 9;	
	public static readonly int Max_arrPassiveLevsIndex = 9;	
	/// <summary>
	/// The only constructor is private, and it performs the single load.
	/// </summary>
	private CSVMagicWeaponFormula()
	{
		InitCSV();
	}

    /// <summary>
    /// The first call builds and loads the table, and later calls reuse it.
    /// </summary>
    public static CSVMagicWeaponFormula Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVMagicWeaponFormula();
        }
        return ms_kInstance;
    }
    /// <summary>
    /// Returns the shared stored Item, not a copy, or null for an id no row used.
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
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVMagicWeaponFormula");
			return;
		}
		if(!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
			
		string encrypttedString;
		// If decryption fails, the raw text is taken instead, and each character other than 255
		// and NUL is XORed with 255. Characters above 255 keep their high bits.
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
		
		// StreamReader reads the UTF-8 bytes of the decoded text, and disposing the reader also
		// closes the stream.
		byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(encrypttedString);                           
		MemoryStream stream = new MemoryStream(byteArray); 
 		
        StreamReader reader = null;
		int nRow = 4;
		int nCol = 0;
        try
        {
            reader = new StreamReader(stream, System.Text.Encoding.UTF8);
            // The first two lines are thrown away, and only the third line's field count is kept
            // as the expected width.
            reader.ReadLine();
            reader.ReadLine();
            string line = reader.ReadLine();
            string[] arrSplitedLine = CSVReader.SplitCsvLine(line);
			int columnNum = arrSplitedLine.Length;
            line = reader.ReadLine();
            while (line != null)
            {
                arrSplitedLine = CSVReader.SplitCsvLine(line);
				// A width mismatch is only logged. A longer row is still parsed with its extra
				// fields ignored, and a shorter one is dropped at its first missing column.
				if(arrSplitedLine.Length != columnNum)
				{
					Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVMagicWeaponFormula: {1} != {2}",
						nRow,
						arrSplitedLine.Length,columnNum));
				}

				Item kItem = new Item();
				nCol = 1;
                // A missing column is logged and the row is skipped. The catch block reports nRow
                // and nCol.
                if (0 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 1 in Line {0} CSVMagicWeaponFormula", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				// A non-numeric or empty id throws, and the catch block then ends the load with
				// earlier rows kept.
				kItem.id = System.Convert.ToInt32(arrSplitedLine[0]);
                nCol = 2;
                if (1 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 2 in Line {0} CSVMagicWeaponFormula", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				// Columns 2 to 9 each hold one integer. Convert.ToInt32 accepts surrounding
				// whitespace but throws on an empty cell.
				kItem.nType = System.Convert.ToInt32(arrSplitedLine[1]);
                nCol = 3;
                if (2 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 3 in Line {0} CSVMagicWeaponFormula", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				kItem.nQuality = System.Convert.ToInt32(arrSplitedLine[2]);
                nCol = 4;
                if (3 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 4 in Line {0} CSVMagicWeaponFormula", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				kItem.nSubType = System.Convert.ToInt32(arrSplitedLine[3]);
                nCol = 5;
                if (4 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 5 in Line {0} CSVMagicWeaponFormula", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				kItem.nLevel = System.Convert.ToInt32(arrSplitedLine[4]);
                nCol = 6;
                if (5 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 6 in Line {0} CSVMagicWeaponFormula", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				kItem.nCostSoul = System.Convert.ToInt32(arrSplitedLine[5]);
                nCol = 7;
                if (6 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 7 in Line {0} CSVMagicWeaponFormula", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				kItem.nMaterialType = System.Convert.ToInt32(arrSplitedLine[6]);
                nCol = 8;
                if (7 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 8 in Line {0} CSVMagicWeaponFormula", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				kItem.nMaterialValue = System.Convert.ToInt32(arrSplitedLine[7]);
                nCol = 9;
                if (8 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 9 in Line {0} CSVMagicWeaponFormula", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				kItem.nTarCsvID = System.Convert.ToInt32(arrSplitedLine[8]);
                nCol = 10;
                if (9 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 10 in Line {0} CSVMagicWeaponFormula", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				
				// Ten '|'-separated integers at most. For example, "3|7" gives arrTargets = {3, 7,
				// 0, ...}. An empty cell gives no entries. An empty part within a cell, as in
				// "1||2", makes Convert.ToInt32 throw and ends the load.
				string[] arrarrSplitedLine_9 = arrSplitedLine[9].Trim().Length == 0 ? new string[0] : arrSplitedLine[9].Trim().Split('|');
                for (int arr_index = 0; arr_index <= Max_arrTargetsIndex && arr_index < arrarrSplitedLine_9.Length; ++arr_index)
                {
                    kItem.arrTargets[arr_index] = System.Convert.ToInt32(arrarrSplitedLine_9[arr_index]);
                }				
                nCol = 11;
                if (10 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 11 in Line {0} CSVMagicWeaponFormula", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				
				// "0.5|1.25" gives {0.5, 1.25, 0, ...}. The float loop uses the same ten-entry cap
				// as the integer lists.
				string[] arrarrSplitedLine_10 = arrSplitedLine[10].Trim().Length == 0 ? new string[0] : arrSplitedLine[10].Trim().Split('|');
                for (int arr_index = 0; arr_index <= Max_arrBaseEnhanceIndex && arr_index < arrarrSplitedLine_10.Length; ++arr_index)
                {
                    // These are floats, parsed with the invariant culture's decimal separator.
                    kItem.arrBaseEnhance[arr_index] = float.Parse(arrarrSplitedLine_10[arr_index], System.Globalization.CultureInfo.InvariantCulture);
                }				
                nCol = 12;
                if (11 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 12 in Line {0} CSVMagicWeaponFormula", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				
				// The passive IDs and levels are parsed separately and their counts are not
				// compared. "101|102" with "3" gives IDs {101, 102, 0, ...} and levels {3, 0,
				// ...}.
				string[] arrarrSplitedLine_11 = arrSplitedLine[11].Trim().Length == 0 ? new string[0] : arrSplitedLine[11].Trim().Split('|');
                for (int arr_index = 0; arr_index <= Max_arrPassiveIDsIndex && arr_index < arrarrSplitedLine_11.Length; ++arr_index)
                {
                    kItem.arrPassiveIDs[arr_index] = System.Convert.ToInt32(arrarrSplitedLine_11[arr_index]);
                }				
                nCol = 13;
                if (12 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 13 in Line {0} CSVMagicWeaponFormula", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				
				string[] arrarrSplitedLine_12 = arrSplitedLine[12].Trim().Length == 0 ? new string[0] : arrSplitedLine[12].Trim().Split('|');
                for (int arr_index = 0; arr_index <= Max_arrPassiveLevsIndex && arr_index < arrarrSplitedLine_12.Length; ++arr_index)
                {
                    kItem.arrPassiveLevs[arr_index] = System.Convert.ToInt32(arrarrSplitedLine_12[arr_index]);
                }				
                nCol = 14;
                if (13 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 14 in Line {0} CSVMagicWeaponFormula", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				// Trimmed of surrounding whitespace and otherwise stored as given. The same
				// applies to the sprite and description columns below.
				kItem.strName = arrSplitedLine[13].Trim();

                nCol = 15;
                if (14 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 15 in Line {0} CSVMagicWeaponFormula", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				kItem.strSprite = arrSplitedLine[14].Trim();

                nCol = 16;
                if (15 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 16 in Line {0} CSVMagicWeaponFormula", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				kItem.strDesc11 = arrSplitedLine[15].Trim();

				if(m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(String.Format("The id {0} is duplicated in CSVMagicWeaponFormula, line {1}", kItem.id,nRow));
					line = reader.ReadLine();
					nRow++;
					continue;
				}
				// A duplicate id is skipped above, so the first row with that id is kept.
				m_kItems.Add(kItem.id, kItem);
                line = reader.ReadLine();
				nRow++;
            }
 
			reader.Close();
			reader.Dispose();            
        }
        catch (Exception e)
        {
            Debug.LogError("CSVMagicWeaponFormula load failed");
            Debug.LogError(e.Message);
			Debug.LogError(String.Format("Error in CSVMagicWeaponFormula row:{0} col:{1} ",
				nRow,nCol));
			reader.Close();
			reader.Dispose();			
        }
        finally
        {
        	// Reached after both success and failure, but not after the early returns above.
        	Resources.UnloadAsset(_asset);
			_asset = null;
		}
		
    }
		
	/// <summary>
	/// Keys equal each row's id, so a found row returns csvid itself. The bool is the real answer.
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
	/// This overloads object.GetType(), and the parameterless call still returns the runtime type.
	/// It yields nType, or false and 0.
	/// </summary>
	public bool GetType(int csvid, out int nValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nType;
		return true;
	}
		
	public bool GetQuality(int csvid, out int nValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nQuality;
		return true;
	}
		
	public bool GetSubType(int csvid, out int nValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nSubType;
		return true;
	}
		
	public bool GetLevel(int csvid, out int nValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nLevel;
		return true;
	}
		
	public bool GetCostSoul(int csvid, out int nValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nCostSoul;
		return true;
	}
		
	public bool GetMaterialType(int csvid, out int nValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nMaterialType;
		return true;
	}
		
	public bool GetMaterialValue(int csvid, out int nValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nMaterialValue;
		return true;
	}
		
	public bool GetTarCsvID(int csvid, out int nValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nTarCsvID;
		return true;
	}
		
	/// <summary>
	/// An unknown id gives string.Empty with false. A found row may also hold an empty name, so
	/// only the bool tells a hit from a miss.
	/// </summary>
	public bool GetName(int csvid, out string strValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strName;
		return true;
	}
		
	public bool GetSprite(int csvid, out string strValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strSprite;
		return true;
	}
		
	public bool GetDesc11(int csvid, out string strValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strDesc11;
		return true;
	}
	
}
