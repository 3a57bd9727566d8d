/*
 * Loads rows of id, level, member count, exp and tech level from a text asset into a dictionary
 * keyed by id. Outside code provides _asset and sets IsLoaded. The first Instance call then
 * constructs the object, and its constructor parses everything once. Parsing converts the asset to
 * text, reads two preamble lines and a header, then converts each row column by column. It skips
 * rows that are short or reuse an id, and it stops at the first cell that will not convert. The
 * accessors return false and 0 for ids that are not in the table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;

public class CSVGuildLevel
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVGuildLevel";
    
    
	public class Item
	{
		public int id;
		public int nLevel;
		public int nMemCount;
		public int nExp;
		public int nTechLevel;
	}
	
	/// <summary>
	/// Parsing happens inside this call the first time. The result, empty or full, is cached for
	/// all later calls.
	/// </summary>
	public static CSVGuildLevel Instance()
	{
		if (ms_kInstance == null)
			ms_kInstance = new CSVGuildLevel();
		return ms_kInstance;
	}
    private static CSVGuildLevel ms_kInstance = null;

	private CSVGuildLevel()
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
	/// Keyed by the first column. Later rows with the same id are dropped, so the earliest row in
	/// the text wins.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    public static TextAsset _asset;

    public static bool IsLoaded = false;

	private void InitCSV()
	{

        // The early returns here and below happen before the try, so no log of row or col appears
        // and the asset is not unloaded.
        if (_asset == null)
        {
            UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVGuildLevel");
            return;
        }

        if (!IsLoaded)
        {
            UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }


		string outText = null;

		// When TryDecrypt fails, the text is restored by XORing each char with 0xff, skipping 0
		// and 0xff. The result is then encoded to UTF-8 for the reader.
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
			// The header's field count is the reference width for the mismatch log below.
			int columnLength = strs.Length;
			strLine = reader.ReadLine();
			while (strLine != null)
			{
				strs = CSVReader.SplitCsvLine(strLine);
				// A mismatch is only logged. A short row is skipped at its first missing column.
				if (strs.Length != columnLength)
				{
					UnityEngine.Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVGuildLevel: {1} != {2}", line, strs.Length, columnLength));
				}
				Item item = new Item();

				// col follows the column being converted, from 1 to 5, so the catch message can
				// name the failing cell.
				col = 1;
				if (0 >= strs.Length) 
				{
					UnityEngine.Debug.LogError(String.Format("Column is less than {0} in Line {1} CSVGuildLevel", 1, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
                item.id = System.Convert.ToInt32(strs[0]);

				col = 2;
				if (1 >= strs.Length) 
				{
					UnityEngine.Debug.LogError(String.Format("Column is less than {0} in Line {1} CSVGuildLevel", 2, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
                item.nLevel = System.Convert.ToInt32(strs[1]);

				col = 3;
				if (2 >= strs.Length) 
				{
					UnityEngine.Debug.LogError(String.Format("Column is less than {0} in Line {1} CSVGuildLevel", 3, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
                item.nMemCount = System.Convert.ToInt32(strs[2]);

				col = 4;
				if (3 >= strs.Length) 
				{
					UnityEngine.Debug.LogError(String.Format("Column is less than {0} in Line {1} CSVGuildLevel", 4, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
                // A field such as "abc" or one above int.MaxValue makes Convert.ToInt32 throw.
                // Control goes to the catch, and later rows are never read.
                item.nExp = System.Convert.ToInt32(strs[3]);

				col = 5;
				if (4 >= strs.Length) 
				{
					UnityEngine.Debug.LogError(String.Format("Column is less than {0} in Line {1} CSVGuildLevel", 5, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
                item.nTechLevel = System.Convert.ToInt32(strs[4]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(item.id))
				{
					UnityEngine.Debug.LogError(String.Format("The id {0} is duplicated in CSVGuildLevel, line {1}", item.id, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
				// Reached only when all five columns converted and the id is new.
				m_kItems.Add(item.id, item);

				strLine = reader.ReadLine();
				line++;
			}
			reader.Close();
			reader.Dispose();
		}
		catch (Exception e)
		{
			// The dictionary keeps every row added before the failure, so a partial table is still
			// served.
			UnityEngine.Debug.LogError("CSVGuildLevel load failed");
			UnityEngine.Debug.LogError(e.Message);
			UnityEngine.Debug.LogError(String.Format("Error in CSVGuildLevel row:{0} col:{1} ", line, col));
			reader.Close();
			reader.Dispose();
		}
        finally
        {
            // This clears _asset whether parsing succeeded or threw, so the data cannot be parsed
            // again.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
		
	}
	
	/// <summary>
	/// Returns csvid itself on a hit, because items are stored under their own id.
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


	public bool GetLevel(int csvid, out int nValue)
	{
		Item pItem = GetItem(csvid);		
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
	    
		nValue = pItem.nLevel;
		return true;
	}


	public bool GetMemCount(int csvid, out int nValue)
	{
		Item pItem = GetItem(csvid);		
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
	    
		nValue = pItem.nMemCount;
		return true;
	}


	public bool GetExp(int csvid, out int nValue)
	{
		Item pItem = GetItem(csvid);		
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
	    
		nValue = pItem.nExp;
		return true;
	}


	/// <summary>
	/// Like the other accessors, it reports a missing id as false with nValue set to 0.
	/// </summary>
	public bool GetTechLevel(int csvid, out int nValue)
	{
		Item pItem = GetItem(csvid);		
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
	    
		nValue = pItem.nTechLevel;
		return true;
	}

}
