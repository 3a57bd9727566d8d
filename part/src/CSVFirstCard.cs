/*
 * Loads a table of card rows from a text asset into a dictionary keyed by the first column and
 * answers lookups on it. Callers set the static _asset and IsLoaded, then call Instance(). Its
 * first call runs InitCSV once through the private constructor. InitCSV decrypts or unmasks the
 * text, skips two lines, takes the expected column count from the third, parses each later line
 * into an Item and then unloads the asset. Every getter goes through GetItem and reports a miss by
 * returning false.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVFirstCard	
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVFirstCard";
	private static CSVFirstCard ms_kInstance;
	public class Item
	{
		public int id;
		public int nCardID;
		public string strCardName;
		public string strCardDesc;
	}

	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	/// <summary>
	/// Must be assigned before the first Instance() call; InitCSV reads it once and clears it in
	/// its finally block.
	/// </summary>
	public static TextAsset _asset = null;
	public static bool IsLoaded = false;
	private CSVFirstCard()
	{
		InitCSV();
	}
	public static CSVFirstCard Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVFirstCard();
		}
		return ms_kInstance;
	}
	public Item GetItem(int nIndex)
	{
		Item item;
		if (m_kItems.TryGetValue(nIndex, out item))
		{
		return item;
		}
		return null;
	}
	private void InitCSV()
	{
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain " + "CSVFirstCard");
			return;
		}
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since " + "CsvManager" + " should stay in PreloadAssets.");
			return;
		}
		string decrypted = null;
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out decrypted))
		{
			//Only non-encrypting
			char[] array = _asset.text.ToCharArray();
			//Reverse
			for (int i = 0; i < array.Length; i++)
			{
				// 0 and 0xFF are left alone because XOR with 0xFF would turn each into the other;
				// any other char c becomes c ^ 0xFF, e.g. 'A' (0x41) becomes 0xBE, and a second
				// pass restores it.
				if (array[i] == 0xff || array[i] == 0)
				{
					continue;
				}
				array[i] ^= (char)0xff;
			}
			decrypted = new string(array);
		}

		byte[] data = Encoding.UTF8.GetBytes(decrypted);
		MemoryStream stream = new MemoryStream(data);
		StreamReader streamReader = null;
		int iLine = 4;
		int iCol = 0;
		try
		{
			streamReader = new StreamReader(stream, Encoding.UTF8);
			streamReader.ReadLine();
			streamReader.ReadLine();
			string strLine = streamReader.ReadLine();
			string[] acolumns = CSVReader.SplitCsvLine(strLine);
			int nColumnNum = acolumns.Length;
			strLine = streamReader.ReadLine();
			while (strLine != null)
			{
				acolumns = CSVReader.SplitCsvLine(strLine);
				// A width mismatch is only logged; the row is still parsed as far as its cells
				// reach.
				if (acolumns.Length != nColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of " + "CSVFirstCard" + ": {1} != {2}", iLine, acolumns.Length, nColumnNum));
				}
				Item item = new Item();
				iCol = 1;
				// These checks log a missing column and skip the row.
				if (0 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} " + "CSVFirstCard", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// Convert.ToInt32 throws on an empty or non-numeric cell, which ends the whole
				// load in the catch block; rows added before that stay in m_kItems.
				item.id = Convert.ToInt32(acolumns[0]);
				iCol = 2;
				if (1 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} " + "CSVFirstCard", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				item.nCardID = Convert.ToInt32(acolumns[1]);
				iCol = 3;
				if (2 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} " + "CSVFirstCard", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				item.strCardName = acolumns[2].Trim();
				iCol = 4;
				if (3 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} " + "CSVFirstCard", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				item.strCardDesc = acolumns[3].Trim();

				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(item.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in " + "CSVFirstCard" + ", line {1}", item.id, iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				m_kItems.Add(item.id, item);
				strLine = streamReader.ReadLine();
				iLine++;
			}
			streamReader.Close();
			streamReader.Dispose();
		}
		catch (Exception ex)
		{
			Debug.LogError("CSVFirstCard load failed");
			Debug.LogError(ex.Message);
			Debug.LogError(string.Format("Error in CSVFirstCard row:{0} col:{1} ", iLine, iCol));
			streamReader.Close();
			streamReader.Dispose();
		}
		finally
		{
			// Runs whether parsing finished or threw, so the asset is released either way; the two
			// early returns above come before the try and leave _asset set.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// GetId(7, out v) gives v = 7 and true when row 7 was loaded, else v = 0 and false, so it
	/// works as an existence test.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.id;
		return true;
	}

	/// <summary>
	/// A miss gives 0 as well, so only the return value tells an unknown id from a stored card ID
	/// of 0.
	/// </summary>
	public bool GetCardID(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nCardID;
		return true;
	}

	public bool GetCardName(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strCardName;
		return true;
	}

	public bool GetCardDesc(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strCardDesc;
		return true;
	}

}
