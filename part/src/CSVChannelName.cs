/*
 * Loads a two-column table, an id and a name, from a TextAsset into a dictionary and serves it by
 * id. Instance creates the single object on first use and its constructor parses the asset. That
 * parse needs _asset set and IsLoaded true beforehand. GetId and GetName read a stored row and
 * report a miss by returning false.
 */
using System.IO;
using UnityEngine;

using System.Collections.Generic;
using System;
public class CSVChannelName
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVChannelName";
	/// <summary>
	/// One row: column 1 as an integer id and column 2 as trimmed text.
	/// </summary>
	public class Item
	{
		public int id;
		public string sName;
	}
	
    /// <summary>
    /// Kept after the first Instance call even if InitCSV loaded nothing, so no reload is tried.
    /// </summary>
    private static CSVChannelName ms_kInstance;
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

	/// <summary>
	/// Unloaded and set to null by InitCSV once parsing starts, whether parsing succeeds or fails.
	/// </summary>
	public static TextAsset _asset;
	public static bool IsLoaded = false;

	private CSVChannelName ()
	{
		InitCSV();
	}
	
	public static CSVChannelName Instance()
	{
	    if (ms_kInstance == null) 
	    {
	    	ms_kInstance = new CSVChannelName();
	    }
	    return ms_kInstance;
	}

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
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVChannelName");
			return;
		}

		if(!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		// decrypt 
		string csv = null;
		// If TryDecrypt returns false, every char of the text except 0xFF and '\0' is XORed with
		// 0xFF before parsing; for example, 0xBE becomes 0x41.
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

			string kLine = kStreamReader.ReadLine();
			string [] words = CSVReader.SplitCsvLine(kLine);
			int expectedColNumber = words.Length;
			kLine = kStreamReader.ReadLine();
			while(kLine != null)
			{
				words = CSVReader.SplitCsvLine(kLine);
				if(words.Length != expectedColNumber)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVChannelName: {1} != {2}", numLine, words.Length, expectedColNumber));
				}
				
				Item kItem = new Item();
				numCol = 1;
				if(0 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVChannelName", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				// A non-numeric id throws and jumps to the catch, stopping the load with earlier
				// rows kept.
				kItem.id = Convert.ToInt32(words[0]);
				numCol = 2;
				if(1 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVChannelName", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.sName = words[1].Trim();
				// A repeated id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id))
        		{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVChannelName, line {1}", kItem.id, numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				m_kItems.Add(kItem.id, kItem);

				kLine = kStreamReader.ReadLine();
				++numLine;
			}
			
			kStreamReader.Close();
			kStreamReader.Dispose();
			
			return;
		}
		catch (Exception e)
		{
		 	Debug.LogError("CSVChannelName load failed");
		 	Debug.LogError(e.Message);
		 	Debug.LogError(string.Format("Error in CSVChannelName row:{0} col:{1} ", numLine, numCol));
			
			kStreamReader.Close();
			kStreamReader.Dispose();
		 	
			return;
		}
		finally
		{
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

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
	/// Returns string.Empty and false on a miss; on a hit, returns the name as trimmed during
	/// parsing.
	/// </summary>
	public bool GetName(int csvid, out string strValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kDate.sName;
		return true;
	}
}
