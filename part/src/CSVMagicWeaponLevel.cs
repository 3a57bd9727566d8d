/*
 * Loads a three-column table of integer rows keyed by id from a text asset. The table is built
 * once, on the first Instance() call, and read through GetItem and three accessors. The asset
 * bytes are decoded by AESEncryptor, or by XOR with 255 when that fails. Two lines are skipped,
 * the third sets the expected width, and each later line becomes an Item unless a column is
 * missing or its id repeats. _asset and IsLoaded must be set before that first call, and the asset
 * is unloaded once parsing ends.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;


public class CSVMagicWeaponLevel
{
	#region Singleton
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVMagicWeaponLevel";

	/// <summary>
	/// Set once, so a load that found no asset leaves an empty table in place.
	/// </summary>
	private static CSVMagicWeaponLevel ms_kInstance;

	// asset
	public static UnityEngine.TextAsset _asset = null;
	public static bool IsLoaded = false;
	
	/// <summary>
	/// One entry per accepted row. The dictionary is public, and its Items are shared with every
	/// caller.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

	public class Item
	{
		public int id;
		public int nAttrExp;		public int nPassiveSkillExp;	}
	

	private CSVMagicWeaponLevel()
	{
		InitCSV();
	}

    public static CSVMagicWeaponLevel Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVMagicWeaponLevel();
        }
        return ms_kInstance;
    }
    /// <summary>
    /// Returns the stored Item, not a copy, or null for an unknown id.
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
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVMagicWeaponLevel");
			return;
		}
		if(!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
			
		string encrypttedString;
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
		
		byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(encrypttedString);                           
		MemoryStream stream = new MemoryStream(byteArray); 
 		
        StreamReader reader = null;
		// nRow starts at 4 because two skipped lines and the header come before the data. nCol
		// names the 1-based column that a thrown error came from.
		int nRow = 4;
		int nCol = 0;
        try
        {
            reader = new StreamReader(stream, System.Text.Encoding.UTF8);
            reader.ReadLine();
            reader.ReadLine();
            string line = reader.ReadLine();
            string[] arrSplitedLine = CSVReader.SplitCsvLine(line);
			int columnNum = arrSplitedLine.Length;
            line = reader.ReadLine();
            while (line != null)
            {
                arrSplitedLine = CSVReader.SplitCsvLine(line);
				// A width mismatch is only logged. A row with fewer than three fields is skipped.
				if(arrSplitedLine.Length != columnNum)
				{
					Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVMagicWeaponLevel: {1} != {2}",
						nRow,
						arrSplitedLine.Length,columnNum));
				}

				Item kItem = new Item();
				nCol = 1;
                if (0 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 1 in Line {0} CSVMagicWeaponLevel", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				// All three columns are converted with Convert.ToInt32, and an empty or
				// non-numeric cell throws and ends the load.
				kItem.id = System.Convert.ToInt32(arrSplitedLine[0]);
                nCol = 2;
                if (1 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 2 in Line {0} CSVMagicWeaponLevel", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				kItem.nAttrExp = System.Convert.ToInt32(arrSplitedLine[1]);
                nCol = 3;
                if (2 >= arrSplitedLine.Length) 				{ 					Debug.LogError(String.Format("Column is less than 3 in Line {0} CSVMagicWeaponLevel", nRow)); line = reader.ReadLine(); nRow++; continue; 				} 
				kItem.nPassiveSkillExp = System.Convert.ToInt32(arrSplitedLine[2]);
				if(m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(String.Format("The id {0} is duplicated in CSVMagicWeaponLevel, line {1}", kItem.id,nRow));
					line = reader.ReadLine();
					nRow++;
					continue;
				}
				// A repeated id is logged and skipped above; the first row with it is kept.
				m_kItems.Add(kItem.id, kItem);
                line = reader.ReadLine();
				nRow++;
            }
 
			reader.Close();
			reader.Dispose();            
        }
        catch (Exception e)
        {
            Debug.LogError("CSVMagicWeaponLevel load failed");
            Debug.LogError(e.Message);
			Debug.LogError(String.Format("Error in CSVMagicWeaponLevel row:{0} col:{1} ",
				nRow,nCol));
			reader.Close();
			reader.Dispose();			
        }
        finally
        {
        	// This runs after success or failure, but not after the early returns, which leave
        	// _asset untouched.
        	Resources.UnloadAsset(_asset);
			_asset = null;
		}
		
    }
		
	/// <summary>
	/// A hit always returns csvid itself, since entries are keyed by their own id.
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
	/// An unknown id gives false and 0, so only the bool separates a miss from a stored 0.
	/// </summary>
	public bool GetAttrExp(int csvid, out int nValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nAttrExp;
		return true;
	}
		
	public bool GetPassiveSkillExp(int csvid, out int nValue) 
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nPassiveSkillExp;
		return true;
	}
	
}
