/*
 * Loads a two-column table, an integer id and an integer cost, from a text asset into a dictionary
 * keyed by id, and answers lookups by that id. Instance() builds the singleton on first use, and
 * its constructor runs InitCSV once, so _asset and IsLoaded must be set beforehand. InitCSV
 * decrypts the asset or falls back to an XOR pass, skips two lines, takes the header width from
 * the third, and adds one Item per later line. Once parsing ends it unloads the asset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

//-----------------------------------------------
// Auto generated from new csv. Don't modify it. 
//-----------------------------------------------
public class CSVGlobalBuy
{  
public class Item {
		public int id;
		public int nCost;
	}
    public const string UAB_NAME 	= "CSV";
    public const string ASSET_NAME 	= "CSVGlobalBuy";
	
	/// <summary>
	/// This stays null until the first Instance() call. After that the same object is returned for
	/// good, even one whose load failed.
	/// </summary>
	static CSVGlobalBuy ms_kInstance = null;
    
    public Dictionary<int, Item>	m_kItems 	= new Dictionary<int, Item>();
	public static TextAsset 		_asset		= null;
	public static bool				IsLoaded 	= false;

	private CSVGlobalBuy()
	{        
        InitCSV();
    }

    public static CSVGlobalBuy Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVGlobalBuy();
        }
        return ms_kInstance;
    }
   
    /// <summary>
    /// Hands back the stored Item reference, not a copy, so a caller's edits change the table. An
    /// unknown id gives null.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item v;
        if (m_kItems.TryGetValue(nIndex, out v)) return v;
        return null;
    }

	void InitCSV()
	{
		if (_asset == null) {Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVGlobalBuy");return;}
		if (!IsLoaded) {Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");return;}

        string plainText = null;
        bool success = AESEncryptor.TryDecrypt(_asset.bytes, out plainText);
        if (!success)
        { 
            char[] charArray = _asset.text.ToCharArray();
            for(int index = 0; index < charArray.Length; ++index)
            {
                if (charArray[index] == 0xff || charArray[index] == 0x00) continue;
                charArray[index] ^= (char)0xff;
            }
            plainText = new string(charArray);
        }
        byte[] stringBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
        MemoryStream stream = new MemoryStream(stringBytes);
        StreamReader reader = null;
        int nLine = 4;
        int iCol = 0;
		try
		{
            reader = new StreamReader(stream, System.Text.Encoding.UTF8);
            string line;
			reader.ReadLine();
			reader.ReadLine();
			line = reader.ReadLine();
			string[] chars = CSVReader.SplitCsvLine(line);
			int nColumnNum = chars.Length;
			line = reader.ReadLine();
			while (line != null)
			{
				chars = CSVReader.SplitCsvLine(line);
				// A width mismatch is only logged. A row with at least two fields is still parsed,
				// and any fields past the second are ignored.
				if (chars.Length != nColumnNum)
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVGlobalBuy: {1} != {2}", nLine,chars.Length,nColumnNum));
				Item kItem = new Item();
                                    
				iCol = 1;
				if (0 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalBuy", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.id = System.Convert.ToInt32(chars[0]);
				iCol = 2;
				if (1 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalBuy", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				// A cost that is not an Int32 number throws, which ends the load at this row with
				// col 2 in the log.
				kItem.nCost = System.Convert.ToInt32(chars[1]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id)) {Debug.LogError(string.Format("The id {0} is duplicated in CSVGlobalBuy, line {1}", kItem.id, nLine)); line = reader.ReadLine(); ++nLine; continue;}
				m_kItems.Add(kItem.id, kItem);
				line = reader.ReadLine();
				++nLine;
			}
			reader.Close();
			reader.Dispose();
		}
		catch (Exception e)
		{
			Debug.LogError("CSVGlobalBuy load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVGlobalBuy row:{0} col:{1} ", nLine, iCol));
			reader.Close();
			reader.Dispose();
		}
		finally
		{
            Resources.UnloadAsset(_asset);
            _asset = null;
		}
	}

	public bool GetId(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.id;
		return true;
	}
	/// <summary>
	/// Gives the column 2 value for the id, or false and 0 when that id was never loaded. For a
	/// duplicated id this is the cost from its first row.
	/// </summary>
	public bool GetCost(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nCost;
		return true;
	}

}
