/*
 * Loads the event-display table from a TextAsset into a dictionary keyed by id, exposed through
 * one lazily created instance. _asset and IsLoaded must be set from outside before the first
 * Instance() call, because that call alone triggers InitCSV. InitCSV decrypts the asset or,
 * failing that, flips each char with XOR 0xFF, then reads a three-line header and maps 13 cells
 * per data line onto an Item. The Get* accessors report an unknown id through a false return and a
 * default out value.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class CSVEventShow
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVEventShow";

    /// <summary>
    /// Holds the single instance; it is only created inside Instance().
    /// </summary>
    private static CSVEventShow ms_kInstance = null;
	/// <summary>
	/// Set from outside before the first Instance() call; InitCSV unloads it and sets it to null
	/// once parsing has been attempted.
	/// </summary>
	public static TextAsset _asset;
	/// <summary>
	/// InitCSV refuses to parse while this is false; nothing here sets it.
	/// </summary>
	public static bool IsLoaded;
	
    /// <summary>
    /// One display row. Its 13 fields map to columns 1 to 13 in declaration order; fSoundDelay is
    /// the only float, and text cells are trimmed.
    /// </summary>
    public class Item
    {
        public int id;
        public int nType;
        public string strNpcName;
        public string strPicName;
        public int nEffectType;
        public string strEventIcon;
        public string strSoundPath;
        public float fSoundDelay;
        public string strDesc;
        public int nShowIDs;
        public string strOption1;
        public string strOption2;
        public string strOption3;
    }
	
    /// <summary>
    /// The only place InitCSV is called, so the table is built once, on first access.
    /// </summary>
    private CSVEventShow()
    {
        InitCSV();
    }

    /// <summary>
    /// Lazy creation without locking. An instance built while _asset was null stays cached with an
    /// empty table.
    /// </summary>
    public static CSVEventShow Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVEventShow();
        }
        return ms_kInstance;
    }
	/// <summary>
	/// Lookup shared by every accessor; an unknown id gives null.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item value;
		if (m_kItems.TryGetValue(nIndex, out value))
		{
			return value;
		}
		else
		{
			return null;
		}
	}
	
	/// <summary>
	/// Holds at most one row per id. It is public, so code outside can read or modify it directly.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	
    /// <summary>
    /// Accessors return false with 0, 0.0f or string.Empty for an absent id; a true result is
    /// needed to trust a zero value.
    /// </summary>
    public bool GetId(int csvid, out int nValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = _item.id;
        return true;
    }

    /// <summary>
    /// This overload takes arguments, so it stands beside object.GetType() rather than replacing
    /// it.
    /// </summary>
    public bool GetType(int csvid, out int nValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = _item.nType;
        return true;
    }

    public bool GetNpcName(int csvid, out string strValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = _item.strNpcName;
        return true;
    }

    public bool GetPicName(int csvid, out string strValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = _item.strPicName;
        return true;
    }

    public bool GetEffectType(int csvid, out int nValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = _item.nEffectType;
        return true;
    }

    public bool GetEventIcon(int csvid, out string strValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = _item.strEventIcon;
        return true;
    }

    public bool GetSoundPath(int csvid, out string strValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = _item.strSoundPath;
        return true;
    }

    public bool GetSoundDelay(int csvid, out float fValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            fValue = 0.0f;
            return false;
        }
        fValue = _item.fSoundDelay;
        return true;
    }

    public bool GetDesc(int csvid, out string strValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = _item.strDesc;
        return true;
    }

    public bool GetShowIDs(int csvid, out int nValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = _item.nShowIDs;
        return true;
    }

    public bool GetOption1(int csvid, out string strValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = _item.strOption1;
        return true;
    }

    public bool GetOption2(int csvid, out string strValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = _item.strOption2;
        return true;
    }

    public bool GetOption3(int csvid, out string strValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = _item.strOption3;
        return true;
    }

	
	/// <summary>
	/// Parses _asset into m_kItems; the first exception ends the load, and rows added before it are
	/// kept.
	/// </summary>
	private void InitCSV()
	{
		// Returning here skips the finally block, so _asset is neither unloaded nor cleared.
		if(_asset == null)
		{
		Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVEventShow");
		return;
		}
		if(IsLoaded == false)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
		
        string text;
        // Falls back to unmasking when decryption fails: each char except 0x00 and 0xFF is XORed
        // with 0xFF, for example 'a' (0x61) becomes 0x9E.
        if (AESEncryptor.TryDecrypt(_asset.bytes, out text) == false)
        {
	         {
	            char[] temp = _asset.text.ToCharArray();
	            for(int i = 0; i < temp.Length; ++i)
	            {
	                if(temp[i] == 0xFF || temp[i] == 0x0)
	                {
	                    continue;
	                }
	                temp[i] = (char)(temp[i] ^ 0xff);
	            }
	            text = new string(temp);
	        }
        }

        // Encodes the text back to bytes so a StreamReader can read it line by line.
        byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(text);
        MemoryStream stream = new MemoryStream(byteArray);
		
        StreamReader f = null;
        int iRowNum = 4;
        // The catch reports this value; 0 means no data cell had been reached yet.
        int iColumnNum = 0;
        try
        {
            f = new StreamReader(stream, System.Text.Encoding.UTF8);
            // Two header lines are discarded; the third only sets the expected cell count.
            f.ReadLine();
            f.ReadLine();
			string line = f.ReadLine();
			string[] vec = CSVReader.SplitCsvLine(line);
			int _vec_count = vec.Length;
            line = f.ReadLine();
            while(line != null)
            {
                vec = CSVReader.SplitCsvLine(line);
				
				// A mismatch is logged, but the row is still parsed; it is dropped only if it has
				// fewer than 13 cells.
				if(vec.Length != _vec_count)
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVEventShow: {1} != {2}", iRowNum, vec.Length, _vec_count));
                Item _item = new Item();
				
                iColumnNum = 1;
				// A short row is logged here and skipped.
				if(0 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 1 in Line {0} CSVEventShow",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                // Convert.ToInt32 throws on text that isn't an integer; the catch then ends the
                // whole load, not just this row.
                _item.id = System.Convert.ToInt32(vec[0]);
                iColumnNum = 2;
				if(1 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 2 in Line {0} CSVEventShow",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.nType = System.Convert.ToInt32(vec[1]);
                iColumnNum = 3;
				if(2 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 3 in Line {0} CSVEventShow",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.strNpcName = vec[2].Trim();
                iColumnNum = 4;
				if(3 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 4 in Line {0} CSVEventShow",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.strPicName = vec[3].Trim();
                iColumnNum = 5;
				if(4 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 5 in Line {0} CSVEventShow",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.nEffectType = System.Convert.ToInt32(vec[4]);
                iColumnNum = 6;
				if(5 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 6 in Line {0} CSVEventShow",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.strEventIcon = vec[5].Trim();
                iColumnNum = 7;
				if(6 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 7 in Line {0} CSVEventShow",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.strSoundPath = vec[6].Trim();
                iColumnNum = 8;
				if(7 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 8 in Line {0} CSVEventShow",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                // float.Parse uses the invariant culture, so the decimal separator in the cell must
                // be a point or the load stops here.
                _item.fSoundDelay = float.Parse(vec[7], System.Globalization.CultureInfo.InvariantCulture);
                iColumnNum = 9;
				if(8 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 9 in Line {0} CSVEventShow",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                // Reading resumes here when an earlier step fails; a row lacking any of its 13
                // cells is skipped by its own check.
                _item.strDesc = vec[8].Trim();
                iColumnNum = 10;
				if(9 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 10 in Line {0} CSVEventShow",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.nShowIDs = System.Convert.ToInt32(vec[9]);
                iColumnNum = 11;
				if(10 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 11 in Line {0} CSVEventShow",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.strOption1 = vec[10].Trim();
                iColumnNum = 12;
				if(11 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 12 in Line {0} CSVEventShow",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.strOption2 = vec[11].Trim();
                iColumnNum = 13;
				if(12 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 13 in Line {0} CSVEventShow",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                // Column 13 is the last one read; extra cells are ignored.
                _item.strOption3 = vec[12].Trim();
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(_item.id))
				{
					Debug.LogError(string.Format( "The id {0} is duplicated in CSVEventShow, line {1}",_item.id,iRowNum));
					line = f.ReadLine();
					++iRowNum;
					continue;
				}
				// Only rows that passed all 13 checks and conversions reach this point.
				m_kItems.Add(_item.id,_item);

                line = f.ReadLine();
                ++iRowNum;
            }

            // Closing the reader closes the MemoryStream as well.
            f.Close();
            f.Dispose();
        }
        catch(System.Exception ex)
        {
            // The row and column logged below locate the cell that threw.
            Debug.LogError("CSVEventShow load failed");
            Debug.LogError(ex.Message);
            Debug.LogError(string.Format("Error in CSVEventShow row:{0} col:{1} ", iRowNum, iColumnNum));
            f.Close();
            f.Dispose();
        }
        finally
		{
			// Runs after success or failure, so the asset is released exactly when a parse was
			// attempted.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}
}
