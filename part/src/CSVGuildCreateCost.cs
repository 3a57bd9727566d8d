/*
 * Turns a text asset into a dictionary of Item rows keyed by id, each with a cost type and a cost
 * count. The table is built once, when Instance first constructs the object. InitCSV needs the
 * static _asset and IsLoaded to be set beforehand, and it releases the asset when it finishes.
 * Callers then read fields through GetItem or the three bool-returning accessors, which report a
 * missing id as false with a value of 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;

public class CSVGuildCreateCost
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVGuildCreateCost";
    
    
	public class Item
	{
		public int id;
		public int nCostType;
		public int nCostCount;
	}
	
	/// <summary>
	/// Creates the object on first use, which triggers InitCSV. Later calls return the same object
	/// and never parse again.
	/// </summary>
	public static CSVGuildCreateCost Instance()
	{
		if (ms_kInstance == null)
			ms_kInstance = new CSVGuildCreateCost();
		return ms_kInstance;
	}
    private static CSVGuildCreateCost ms_kInstance = null;

	private CSVGuildCreateCost()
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
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    public static TextAsset _asset;

    public static bool IsLoaded = false;

	private void InitCSV()
	{

        if (_asset == null)
        {
            UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVGuildCreateCost");
            return;
        }

        // Returns here without unloading the asset, because this check comes before the
        // try/finally.
        if (!IsLoaded)
        {
            UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }


		string outText = null;

		// If TryDecrypt fails, the text is restored by XOR with 0xff, with 0 and 0xff skipped. The
		// result is then re-encoded as UTF-8 so that StreamReader can read it line by line.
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
			// The header width is the reference. A row of a different width is logged but still
			// parsed.
			int columnLength = strs.Length;
			strLine = reader.ReadLine();
			while (strLine != null)
			{
				strs = CSVReader.SplitCsvLine(strLine);
				if (strs.Length != columnLength)
				{
					UnityEngine.Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVGuildCreateCost: {1} != {2}", line, strs.Length, columnLength));
				}
				Item item = new Item();

				col = 1;
				// Each column is checked before it is read, so a short row is dropped whole and
				// never stored half-filled. For example, a row with two fields logs "less than 3"
				// and is skipped.
				if (0 >= strs.Length) 
				{
					UnityEngine.Debug.LogError(String.Format("Column is less than {0} in Line {1} CSVGuildCreateCost", 1, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
                item.id = System.Convert.ToInt32(strs[0]);

				col = 2;
				if (1 >= strs.Length) 
				{
					UnityEngine.Debug.LogError(String.Format("Column is less than {0} in Line {1} CSVGuildCreateCost", 2, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
                item.nCostType = System.Convert.ToInt32(strs[1]);

				col = 3;
				if (2 >= strs.Length) 
				{
					UnityEngine.Debug.LogError(String.Format("Column is less than {0} in Line {1} CSVGuildCreateCost", 3, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
                item.nCostCount = System.Convert.ToInt32(strs[2]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(item.id))
				{
					UnityEngine.Debug.LogError(String.Format("The id {0} is duplicated in CSVGuildCreateCost, line {1}", item.id, line));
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
			UnityEngine.Debug.LogError("CSVGuildCreateCost load failed");
			UnityEngine.Debug.LogError(e.Message);
			// col names the column that was being converted, from 1 to 3, which helps locate the
			// bad cell.
			UnityEngine.Debug.LogError(String.Format("Error in CSVGuildCreateCost row:{0} col:{1} ", line, col));
			reader.Close();
			reader.Dispose();
		}
        finally
        {
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
		
	}
	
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


	/// <summary>
	/// A missing id gives false and sets nValue to 0, so a stored 0 can be told apart only by the
	/// return value.
	/// </summary>
	public bool GetCostType(int csvid, out int nValue)
	{
		Item pItem = GetItem(csvid);		
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
	    
		nValue = pItem.nCostType;
		return true;
	}


	public bool GetCostCount(int csvid, out int nValue)
	{
		Item pItem = GetItem(csvid);		
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
	    
		nValue = pItem.nCostCount;
		return true;
	}

}
