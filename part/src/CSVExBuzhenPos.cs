/*
 * Loads a five-column integer table from a TextAsset into a dictionary keyed by id and exposes it
 * through one lazily created instance. _asset and IsLoaded must be prepared before the first
 * Instance() call, which alone runs InitCSV. InitCSV decrypts or XOR-unmasks the text, skips a
 * three-line header, and converts each data line into an Item of grid values. The accessors return
 * false with 0 when an id is absent.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class CSVExBuzhenPos
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVExBuzhenPos";

    /// <summary>
    /// Built on the first Instance() call and reused afterwards.
    /// </summary>
    private static CSVExBuzhenPos ms_kInstance = null;
	/// <summary>
	/// Assigned before the first Instance() call; unloaded and set to null once InitCSV has
	/// attempted a parse.
	/// </summary>
	public static TextAsset _asset;
	/// <summary>
	/// InitCSV does nothing while this is false.
	/// </summary>
	public static bool IsLoaded;
	
    /// <summary>
    /// One row: id and four grid values from columns 1 to 5, each converted with Convert.ToInt32.
    /// </summary>
    public class Item
    {
        public int id;
        public int nGridLeft;
        public int nGridRight;
        public int nGridForward;
        public int nGridBack;
    }
	
    private CSVExBuzhenPos()
    {
        InitCSV();
    }

    /// <summary>
    /// No locking; if _asset was null on the first call, the cached instance keeps an empty table.
    /// </summary>
    public static CSVExBuzhenPos Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVExBuzhenPos();
        }
        return ms_kInstance;
    }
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
	/// One row per id, public and writable by callers.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	
    /// <summary>
    /// An absent id gives false and 0, so a stored 0 is only trustworthy when true is returned.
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

    public bool GetGridLeft(int csvid, out int nValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = _item.nGridLeft;
        return true;
    }

    public bool GetGridRight(int csvid, out int nValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = _item.nGridRight;
        return true;
    }

    public bool GetGridForward(int csvid, out int nValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = _item.nGridForward;
        return true;
    }

    public bool GetGridBack(int csvid, out int nValue)
    {
        Item _item = GetItem(csvid);
        if (_item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = _item.nGridBack;
        return true;
    }

	
	/// <summary>
	/// An exception stops the parse; rows added before it stay in m_kItems.
	/// </summary>
	private void InitCSV()
	{
		if(_asset == null)
		{
		Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVExBuzhenPos");
		return;
		}
		if(IsLoaded == false)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
		
        string text;
        // When TryDecrypt fails, every char except 0x00 and 0xFF is XORed with 0xFF, for example
        // '5' (0x35) becomes 0xCA.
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

        byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(text);
        MemoryStream stream = new MemoryStream(byteArray);
		
        StreamReader f = null;
        int iRowNum = 4;
        int iColumnNum = 0;
        try
        {
            f = new StreamReader(stream, System.Text.Encoding.UTF8);
            // Two lines are discarded; the third gives the expected cell count.
            f.ReadLine();
            f.ReadLine();
			string line = f.ReadLine();
			string[] vec = CSVReader.SplitCsvLine(line);
			int _vec_count = vec.Length;
            line = f.ReadLine();
            while(line != null)
            {
                vec = CSVReader.SplitCsvLine(line);
				
				// Only logged; a row is skipped only when it has fewer than 5 cells.
				if(vec.Length != _vec_count)
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVExBuzhenPos: {1} != {2}", iRowNum, vec.Length, _vec_count));
                Item _item = new Item();
				
                iColumnNum = 1;
				// A missing column is logged and the row is skipped.
				if(0 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 1 in Line {0} CSVExBuzhenPos",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                // Non-numeric or overflowing text throws here and ends the whole load at the
                // catch.
                _item.id = System.Convert.ToInt32(vec[0]);
                iColumnNum = 2;
				if(1 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 2 in Line {0} CSVExBuzhenPos",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.nGridLeft = System.Convert.ToInt32(vec[1]);
                iColumnNum = 3;
				if(2 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 3 in Line {0} CSVExBuzhenPos",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.nGridRight = System.Convert.ToInt32(vec[2]);
                iColumnNum = 4;
				if(3 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 4 in Line {0} CSVExBuzhenPos",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.nGridForward = System.Convert.ToInt32(vec[3]);
                iColumnNum = 5;
				if(4 >= vec.Length)
				{
				Debug.LogError(string.Format( "Column is less than 5 in Line {0} CSVExBuzhenPos",iRowNum));
				line = f.ReadLine();
				++iRowNum;
				continue;
				}
                _item.nGridBack = System.Convert.ToInt32(vec[4]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(_item.id))
				{
					Debug.LogError(string.Format( "The id {0} is duplicated in CSVExBuzhenPos, line {1}",_item.id,iRowNum));
					line = f.ReadLine();
					++iRowNum;
					continue;
				}
				// Only rows with all 5 values converted are stored.
				m_kItems.Add(_item.id,_item);

                line = f.ReadLine();
                ++iRowNum;
            }

            f.Close();
            f.Dispose();
        }
        catch(System.Exception ex)
        {
            Debug.LogError("CSVExBuzhenPos load failed");
            Debug.LogError(ex.Message);
            Debug.LogError(string.Format("Error in CSVExBuzhenPos row:{0} col:{1} ", iRowNum, iColumnNum));
            f.Close();
            f.Dispose();
        }
        finally
		{
			// Runs after success or failure alike, releasing the asset once a parse was attempted.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}
}
