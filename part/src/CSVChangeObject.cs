/*
 * Loads a table of rows from a TextAsset and serves them by id: each row holds an id, a scene id,
 * a load type, two names, a transform kind and text, and begin and end year-to-second parts.
 * Outside code sets the static _asset and IsLoaded before the first Instance call. Instance then
 * builds the single object, whose constructor runs InitCSV. InitCSV turns the asset into text,
 * skips two lines, takes the expected column count from the third, parses every later line into an
 * Item keyed by id, and finally unloads the asset. Each Get method reads one field of a stored row
 * through GetItem.
 */
using System.IO;
using UnityEngine;

using System.Collections.Generic;
using System;
public class CSVChangeObject
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVChangeObject";
	/// <summary>
	/// One parsed row, filled in column order 1 to 19. A row that runs out of columns partway is
	/// dropped before it is stored, so every stored Item has all 19 fields set.
	/// </summary>
	public class Item
	{
		public int id;
		public int sceneID;
		public int loadType;
		public string gameObjectName;
		public string prefabName;
		public int transformType;
		public string transform;
		public int beginYear;
		public int beginMonth;
		public int beginDay;
		public int beginHour;
		public int beginMinute;
		public int beginSecond;
		public int endYear;
		public int endMonth;
		public int endDay;
		public int endHour;
		public int endMinute;
		public int endSecond;
	}
	
    /// <summary>
    /// Set on the first Instance call and kept afterward, even when InitCSV returned early and left
    /// m_kItems empty, so no later call tries to load again.
    /// </summary>
    private static CSVChangeObject ms_kInstance;
    /// <summary>
    /// Rows keyed by the value of column 1; public, so outside code can read or change the table
    /// directly.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

	/// <summary>
	/// Must be assigned before the first Instance call. On the early returns in InitCSV it is left
	/// as is; once parsing starts, the finally block unloads it and sets it to null.
	/// </summary>
	public static TextAsset _asset;
	/// <summary>
	/// Must be true when InitCSV runs, otherwise it logs an error and nothing is loaded.
	/// </summary>
	public static bool IsLoaded = false;

	/// <summary>
	/// Private, so Instance is the only way to build the object and the whole parse happens inside
	/// that first call.
	/// </summary>
	private CSVChangeObject ()
	{
		InitCSV();
	}
	
	/// <summary>
	/// Lazy creation: the first call pays for decoding and parsing the asset, and later calls
	/// return the same object.
	/// </summary>
	public static CSVChangeObject Instance()
	{
	    if (ms_kInstance == null) 
	    {
	    	ms_kInstance = new CSVChangeObject();
	    }
	    return ms_kInstance;
	}

	/// <summary>
	/// Returns null for an absent id instead of throwing; every Get method relies on this to report
	/// a miss.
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
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVChangeObject");
			return;
		}

		if(!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		// decrypt 
		string csv = null;
		// When TryDecrypt returns false, the asset's text is used instead, with each char XORed
		// with 0xFF except 0xFF and '\0', which stay as they are. For example, char 0xBE becomes
		// 0x41 ('A'). A char above 0xFF keeps its high byte, so 0x4E2D becomes 0x4ED2.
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
       	// The text is re-encoded as UTF-8 only so a StreamReader can read it, and ReadLine splits
       	// on \n, \r or \r\n.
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

			// The third line is a header, and its field count becomes the expected count for every
			// data row.
			string kLine = kStreamReader.ReadLine();
			string [] words = CSVReader.SplitCsvLine(kLine);
			int expectedColNumber = words.Length;
			kLine = kStreamReader.ReadLine();
			// A column-count mismatch is only logged. Parsing goes on, and a row that is too short
			// is skipped at its first missing index.
			while(kLine != null)
			{
				words = CSVReader.SplitCsvLine(kLine);
				if(words.Length != expectedColNumber)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVChangeObject: {1} != {2}", numLine, words.Length, expectedColNumber));
				}
				
				Item kItem = new Item();
				// Each column is checked just before it is read. For example, a row with 5 fields
				// fills columns 1 to 5, logs "less than 6" and is dropped.
				numCol = 1;
				if(0 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				// Convert.ToInt32 throws on non-numeric text. That jumps to the catch block and
				// ends the whole load, while rows already added stay in m_kItems.
				kItem.id = Convert.ToInt32(words[0]);
				numCol = 2;
				if(1 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.sceneID = Convert.ToInt32(words[1]);
				numCol = 3;
				if(2 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.loadType = Convert.ToInt32(words[2]);
				numCol = 4;
				if(3 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.gameObjectName = words[3].Trim();
				numCol = 5;
				if(4 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.prefabName = words[4].Trim();
				numCol = 6;
				if(5 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.transformType = Convert.ToInt32(words[5]);
				numCol = 7;
				if(6 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.transform = words[6].Trim();
				numCol = 8;
				if(7 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.beginYear = Convert.ToInt32(words[7]);
				numCol = 9;
				if(8 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.beginMonth = Convert.ToInt32(words[8]);
				numCol = 10;
				if(9 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.beginDay = Convert.ToInt32(words[9]);
				numCol = 11;
				if(10 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.beginHour = Convert.ToInt32(words[10]);
				numCol = 12;
				if(11 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.beginMinute = Convert.ToInt32(words[11]);
				numCol = 13;
				if(12 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.beginSecond = Convert.ToInt32(words[12]);
				numCol = 14;
				if(13 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.endYear = Convert.ToInt32(words[13]);
				numCol = 15;
				if(14 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.endMonth = Convert.ToInt32(words[14]);
				numCol = 16;
				if(15 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.endDay = Convert.ToInt32(words[15]);
				numCol = 17;
				if(16 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.endHour = Convert.ToInt32(words[16]);
				numCol = 18;
				if(17 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.endMinute = Convert.ToInt32(words[17]);
				numCol = 19;
				if(18 >= words.Length)
				{
					Debug.LogError(string.Format("Column is less than 19 in Line {0} CSVChangeObject", numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				kItem.endSecond = Convert.ToInt32(words[18]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id))
        		{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVChangeObject, line {1}", kItem.id, numLine));
					kLine = kStreamReader.ReadLine();
					++numLine;
					continue;
				}
				m_kItems.Add(kItem.id, kItem);

				kLine = kStreamReader.ReadLine();
				++numLine;
			}
			
			// Closing the reader also closes the MemoryStream under it.
			kStreamReader.Close();
			kStreamReader.Dispose();
			
			return;
		}
		catch (Exception e)
		{
		 	// The log gives numLine and numCol of the field that failed. For example, a bad
		 	// beginMonth in the fourth data row reports row 7, col 9.
		 	Debug.LogError("CSVChangeObject load failed");
		 	Debug.LogError(e.Message);
		 	Debug.LogError(string.Format("Error in CSVChangeObject row:{0} col:{1} ", numLine, numCol));
			
			kStreamReader.Close();
			kStreamReader.Dispose();
		 	
			return;
		}
		finally
		{
			// Runs on both the normal and the failing path, so the asset is released whatever the
			// parse result.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// On a hit, returns the stored row's own id, which equals csvid. Like every getter here, it
	/// returns false on a miss and sets 0, or string.Empty for text fields, so callers must check
	/// the result before using the value.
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
	public bool GetSceneID(int csvid, out int nValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kDate.sceneID;
		return true;
	}
	public bool GetLoadType(int csvid, out int nValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kDate.loadType;
		return true;
	}
	/// <summary>
	/// Returns the column text as trimmed during parsing, not the raw cell.
	/// </summary>
	public bool GetGameObjectName(int csvid, out string strValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kDate.gameObjectName;
		return true;
	}
	public bool GetPrefabName(int csvid, out string strValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kDate.prefabName;
		return true;
	}
	public bool GetTransformType(int csvid, out int nValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kDate.transformType;
		return true;
	}
	public bool GetTransform(int csvid, out string strValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kDate.transform;
		return true;
	}
	/// <summary>
	/// Begin and end parts come straight from their columns with no range check, so a month written
	/// as 0 or 13 is returned as written.
	/// </summary>
	public bool GetBeginYear(int csvid, out int nValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kDate.beginYear;
		return true;
	}
	public bool GetBeginMonth(int csvid, out int nValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kDate.beginMonth;
		return true;
	}
	public bool GetBeginDay(int csvid, out int nValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kDate.beginDay;
		return true;
	}
	public bool GetBeginHour(int csvid, out int nValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kDate.beginHour;
		return true;
	}
	public bool GetBeginMinute(int csvid, out int nValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kDate.beginMinute;
		return true;
	}
	public bool GetBeginSecond(int csvid, out int nValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kDate.beginSecond;
		return true;
	}
	/// <summary>
	/// End parts are stored independently of the begin parts; nothing in this class compares the
	/// two or checks their order.
	/// </summary>
	public bool GetEndYear(int csvid, out int nValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kDate.endYear;
		return true;
	}
	public bool GetEndMonth(int csvid, out int nValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kDate.endMonth;
		return true;
	}
	public bool GetEndDay(int csvid, out int nValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kDate.endDay;
		return true;
	}
	public bool GetEndHour(int csvid, out int nValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kDate.endHour;
		return true;
	}
	public bool GetEndMinute(int csvid, out int nValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kDate.endMinute;
		return true;
	}
	public bool GetEndSecond(int csvid, out int nValue)
	{
		Item kDate = GetItem(csvid);
		if (kDate == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kDate.endSecond;
		return true;
	}
}
