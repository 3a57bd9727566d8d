/*
 * Reads a three-column integer table from a text asset into a dictionary keyed by id and answers
 * lookups on it. The static _asset and IsLoaded must be set before the first Instance() call,
 * which builds the single instance and parses the asset once in InitCSV. Parsing decrypts or
 * unmasks the text, skips two lines, sizes rows by the third, turns each remaining line into an
 * Item and finally unloads the asset. Every getter looks up by id through GetItem and returns
 * false on a miss.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVFixedCardSoul	
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVFixedCardSoul";
	private static CSVFixedCardSoul ms_kInstance;
	public class Item
	{
		public int id;
		public int fixedCardSoul;
		public int nfixedBlood;
	}

	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	public static TextAsset _asset = null;
	/// <summary>
	/// Read by InitCSV after the _asset check; if false, the table stays empty and _asset is
	/// neither unloaded nor cleared.
	/// </summary>
	public static bool IsLoaded = false;
	private CSVFixedCardSoul()
	{
		InitCSV();
	}
	public static CSVFixedCardSoul Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVFixedCardSoul();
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
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain " + "CSVFixedCardSoul");
			return;
		}
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since " + "CsvManager" + " should stay in PreloadAssets.");
			return;
		}
		string decrypted = null;
		// The decrypted string is used only when TryDecrypt reports success; otherwise it is
		// rebuilt from _asset.text below.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out decrypted))
		{
			//Only non-encrypting
			char[] array = _asset.text.ToCharArray();
			//Reverse
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] == 0xff || array[i] == 0)
				{
					continue;
				}
				array[i] ^= (char)0xff;
			}
			decrypted = new string(array);
		}

		// The text goes back to UTF-8 bytes so a StreamReader can split it; ReadLine accepts \n,
		// \r and \r\n line endings.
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
				if (acolumns.Length != nColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of " + "CSVFixedCardSoul" + ": {1} != {2}", iLine, acolumns.Length, nColumnNum));
				}
				Item item = new Item();
				iCol = 1;
				// A missing column is logged and the row is skipped.
				if (0 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} " + "CSVFixedCardSoul", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// A cell like "12" gives 12; "" or "1.5" throws FormatException and a value past
				// int range throws OverflowException, either of which stops the remaining rows.
				item.id = Convert.ToInt32(acolumns[0]);
				iCol = 2;
				if (1 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} " + "CSVFixedCardSoul", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				item.fixedCardSoul = Convert.ToInt32(acolumns[1]);
				iCol = 3;
				if (2 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} " + "CSVFixedCardSoul", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// A two-cell row never gets here: it was logged and skipped above, so no Item is
				// stored with a default nfixedBlood of 0.
				item.nfixedBlood = Convert.ToInt32(acolumns[2]);

				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(item.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in " + "CSVFixedCardSoul" + ", line {1}", item.id, iLine));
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
			Debug.LogError("CSVFixedCardSoul load failed");
			Debug.LogError(ex.Message);
			// iCol is the column being read when the throw happened, e.g. col:3 for a bad
			// nfixedBlood cell.
			Debug.LogError(string.Format("Error in CSVFixedCardSoul row:{0} col:{1} ", iLine, iCol));
			streamReader.Close();
			streamReader.Dispose();
		}
		finally
		{
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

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

	public bool GetFixedCardSoul(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.fixedCardSoul;
		return true;
	}

	/// <summary>
	/// Like the other getters, a miss gives 0 and false, so a stored 0 and an unknown id differ
	/// only in the return value.
	/// </summary>
	public bool GetfixedBlood(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nfixedBlood;
		return true;
	}

}
