/*
 * Loads a table of four-column rows from a TextAsset and serves them by id: an id, two text
 * fields, and an integer offset. Instance builds the single object on first use, and its
 * constructor parses the asset, which must already be set in _asset along with IsLoaded. Parsing
 * decodes the asset to text, skips two lines, reads the header for the column count, then stores
 * each data row by id and unloads the asset. The four getters return one field each, or false for
 * an absent id.
 */
using System.IO;
using UnityEngine;

using System.Collections.Generic;
using System;
public class CSVChatFace
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVChatFace";
	/// <summary>
	/// One row: column 1 id, column 2 StrIndex, column 3 strPath (both trimmed), column 4 iOffset
	/// as an integer.
	/// </summary>
	public class Item
	{
		public int id;
		public string StrIndex;
		public string strPath;
		public int iOffset;
	}
	
    /// <summary>
    /// Kept after the first Instance call whatever InitCSV loaded, so the parse runs at most once.
    /// </summary>
    private static CSVChatFace ms_kInstance;
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

	public static TextAsset _asset;
	public static bool IsLoaded = false;

	private CSVChatFace ()
	{
		InitCSV();
	}
	
	public static CSVChatFace Instance()
	{
	    if (ms_kInstance == null) 
	    {
	    	ms_kInstance = new CSVChatFace();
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
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVChatFace");
			return;
		}

		if(!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		// decrypt 
		string csv = null;
		// If TryDecrypt returns false, the text is used with each char XORed with 0xFF, except
		// 0xFF and '\0', which are kept; for example, 0xBE becomes 0x41.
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

		// numLine starts at 4 because two skipped lines and the header precede the first data row;
		// numCol is the 1-based column being read, reported if parsing throws.
		int numLine = 4;
		int numCol = 0;
		try
		{
	        kStreamReader = new StreamReader(kMemStream, System.Text.Encoding.UTF8);
			//load first line / 第一行
        	kStreamReader.ReadLine();
			// skip the desp / 跳过描述行
        	kStreamReader.ReadLine();

			// The header's field count becomes the expected count for each data row; a mismatch is
			// only logged.
			string kLine = kStreamReader.ReadLine();
			string [] words = CSVReader.SplitCsvLine(kLine);
			int expectedColNumber = words.Length;
			kLine = kStreamReader.ReadLine();
			while(kLine != null)
			{
				words = CSVReader.SplitCsvLine(kLine);
				if(words.Length != expectedColNumber)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVChatFace: {1} != {2}", numLine, words.Length, expectedColNumber));
				}
				
				Item kItem = new Item();
				numCol = 1;
				if(0 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVChatFace", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				// A non-numeric id or offset makes Convert.ToInt32 throw, which ends the load in
				// the catch block with earlier rows kept.
				kItem.id = Convert.ToInt32(words[0]);
				numCol = 2;
				if(1 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVChatFace", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.StrIndex = words[1].Trim();
				numCol = 3;
				if(2 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVChatFace", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.strPath = words[2].Trim();
				numCol = 4;
				if(3 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVChatFace", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				// The offset is read last, so a row with only three fields is logged as "less than
				// 4" and dropped.
				kItem.iOffset = Convert.ToInt32(words[3]);
				// A repeated id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id))
        		{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVChatFace, line {1}", kItem.id, numLine));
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
		 	// For example, a bad offset in the second data row logs row 5, col 4.
		 	Debug.LogError("CSVChatFace load failed");
		 	Debug.LogError(e.Message);
		 	Debug.LogError(string.Format("Error in CSVChatFace row:{0} col:{1} ", numLine, numCol));
			
			kStreamReader.Close();
			kStreamReader.Dispose();
		 	
			return;
		}
		finally
		{
			// Runs on both the normal and the failing path, so the asset is unloaded and _asset
			// cleared either way.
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
	/// Returns the trimmed StrIndex column text; on a miss, returns false with string.Empty.
	/// </summary>
	public bool GetIndex(int csvid, out string strValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kDate.StrIndex;
		return true;
	}
	public bool GetPath(int csvid, out string strValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kDate.strPath;
		return true;
	}
	/// <summary>
	/// Returns 0 and false on a miss, so a stored offset of 0 can be told apart from a missing row
	/// only by the return value.
	/// </summary>
	public bool GetOffset(int csvid, out int nValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kDate.iOffset;
		return true;
	}
}
