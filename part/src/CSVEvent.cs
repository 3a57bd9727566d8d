/*
 * Loads the event table from a TextAsset into a dictionary keyed by the first column, and serves
 * it through one lazily created instance. Outside code must assign _asset and set IsLoaded before
 * the first Instance() call, because the private constructor runs InitCSV only then and nothing
 * reloads the table later. InitCSV decrypts or unmasks the asset text, uses the third line's cell
 * count as the expected width, and turns every later line into an Item. Each Get* accessor goes
 * through GetItem and reports a missing id by returning false.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class CSVEvent
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVEvent";

    /// <summary>
    /// Cached singleton; it stays null until the first Instance() call.
    /// </summary>
    private static CSVEvent ms_kInstance = null;
	/// <summary>
	/// Source asset, assigned from outside before the first Instance() call; once parsing has been
	/// attempted, the finally block in InitCSV unloads it and sets it back to null.
	/// </summary>
	public static TextAsset _asset;
	/// <summary>
	/// Must be true for InitCSV to parse; this class only reads it and never sets it.
	/// </summary>
	public static bool IsLoaded;
	
    /// <summary>
    /// One data row. Its 16 fields are filled in column order, from id in column 1 to nQuickFlag in
    /// column 16; text cells are trimmed and numeric cells go through Convert.ToInt32.
    /// </summary>
    public class Item
    {
        public int id;
        public string name;
        public string strStartTime;
        public string strEndTime;
        public int nChapterID;
        public int nPreEvent;
        public int nPostEvent;
        public string strPostEvents;
        public int nProbability;
        public int nSuccessShowID;
        public int nFailShowID;
        public int nRewardID;
        public string strResourceReward;
        public string desc;
        public string strSimpleDesc;
        public int nQuickFlag;
    }
	
    /// <summary>
    /// Parsing happens here, so the table is filled as a side effect of the first Instance() call.
    /// </summary>
    private CSVEvent()
    {
        InitCSV();
    }

    /// <summary>
    /// Creates the instance without locking. If _asset was null at that moment, the empty instance
    /// is still cached and every later call returns it unchanged.
    /// </summary>
    public static CSVEvent Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVEvent();
        }
        return ms_kInstance;
    }
	/// <summary>
	/// Returns the stored row for an id, or null when the id was never loaded; every accessor below
	/// is built on this lookup.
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
	/// Rows keyed by id. It is public, so callers can read or change it directly, and it holds at
	/// most one row per id.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	
    /// <summary>
    /// Each accessor follows one pattern: an absent id gives false with a default out value (0 or
    /// string.Empty), so only the return value tells a missing row from a stored zero.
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

    public bool GetName(int csvid, out string strValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = _item.name;
        return true;
    }

    public bool GetStartTime(int csvid, out string strValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = _item.strStartTime;
        return true;
    }

    public bool GetEndTime(int csvid, out string strValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = _item.strEndTime;
        return true;
    }

    public bool GetChapterID(int csvid, out int nValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = _item.nChapterID;
        return true;
    }

    public bool GetPreEvent(int csvid, out int nValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = _item.nPreEvent;
        return true;
    }

    public bool GetPostEvent(int csvid, out int nValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = _item.nPostEvent;
        return true;
    }

    public bool GetPostEvents(int csvid, out string strValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = _item.strPostEvents;
        return true;
    }

    public bool GetProbability(int csvid, out int nValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = _item.nProbability;
        return true;
    }

    public bool GetSuccessShowID(int csvid, out int nValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = _item.nSuccessShowID;
        return true;
    }

    public bool GetFailShowID(int csvid, out int nValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = _item.nFailShowID;
        return true;
    }

    public bool GetRewardID(int csvid, out int nValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = _item.nRewardID;
        return true;
    }

    public bool GetResourceReward(int csvid, out string strValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = _item.strResourceReward;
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
        strValue = _item.desc;
        return true;
    }

    public bool GetSimpleDesc(int csvid, out string strValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = _item.strSimpleDesc;
        return true;
    }

    public bool GetQuickFlag(int csvid, out int nValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = _item.nQuickFlag;
        return true;
    }

	
	/// <summary>
	/// Fills m_kItems from _asset. Any exception ends the parse, keeps the rows already added, and
	/// logs the row and column where it happened.
	/// </summary>
	private void InitCSV()
	{
		// Both guards return before the try, so the finally block is skipped and _asset is left as
		// it is.
		if(_asset == null)
		{
		Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVEvent");
		return;
		}
		if(IsLoaded == false)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
		
        string text;
        // Uses the decrypted text when TryDecrypt succeeds. Otherwise the asset text is unmasked
        // by XORing each char with 0xFF; for example 'A' (0x41) becomes 0xBE, and the same step
        // applied again gives 0x41 back.
        if (AESEncryptor.TryDecrypt(_asset.bytes, out text) == false)
        {
	         {
	            char[] temp = _asset.text.ToCharArray();
	            for(int i = 0; i < temp.Length; ++i)
	            {
	                // Leaving 0x00 and 0xFF untouched stops one from being turned into the other.
	                if(temp[i] == 0xFF || temp[i] == 0x0)
	                {
	                    continue;
	                }
	                temp[i] = (char)(temp[i] ^ 0xff);
	            }
	            text = new string(temp);
	        }
        }

        // The text is encoded back to UTF-8 bytes so that a StreamReader can split it into lines.
        byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(text);
        MemoryStream stream = new MemoryStream(byteArray);
		
        StreamReader f = null;
        int iRowNum = 4;
        // 0 means the failure came before any data cell was read, for example while reading the
        // header lines.
        int iColumnNum = 0;
        try
        {
            f = new StreamReader(stream, System.Text.Encoding.UTF8);
            // The first two lines are discarded; the third is split only to learn how many columns
            // to expect.
            f.ReadLine();
            f.ReadLine();
			string line = f.ReadLine();
			string[] vec = CSVReader.SplitCsvLine(line);
			int _vec_count = vec.Length;
            line = f.ReadLine();
            // Every path through the body reads the next line and increments iRowNum before
            // looping, which keeps the counter in step with the file.
            while(line != null)
            {
                vec = CSVReader.SplitCsvLine(line);
				
				// A width mismatch is only logged. The row is still parsed, and the checks below
				// skip it only when it has fewer than 16 cells.
				if(vec.Length != _vec_count)
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVEvent: {1} != {2}", iRowNum, vec.Length, _vec_count));
                Item _item = new Item();
				
                // Holds the 1-based column being parsed, so the catch block can report where a
                // conversion error happened.
                iColumnNum = 1;
				// A missing column is logged and the row is skipped.
				if(0 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 1 in Line {0} CSVEvent",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                // Convert.ToInt32 throws on non-numeric or out-of-range text. The exception leaves
                // the loop, so the whole load stops at the catch, not just this row.
                _item.id = System.Convert.ToInt32(vec[0]);
                iColumnNum = 2;
				if(1 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 2 in Line {0} CSVEvent",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.name = vec[1].Trim();
                iColumnNum = 3;
				if(2 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 3 in Line {0} CSVEvent",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.strStartTime = vec[2].Trim();
                iColumnNum = 4;
				if(3 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 4 in Line {0} CSVEvent",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.strEndTime = vec[3].Trim();
                iColumnNum = 5;
				if(4 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 5 in Line {0} CSVEvent",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.nChapterID = System.Convert.ToInt32(vec[4]);
                iColumnNum = 6;
				if(5 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 6 in Line {0} CSVEvent",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.nPreEvent = System.Convert.ToInt32(vec[5]);
                iColumnNum = 7;
				if(6 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 7 in Line {0} CSVEvent",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.nPostEvent = System.Convert.ToInt32(vec[6]);
                iColumnNum = 8;
				if(7 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 8 in Line {0} CSVEvent",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.strPostEvents = vec[7].Trim();
                iColumnNum = 9;
				if(8 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 9 in Line {0} CSVEvent",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.nProbability = System.Convert.ToInt32(vec[8]);
                iColumnNum = 10;
				if(9 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 10 in Line {0} CSVEvent",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.nSuccessShowID = System.Convert.ToInt32(vec[9]);
                iColumnNum = 11;
				if(10 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 11 in Line {0} CSVEvent",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.nFailShowID = System.Convert.ToInt32(vec[10]);
                iColumnNum = 12;
				if(11 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 12 in Line {0} CSVEvent",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.nRewardID = System.Convert.ToInt32(vec[11]);
                iColumnNum = 13;
				if(12 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 13 in Line {0} CSVEvent",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.strResourceReward = vec[12].Trim();
                iColumnNum = 14;
				if(13 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 14 in Line {0} CSVEvent",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.desc = vec[13].Trim();
                iColumnNum = 15;
				if(14 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 15 in Line {0} CSVEvent",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.strSimpleDesc = vec[14].Trim();
                iColumnNum = 16;
				if(15 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 16 in Line {0} CSVEvent",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                // Column 16 is the last one read, so cells beyond it are ignored.
                _item.nQuickFlag = System.Convert.ToInt32(vec[15]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(_item.id))
				{
					Debug.LogError(string.Format( "The id {0} is duplicated in CSVEvent, line {1}",_item.id,iRowNum));
					line = f.ReadLine();
					++iRowNum;
					continue;
				}
				// Only rows with all 16 cells present and converted reach this point, so every
				// stored Item is fully filled.
				m_kItems.Add(_item.id,_item);

                line = f.ReadLine();
                ++iRowNum;
            }

            // Closing the reader also closes the MemoryStream underneath it.
            f.Close();
            f.Dispose();
        }
        catch(System.Exception ex)
        {
            // Rows parsed before the failure remain in m_kItems; the rest of the file is never
            // read.
            Debug.LogError("CSVEvent load failed");
            Debug.LogError(ex.Message);
            Debug.LogError(string.Format("Error in CSVEvent row:{0} col:{1} ", iRowNum, iColumnNum));
            f.Close();
            f.Dispose();
        }
        finally
		{
			// Runs after success and failure alike, so the asset is released once a parse has been
			// attempted and a second parse would find _asset null.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}
}
