/*
 * Builds an id-keyed table of CelebratInfo rows from a text asset that other code assigns to the
 * static _asset field. The first Instance() call creates the single instance, and its constructor
 * runs InitCSV. InitCSV gets a string from AESEncryptor.TryDecrypt or, if that fails, from an XOR
 * pass over the asset text. It then reads the string line by line through CSVReader.SplitCsvLine
 * into Item objects, which GetItem serves from m_kItems.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class CSVCelebratInfo
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVCelebratInfo";
	
	private static CSVCelebratInfo ms_kInstance = null;

	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>(); 

	/// <summary>
	/// Both statics must be set before the first Instance() call: the asset assigned and IsLoaded
	/// true. Otherwise InitCSV logs an error and the cached instance keeps an empty table.
	/// </summary>
	public static TextAsset _asset = null;
	public static bool IsLoaded = false;

	private CSVCelebratInfo()
	{
		InitCSV();
	}

	public static CSVCelebratInfo Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVCelebratInfo();
		}
		return ms_kInstance;
	}
	
	public Item GetItem(int nIndex)
	{
		Item kItem = null;
		if (m_kItems.TryGetValue(nIndex, out kItem))
		{
			return kItem;
		}
		return null;
	}

	void InitCSV()
	{
		// These checks return before the try block, so the finally below does not run and _asset
		// is neither unloaded nor cleared.
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCelebratInfo");
			return;
		}

		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string dataString;
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out dataString))
		{
			char[] chars = _asset.text.ToCharArray();
			for (int i = 0; i < chars.Length; ++i) 
			{
				// This loop runs only when TryDecrypt returns false. Every char other than 0x00
				// and 0xFF has its low 8 bits inverted, e.g. 'A' (0x41) becomes 0xBE. The skipped
				// pair are the two values that would turn into each other, so running the loop
				// twice gives back the input.
				if (chars[i] == 0xff || chars[i] == '\0') continue;
				chars[i] ^= (char)0xff;
			}
			dataString = new String(chars);
		}

		var bytes = System.Text.Encoding.UTF8.GetBytes(dataString);
		MemoryStream stream=new MemoryStream(bytes);

		StreamReader streamReader = null;
		int iRowNumber = 0 + 4;
		int iColumn = 0;
		try
		{
			streamReader = new StreamReader(stream, System.Text.Encoding.UTF8);

			streamReader.ReadLine();
			streamReader.ReadLine();
	
			string szLineString = streamReader.ReadLine();
            string[] rows = CSVReader.SplitCsvLine(szLineString);
			int iColumnNum = rows.Length;

			szLineString = streamReader.ReadLine();
			while (szLineString != null)
			{
                rows = CSVReader.SplitCsvLine(szLineString);
				if (rows.Length != iColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCelebratInfo: {1} != {2}", iRowNumber, rows.Length, iColumnNum));
				}

				Item kItem = new Item();
				iColumn = 1;
				// Each guard drops the whole row when the next field is absent, so an Item is
				// stored only if all ten fields exist. For example, a row of 7 fields stops at the
				// check for column 8.
				if (0 >= rows.Length) { Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCelebratInfo", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.id = Convert.ToInt32(rows[0]);
				iColumn = 2;
				if (1 >= rows.Length) { Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCelebratInfo", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nActivityId = Convert.ToInt32(rows[1]);
				iColumn = 3;
				if (2 >= rows.Length) { Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCelebratInfo", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nMaxAutoRefreshCount = Convert.ToInt32(rows[2]);
				iColumn = 4;
				if (3 >= rows.Length) { Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCelebratInfo", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nTopLimit1 = Convert.ToInt32(rows[3]);
				iColumn = 5;
				if (4 >= rows.Length) { Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVCelebratInfo", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nTopLimit2 = Convert.ToInt32(rows[4]);
				iColumn = 6;
				if (5 >= rows.Length) { Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVCelebratInfo", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strActivityTime = rows[5].Trim();
				iColumn = 7;
				if (6 >= rows.Length) { Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVCelebratInfo", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strFollowEventStr = rows[6].Trim();
				iColumn = 8;
				if (7 >= rows.Length) { Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVCelebratInfo", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strName = rows[7].Trim();
				iColumn = 9;
				if (8 >= rows.Length) { Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVCelebratInfo", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strRefreshCost = rows[8].Trim();
				iColumn = 10;
				if (9 >= rows.Length) { Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVCelebratInfo", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strSubEventId = rows[9].Trim();

				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVCelebratInfo, line {1}", kItem.id, iRowNumber));
					szLineString = streamReader.ReadLine();
					iRowNumber++;
					continue;
				}

				m_kItems.Add(kItem.id, kItem);

				szLineString = streamReader.ReadLine();
				iRowNumber++;
			}

			streamReader.Close();
			streamReader.Dispose();
		}
		catch (Exception ex)
		{
			Debug.LogError("CSVCelebratInfo load failed");
			Debug.LogError(ex.Message);
			Debug.LogError(string.Format("Error in CSVCelebratInfo row:{0} col:{1} ", iRowNumber, iColumn));
			streamReader.Close();
			streamReader.Dispose();
		}
		finally
		{
			// This runs after both a complete parse and an exception. It unloads the asset and
			// nulls the reference, so the data cannot be parsed a second time.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	public class Item
	{
		public int id;
		public int nActivityId;
		public int nMaxAutoRefreshCount;
		public int nTopLimit1;
		public int nTopLimit2;
		public string strActivityTime;
		public string strFollowEventStr;
		public string strName;
		public string strRefreshCost;
		public string strSubEventId;
	}
}
