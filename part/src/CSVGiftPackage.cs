/*
 * Loads a sixteen-column table of package rows from a text asset into a dictionary keyed by id and
 * offers one getter per column. The row columns are integers, a title and six reward texts. The
 * static _asset and IsLoaded are expected to be set before the first Instance() call, which
 * constructs the only object and so runs InitCSV once. InitCSV decrypts or unmasks the text, skips
 * two lines, takes the column count from the third, parses every following line into an Item, and
 * releases the asset in its finally block. Each getter resolves the id through GetItem and returns
 * false with a default value when the row is absent.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVGiftPackage	
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVGiftPackage";
	/// <summary>
	/// Holds the table after the first Instance() call; only that call parses.
	/// </summary>
	private static CSVGiftPackage ms_kInstance;
	public class Item
	{
		public int id;
		public int nUIType;
		public int nItemType;
		/// <summary>
		/// Stored as the cell's integer; nonzero values are kept as given, not reduced to 1.
		/// </summary>
		public int bHide;
		public int nConditionID1;
		public int nConditionID2;
		public string strUITitle;
		public int nPrice;
		public int nDisplayBuyCount;
		public int nBuyCountLimit;
		/// <summary>
		/// The six reward columns are kept as trimmed text; nothing here parses their content.
		/// </summary>
		public string strRewardType1;
		public string strRewardType2;
		public string strRewardType3;
		public string strRewardType4;
		public string strRewardType5;
		public string strRewardType6;
	}

	/// <summary>
	/// Filled only by InitCSV during construction; none of the getters change it.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	public static TextAsset _asset = null;
	/// <summary>
	/// If this is false when the constructor runs, InitCSV returns before parsing and leaves both
	/// the table empty and _asset in place.
	/// </summary>
	public static bool IsLoaded = false;
	private CSVGiftPackage()
	{
		InitCSV();
	}
	public static CSVGiftPackage Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVGiftPackage();
		}
		return ms_kInstance;
	}
	public Item GetItem(int nIndex)
	{
		Item item;
		// One TryGetValue call covers both the presence test and the fetch; on a miss item is
		// null, which is returned.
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
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain " + "CSVGiftPackage");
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
				// XOR with 0xFF would turn 0 and 0xFF into each other, so both are left as they
				// are; other chars flip, e.g. a space 0x20 becomes 0xDF.
				if (array[i] == 0xff || array[i] == 0)
				{
					continue;
				}
				array[i] ^= (char)0xff;
			}
			decrypted = new string(array);
		}

		byte[] data = Encoding.UTF8.GetBytes(decrypted);
		// Wrapping the UTF-8 bytes in a memory stream lets the same line reader handle either the
		// decrypted or the unmasked text.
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
			// A shorter row is logged, parsed up to its last cell and then dropped at the first
			// missing column; a longer row is logged and loaded with its extra cells ignored.
			int nColumnNum = acolumns.Length;
			strLine = streamReader.ReadLine();
			while (strLine != null)
			{
				acolumns = CSVReader.SplitCsvLine(strLine);
				if (acolumns.Length != nColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of " + "CSVGiftPackage" + ": {1} != {2}", iLine, acolumns.Length, nColumnNum));
				}
				Item item = new Item();
				iCol = 1;
				// A missing column is logged and the row is skipped. The catch reports iLine and
				// iCol. iCol is 1-based, so col:7 means the title column.
				if (0 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} " + "CSVGiftPackage", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// Surrounding spaces are accepted, so " 42 " gives 42, but "" or "4a" throws and
				// ends the load at this row.
				item.id = Convert.ToInt32(acolumns[0]);
				iCol = 2;
				if (1 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} " + "CSVGiftPackage", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				item.nUIType = Convert.ToInt32(acolumns[1]);
				iCol = 3;
				if (2 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} " + "CSVGiftPackage", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				item.nItemType = Convert.ToInt32(acolumns[2]);
				iCol = 4;
				if (3 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} " + "CSVGiftPackage", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				item.bHide = Convert.ToInt32(acolumns[3]);
				iCol = 5;
				if (4 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} " + "CSVGiftPackage", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				item.nConditionID1 = Convert.ToInt32(acolumns[4]);
				iCol = 6;
				if (5 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} " + "CSVGiftPackage", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				item.nConditionID2 = Convert.ToInt32(acolumns[5]);
				iCol = 7;
				if (6 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 7 in Line {0} " + "CSVGiftPackage", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// Trim removes only outer whitespace, so " Gift Box " is stored as "Gift Box".
				item.strUITitle = acolumns[6].Trim();
				iCol = 8;
				if (7 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 8 in Line {0} " + "CSVGiftPackage", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// Negative cells such as "-1" parse and are stored unchanged; no range is checked
				// here.
				item.nPrice = Convert.ToInt32(acolumns[7]);
				iCol = 9;
				if (8 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 9 in Line {0} " + "CSVGiftPackage", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				item.nDisplayBuyCount = Convert.ToInt32(acolumns[8]);
				iCol = 10;
				if (9 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 10 in Line {0} " + "CSVGiftPackage", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				item.nBuyCountLimit = Convert.ToInt32(acolumns[9]);
				// With a ten-cell row, parsing reaches nBuyCountLimit at index 9, then this check
				// logs "less than 11" and the row is dropped with no entry added.
				iCol = 11;
				if (10 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 11 in Line {0} " + "CSVGiftPackage", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				item.strRewardType1 = acolumns[10].Trim();
				iCol = 12;
				if (11 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 12 in Line {0} " + "CSVGiftPackage", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				item.strRewardType2 = acolumns[11].Trim();
				iCol = 13;
				if (12 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 13 in Line {0} " + "CSVGiftPackage", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				item.strRewardType3 = acolumns[12].Trim();
				iCol = 14;
				if (13 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 14 in Line {0} " + "CSVGiftPackage", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				item.strRewardType4 = acolumns[13].Trim();
				iCol = 15;
				if (14 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 15 in Line {0} " + "CSVGiftPackage", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				item.strRewardType5 = acolumns[14].Trim();
				iCol = 16;
				if (15 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 16 in Line {0} " + "CSVGiftPackage", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// This is the last cell read; after it the only remaining test is the duplicate id
				// check.
				item.strRewardType6 = acolumns[15].Trim();

				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(item.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in " + "CSVGiftPackage" + ", line {1}", item.id, iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// Only rows with all sixteen cells parsed and an id not yet present reach this
				// Add.
				m_kItems.Add(item.id, item);
				strLine = streamReader.ReadLine();
				iLine++;
			}
			streamReader.Close();
			streamReader.Dispose();
		}
		catch (Exception ex)
		{
			Debug.LogError("CSVGiftPackage load failed");
			Debug.LogError(ex.Message);
			// For instance, a non-numeric price cell is reported as col:8 together with its file
			// line.
			Debug.LogError(string.Format("Error in CSVGiftPackage row:{0} col:{1} ", iLine, iCol));
			streamReader.Close();
			streamReader.Dispose();
		}
		finally
		{
			// Reached after the loop or the catch, so the asset is unloaded in both cases; the
			// early returns before the try skip it.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// Returns csvid itself when that row exists, since each entry is stored under its own id.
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

	public bool GetUIType(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nUIType;
		return true;
	}

	public bool GetItemType(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nItemType;
		return true;
	}

	/// <summary>
	/// The raw hide int is passed through for the caller to compare; a miss gives 0 and false, the
	/// same value as a stored 0.
	/// </summary>
	public bool GetHide(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.bHide;
		return true;
	}

	public bool GetConditionID1(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nConditionID1;
		return true;
	}

	public bool GetConditionID2(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nConditionID2;
		return true;
	}

	/// <summary>
	/// A miss yields string.Empty, which also equals a stored empty title, so only the return value
	/// tells them apart.
	/// </summary>
	public bool GetUITitle(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strUITitle;
		return true;
	}

	public bool GetPrice(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nPrice;
		return true;
	}

	public bool GetDisplayBuyCount(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nDisplayBuyCount;
		return true;
	}

	public bool GetBuyCountLimit(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nBuyCountLimit;
		return true;
	}

	/// <summary>
	/// The reward getters return the trimmed cell text unparsed; a miss gives string.Empty and
	/// false.
	/// </summary>
	public bool GetRewardType1(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strRewardType1;
		return true;
	}

	public bool GetRewardType2(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strRewardType2;
		return true;
	}

	public bool GetRewardType3(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strRewardType3;
		return true;
	}

	public bool GetRewardType4(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strRewardType4;
		return true;
	}

	public bool GetRewardType5(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strRewardType5;
		return true;
	}

	/// <summary>
	/// Works like the other five reward getters, reading the sixteenth cell's text.
	/// </summary>
	public bool GetRewardType6(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strRewardType6;
		return true;
	}

}
