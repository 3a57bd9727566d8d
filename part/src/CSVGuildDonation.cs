/*
 * Reads a table asset of rows, each holding an id and four integers (type, count, value, exp),
 * into a dictionary keyed by id. The table is built when Instance first creates the object. The
 * private constructor's InitCSV converts the asset to text, reads a header line to learn the
 * column count, then parses data rows until the text runs out. Each row is checked column by
 * column, and rows that are short or repeat an id are logged and left out. The accessor methods
 * then read single fields through GetItem.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;

public class CSVGuildDonation
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVGuildDonation";
    
    
	public class Item
	{
		public int id;
		public int nDonationType;
		public int nDonationCount;
		public int nDonationValue;
		public int nDonationExp;
	}
	
	public static CSVGuildDonation Instance()
	{
		if (ms_kInstance == null)
			ms_kInstance = new CSVGuildDonation();
		return ms_kInstance;
	}
    private static CSVGuildDonation ms_kInstance = null;

	private CSVGuildDonation()
	{
		InitCSV();
	}

	public Item GetItem(int nIndex)
	{
		Item itemOut;
		if (m_kItems.TryGetValue(nIndex, out itemOut))
			return itemOut;
		return null;
	}
	/// <summary>
	/// Filled only during InitCSV. It stays empty if the asset was missing or the first row failed
	/// to convert.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    /// <summary>
    /// Must be assigned before Instance is first called. It is set back to null after parsing.
    /// </summary>
    public static TextAsset _asset;

    public static bool IsLoaded = false;

	private void InitCSV()
	{

        if (_asset == null)
        {
            UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVGuildDonation");
            return;
        }

        // IsLoaded is only read here, so outside code has to set it to true before Instance is
        // first called.
        if (!IsLoaded)
        {
            UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }


		string outText = null;

		// TryDecrypt is tried first on the raw bytes. On failure, the text is taken from
		// _asset.text and each char other than 0 or 0xff is XORed with 0xff.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out outText))
		{
			char[] chArray1 = _asset.text.ToCharArray();
			for (int i = 0; i < chArray1.Length; i++)
			{
				if ((chArray1[i] == 0xff) || (chArray1[i] == 0))
				{
					continue;
				}
				chArray1[i] = (char)(chArray1[i] ^ 0xff);
			}
			outText = new string(chArray1);
		}

		byte[] buffer = Encoding.UTF8.GetBytes(outText);

		MemoryStream stream = new MemoryStream(buffer);


        StreamReader reader = null;
		int line = 4;
		int col = 0;
		try
		{
			reader = new StreamReader(stream, Encoding.UTF8);
			reader.ReadLine();
			reader.ReadLine();
			string strLine = reader.ReadLine();
			string[] strs = CSVReader.SplitCsvLine(strLine);
			// The third line is the header. Its field count becomes the width that every later row
			// is compared against.
			int columnLength = strs.Length;
			strLine = reader.ReadLine();
			while (strLine != null)
			{
				strs = CSVReader.SplitCsvLine(strLine);
				// A width mismatch is only logged, and parsing still goes on. A missing column
				// is logged and the row is skipped.
				if (strs.Length != columnLength)
				{
					UnityEngine.Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVGuildDonation: {1} != {2}", line, strs.Length, columnLength));
				}
				Item item = new Item();

				// col is updated before each conversion so that the catch block can report the
				// column, from 1 to 5, where a bad cell stopped the load.
				col = 1;
				if (0 >= strs.Length) 
				{
					UnityEngine.Debug.LogError(String.Format("Column is less than {0} in Line {1} CSVGuildDonation", 1, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
                item.id = System.Convert.ToInt32(strs[0]);

				col = 2;
				if (1 >= strs.Length) 
				{
					UnityEngine.Debug.LogError(String.Format("Column is less than {0} in Line {1} CSVGuildDonation", 2, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
                item.nDonationType = System.Convert.ToInt32(strs[1]);

				col = 3;
				if (2 >= strs.Length) 
				{
					UnityEngine.Debug.LogError(String.Format("Column is less than {0} in Line {1} CSVGuildDonation", 3, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
                item.nDonationCount = System.Convert.ToInt32(strs[2]);

				col = 4;
				if (3 >= strs.Length) 
				{
					UnityEngine.Debug.LogError(String.Format("Column is less than {0} in Line {1} CSVGuildDonation", 4, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
                item.nDonationValue = System.Convert.ToInt32(strs[3]);

				col = 5;
				if (4 >= strs.Length) 
				{
					UnityEngine.Debug.LogError(String.Format("Column is less than {0} in Line {1} CSVGuildDonation", 5, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
                // Only when all five fields convert does the row reach the duplicate check.
                item.nDonationExp = System.Convert.ToInt32(strs[4]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(item.id))
				{
					UnityEngine.Debug.LogError(String.Format("The id {0} is duplicated in CSVGuildDonation, line {1}", item.id, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
				m_kItems.Add(item.id, item);

				strLine = reader.ReadLine();
				line++;
			}
			reader.Close();
			reader.Dispose();
		}
		catch (Exception e)
		{
			// An exception from any row ends the whole load. Rows before it stay in the
			// dictionary, and rows after it are never read.
			UnityEngine.Debug.LogError("CSVGuildDonation load failed");
			UnityEngine.Debug.LogError(e.Message);
			UnityEngine.Debug.LogError(String.Format("Error in CSVGuildDonation row:{0} col:{1} ", line, col));
			reader.Close();
			reader.Dispose();
		}
        finally
        {
            // This unloads the asset even after a failed parse. A second InitCSV would stop at the
            // null check.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
		
	}
	
	/// <summary>
	/// A hit returns the key itself, since each Item is stored under its own id. On a miss, nValue
	/// is 0 and the result is false.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
	{
		Item pItem = GetItem(csvid);		
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
	    
		nValue = pItem.id;
		return true;
	}


	public bool GetDonationType(int csvid, out int nValue)
	{
		Item pItem = GetItem(csvid);		
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
	    
		nValue = pItem.nDonationType;
		return true;
	}


	public bool GetDonationCount(int csvid, out int nValue)
	{
		Item pItem = GetItem(csvid);		
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
	    
		nValue = pItem.nDonationCount;
		return true;
	}


	public bool GetDonationValue(int csvid, out int nValue)
	{
		Item pItem = GetItem(csvid);		
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
	    
		nValue = pItem.nDonationValue;
		return true;
	}


	public bool GetDonationExp(int csvid, out int nValue)
	{
		Item pItem = GetItem(csvid);		
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
	    
		nValue = pItem.nDonationExp;
		return true;
	}

}
