/*
 * Builds a lookup of Item rows, each an id and a cost, keyed by id from a text asset. Outside code
 * sets the static _asset and IsLoaded before the first Instance call. The private constructor then
 * runs InitCSV, which turns the asset into text, skips two lines, reads a header to fix the
 * expected width and parses each later line. The Get accessors read the finished dictionary
 * through GetItem.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;

public class CSVGuildBuy
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVGuildBuy";
    
    
	public class Item
	{
		public int id;
		public int nCost;
	}
	
	/// <summary>
	/// Creates the single instance on first use. If _asset was still null then, the cached instance
	/// keeps an empty table and every lookup returns false.
	/// </summary>
	public static CSVGuildBuy Instance()
	{
		if (ms_kInstance == null)
			ms_kInstance = new CSVGuildBuy();
		return ms_kInstance;
	}
    private static CSVGuildBuy ms_kInstance = null;

	private CSVGuildBuy()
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

    /// <summary>
    /// Outside code assigns this before Instance is first called. The finally block in InitCSV
    /// unloads it and sets it back to null.
    /// </summary>
    public static TextAsset _asset;

    public static bool IsLoaded = false;

	private void InitCSV()
	{

        if (_asset == null)
        {
            UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVGuildBuy");
            return;
        }

        if (!IsLoaded)
        {
            UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }


		string outText = null;

		// When TryDecrypt returns false, each char of the asset text is XORed with 0xff, except 0
		// and 0xff themselves. For example, 0x31 becomes 0xCE.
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
		// Starts at 4 because three lines are read before the first data row. It is used only in
		// log messages.
		int line = 4;
		int col = 0;
		try
		{
			reader = new StreamReader(stream, Encoding.UTF8);
			reader.ReadLine();
			reader.ReadLine();
			string strLine = reader.ReadLine();
			string[] strs = CSVReader.SplitCsvLine(strLine);
			int columnLength = strs.Length;
			strLine = reader.ReadLine();
			while (strLine != null)
			{
				strs = CSVReader.SplitCsvLine(strLine);
				if (strs.Length != columnLength)
				{
					UnityEngine.Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVGuildBuy: {1} != {2}", line, strs.Length, columnLength));
				}
				Item item = new Item();

				col = 1;
				if (0 >= strs.Length) 
				{
					UnityEngine.Debug.LogError(String.Format("Column is less than {0} in Line {1} CSVGuildBuy", 1, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
                item.id = System.Convert.ToInt32(strs[0]);

				col = 2;
				if (1 >= strs.Length) 
				{
					UnityEngine.Debug.LogError(String.Format("Column is less than {0} in Line {1} CSVGuildBuy", 2, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
                // Convert.ToInt32 throws on an empty or non-numeric cell, which sends control to
                // the catch block and ends the load. Rows already added stay in m_kItems.
                item.nCost = System.Convert.ToInt32(strs[1]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(item.id))
				{
					UnityEngine.Debug.LogError(String.Format("The id {0} is duplicated in CSVGuildBuy, line {1}", item.id, line));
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
			UnityEngine.Debug.LogError("CSVGuildBuy load failed");
			UnityEngine.Debug.LogError(e.Message);
			UnityEngine.Debug.LogError(String.Format("Error in CSVGuildBuy row:{0} col:{1} ", line, col));
			reader.Close();
			reader.Dispose();
		}
        finally
        {
            // This runs after both success and failure, so the asset is gone once parsing has
            // begun. The early returns above happen before the try, so they leave _asset set.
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
	    
		// Each item is stored under its own id, so a hit always returns csvid itself. This makes
		// the method an existence test.
		nValue = pItem.id;
		return true;
	}


	public bool GetCost(int csvid, out int nValue)
	{
		Item pItem = GetItem(csvid);		
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
	    
		nValue = pItem.nCost;
		return true;
	}

}
