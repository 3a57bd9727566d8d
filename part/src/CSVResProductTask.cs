/*
 * Loads a 27-column table from a TextAsset into a dictionary of Item records keyed by the first
 * column's integer, and serves per-field lookups by that key. The static _asset and IsLoaded must
 * be set before the first Instance() call; the private constructor then runs InitCSV exactly once
 * for the cached instance. InitCSV obtains text through AESEncryptor or an XOR pass, skips three
 * leading lines, and parses each row strictly in column order, skipping the row at the first
 * missing column and stopping the whole load on a bad number. Every getter funnels through GetItem
 * and signals a missing id with false.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;


/// <summary>
/// Instances are created only through Instance(); the constructor is private.
/// </summary>
public class CSVResProductTask
{
	public const string UAB_NAME = "CSV";
	/// <summary>
	/// Not read within this class; exposed only as constants.
	/// </summary>
	public const string ASSET_NAME = "CSVResProductTask";

	/// <summary>
	/// Set on the first Instance() call and never cleared here, so the table is parsed at most
	/// once.
	/// </summary>
	private static CSVResProductTask ms_kInstance = null;

	/// <summary>
	/// Must hold the table when Instance() is first called; InitCSV's finally block unloads it and
	/// sets it to null.
	/// </summary>
	public static TextAsset _asset = null;
	public static bool IsLoaded = false; //it should be set in CsvManager: PreloadAssets.
	
	//=========================================================
	// Data fields
	//=========================================================

	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

	/// <summary>
	/// One parsed row whose fields follow file column order: id, strTitle, five integers, nCond1 to
	/// nCond20, then strDesc, for 27 columns in all.
	/// </summary>
	public class Item
	{
		public int id;
		/// <summary>
		/// Text of column 2 with surrounding whitespace trimmed; it is never converted to a number.
		/// </summary>
		public string strTitle;
		/// <summary>
		/// Columns 3 to 6 hold nQuality, nLowPower, nHighPower and nLastTime, each read with
		/// Convert.ToInt32.
		/// </summary>
		public int nQuality;
		public int nLowPower;
		public int nHighPower;
		public int nLastTime;
		/// <summary>
		/// nCondK is read from tokens[K + 5], i.e. file column K + 6: nCond1 is column 7 and
		/// nCond20 is column 26.
		/// </summary>
		public int nCond1;
		public int nCond2;
		public int nCond3;
		public int nCond4;
		public int nCond5;
		public int nCond6;
		public int nCond7;
		public int nCond8;
		public int nCond9;
		public int nCond10;
		public int nCond11;
		public int nCond12;
		public int nCond13;
		public int nCond14;
		public int nCond15;
		public int nCond16;
		public int nCond17;
		public int nCond18;
		public int nCond19;
		public int nCond20;
		/// <summary>
		/// Column 27, the last one; a row must reach it to be added at all.
		/// </summary>
		public string strDesc;
	}

    //=========================================================
    // Function
    //=========================================================

    private CSVResProductTask()
    {
        // Runs during construction, so an early return from InitCSV leaves an empty instance that
        // stays cached.
        InitCSV();
    }

    public static CSVResProductTask Instance()
	{
		// No lock is taken; whichever call comes first performs the full parse.
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVResProductTask();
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
        // Both checks return before the try block, so on these paths the finally block does not
        // run and _asset stays loaded.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVResProductTask");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
        }
        // 核改下线，有明文/加密文件
        string DecryptedString;
        // AES is tried first on the raw bytes; the asset's text goes through the XOR loop only
        // when TryDecrypt reports failure.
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

                // XOR with 255 flips the low eight bits of each char, e.g. 'a' (97) becomes 158
                // and 158 becomes 97; 0 and 255 are skipped so that they do not swap with each
                // other.
                chars[i] = (char)(chars[i] ^ 255);
            }
            DecryptedString = new string(chars);
        }
        // 核改下线，有明文/加密文件

        byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(DecryptedString);
        // UTF-8 bytes of the decoded text back the StreamReader that splits it into lines.
        MemoryStream stream = new MemoryStream(byteArray);

        StreamReader reader = null;
        int nRow = 4;
        // 1-based column being read, reported by the catch block together with nRow.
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
            // Width expected of each data row, taken from the third line.
            int numOfCol = tokens.Length;            
            
            line = reader.ReadLine();

            while ((line != null))
            {
                tokens = CSVReader.SplitCsvLine(line);
                // This only logs. A short row is skipped at the first missing index.
                if (tokens.Length != numOfCol)
                {
                    Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVResProductTask: {1} != {2}", nRow, tokens.Length, numOfCol));
                }
                
                Item data = new Item();
				
                nCloum = 1;
                if (0 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 1 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
										// A non-integer or out-of-range id throws, which ends the
										// whole loop; rows read before it remain.
										data.id = System.Convert.ToInt32(tokens[0]);
					
                nCloum = 2;
                if (1 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 2 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
										// Trim strips leading and trailing whitespace, so " Rest "
										// is stored as "Rest".
										data.strTitle = tokens[1].Trim();
					
                nCloum = 3;
                if (2 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 3 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                // Columns 3 to 26 all go through Convert.ToInt32; an empty token
				                // throws FormatException and stops the entire load, not just this
				                // row.
				                data.nQuality = System.Convert.ToInt32(tokens[2]);
                					
                nCloum = 4;
                if (3 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 4 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nLowPower = System.Convert.ToInt32(tokens[3]);
                					
                nCloum = 5;
                if (4 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 5 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nHighPower = System.Convert.ToInt32(tokens[4]);
                					
                nCloum = 6;
                if (5 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 6 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                // Column 6; this is the last field before the twenty nCond values.
				                data.nLastTime = System.Convert.ToInt32(tokens[5]);
                					
                nCloum = 7;
                if (6 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 7 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                // First of the twenty condition values, token index 6.
				                data.nCond1 = System.Convert.ToInt32(tokens[6]);
                					
                nCloum = 8;
                if (7 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 8 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nCond2 = System.Convert.ToInt32(tokens[7]);
                					
                nCloum = 9;
                if (8 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 9 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nCond3 = System.Convert.ToInt32(tokens[8]);
                					
                nCloum = 10;
                if (9 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 10 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nCond4 = System.Convert.ToInt32(tokens[9]);
                					
                nCloum = 11;
                if (10 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 11 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nCond5 = System.Convert.ToInt32(tokens[10]);
                					
                nCloum = 12;
                if (11 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 12 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nCond6 = System.Convert.ToInt32(tokens[11]);
                					
                nCloum = 13;
                if (12 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 13 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nCond7 = System.Convert.ToInt32(tokens[12]);
                					
                nCloum = 14;
                if (13 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 14 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nCond8 = System.Convert.ToInt32(tokens[13]);
                					
                nCloum = 15;
                if (14 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 15 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nCond9 = System.Convert.ToInt32(tokens[14]);
                					
                nCloum = 16;
                if (15 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 16 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                // Token index 15, the midpoint of the nCond run.
				                data.nCond10 = System.Convert.ToInt32(tokens[15]);
                					
                nCloum = 17;
                if (16 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 17 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nCond11 = System.Convert.ToInt32(tokens[16]);
                					
                nCloum = 18;
                if (17 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 18 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nCond12 = System.Convert.ToInt32(tokens[17]);
                					
                nCloum = 19;
                if (18 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 19 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nCond13 = System.Convert.ToInt32(tokens[18]);
                					
                nCloum = 20;
                if (19 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 20 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nCond14 = System.Convert.ToInt32(tokens[19]);
                					
                nCloum = 21;
                if (20 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 21 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nCond15 = System.Convert.ToInt32(tokens[20]);
                					
                nCloum = 22;
                if (21 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 22 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nCond16 = System.Convert.ToInt32(tokens[21]);
                					
                nCloum = 23;
                if (22 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 23 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nCond17 = System.Convert.ToInt32(tokens[22]);
                					
                nCloum = 24;
                if (23 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 24 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nCond18 = System.Convert.ToInt32(tokens[23]);
                					
                nCloum = 25;
                if (24 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 25 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                data.nCond19 = System.Convert.ToInt32(tokens[24]);
                					
                nCloum = 26;
                if (25 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 26 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
				                // Token index 25, which ends the integer run.
				                data.nCond20 = System.Convert.ToInt32(tokens[25]);
                					
                nCloum = 27;
                if (26 >= tokens.Length){
                    Debug.LogError(String.Format("Column is less than 27 in Line {0} CSVResProductTask", nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
										// This is the last expected column. A row with 26 tokens
										// passes every integer read and is then skipped.
										data.strDesc = tokens[26].Trim();
					

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(data.id))
                {
                    Debug.LogError(String.Format("The id {0} is duplicated in CSVResProductTask, line {1}", data.id, nRow));
                    line = reader.ReadLine();
                    nRow++;
                    continue;
                }
                // Reached only by rows that passed every column check and carry an id not seen
                // before.
                m_kItems.Add(data.id, data);

                line = reader.ReadLine();
                nRow++;
            }

            reader.Close();
            reader.Dispose();
        }
        catch (Exception ex)
        {
            Debug.LogError("CSVResProductTask load failed");
            Debug.LogError(ex.Message);
            Debug.LogError(string.Format("Error in CSVResProductTask row:{0} col:{1} ", nRow, nCloum));
            reader.Close();
            reader.Dispose();
        }
        finally
        {
            // Runs after success or failure: the asset is released and _asset cleared, so it
            // cannot be parsed again.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }

		/// <summary>
		/// On success nValue equals csvid, because rows are keyed by id; in effect an existence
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
	/// On a miss strValue is string.Empty, so only the bool distinguishes a missing row from an
	/// empty stored title.
	/// </summary>
	public bool GetTitle(int csvid, out string strValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			strValue = string.Empty;
			return false;
		}
		
		strValue = kData.strTitle;
		return true;
	}
	/// <summary>
	/// Column 3 value; 0 with false when the id is absent.
	/// </summary>
	public bool GetQuality(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nQuality;
		return true;
	}
	/// <summary>
	/// Column 4 value; 0 with false when the id is absent.
	/// </summary>
	public bool GetLowPower(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nLowPower;
		return true;
	}
	/// <summary>
	/// Column 5 value; a miss gives 0 and false.
	/// </summary>
	public bool GetHighPower(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nHighPower;
		return true;
	}
	/// <summary>
	/// Column 6 value; a miss gives 0 and false.
	/// </summary>
	public bool GetLastTime(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nLastTime;
		return true;
	}
	/// <summary>
	/// Column 7 (tokens[6]); 0 with false on a miss, so check the bool before trusting a 0.
	/// </summary>
	public bool GetCond1(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond1;
		return true;
	}
	/// <summary>
	/// Column 8 (tokens[7]); 0 with false on a miss.
	/// </summary>
	public bool GetCond2(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond2;
		return true;
	}
	/// <summary>
	/// Column 9 (tokens[8]); 0 with false on a miss.
	/// </summary>
	public bool GetCond3(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond3;
		return true;
	}
	/// <summary>
	/// Column 10 (tokens[9]); 0 with false on a miss.
	/// </summary>
	public bool GetCond4(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond4;
		return true;
	}
	/// <summary>
	/// Column 11 (tokens[10]); 0 with false on a miss.
	/// </summary>
	public bool GetCond5(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond5;
		return true;
	}
	/// <summary>
	/// Column 12 (tokens[11]); 0 with false on a miss.
	/// </summary>
	public bool GetCond6(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond6;
		return true;
	}
	/// <summary>
	/// Column 13 (tokens[12]); 0 with false on a miss.
	/// </summary>
	public bool GetCond7(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond7;
		return true;
	}
	/// <summary>
	/// Column 14 (tokens[13]); 0 with false on a miss.
	/// </summary>
	public bool GetCond8(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond8;
		return true;
	}
	/// <summary>
	/// Column 15 (tokens[14]); 0 with false on a miss.
	/// </summary>
	public bool GetCond9(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond9;
		return true;
	}
	/// <summary>
	/// Column 16 (tokens[15]); 0 with false on a miss.
	/// </summary>
	public bool GetCond10(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond10;
		return true;
	}
	/// <summary>
	/// Column 17 (tokens[16]); 0 with false on a miss.
	/// </summary>
	public bool GetCond11(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond11;
		return true;
	}
	/// <summary>
	/// Column 18 (tokens[17]); 0 with false on a miss.
	/// </summary>
	public bool GetCond12(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond12;
		return true;
	}
	/// <summary>
	/// Column 19 (tokens[18]); 0 with false on a miss.
	/// </summary>
	public bool GetCond13(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond13;
		return true;
	}
	/// <summary>
	/// Column 20 (tokens[19]); 0 with false on a miss.
	/// </summary>
	public bool GetCond14(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond14;
		return true;
	}
	/// <summary>
	/// Column 21 (tokens[20]); 0 with false on a miss.
	/// </summary>
	public bool GetCond15(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond15;
		return true;
	}
	/// <summary>
	/// Column 22 (tokens[21]); 0 with false on a miss.
	/// </summary>
	public bool GetCond16(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond16;
		return true;
	}
	/// <summary>
	/// Column 23 (tokens[22]); 0 with false on a miss.
	/// </summary>
	public bool GetCond17(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond17;
		return true;
	}
	/// <summary>
	/// Column 24 (tokens[23]); 0 with false on a miss.
	/// </summary>
	public bool GetCond18(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond18;
		return true;
	}
	/// <summary>
	/// Column 25 (tokens[24]); 0 with false on a miss.
	/// </summary>
	public bool GetCond19(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond19;
		return true;
	}
	/// <summary>
	/// Column 26 (tokens[25]), the last integer column; 0 with false on a miss.
	/// </summary>
	public bool GetCond20(int csvid, out int nValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = kData.nCond20;
		return true;
	}
	/// <summary>
	/// Trimmed text of column 27; string.Empty with false when the id is absent.
	/// </summary>
	public bool GetDesc(int csvid, out string strValue)
	{
		Item kData = GetItem(csvid);
		if (kData == null)
		{
			strValue = string.Empty;
			return false;
		}
		
		strValue = kData.strDesc;
		return true;
	}
	

	
}
