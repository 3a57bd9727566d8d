/*
 * Loads a table of integer rows into a lazily created singleton dictionary keyed by id, from a
 * TextAsset that a loader must put in _asset and flag with IsLoaded before the first Instance()
 * call. The private constructor runs InitCSV once. It gets the text from AESEncryptor.TryDecrypt
 * or, if that fails, by XOR-ing each character with 0xff. It then skips two lines, takes the third
 * as the header that fixes the expected field count, and parses every later line into an Item. The
 * asset is then unloaded and _asset cleared, and the Get methods only read m_kItems.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
public class CSVRobotChange
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVRobotChange";
    public class Item
    {
        public  int id;
        public  int nCost;
        public  int nSoul;
        public  int nBlood;

    };
/// <summary>
/// Holds rows keyed by their first CSV field. It is public, so outside code can read or change it
/// after loading.
/// </summary>
public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

/// <summary>
/// Assigned on the first Instance() call even when InitCSV returns early, so a missing asset leaves
/// an empty table that is never reloaded.
/// </summary>
static CSVRobotChange ms_kInstance;
    /// <summary>
    /// Must be set before the first Instance() call; InitCSV clears it once parsing ends, whether
    /// or not parsing succeeded.
    /// </summary>
    static public TextAsset _asset = null;
	public static bool IsLoaded = false;

CSVRobotChange()
    {
        InitCSV();
    }
static public CSVRobotChange Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVRobotChange();
        }
        return ms_kInstance;
    }
/// <summary>
/// Gives null rather than a default Item for an unknown id; the Get wrappers below turn that into
/// false.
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
        // A null asset is logged and the table is left empty.
        if (_asset == null) {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain " + ASSET_NAME);
            return;
        }
		// Both early returns happen before the try block, so the finally never runs and _asset is
		// not unloaded on these paths.
		if (!IsLoaded) {
			Debug.LogError (" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}


        string info_text = null;
        // On success info_text already holds the whole table; on failure it is rebuilt below from
        // the asset's raw text.
        bool isGood = AESEncryptor.TryDecrypt(_asset.bytes, out info_text);

        if(!isGood)
		{
			char[] contents = _asset.text.ToCharArray();
			for(int i = 0; i < contents.Length; i++)
			{
                // Only the low byte is flipped, so 0x41 becomes 0xBE and a char such as 0x0141
                // becomes 0x01BE; chars equal to 0 or 255 are copied unchanged.
                if(contents[i] == 255 || contents[i] == 0) continue;
                contents[i] ^= (char)0xff;
			}
            
			info_text = new string(contents);
		}
  
		// The text is turned back into UTF-8 bytes only so a StreamReader can hand it out line by
		// line.
		byte[] bytes = Encoding.UTF8.GetBytes(info_text) ;
		MemoryStream stream = new MemoryStream(bytes);

        StreamReader reader = null;

		int row =4;
		// Set to the 1-based field about to be converted, so the catch block can say which field
		// failed.
		int column = 0;
        
        try
        {
            reader = new StreamReader(stream, Encoding.UTF8);
            reader.ReadLine();
            reader.ReadLine();
            string line = reader.ReadLine();
            
            string[] columns = CSVReader.SplitCsvLine(line);
            // The header's field count is the width every data row is compared against.
            int nColumnsNum = columns.Length;

            line = reader.ReadLine();
            while (line != null)
            {
                columns = CSVReader.SplitCsvLine(line);
                // A mismatch only logs; the row is still parsed, and a short row is skipped below.
                if (columns.Length != nColumnsNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVRobotChange: {1} != {2}", row, columns.Length, nColumnsNum));
                }
                Item item = new Item();
				column = 1;
				// These checks log and skip a short row.
				if(0 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVRobotChange", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				// Convert.ToInt32 throws on an empty or non-numeric field, which ends the whole
				// load in the catch; rows added before that point stay in m_kItems.
				item.id = System.Convert.ToInt32(columns[0]);
				column = 2;
				if(1 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVRobotChange", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				item.nCost = System.Convert.ToInt32(columns[1]);
				column = 3;
				if(2 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVRobotChange", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				item.nSoul = System.Convert.ToInt32(columns[2]);
				column = 4;
				if(3 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVRobotChange", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				item.nBlood = System.Convert.ToInt32(columns[3]);
                
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVRobotChange, line {1}", item.id, row));
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                m_kItems.Add(item.id, item);

                line = reader.ReadLine();
                row++;
            }
            reader.Close();
            reader.Dispose();
            
        }
        catch (System.Exception e)
        {
            Debug.LogError("CSVRobotChange load failed");
            Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in {0} row:{1} col:{2} ", ASSET_NAME, row, column));
            reader.Close();
            reader.Dispose();
        }
		finally
		{
            // Runs after success or failure alike; because _asset becomes null, any later InitCSV
            // call would only log and return.
            Resources.UnloadAsset(_asset);
	        _asset = null;
		}
        
    }

/// <summary>
/// Returns the key that was passed in, because rows are stored under their own id; out gets 0 when
/// the id is absent.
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
/// <summary>
/// Like the other getters, a missing id gives false and 0, so a caller cannot tell a missing row
/// from a stored 0 without the return value.
/// </summary>
public bool GetCost(int csvid , out int nValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nCost;
        return true;
    }
public bool GetSoul(int csvid , out int nValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nSoul;
        return true;
    }
public bool GetBlood(int csvid , out int nValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nBlood;
        return true;
    }
}
