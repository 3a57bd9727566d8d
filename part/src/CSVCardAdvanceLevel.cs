/*
 * Parses a text asset into a table of Item rows keyed by id the first time Instance() is called,
 * then serves lookups from that table. Before that first call, other code must place the asset in
 * the static _asset and set IsLoaded to true. InitCSV reads the asset once, fills m_kItems and
 * releases the asset. GetItem is the one lookup, and each Get accessor wraps it to return one
 * field with a found flag. The instance stays cached even when loading returned early or stopped
 * on an exception, so later calls see only the rows stored by then.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class CSVCardAdvanceLevel
{
    public const string UAB_NAME = @"CSV";
    public const string ASSET_NAME = @"CSVCardAdvanceLevel";
	/// <summary>
	/// One data row. Fields are set in column order, and a row that stops early is never stored.
	/// </summary>
	public class Item
	{
		public int id;
		public int nQuality;
		public int nCardLevel;
		public int nStage;
		public int nFinalLevel;
		public int nFinalAdvLevel;
		public int nJade;
		public int nCardSoul;
	}

	private static CSVCardAdvanceLevel ms_kInstance;
	/// <summary>
	/// Input for the single parse. InitCSV unloads it and sets it to null once parsing ends,
	/// whether parsing succeeded or threw.
	/// </summary>
	public static TextAsset _asset = null;

    /// <summary>
    /// If this is false when InitCSV runs, the instance is built with an empty table.
    /// </summary>
    public static bool IsLoaded = false;
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	#region Create
	private CSVCardAdvanceLevel()
	{
		InitCSV();
	}
	/// <summary>
	/// The first call runs the constructor and so the whole parse. Later calls return the cached
	/// instance without reading anything again.
	/// </summary>
	public static CSVCardAdvanceLevel Instance()
	{
		if (ms_kInstance == null)
		{
		    ms_kInstance = new CSVCardAdvanceLevel();
		}
		return ms_kInstance;
	}
	#endregion
	
	/// <summary>
	/// Returns the stored Item, not a copy, so writing to its fields changes what every later
	/// lookup sees. Returns null for an unknown id.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item item;
		if(m_kItems.TryGetValue(nIndex, out item))
		{
			return item;
		}
		return null;
	}

	#region Init
	/// <summary>
	/// Both early returns below happen before the try, so on those paths the asset is neither
	/// parsed nor unloaded.
	/// </summary>
	void InitCSV()
	{
	    if (null == _asset)
	    {
	        Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCardAdvanceLevel");
	        return;
	    }
        if (!IsLoaded)
	    {
	        Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
	        return;
	    }
		string text;
		// When TryDecrypt reports failure, the asset's text is used instead, after every char
		// except 0xFF and 0 is XOR-ed with 0xFF to flip its low eight bits; for example, 0x30
		// becomes 0xCF.
		if(!AESEncryptor.TryDecrypt(_asset.bytes, out text))
		{
			char[] temparray = _asset.text.ToCharArray();
			for (int i = 0; i < temparray.Length; i++)
			{
			    if (temparray[i] != 0xFF && temparray[i] != 0x0)
			    {
			        temparray[i] = (char)(temparray[i] ^ 0xFF);
			    }
			}
			text = new string(temparray);
		}
		// The text goes back to UTF-8 bytes only so a StreamReader can return it line by line.
		byte[] byteArray = Encoding.UTF8.GetBytes(text);
		MemoryStream stream = new MemoryStream(byteArray);
		StreamReader reader = null;
		int nLine = 4;
		int nColumn = 0;
		try
		{
			reader = new StreamReader(stream, Encoding.UTF8);
			reader.ReadLine();
			reader.ReadLine();
			string textLine = reader.ReadLine();
			var lines = CSVReader.SplitCsvLine(textLine);
			int nColNum = lines.Length;
			textLine = reader.ReadLine(); 
			// Every path through the body reads the next line before continuing, so a skipped row
			// is never read again.
			while(textLine != null)
			{
				lines = CSVReader.SplitCsvLine(textLine);
				// A mismatch is only logged; a short row is skipped at its first missing column.
				if(lines.Length != nColNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCardAdvanceLevel: {1} != {2}",nLine,lines.Length,nColNum));
				}
				Item item = new Item();
                //id
                nColumn = 1;
                // A missing column is logged and the row is skipped.
                if(0 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCardAdvanceLevel",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.id = Convert.ToInt32(lines[0]);
				//m_nQuality
                nColumn = 2;
                if(1 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCardAdvanceLevel",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nQuality = Convert.ToInt32(lines[1]);
				//m_nCardLevel
                nColumn = 3;
                if(2 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCardAdvanceLevel",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nCardLevel = Convert.ToInt32(lines[2]);
				//m_nStage
                nColumn = 4;
                if(3 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCardAdvanceLevel",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nStage = Convert.ToInt32(lines[3]);
				//m_nFinalLevel
                nColumn = 5;
                if(4 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVCardAdvanceLevel",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nFinalLevel = Convert.ToInt32(lines[4]);
				//m_nFinalAdvLevel
                nColumn = 6;
                // Example: a row with 5 cells sets id through nFinalLevel, then fails this check
                // and is dropped with a "less than 6" message.
                if(5 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVCardAdvanceLevel",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nFinalAdvLevel = Convert.ToInt32(lines[5]);
				//m_nJade
                nColumn = 7;
                if(6 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVCardAdvanceLevel",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nJade = Convert.ToInt32(lines[6]);
				//m_nCardSoul
                nColumn = 8;
                if(7 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVCardAdvanceLevel",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nCardSoul = Convert.ToInt32(lines[7]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(item.id))
				{
				   	Debug.LogError(string.Format("The id {0} is duplicated in CSVCardAdvanceLevel, line {1}",item.id,nLine));
				   	textLine = reader.ReadLine();
				   	nLine++;
				   	continue;
				}
				
				m_kItems.Add(item.id, item);
				textLine = reader.ReadLine();
				nLine++;
			}
			
			reader.Close();
			reader.Dispose();
		}
		catch (Exception e)
		{
			// Any exception stops parsing: rows already added stay in m_kItems, and later rows are
			// never read.
			Debug.LogError("CSVCardAdvanceLevel load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVCardAdvanceLevel row:{0} col:{1} ",nLine,nColumn));
			reader.Close();
			reader.Dispose();
		}
		finally
		{
            // Runs after both the normal and the exception path, so a second InitCSV would meet a
            // null _asset.
            Resources.UnloadAsset(_asset);
            _asset = null;
		}
	}
	#endregion
	
	#region Access
	/// <summary>
	/// Every accessor follows this pattern: false with 0 for an unknown id, otherwise true with the
	/// field. GetId returns the key it was given, so it only reports whether the id exists.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.id;
		return true;
	}
	public bool GetQuality(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nQuality;
		return true;
	}
	public bool GetCardLevel(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nCardLevel;
		return true;
	}
	public bool GetStage(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nStage;
		return true;
	}
	public bool GetFinalLevel(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nFinalLevel;
		return true;
	}
	public bool GetFinalAdvLevel(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nFinalAdvLevel;
		return true;
	}
	public bool GetJade(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nJade;
		return true;
	}
	public bool GetCardSoul(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nCardSoul;
		return true;
	}
	#endregion
}
