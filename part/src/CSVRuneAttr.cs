/*
 * Loads a six-field table with an integer id and type, three trimmed text fields and an integer
 * flag field into a singleton dictionary keyed by id. Instance() builds it once, and the
 * constructor's InitCSV needs _asset and IsLoaded prepared beforehand. Text comes from
 * AESEncryptor.TryDecrypt or a XOR-with-0xff fallback. The first two lines are discarded and the
 * header's width is recorded, then every data line is parsed by column position, skipping short or
 * repeated rows with a log. The asset is released once parsing ends, and the Get wrappers read the
 * stored Items.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
public class CSVRuneAttr
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVRuneAttr";
    /// <summary>
    /// strStart, strMax and strAdd stay text: they are only trimmed, so any content, including an
    /// empty value, loads without error.
    /// </summary>
    public class Item
    {
        public  int id;
        public  int nType;
        public  string strStart;
        public  string strMax;
        public  string strAdd;
        public  int nPassive;

    };
/// <summary>
/// Public and keyed by id, holding only rows whose six fields were all read.
/// </summary>
public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

/// <summary>
/// The single instance is cached even after a failed or skipped load, so later calls see the same
/// contents.
/// </summary>
static CSVRuneAttr ms_kInstance;
    static public TextAsset _asset = null;
	public static bool IsLoaded = false;

CSVRuneAttr()
    {
        InitCSV();
    }
static public CSVRuneAttr Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVRuneAttr();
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
        return null;
    }

    void  InitCSV()
    {
        if (_asset == null) {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain " + ASSET_NAME);
            return;
        }
		// An early return here leaves the table empty and does not unload the asset, since the
		// finally below is never reached.
		if (!IsLoaded) {
			Debug.LogError (" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}


        string info_text = null;
        // info_text is replaced by the fallback text whenever this returns false.
        bool isGood = AESEncryptor.TryDecrypt(_asset.bytes, out info_text);

        if(!isGood)
		{
			char[] contents = _asset.text.ToCharArray();
			for(int i = 0; i < contents.Length; i++)
			{
                // Every char except 0 and 255 has its low byte inverted; for example 0x7A becomes
                // 0x85.
                if(contents[i] == 255 || contents[i] == 0) continue;
                contents[i] ^= (char)0xff;
			}
            
			info_text = new string(contents);
		}
  
		byte[] bytes = Encoding.UTF8.GetBytes(info_text) ;
		MemoryStream stream = new MemoryStream(bytes);

        StreamReader reader = null;

		int row =4;
		int column = 0;
        
        try
        {
            reader = new StreamReader(stream, Encoding.UTF8);
            reader.ReadLine();
            reader.ReadLine();
            string line = reader.ReadLine();
            
            string[] columns = CSVReader.SplitCsvLine(line);
            // The header's field count is only compared and logged; it never rejects a row.
            int nColumnsNum = columns.Length;

            line = reader.ReadLine();
            while (line != null)
            {
                columns = CSVReader.SplitCsvLine(line);
                if (columns.Length != nColumnsNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVRuneAttr: {1} != {2}", row, columns.Length, nColumnsNum));
                }
                Item item = new Item();
				column = 1;
				if(0 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVRuneAttr", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				// An id that is not an integer throws out of the loop, so no later rows are
				// loaded.
				item.id = System.Convert.ToInt32(columns[0]);
				column = 2;
				if(1 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVRuneAttr", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				item.nType = System.Convert.ToInt32(columns[1]);
				column = 3;
				if(2 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVRuneAttr", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				// Trim removes surrounding whitespace, so a field " 1.5 " is stored as "1.5"; the
				// value is not checked to be numeric.
				item.strStart = columns[2].Trim();
				column = 4;
				if(3 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVRuneAttr", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				item.strMax = columns[3].Trim();
				column = 5;
				if(4 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVRuneAttr", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				item.strAdd = columns[4].Trim();
				column = 6;
				if(5 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVRuneAttr", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				// Of the six fields only id, nType and this one can throw; a bad value here is
				// reported as col 6.
				item.nPassive = System.Convert.ToInt32(columns[5]);
                
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVRuneAttr, line {1}", item.id, row));
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                // Reached only after every field was read and the id was new.
                m_kItems.Add(item.id, item);

                line = reader.ReadLine();
                row++;
            }
            reader.Close();
            reader.Dispose();
            
        }
        catch (System.Exception e)
        {
            Debug.LogError("CSVRuneAttr load failed");
            Debug.LogError(e.Message);
			// column names the field being converted when the exception hit, and row its line.
			Debug.LogError(string.Format("Error in {0} row:{1} col:{2} ", ASSET_NAME, row, column));
            reader.Close();
            reader.Dispose();
        }
		finally
		{
            // Unloading happens after success and failure alike, and _asset is nulled so the asset
            // cannot be parsed again.
            Resources.UnloadAsset(_asset);
	        _asset = null;
		}
        
    }

public bool GetId(int csvid , out int nValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            nValue = 0;
            return false;
        }
        nValue = item.id;
        return true;
    }
/// <summary>
/// Overloads object.GetType by signature; calling GetType() with no arguments still returns the
/// runtime type.
/// </summary>
public bool GetType(int csvid , out int nValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nType;
        return true;
    }
/// <summary>
/// A missing id gives string.Empty and false; a present row with an empty field gives string.Empty
/// and true.
/// </summary>
public bool GetStart(int csvid , out string strValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strStart;
        return true;
    }
public bool GetMax(int csvid , out string strValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strMax;
        return true;
    }
public bool GetAdd(int csvid , out string strValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strAdd;
        return true;
    }
/// <summary>
/// Returns the sixth column as parsed, 0 and false when the id is unknown.
/// </summary>
public bool GetPassive(int csvid , out int nValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nPassive;
        return true;
    }
}
