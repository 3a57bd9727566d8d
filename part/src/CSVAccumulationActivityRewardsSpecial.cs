/*
 * Loads a table of reward rows from a text asset into a dictionary keyed by the first column, and
 * answers per-field lookups by id. The static _asset and IsLoaded must be set before the first
 * Instance() call. The private constructor runs InitCSV once: it turns the asset into text, parses
 * each data line into an Item, then unloads the asset and clears _asset. Every accessor goes
 * through GetItem and reports a missing id by returning false with a default value, rather than by
 * throwing.
 */
using UnityEngine;
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;

public class CSVAccumulationActivityRewardsSpecial
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVAccumulationActivityRewardsSpecial";
	
	/// <summary>
	/// Created on the first Instance() call and kept from then on. A table left empty by a failed
	/// load is not rebuilt by later calls, because the field is no longer null.
	/// </summary>
	private static CSVAccumulationActivityRewardsSpecial ms_kInstance = null;
	
	/// <summary>
	/// Set from outside before the instance is built. InitCSV unloads it and sets it back to null
	/// whether parsing succeeds or fails.
	/// </summary>
	public static TextAsset _asset = null;
	
	public static bool IsLoaded = false;
	
	public class Item
	{
		public Int32 id;
		public Int32 iActivityId;
		public string strDesc;
		public Int32 iRewardType;
		public Int32 nGood1Type;
		public string sGood1Param;
		public Int32 nGood1Count;
	}
	
	/// <summary>
	/// Holds only rows whose seven columns all converted. When an id repeats, the earlier row is
	/// the one kept.
	/// </summary>
	public Dictionary<Int32, Item> m_kItems = new Dictionary<Int32, Item>();

	private CSVAccumulationActivityRewardsSpecial()
	{
		InitCSV();
	}
	
	public static CSVAccumulationActivityRewardsSpecial Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVAccumulationActivityRewardsSpecial();
		}
		return ms_kInstance;
	}

	/// <summary>
	/// Returns null instead of throwing when the id is absent. Each Get* accessor turns that null
	/// into a false result.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item ret;
		if (m_kItems.TryGetValue(nIndex, out ret))
		{
			return ret;
		}
		return null;
	}
	
	private void InitCSV()
	{
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVAccumulationActivityRewardsSpecial");
			return;
		}
		
		// When IsLoaded is false, this returns before parsing and the table stays empty, as it does
		// above when _asset is null.
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
		string decryptString = null;
		// If TryDecrypt fails, the text form of the asset is used instead. Every character except
		// 0 and 0xff is XORed with 0xff, so 0x41 becomes 0xBE, while 0x00 and 0xFF stay unchanged.
		if(!AESEncryptor.TryDecrypt(_asset.bytes, out decryptString))
		{
			char[] c = _asset.text.ToCharArray();
			for (int i=0;i<c.Length;++i)
			{
				if (c[i] == 0xff || c[i] == 0) {
					continue;
				}
				c[i] ^= (char)0xff;
			}
			decryptString = new string(c);
		}
	
		// The decoded string is encoded back to UTF-8 bytes so that a StreamReader can walk it
		// line by line.
		byte[] byteArray = Encoding.UTF8.GetBytes(decryptString);
		MemoryStream stream = new MemoryStream(byteArray);
		StreamReader sr = null;

		int nRow = 4;
		int nCol = 0;
		
		try
		{
			sr = new StreamReader(stream, Encoding.UTF8);
			sr.ReadLine();
			sr.ReadLine();
			
			string line = sr.ReadLine();
			string[] arr = CSVReader.SplitCsvLine(line);
			int ColumnNum = arr.Length;
			line = sr.ReadLine();

			while (line != null)
			{
				arr = CSVReader.SplitCsvLine(line);
				if(arr.Length != ColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVAccumulationActivityRewardsSpecial: {1} != {2}", nRow, arr.Length, ColumnNum));
				}

				Item item = new Item();
				nCol = 1;

				// A missing column is logged and the row is skipped.
				if (0 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVAccumulationActivityRewardsSpecial", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				// Convert.ToInt32 throws on text that is not a whole number, such as an empty
				// cell. That exception leaves the loop, the catch logs nRow and nCol, and rows
				// added before it stay in m_kItems.
				item.id = Convert.ToInt32(arr[0]);
				nCol = 2;

				if (1 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVAccumulationActivityRewardsSpecial", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.iActivityId = Convert.ToInt32(arr[1]);
				nCol = 3;

				if (2 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVAccumulationActivityRewardsSpecial", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.strDesc = arr[2].Trim();
				nCol = 4;

				if (3 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVAccumulationActivityRewardsSpecial", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.iRewardType = Convert.ToInt32(arr[3]);
				nCol = 5;

				if (4 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVAccumulationActivityRewardsSpecial", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.nGood1Type = Convert.ToInt32(arr[4]);
				nCol = 6;

				if (5 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVAccumulationActivityRewardsSpecial", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.sGood1Param = arr[5].Trim();
				nCol = 7;

				if (6 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVAccumulationActivityRewardsSpecial", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.nGood1Count = Convert.ToInt32(arr[6]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(item.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVAccumulationActivityRewardsSpecial, line {1}", item.id, nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				m_kItems.Add(item.id, item);
				line = sr.ReadLine();
				++nRow;
			}
			sr.Close();
			sr.Dispose();
		}
		catch (Exception e)
		{
			// Reached on any exception from reading or converting. Loading stops at that row
			// instead of skipping it, so later rows are never parsed.
			Debug.LogError("CSVAccumulationActivityRewardsSpecial load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVAccumulationActivityRewardsSpecial row:{0} col:{1} ", nRow, nCol));
			sr.Close();
			sr.Dispose();
		}
		finally
		{
			// Runs after success or failure, so the asset is released exactly once. Any later
			// InitCSV call would take the null-_asset path.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}
	/// <summary>
	/// Each accessor copies one field of the row found by id into the out parameter. On a missing
	/// id it returns false, with 0 for numbers or string.Empty for text. A found row always gives
	/// back csvid itself here, since rows are keyed by their id.
	/// </summary>
	public bool GetId(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.id;
		return true;
	}
	public bool GetActivityId(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.iActivityId;
		return true;
	}
	/// <summary>
	/// A missing id also yields string.Empty, the same as a cell holding only spaces after Trim.
	/// Only the bool result tells the two apart.
	/// </summary>
	public bool GetDesc(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strDesc;
		return true;
	}
	public bool GetRewardType(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.iRewardType;
		return true;
	}
	public bool GetGood1Type(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nGood1Type;
		return true;
	}
	public bool GetGood1Param(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.sGood1Param;
		return true;
	}
	public bool GetGood1Count(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nGood1Count;
		return true;
	}
}
