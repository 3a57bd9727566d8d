/*
 * Loads a three-column table from a TextAsset into a dictionary of Item records keyed by the first
 * column's integer, then serves lookups by that key. The static _asset and IsLoaded must be set
 * before the first Instance() call, which creates the only object and, through its constructor,
 * runs InitCSV once. InitCSV gets text through AESEncryptor or, failing that, an XOR pass over the
 * asset text, skips three leading lines, fills m_kItems row by row, and unloads the asset. Each
 * getter calls GetItem and returns false with a zero value when the id is absent.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;


public class CSVResProductNpcConfig
{
	/// <summary>
	/// Not read within this class; exposed only as constants.
	/// </summary>
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVResProductNpcConfig";

	/// <summary>
	/// Created on the first Instance() call and never cleared here, so the rows are parsed at most
	/// once.
	/// </summary>
	private static CSVResProductNpcConfig ms_kInstance = null;

	/// <summary>
	/// Read once by InitCSV and then unloaded and set to null in its finally block; it must already
	/// hold the table when Instance() first runs.
	/// </summary>
	public static TextAsset _asset = null;
	public static bool IsLoaded = false; //it should be set in CsvManager: PreloadAssets.
	
	//=========================================================
	// Data fields
	//=========================================================

	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

	/// <summary>
	/// One parsed row: id from file column 1, nLevelId from column 2 and nFactor from column 3;
	/// further columns are ignored.
	/// </summary>
	public class Item
	{
		public int id;
		/// <summary>
		/// Integer from column 2, parsed with Convert.ToInt32.
		/// </summary>
		public int nLevelId;
		/// <summary>
		/// Float from column 3, parsed with float.Parse.
		/// </summary>
		public float nFactor;
	}

    //=========================================================
    // Function
    //=========================================================

    private CSVResProductNpcConfig()
    {
        // Called while constructing, so a skipped load still yields a cached but empty instance,
        // and setting _asset afterwards has no effect.
        InitCSV();
    }

    /// <summary>
    /// No lock is taken; the first call performs the full parse.
    /// </summary>
    public static CSVResProductNpcConfig Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVResProductNpcConfig();
		}
		
		return ms_kInstance;
	}

	/// <summary>
	/// Returns null for an unknown id, and for every id when loading returned early or stopped at a
	/// bad row.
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
        // These early returns sit before the try block, so _asset is left loaded on these paths.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVResProductNpcConfig");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
        }
        // 核改下线，有明文/加密文件
        string DecryptedString;
        // AES is tried first on the raw bytes; only a failed TryDecrypt sends the asset's text
        // through the XOR loop.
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

                // XOR with 255 changes only the low eight bits of each char and is its own
                // inverse, e.g. '0' (48) becomes 207 and 207 becomes 48; 0 and 255 are skipped so
                // they do not swap.
                chars[i] = (char)(chars[i] ^ 255);
            }
            DecryptedString = new string(chars);
        }
        // 核改下线，有明文/加密文件

        byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(DecryptedString);
        // UTF-8 bytes of the decoded text feed a StreamReader that splits it into lines.
        MemoryStream stream = new MemoryStream(byteArray);

        StreamReader reader = null;
        int nRow = 4;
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
            // Every data row is compared against this width taken from the third line.
            int numOfCol = tokens.Length;            
            
            line = reader.ReadLine();

            while ((line != null))
            {
                tokens = CSVReader.SplitCsvLine(line);
                // A width mismatch is only logged; parsing still goes column by column and skips
                // the row where a column is missing.
                if (tokens.Length != numOfCol)
                {
                    Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVResProductNpcConfig: {1} != {2}", nRow, tokens.Length, numOfCol));
                }
                
                Item data = new Item();
				
                nCloum = 1;
                if (0 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 1 in Line {0} CSVResProductNpcConfig", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
										// If there are no tokens, the check above logs and
										// skips the row.
										data.id = System.Convert.ToInt32(tokens[0]);
					
                nCloum = 2;
                if (1 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 2 in Line {0} CSVResProductNpcConfig", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
										// A non-integer or out-of-range value throws, which ends
										// the loop; rows added before it stay in the dictionary.
										data.nLevelId = System.Convert.ToInt32(tokens[1]);
					
                nCloum = 3;
                if (2 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 3 in Line {0} CSVResProductNpcConfig", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
										// float.Parse uses the invariant culture's decimal
										// separator.
										data.nFactor = float.Parse(tokens[2], System.Globalization.CultureInfo.InvariantCulture);
					

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(data.id))
                {
                    Debug.LogError(String.Format("The id {0} is duplicated in CSVResProductNpcConfig, line {1}", data.id, nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
                // Only rows with all three columns and an unused id are added.
                m_kItems.Add(data.id, data);

                line = reader.ReadLine();
                nRow++;
            }

            reader.Close();
            reader.Dispose();
        }
        catch (Exception ex)
        {
            Debug.LogError("CSVResProductNpcConfig load failed");
            Debug.LogError(ex.Message);
            Debug.LogError(string.Format("Error in CSVResProductNpcConfig row:{0} col:{1} ", nRow, nCloum));
            reader.Close();
            reader.Dispose();
        }
        finally
        {
            // Runs on success and on failure: the asset is released and _asset cleared.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }

		/// <summary>
		/// On success nValue is csvid itself, since rows are keyed by id; in effect an existence
		/// test.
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
		/// nValue is 0 on a miss, so check the bool to tell a missing row from a stored 0.
		/// </summary>
		public bool GetLevelId(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nLevelId;
		return true;
	}
		/// <summary>
		/// Returns the float parsed from column 3, or 0 with false when no row has that id.
		/// </summary>
		public bool GetFactor(int csvid, out float fValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			fValue = 0;
			return false;
		}
		
		fValue = kData.nFactor;
		return true;
	}
	

	
}
