/*
 * Fills a singleton dictionary with rows of eight integer fields each, keyed by the first. On the
 * first Instance() call the constructor runs InitCSV, which needs _asset and IsLoaded set first.
 * InitCSV gets the text from AESEncryptor.TryDecrypt, or by inverting the low byte of every
 * character except 0 and 255. It skips two lines, reads the header to learn the expected field
 * count, and converts each data line field by field in a fixed order. Short rows and repeated ids
 * are logged and skipped. A conversion error aborts the rest of the load, and the asset is always
 * unloaded afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
public class CSVRune
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVRune";
    /// <summary>
    /// Fields are filled strictly by position: column index 0 is id, 1 is nSet, and so on through 7
    /// for nSecondAttrNum, so reordering the data's columns needs a matching change in InitCSV.
    /// </summary>
    public class Item
    {
        public  int id;
        public  int nSet;
        public  int nQuality;
        public  int nPos;
        public  int nMainAttrBag;
        public  int nSecondAttrBag;
        public  int nEnchantBag;
        public  int nSecondAttrNum;

    };
/// <summary>
/// Only fully parsed rows with a new id are added, so every stored Item has all eight fields read
/// from its line.
/// </summary>
public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

/// <summary>
/// Set even when InitCSV gives up early, which leaves a lasting empty table instead of a later
/// retry.
/// </summary>
static CSVRune ms_kInstance;
    /// <summary>
    /// Expected to be assigned before Instance() is first called; it is nulled in InitCSV's finally
    /// block.
    /// </summary>
    static public TextAsset _asset = null;
	public static bool IsLoaded = false;

CSVRune()
    {
        InitCSV();
    }
static public CSVRune Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVRune();
        }
        return ms_kInstance;
    }
/// <summary>
/// Returns the stored Item itself, so changes a caller makes to its fields are seen by every later
/// lookup.
/// </summary>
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
		// Returning here skips the try/finally below, so the asset is neither parsed nor unloaded.
		if (!IsLoaded) {
			Debug.LogError (" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}


        string info_text = null;
        // A false result falls through to the XOR path that reads _asset.text instead of the raw
        // bytes.
        bool isGood = AESEncryptor.TryDecrypt(_asset.bytes, out info_text);

        if(!isGood)
		{
			char[] contents = _asset.text.ToCharArray();
			for(int i = 0; i < contents.Length; i++)
			{
                // With ^= on a char only bits 0 to 7 change, so for example 0x05 becomes 0xFA and
                // 0x0105 becomes 0x01FA.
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
            // nColumnsNum is used only for the mismatch log; the per-field checks below decide
            // whether a row is kept.
            int nColumnsNum = columns.Length;

            line = reader.ReadLine();
            while (line != null)
            {
                columns = CSVReader.SplitCsvLine(line);
                if (columns.Length != nColumnsNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVRune: {1} != {2}", row, columns.Length, nColumnsNum));
                }
                Item item = new Item();
				column = 1;
				// Each check tests the index about to be read, so the row is dropped at the first
				// missing field. A row with only 6 fields parses id through nSecondAttrBag, then
				// fails the check for index 6, logs "less than 7" and adds nothing.
				if(0 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVRune", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				// Convert.ToInt32 accepts surrounding spaces but throws on an empty or non-numeric
				// field; the throw jumps to the catch with column still naming this field.
				item.id = System.Convert.ToInt32(columns[0]);
				column = 2;
				if(1 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVRune", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				item.nSet = System.Convert.ToInt32(columns[1]);
				column = 3;
				if(2 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVRune", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				item.nQuality = System.Convert.ToInt32(columns[2]);
				column = 4;
				if(3 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVRune", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				item.nPos = System.Convert.ToInt32(columns[3]);
				column = 5;
				if(4 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVRune", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				item.nMainAttrBag = System.Convert.ToInt32(columns[4]);
				column = 6;
				if(5 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVRune", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				item.nSecondAttrBag = System.Convert.ToInt32(columns[5]);
				column = 7;
				if(6 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVRune", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				item.nEnchantBag = System.Convert.ToInt32(columns[6]);
				column = 8;
				if(7 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVRune", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				// The last field is read from index 7; any extra fields are ignored apart from the
				// mismatch log above.
				item.nSecondAttrNum = System.Convert.ToInt32(columns[7]);
                
				// A repeated id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVRune, line {1}", item.id, row));
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                m_kItems.Add(item.id, item);

                // Reading the next line and advancing row together keeps row equal to the line
                // number reported in logs.
                line = reader.ReadLine();
                row++;
            }
            reader.Close();
            reader.Dispose();
            
        }
        catch (System.Exception e)
        {
            Debug.LogError("CSVRune load failed");
            Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in {0} row:{1} col:{2} ", ASSET_NAME, row, column));
            reader.Close();
            reader.Dispose();
        }
		finally
		{
            // Runs on every path through the try, so the TextAsset is released even after a parse
            // error.
            Resources.UnloadAsset(_asset);
	        _asset = null;
		}
        
    }

/// <summary>
/// When found, returns the same id that was passed in; otherwise out is 0 and the result is false.
/// </summary>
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
public bool GetSet(int csvid , out int nValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nSet;
        return true;
    }
public bool GetQuality(int csvid , out int nValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nQuality;
        return true;
    }
public bool GetPos(int csvid , out int nValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nPos;
        return true;
    }
/// <summary>
/// Returns the raw integer from the fifth column; nothing in this class checks it against any other
/// table.
/// </summary>
public bool GetMainAttrBag(int csvid , out int nValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nMainAttrBag;
        return true;
    }
public bool GetSecondAttrBag(int csvid , out int nValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nSecondAttrBag;
        return true;
    }
public bool GetEnchantBag(int csvid , out int nValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nEnchantBag;
        return true;
    }
public bool GetSecondAttrNum(int csvid , out int nValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nSecondAttrNum;
        return true;
    }
}
