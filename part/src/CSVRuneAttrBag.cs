/*
 * Builds a singleton lookup of rows with three integers and one float, keyed by the first integer,
 * on the first Instance() call. InitCSV requires _asset and IsLoaded to be set first. It turns the
 * asset into text through AESEncryptor.TryDecrypt or, failing that, by inverting the low byte of
 * each character other than 0 and 255. It discards two lines, reads the header for the expected
 * width, and converts each later line in column order. Short or repeated rows are logged and
 * skipped, an unparsable value ends the load, and the asset is always unloaded afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
public class CSVRuneAttrBag
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVRuneAttrBag";
    /// <summary>
    /// Each Item mirrors one data line: index 0 is id, 1 nEntry, 2 nItemID and 3 fChance.
    /// </summary>
    public class Item
    {
        public  int id;
        public  int nEntry;
        public  int nItemID;
        public  float fChance;

    };
/// <summary>
/// Keyed by id, so only one row per id is stored even if nEntry or nItemID repeat across rows.
/// </summary>
public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

/// <summary>
/// Cached after the first construction whatever InitCSV did, so a load that returned early is not
/// retried.
/// </summary>
static CSVRuneAttrBag ms_kInstance;
    static public TextAsset _asset = null;
	public static bool IsLoaded = false;

CSVRuneAttrBag()
    {
        InitCSV();
    }
static public CSVRuneAttrBag Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVRuneAttrBag();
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
		// The check runs before the try, so on this path _asset is neither parsed nor released.
		if (!IsLoaded) {
			Debug.LogError (" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}


        string info_text = null;
        bool isGood = AESEncryptor.TryDecrypt(_asset.bytes, out info_text);

        if(!isGood)
		{
			char[] contents = _asset.text.ToCharArray();
			for(int i = 0; i < contents.Length; i++)
			{
                // Chars equal to 0 or 255 are copied unchanged; any other char has its low 8 bits
                // inverted, for example 0x2E becomes 0xD1.
                if(contents[i] == 255 || contents[i] == 0) continue;
                contents[i] ^= (char)0xff;
			}
            
			info_text = new string(contents);
		}
  
		byte[] bytes = Encoding.UTF8.GetBytes(info_text) ;
		MemoryStream stream = new MemoryStream(bytes);

        StreamReader reader = null;

		// 4 is the line number of the first data line, after two discarded lines and the header.
		int row =4;
		int column = 0;
        
        try
        {
            reader = new StreamReader(stream, Encoding.UTF8);
            reader.ReadLine();
            reader.ReadLine();
            string line = reader.ReadLine();
            
            string[] columns = CSVReader.SplitCsvLine(line);
            // Used only to log rows whose width differs; rows with extra fields still load.
            int nColumnsNum = columns.Length;

            line = reader.ReadLine();
            while (line != null)
            {
                columns = CSVReader.SplitCsvLine(line);
                if (columns.Length != nColumnsNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVRuneAttrBag: {1} != {2}", row, columns.Length, nColumnsNum));
                }
                Item item = new Item();
				column = 1;
				// The check before each field drops a row at its first missing column; a
				// three-field row logs "less than 4" and is not added.
				if(0 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVRuneAttrBag", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				item.id = System.Convert.ToInt32(columns[0]);
				column = 2;
				if(1 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVRuneAttrBag", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				// nEntry and nItemID go through Convert.ToInt32, which throws on an empty field
				// and sends control to the catch.
				item.nEntry = System.Convert.ToInt32(columns[1]);
				column = 3;
				if(2 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVRuneAttrBag", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				item.nItemID = System.Convert.ToInt32(columns[2]);
				column = 4;
				if(3 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVRuneAttrBag", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				// float.Parse uses the invariant culture, so on a locale that uses a comma
				// decimal separator a value like 0.5 still reads as 0.5.
				item.fChance = float.Parse(columns[3], System.Globalization.CultureInfo.InvariantCulture);
                
				// Ids must be unique per row; a repeat is logged and skipped, keeping the first.
				if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVRuneAttrBag, line {1}", item.id, row));
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                // Only rows that passed every column check and had a new id reach this point.
                m_kItems.Add(item.id, item);

                line = reader.ReadLine();
                row++;
            }
            reader.Close();
            reader.Dispose();
            
        }
        catch (System.Exception e)
        {
            Debug.LogError("CSVRuneAttrBag load failed");
            Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in {0} row:{1} col:{2} ", ASSET_NAME, row, column));
            reader.Close();
            reader.Dispose();
        }
		finally
		{
            // Frees the TextAsset whether parsing finished or threw, and nulls _asset so the table
            // cannot be parsed twice.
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
public bool GetEntry(int csvid , out int nValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nEntry;
        return true;
    }
public bool GetItemID(int csvid , out int nValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nItemID;
        return true;
    }
/// <summary>
/// A missing id gives 0 and false, so a stored chance of 0 can only be told apart by the return
/// value.
/// </summary>
public bool GetChance(int csvid , out float fValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            fValue = 0;
            return false;
        }
        fValue = item.fChance;
        return true;
    }
}
