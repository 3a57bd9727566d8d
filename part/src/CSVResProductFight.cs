/*
 * Loads a two-column table from a TextAsset into a dictionary of Item records keyed by the integer
 * in the first column, and answers lookups by that key. A caller sets the static _asset and
 * IsLoaded before the first Instance() call; Instance() then builds the single object, whose
 * constructor runs InitCSV once. InitCSV turns the asset into text, either through AESEncryptor or
 * through an XOR pass, skips three leading lines, parses each remaining line into an Item, and
 * then releases the asset. The Get methods go through GetItem and report a missing id through
 * their bool result.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;


public class CSVResProductFight
{
	/// <summary>
	/// Not read within this class; exposed only as constants.
	/// </summary>
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVResProductFight";

	/// <summary>
	/// Set on the first Instance() call and never cleared here, so the table is parsed at most
	/// once.
	/// </summary>
	private static CSVResProductFight ms_kInstance = null;

	/// <summary>
	/// Must be non-null when Instance() is first called; InitCSV's finally block unloads it and
	/// sets it back to null.
	/// </summary>
	public static TextAsset _asset = null;
	public static bool IsLoaded = false; //it should be set in CsvManager: PreloadAssets.
	
	//=========================================================
	// Data fields
	//=========================================================

	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

	/// <summary>
	/// One parsed row: id from file column 1 and fParam from column 2; any further columns are
	/// ignored.
	/// </summary>
	public class Item
	{
		public int id;
		public float fParam;
	}

    //=========================================================
    // Function
    //=========================================================

    private CSVResProductFight()
    {
        // Runs during construction, so a load that returns early still leaves an empty instance
        // that stays cached; later changes to _asset or IsLoaded do not reload it.
        InitCSV();
    }

    public static CSVResProductFight Instance()
	{
		// No lock is taken; whichever call comes first pays for the whole parse.
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVResProductFight();
		}
		
		return ms_kInstance;
	}

	/// <summary>
	/// Returns null when no row with that id was added, which includes every id when loading
	/// returned early or stopped at a bad row.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item kData;
		if (m_kItems.TryGetValue(nIndex, out kData))
		{
			return kData;
		}		
		
		return null;
	}

    void InitCSV()
    {
        // Both checks return before the try block, so on these paths the finally block does not
        // run and _asset is not unloaded.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVResProductFight");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
        }
        // 核改下线，有明文/加密文件
        string DecryptedString;
        // TryDecrypt is tried first on the raw bytes; the asset's text is treated as the XOR form
        // only when it reports failure.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out DecryptedString))
        {
            char[] chars = _asset.text.ToCharArray();

            // manually decrypt the data
            for (int i = 0; i < chars.Length; i++)
            {
                //leave 0 and 255 as they are
                if (chars[i] == 255 || chars[i] == 0)
                {
                    continue;
                }

                // XOR with 255 flips only the low eight bits of each char, e.g. 'A' (65) becomes
                // 190 and 190 becomes 65 again; 0 and 255 are skipped because XOR would swap them
                // with each other.
                chars[i] = (char)(chars[i] ^ 255);
            }
            DecryptedString = new string(chars);
        }
        // 核改下线，有明文/加密文件

        byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(DecryptedString);
        // The decoded string is re-encoded as UTF-8 so that StreamReader can split it into lines.
        MemoryStream stream = new MemoryStream(byteArray);

        StreamReader reader = null;
        int nRow = 4;
        // 1-based column being read, kept so that the catch block can name it.
        int nCloum = 0;

        try
        {
            reader = new StreamReader(stream, System.Text.Encoding.UTF8);

            //first two lines are header lines, just ignore them
            reader.ReadLine();
            reader.ReadLine();
                        
            //third line sets the column count, print an error if a row differs
            string line;
            line = reader.ReadLine();            
            string[] tokens = CSVReader.SplitCsvLine(line);
            // The token count of the third line is the expected width for every data row.
            int numOfCol = tokens.Length;            
            
            line = reader.ReadLine();

            while ((line != null))
            {
                tokens = CSVReader.SplitCsvLine(line);
                // Only logs; the row is still parsed, so extra columns are ignored and a short row
                // is skipped at its first missing column.
                if (tokens.Length != numOfCol)
                {
                    Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVResProductFight: {1} != {2}", nRow, tokens.Length, numOfCol));
                }
                
                Item data = new Item();
				
                nCloum = 1;
                if (0 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 1 in Line {0} CSVResProductFight", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
										// Convert.ToInt32 throws on text that is not an integer or
										// is out of Int32 range; the exception ends the loop, so
										// later rows are not loaded while earlier ones remain.
										data.id = System.Convert.ToInt32(tokens[0]);
					
                nCloum = 2;
                if (1 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 2 in Line {0} CSVResProductFight", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
										// float.Parse uses the invariant culture. The error log
										// names this row and column 2 if parsing fails.
										data.fParam = float.Parse(tokens[1], System.Globalization.CultureInfo.InvariantCulture);
					

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(data.id))
                {
                    Debug.LogError(String.Format("The id {0} is duplicated in CSVResProductFight, line {1}", data.id, nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
                m_kItems.Add(data.id, data);

                line = reader.ReadLine();
                nRow++;
            }

            reader.Close();
            reader.Dispose();
        }
        catch (Exception ex)
        {
            // Names where parsing stopped; e.g. a bad fParam on the sixth file line gives row:6
            // col:2.
            Debug.LogError("CSVResProductFight load failed");
            Debug.LogError(ex.Message);
            Debug.LogError(string.Format("Error in CSVResProductFight row:{0} col:{1} ", nRow, nCloum));
            reader.Close();
            reader.Dispose();
        }
        finally
        {
            // Runs after both success and failure: the asset is released and _asset cleared, so it
            // cannot be parsed a second time.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }

		/// <summary>
		/// On success nValue equals csvid, because ids are the dictionary keys, so this only tests
		/// whether the row exists.
		/// </summary>
		public bool GetId(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.id;
		return true;
	}
	/// <summary>
	/// On a miss fValue is 0, so the bool, not the value, tells a missing row from a stored 0.
	/// </summary>
	public bool GetParam(int csvid, out float fValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			fValue = 0;
			return false;
		}
		
		fValue = kData.fParam;
		return true;
	}
	

	
}
