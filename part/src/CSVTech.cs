/*
 * Loads a table keyed by integer id from a text asset once and answers lookups by id. The first
 * Instance call creates the object and its constructor parses the asset, so _asset and IsLoaded
 * must be set before then. A failed load still leaves a cached instance, empty or partly filled.
 * Each data line holds an id, four integer ids nLevel1ID to nLevel4ID, and three trimmed strings.
 * Getters return false plus 0 or string.Empty when the id is absent.
 */
#pragma warning disable 414

using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CSVTech {
	
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVTech";
	
	private static CSVTech ms_kInstance;

	public static TextAsset _asset = null;
	public static bool IsLoaded = false;

	/// <summary>
	/// Filled once by InitCSV. Every getter reads it through GetItem.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

	private CSVTech() {
		this.InitCSV();
	}
	
	/// <summary>
	/// The first caller pays for the full parse. Later calls return the cached object, even if that
	/// parse failed.
	/// </summary>
	public static CSVTech Instance() {
		if (ms_kInstance == null) {
			ms_kInstance = new CSVTech();
		}
		return ms_kInstance;
	}

	public Item GetItem(int nIndex) {
		Item found;
		if (this.m_kItems.TryGetValue(nIndex, out found)) {
			return found;
		}
		// The item is missing in CSV
		return null;
	}

	private void InitCSV() {
		// A null asset is logged and the table is left empty.
		if (_asset == null) {
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVTech");
			return;
		}
		if (!IsLoaded) {
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string strContent = null;
		// Decryption is tried first. If it fails, each char of _asset.text other than 0 and 0xFF
		// is XOR-ed with 0xFF, so 0x41 becomes 0xBE.
		if (false == AESEncryptor.TryDecrypt(_asset.bytes, out strContent)) {
			char[] chars = _asset.text.ToCharArray();
			for (int n = 0; n < chars.Length; ++n) {
				if (chars[n] != 0xFF && chars[n] != 0) {
					chars[n] ^= (char)0xFF;
				}
			}
			strContent = new string(chars);
		}
		byte[] contentBytes = System.Text.Encoding.UTF8.GetBytes(strContent);
		MemoryStream oCsvStream = new MemoryStream(contentBytes);
		StreamReader oStreamReader = null;
		// row starts at 4 because the first data line is the fourth line of the text. col is the
		// 1-based column under conversion and is shown in the catch log.
		int row = 4;
		int col = 0;
		try {
			oStreamReader = new StreamReader(oCsvStream, System.Text.Encoding.UTF8);
			// skip the meta info
			oStreamReader.ReadLine();
			oStreamReader.ReadLine();
			// skip the header
			string strLine = oStreamReader.ReadLine();
			string[] headerArray = CSVReader.SplitCsvLine(strLine);
			int columnNum = headerArray.Length;
			// parse the data
			strLine = oStreamReader.ReadLine();
			while(strLine != null) {
				string[] valueArray = CSVReader.SplitCsvLine(strLine);
				// A mismatched row is still parsed. Cells past the eighth are ignored, and a short
				// row is dropped at its first missing column.
				if (valueArray.Length != columnNum) {
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVTech: {1} != {2}", row, valueArray.Length, columnNum));
				}
				Item itemBase = new Item();
				col = 1;
				// A missing column is logged and the row is skipped.
				if (0 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVTech", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.id = Convert.ToInt32(valueArray[0]);
				col = 2;
				if (1 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVTech", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				// The level ids are stored as plain ints. Nothing here checks that they match rows
				// in this table.
				itemBase.nLevel1ID = Convert.ToInt32(valueArray[1]);
				col = 3;
				if (2 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVTech", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.nLevel2ID = Convert.ToInt32(valueArray[2]);
				col = 4;
				if (3 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVTech", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.nLevel3ID = Convert.ToInt32(valueArray[3]);
				col = 5;
				if (4 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVTech", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.nLevel4ID = Convert.ToInt32(valueArray[4]);
				col = 6;
				if (5 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVTech", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				// Text cells are trimmed, so " Name " is stored as "Name".
				itemBase.strTechName = valueArray[5].Trim();
				col = 7;
				if (6 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVTech", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.strTechImg = valueArray[6].Trim();
				col = 8;
				if (7 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVTech", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.strDesc = valueArray[7].Trim();

				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (this.m_kItems.ContainsKey(itemBase.id)) {
					Debug.LogError(string.Format("The id {0} is duplicated in CSVTech, line {1}", itemBase.id, row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				this.m_kItems.Add(itemBase.id, itemBase);
				strLine = oStreamReader.ReadLine();
				row++;
			}
			// Reached when ReadLine returns null at the end of the text.
			oStreamReader.Close();
			oStreamReader.Dispose();
		} catch (Exception oException) {
			Debug.LogError("CSVTech load failed");
			Debug.LogError(oException.Message);
			Debug.LogError(string.Format("Error in CSVTech row:{0} col:{1} ", row, col));
			oStreamReader.Close();
			oStreamReader.Dispose();
		} finally {
			// Runs after success or a caught failure alike, releasing the asset and clearing
			// _asset. The early returns above never get here.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// Because keys equal Item.id, a hit gives back csvid itself. The bool tells whether the row
	/// exists.
	/// </summary>
	public bool GetId(int csvid, out int nValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			nValue = 0;
			return false;
		}
		nValue = oItem.id;
		return true;
	}

	public bool GetLevel1ID(int csvid, out int nValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			nValue = 0;
			return false;
		}
		nValue = oItem.nLevel1ID;
		return true;
	}

	public bool GetLevel2ID(int csvid, out int nValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			nValue = 0;
			return false;
		}
		nValue = oItem.nLevel2ID;
		return true;
	}

	public bool GetLevel3ID(int csvid, out int nValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			nValue = 0;
			return false;
		}
		nValue = oItem.nLevel3ID;
		return true;
	}

	public bool GetLevel4ID(int csvid, out int nValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			nValue = 0;
			return false;
		}
		nValue = oItem.nLevel4ID;
		return true;
	}

	/// <summary>
	/// A missing id and a stored empty name both leave strValue empty, so check the return value.
	/// </summary>
	public bool GetTechName(int csvid, out string strValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			strValue = string.Empty;
			return false;
		}
		strValue = oItem.strTechName;
		return true;
	}

	public bool GetTechImg(int csvid, out string strValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			strValue = string.Empty;
			return false;
		}
		strValue = oItem.strTechImg;
		return true;
	}

	public bool GetDesc(int csvid, out string strValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			strValue = string.Empty;
			return false;
		}
		strValue = oItem.strDesc;
		return true;
	}

	/// <summary>
	/// One parsed row, holding columns 1 to 8 in field order.
	/// </summary>
	public class Item{
		public int id;
		public int nLevel1ID;
		public int nLevel2ID;
		public int nLevel3ID;
		public int nLevel4ID;
		public string strTechName;
		public string strTechImg;
		public string strDesc;

		public Item() {
		}
	}
}
