/*
 * Parses a text asset into Item rows of id, member count and a third integer, stored in a
 * dictionary keyed by id. The single instance, created by Instance, parses in its constructor.
 * That step depends on the static _asset and IsLoaded being set first. After the two-line preamble
 * and a header line, each row is split, converted column by column and added unless its id already
 * exists. Lookups go through GetItem, and the accessors wrap it to return a bool plus the
 * requested field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;

public class CSVGuildJubaopenExtraReward
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVGuildJubaopenExtraReward";
    
    
	public class Item
	{
		public int id;
		public int nMemCount;
		public int nJunling;
	}
	
	public static CSVGuildJubaopenExtraReward Instance()
	{
		if (ms_kInstance == null)
			ms_kInstance = new CSVGuildJubaopenExtraReward();
		return ms_kInstance;
	}
    private static CSVGuildJubaopenExtraReward ms_kInstance = null;

	private CSVGuildJubaopenExtraReward()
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
	/// Holds only rows whose three columns all converted and whose id was new.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    public static TextAsset _asset;

    public static bool IsLoaded = false;

	private void InitCSV()
	{

        // If the asset was never assigned, the instance stays empty for its whole life, because
        // Instance caches it.
        if (_asset == null)
        {
            UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVGuildJubaopenExtraReward");
            return;
        }

        if (!IsLoaded)
        {
            UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }


		string outText = null;

		// The fallback path XORs each char except 0 and 0xff with 0xff. For example, 0x20 becomes
		// 0xDF, and applying it again gives 0x20 back.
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
			// A row wider or narrower than this count is logged. Only missing columns stop the
			// row.
			int columnLength = strs.Length;
			strLine = reader.ReadLine();
			while (strLine != null)
			{
				strs = CSVReader.SplitCsvLine(strLine);
				if (strs.Length != columnLength)
				{
					UnityEngine.Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVGuildJubaopenExtraReward: {1} != {2}", line, strs.Length, columnLength));
				}
				Item item = new Item();

				col = 1;
				if (0 >= strs.Length) 
				{
					UnityEngine.Debug.LogError(String.Format("Column is less than {0} in Line {1} CSVGuildJubaopenExtraReward", 1, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
                // Convert.ToInt32 rejects empty or non-numeric fields with an exception. That
                // abandons all remaining rows through the catch block.
                item.id = System.Convert.ToInt32(strs[0]);

				col = 2;
				if (1 >= strs.Length) 
				{
					UnityEngine.Debug.LogError(String.Format("Column is less than {0} in Line {1} CSVGuildJubaopenExtraReward", 2, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
                item.nMemCount = System.Convert.ToInt32(strs[1]);

				col = 3;
				if (2 >= strs.Length) 
				{
					UnityEngine.Debug.LogError(String.Format("Column is less than {0} in Line {1} CSVGuildJubaopenExtraReward", 3, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
                item.nJunling = System.Convert.ToInt32(strs[2]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(item.id))
				{
					UnityEngine.Debug.LogError(String.Format("The id {0} is duplicated in CSVGuildJubaopenExtraReward, line {1}", item.id, line));
					strLine = reader.ReadLine();
					line++;
					continue;
				}
				// The key is item.id, which lets GetId return the same number that was asked for.
				m_kItems.Add(item.id, item);

				strLine = reader.ReadLine();
				line++;
			}
			reader.Close();
			reader.Dispose();
		}
		catch (Exception e)
		{
			// line and col give the text line and the 1-based column, from 1 to 3, where
			// conversion failed.
			UnityEngine.Debug.LogError("CSVGuildJubaopenExtraReward load failed");
			UnityEngine.Debug.LogError(e.Message);
			UnityEngine.Debug.LogError(String.Format("Error in CSVGuildJubaopenExtraReward row:{0} col:{1} ", line, col));
			reader.Close();
			reader.Dispose();
		}
        finally
        {
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
		
	}
	
	/// <summary>
	/// Works as a presence check. nValue equals csvid on success and is 0 otherwise.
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


	/// <summary>
	/// A missing id returns false with nValue set to 0, the same result GetJunling gives.
	/// </summary>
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


	public bool GetJunling(int csvid, out int nValue)
	{
		Item pItem = GetItem(csvid);		
		if (pItem == null)
		{
			nValue = 0;
			return false;
		}
	    
		nValue = pItem.nJunling;
		return true;
	}

}
