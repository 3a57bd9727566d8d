/*
 * Builds the cash gift bag table, fifteen columns per row, from a text asset into an id-keyed
 * dictionary on the first Instance() call, and serves rows with GetItem. InitCSV decodes the asset
 * (TryDecrypt, else a per-char 0xff XOR of the text) and skips two lines. It takes the header
 * width as the expected column count and converts each later line into an Item. The asset is
 * unloaded once parsing ends and the singleton is never rebuilt, so _asset and IsLoaded must be
 * set before the first Instance() call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class CSVCashGiftBag
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVCashGiftBag";
	
	/// <summary>
	/// The load runs inside the constructor, so the first caller of Instance() pays its cost and
	/// later callers get the same object.
	/// </summary>
	private static CSVCashGiftBag ms_kInstance = null;

	/// <summary>
	/// Only complete rows with unique ids land here. A failed load leaves it empty or holding just
	/// the rows before the error.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>(); 

	public static TextAsset _asset = null;
	public static bool IsLoaded = false;

	private CSVCashGiftBag()
	{
		InitCSV();
	}

	public static CSVCashGiftBag Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVCashGiftBag();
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
		// A null asset means nothing to parse. The instance keeps an empty table and GetItem
		// returns null for any id.
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCashGiftBag");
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
			// Each char except 0 and 0xff is XORed with 0xff, flipping its low byte; for example,
			// 0x4E2D becomes 0x4ED2.
			for (int i = 0; i < chars.Length; ++i) 
			{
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
	
			// The header line here supplies iColumnNum, which only feeds the width warning below.
			string szLineString = streamReader.ReadLine();
            string[] rows = CSVReader.SplitCsvLine(szLineString);
			int iColumnNum = rows.Length;

			szLineString = streamReader.ReadLine();
			while (szLineString != null)
			{
                rows = CSVReader.SplitCsvLine(szLineString);
				if (rows.Length != iColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCashGiftBag: {1} != {2}", iRowNumber, rows.Length, iColumnNum));
				}

				Item kItem = new Item();
				// Column order is id, then a float price, six integers, then seven trimmed
				// strings. A row with 12 cells parses through sReminderPic, fails the guard for
				// column 13 and is skipped without being stored.
				iColumn = 1;
				if (0 >= rows.Length) { Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCashGiftBag", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.id = Convert.ToInt32(rows[0]);
				iColumn = 2;
				if (1 >= rows.Length) { Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCashGiftBag", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				// The invariant culture keeps the decimal point a dot regardless of device locale.
				// An empty or non-numeric cell throws and stops the load.
				kItem.fOriginalPrice = float.Parse(rows[1], System.Globalization.CultureInfo.InvariantCulture);
				iColumn = 3;
				if (2 >= rows.Length) { Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCashGiftBag", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				// Integer cells use Convert.ToInt32. A value outside the int range throws
				// OverflowException, which the catch block handles like any other error.
				kItem.nDisplaySwitch = Convert.ToInt32(rows[2]);
				iColumn = 4;
				if (3 >= rows.Length) { Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCashGiftBag", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nGiftType = Convert.ToInt32(rows[3]);
				iColumn = 5;
				if (4 >= rows.Length) { Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVCashGiftBag", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nLight = Convert.ToInt32(rows[4]);
				iColumn = 6;
				if (5 >= rows.Length) { Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVCashGiftBag", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nLimitedGiftBuyCount = Convert.ToInt32(rows[5]);
				iColumn = 7;
				if (6 >= rows.Length) { Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVCashGiftBag", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nRefreshType = Convert.ToInt32(rows[6]);
				iColumn = 8;
				if (7 >= rows.Length) { Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVCashGiftBag", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nSortID = Convert.ToInt32(rows[7]);
				iColumn = 9;
				if (8 >= rows.Length) { Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVCashGiftBag", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.sGiftName = rows[8].Trim();
				iColumn = 10;
				if (9 >= rows.Length) { Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVCashGiftBag", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.sReminderInfo = rows[9].Trim();
				iColumn = 11;
				if (10 >= rows.Length) { Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVCashGiftBag", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.sReminderName = rows[10].Trim();
				iColumn = 12;
				if (11 >= rows.Length) { Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVCashGiftBag", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.sReminderPic = rows[11].Trim();
				iColumn = 13;
				if (12 >= rows.Length) { Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVCashGiftBag", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.sTexGiftBackground = rows[12].Trim();
				iColumn = 14;
				if (13 >= rows.Length) { Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVCashGiftBag", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.sTexGiftPicture = rows[13].Trim();
				iColumn = 15;
				if (14 >= rows.Length) { Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVCashGiftBag", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.sUIGiftName = rows[14].Trim();

				// A duplicate id is logged and dropped, and the first row is kept.
				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVCashGiftBag, line {1}", kItem.id, iRowNumber));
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
			Debug.LogError("CSVCashGiftBag load failed");
			Debug.LogError(ex.Message);
			// Points to the line and 1-based column being converted when the exception arose.
			Debug.LogError(string.Format("Error in CSVCashGiftBag row:{0} col:{1} ", iRowNumber, iColumn));
			streamReader.Close();
			streamReader.Dispose();
		}
		finally
		{
			// Releases the asset after success or a caught error and clears the reference, so
			// InitCSV cannot parse it again.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	public class Item
	{
		public int id;
		public float fOriginalPrice;
		public int nDisplaySwitch;
		public int nGiftType;
		public int nLight;
		public int nLimitedGiftBuyCount;
		public int nRefreshType;
		public int nSortID;
		public string sGiftName;
		public string sReminderInfo;
		public string sReminderName;
		public string sReminderPic;
		public string sTexGiftBackground;
		public string sTexGiftPicture;
		public string sUIGiftName;
	}
}
