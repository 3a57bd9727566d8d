/*
 * Loads a two-field table, an integer id and a trimmed name, into a singleton dictionary the first
 * time Instance() runs. InitCSV needs _asset assigned and IsLoaded true. It gets the text through
 * AESEncryptor.TryDecrypt or a XOR-with-0xff fallback, drops two leading lines and takes the
 * header's width, then parses each later line, logging and skipping short or repeated rows.
 * Afterwards the asset is unloaded and _asset nulled, and all lookups go through GetItem.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
public class CSVRobotInfo
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVRobotInfo";
    public class Item
    {
        public  int id;
        public  string sName;

    };
/// <summary>
/// Keyed by the parsed id; a row only reaches it after both of its fields were read.
/// </summary>
public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

/// <summary>
/// Created once and kept even if loading bailed out, so Instance() never retries a failed load.
/// </summary>
static CSVRobotInfo ms_kInstance;
    static public TextAsset _asset = null;
	public static bool IsLoaded = false;

CSVRobotInfo()
    {
        InitCSV();
    }
static public CSVRobotInfo Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVRobotInfo();
        }
        return ms_kInstance;
    }
/// <summary>
/// Dictionary lookup that returns null for an id that was never added.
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
        // These guards return before the try block, which leaves _asset loaded and the table
        // empty.
        if (_asset == null) {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain " + ASSET_NAME);
            return;
        }
		if (!IsLoaded) {
			Debug.LogError (" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}


        string info_text = null;
        bool isGood = AESEncryptor.TryDecrypt(_asset.bytes, out info_text);

        // Fallback: every char except 0 and 255 has its low byte inverted, for example 0x30
        // becomes 0xCF.
        if(!isGood)
		{
			char[] contents = _asset.text.ToCharArray();
			for(int i = 0; i < contents.Length; i++)
			{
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
            
            // The number of fields in the header line becomes the expected width for the mismatch
            // log.
            string[] columns = CSVReader.SplitCsvLine(line);
            int nColumnsNum = columns.Length;

            line = reader.ReadLine();
            while (line != null)
            {
                columns = CSVReader.SplitCsvLine(line);
                // Only logs; a row shorter than two fields is skipped.
                if (columns.Length != nColumnsNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVRobotInfo: {1} != {2}", row, columns.Length, nColumnsNum));
                }
                Item item = new Item();
				column = 1;
				if(0 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVRobotInfo", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				// A non-numeric id throws, and the catch stops the load with this row and all
				// later ones unread.
				item.id = System.Convert.ToInt32(columns[0]);
				column = 2;
				if(1 >= columns.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVRobotInfo", row));
					line = reader.ReadLine();
					row++;
					continue;
				}
				// The name is kept as text with surrounding whitespace removed; an empty field
				// gives an empty name rather than an error.
				item.sName = columns[1].Trim();
                
				// A repeat id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVRobotInfo, line {1}", item.id, row));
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
            Debug.LogError("CSVRobotInfo load failed");
            Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in {0} row:{1} col:{2} ", ASSET_NAME, row, column));
            reader.Close();
            reader.Dispose();
        }
		finally
		{
            // Frees the TextAsset whether parsing finished or threw; the parsed rows live on only
            // in m_kItems.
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
/// On a miss, strValue is string.Empty rather than null, so callers can use it without a null check
/// but must test the return value.
/// </summary>
public bool GetName(int csvid , out string strValue)
    {
        Item item = GetItem(csvid);
        if (null == item)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.sName;
        return true;
    }
}
