/*
 * Loads a table of four-column rows, an id and three text fields, from a TextAsset and looks them
 * up by id. The first Instance call creates the single object, and its constructor runs InitCSV.
 * InitCSV needs _asset and IsLoaded set beforehand. It decodes the asset to text, skips two lines,
 * uses the third as the header for the column count, then adds each data row under its id and
 * unloads the asset. The getters each return one field of a row, or false if the id is absent.
 */
using System.IO;
using UnityEngine;

using System.Collections.Generic;
using System;
public class CSVCharList
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVCharList";
	/// <summary>
	/// One row: column 1 as an integer id, then columns 2 to 4 as trimmed text.
	/// </summary>
	public class Item
	{
		public int id;
		public string strAvatarPrefab;
		public string strIconCharCreate;
		public string strIconDialog;
	}
	
    /// <summary>
    /// Set on the first Instance call even if InitCSV returned early, so later calls see the same,
    /// possibly empty, table.
    /// </summary>
    private static CSVCharList ms_kInstance;
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

	public static TextAsset _asset;
	public static bool IsLoaded = false;

	private CSVCharList ()
	{
		InitCSV();
	}
	
	public static CSVCharList Instance()
	{
	    if (ms_kInstance == null) 
	    {
	    	ms_kInstance = new CSVCharList();
	    }
	    return ms_kInstance;
	}

	/// <summary>
	/// Returns null for an absent id; the getters turn that into false.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item ret;
		if (m_kItems.TryGetValue(nIndex, out ret))
		{
			return ret;
		}
		
		return null;
	}
		
	void InitCSV()
	{
		if(_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCharList");
			return;
		}

		if(!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		// decrypt 
		string csv = null;
		// When TryDecrypt returns false, the fallback XORs each char of the asset text with 0xFF,
		// leaving 0xFF and '\0' unchanged; for example, 0x4E2D becomes 0x4ED2.
		if(!AESEncryptor.TryDecrypt(_asset.bytes, out csv))
		{
			char [] words = _asset.text.ToCharArray();
			for(int i=0; i<words.Length; i++)
			{
				if(words[i] == '\xff' || words[i] == '\0')
					continue;
				words[i] = (char)(words[i] ^ 0xFF );
			}
			csv = new string(words);
		}
       	byte[] tmpbyte=System.Text.Encoding.UTF8.GetBytes(csv);
        MemoryStream kMemStream = new MemoryStream(tmpbyte);
		StreamReader kStreamReader = null;

		int numLine = 4;
		int numCol = 0;
		try
		{
	        kStreamReader = new StreamReader(kMemStream, System.Text.Encoding.UTF8);
			//load first line / 第一行
        	kStreamReader.ReadLine();
			// skip the desp / 跳过描述行
        	kStreamReader.ReadLine();

			// The header's field count sets the expected count; data rows that differ only get a
			// log entry.
			string kLine = kStreamReader.ReadLine();
			string [] words = CSVReader.SplitCsvLine(kLine);
			int expectedColNumber = words.Length;
			kLine = kStreamReader.ReadLine();
			while(kLine != null)
			{
				words = CSVReader.SplitCsvLine(kLine);
				// A wrong column count is only logged. A missing column is logged and the row is
				// skipped.
				if(words.Length != expectedColNumber)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCharList: {1} != {2}", numLine, words.Length, expectedColNumber));
				}
				
				Item kItem = new Item();
				numCol = 1;
				if(0 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCharList", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				// Only the id is numeric; a non-numeric id throws, and the catch block ends the
				// load with earlier rows kept.
				kItem.id = Convert.ToInt32(words[0]);
				numCol = 2;
				if(1 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCharList", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				// The text columns are trimmed, so surrounding spaces in a cell never reach
				// callers.
				kItem.strAvatarPrefab = words[1].Trim();
				numCol = 3;
				if(2 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCharList", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.strIconCharCreate = words[2].Trim();
				numCol = 4;
				if(3 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCharList", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.strIconDialog = words[3].Trim();
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id))
        		{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVCharList, line {1}", kItem.id, numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				m_kItems.Add(kItem.id, kItem);

				kLine = kStreamReader.ReadLine();
				++numLine;
			}
			
			// Closing the reader also closes the MemoryStream it wraps.
			kStreamReader.Close();
			kStreamReader.Dispose();
			
			return;
		}
		catch (Exception e)
		{
		 	Debug.LogError("CSVCharList load failed");
		 	Debug.LogError(e.Message);
		 	Debug.LogError(string.Format("Error in CSVCharList row:{0} col:{1} ", numLine, numCol));
			
			kStreamReader.Close();
			kStreamReader.Dispose();
		 	
			return;
		}
		finally
		{
			// Runs after both the normal and the exception path, releasing the asset and clearing
			// _asset.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// Returns the row's own id, equal to csvid, when found; otherwise returns false with 0.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kDate.id;
		return true;
	}
	/// <summary>
	/// On a miss, this and the other text getters return false with string.Empty.
	/// </summary>
	public bool GetAvatarPrefab(int csvid, out string strValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kDate.strAvatarPrefab;
		return true;
	}
	public bool GetIconCharCreate(int csvid, out string strValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kDate.strIconCharCreate;
		return true;
	}
	public bool GetIconDialog(int csvid, out string strValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kDate.strIconDialog;
		return true;
	}
}
