/*
 * Loads a table keyed by integer id from a text asset once and serves lookups by id. Instance
 * builds the single object on its first call and the constructor runs InitCSV, so _asset and
 * IsLoaded must be ready before then. Each data line gives an id, several integer limits, a '|'
 * separated pair stored in guanQiaLimit, and two trimmed strings. The Get methods return false
 * with 0 or string.Empty when the id is absent.
 */
#pragma warning disable 414

using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CSVSystemLimit {
	
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVSystemLimit";
	
	private static CSVSystemLimit ms_kInstance;

	public static TextAsset _asset = null;
	public static bool IsLoaded = false;

	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

	private CSVSystemLimit() {
		this.InitCSV();
	}
	
	/// <summary>
	/// The highest index written into Item.guanQiaLimit: 2 - 1 is 1, matching that array's length
	/// of 2. If the array shrinks, this value must shrink with it, or the write at index 1 throws
	/// and aborts the load. If the array grows, the extra slots stay 0.
	/// </summary>
	public static readonly int Max_guanQiaLimitIndex = 2 -1 ;

	public static CSVSystemLimit Instance() {
		if (ms_kInstance == null) {
			ms_kInstance = new CSVSystemLimit();
		}		return ms_kInstance;
	}

	public Item GetItem(int nIndex) {
		Item val;
		if (this.m_kItems.TryGetValue(nIndex, out val)) {
			return val;
		}
		// The item is missing in CSV
		return null;
	}

	/// <summary>
	/// Decrypts the text or falls back to the XOR pass, skips two meta lines and the header, then
	/// parses rows. Short rows and duplicate ids are logged and skipped. Any exception stops
	/// parsing, keeps the rows already added and logs the failing row and col.
	/// </summary>
	private void InitCSV() {
		// A null asset is logged and the table is left empty.
		if (_asset == null) {
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVSystemLimit");
			return;
		}
		if (!IsLoaded) {
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string text = null;
		// The fallback XOR leaves chars 0 and 0xFF untouched, since flipping them would turn each
		// into the other.
		if (false == AESEncryptor.TryDecrypt(_asset.bytes, out text)) {
			char[] array = _asset.text.ToCharArray();
			for (int i = 0; i < array.Length; ++i) {
				if (array[i] != 0xFF && array[i] != 0) {
					array[i] ^= (char)0xFF;
				}
			}
			text = new string(array);
		}
		byte[] buffer = System.Text.Encoding.UTF8.GetBytes(text);
		MemoryStream oCsvStream = new MemoryStream(buffer);
		StreamReader oStreamReader = null;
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
				// A count mismatch does not stop the row. With 10 cells against an 8-column
				// header, cells 9 and 10 are ignored; with 6 cells, the row is dropped at column
				// 7.
				if (valueArray.Length != columnNum) {
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVSystemLimit: {1} != {2}", row, valueArray.Length, columnNum));
				}
				Item itemBase = new Item();
				col = 1;
				if (0 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVSystemLimit", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.id = Convert.ToInt32(valueArray[0]);
				col = 2;
				if (1 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVSystemLimit", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.bOpen = Convert.ToInt32(valueArray[1]);
				col = 3;
				if (2 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVSystemLimit", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.zhanliLimit = Convert.ToInt32(valueArray[2]);
				col = 4;
				if (3 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVSystemLimit", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.taskLimit = Convert.ToInt32(valueArray[3]);
				col = 5;
				if (4 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVSystemLimit", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				// The cell is split on '|' and at most the first two parts are stored. "10|20|30"
				// fills {10, 20}, and "10" fills {10, 0}. An empty cell gives no entries.
				string[] GuanQiaLimitArr = valueArray[4].Trim().Length == 0 ? new string[0] : valueArray[4].Trim().Split('|');
				// Unfilled slots keep the 0 of the new int[2]. A part such as " 20" is accepted,
				// because Convert.ToInt32 allows surrounding white space. An empty part, as in
				// "10||", throws and ends the load.
				for (int i = 0; i <= Max_guanQiaLimitIndex && i < GuanQiaLimitArr.Length; ++i) {
					itemBase.guanQiaLimit[i] = Convert.ToInt32(GuanQiaLimitArr[i]);
				}
				col = 6;
				if (5 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVSystemLimit", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.sendMessage = Convert.ToInt32(valueArray[5]);
				col = 7;
				if (6 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVSystemLimit", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				// Both text cells are trimmed, so surrounding spaces never reach callers.
				itemBase.strDesc = valueArray[6].Trim();
				col = 8;
				if (7 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVSystemLimit", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.strOpenDesc = valueArray[7].Trim();

				// The duplicate is logged and that row is skipped; the first one is kept.
				if (this.m_kItems.ContainsKey(itemBase.id)) {
					Debug.LogError(string.Format("The id {0} is duplicated in CSVSystemLimit, line {1}", itemBase.id, row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				this.m_kItems.Add(itemBase.id, itemBase);
				strLine = oStreamReader.ReadLine();
				row++;
			}
			oStreamReader.Close();
			oStreamReader.Dispose();
		} catch (Exception oException) {
			Debug.LogError("CSVSystemLimit load failed");
			Debug.LogError(oException.Message);
			Debug.LogError(string.Format("Error in CSVSystemLimit row:{0} col:{1} ", row, col));
			oStreamReader.Close();
			oStreamReader.Dispose();
		} finally {
			// Unloads the asset after success or a caught failure. The two early returns above
			// never reach this.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// Keys equal Item.id, so a hit returns csvid itself. The bool is what tells whether the row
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

	public bool GetOpen(int csvid, out int nValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			nValue = 0;
			return false;
		}
		nValue = oItem.bOpen;
		return true;
	}

	public bool GetZhanliLimit(int csvid, out int nValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			nValue = 0;
			return false;
		}
		nValue = oItem.zhanliLimit;
		return true;
	}

	public bool GetTaskLimit(int csvid, out int nValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			nValue = 0;
			return false;
		}
		nValue = oItem.taskLimit;
		return true;
	}

	public bool GetSendMessage(int csvid, out int nValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			nValue = 0;
			return false;
		}
		nValue = oItem.sendMessage;
		return true;
	}

	/// <summary>
	/// A missing id yields string.Empty, but a found row can also hold an empty description, so
	/// only the return value separates the two.
	/// </summary>
	public bool GetDesc(int csvid, out string strValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			strValue = string.Empty;
			return false;
		}
		strValue = oItem.strDesc;
		return true;
	}

	public bool GetOpenDesc(int csvid, out string strValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			strValue = string.Empty;
			return false;
		}
		strValue = oItem.strOpenDesc;
		return true;
	}

	/// <summary>
	/// guanQiaLimit is allocated fresh for each Item, so rows never share the array.
	/// </summary>
	public class Item{
		public int id;
		public int bOpen;
		public int zhanliLimit;
		public int taskLimit;
		public int[] guanQiaLimit = new int[2];
		public int sendMessage;
		public string strDesc;
		public string strOpenDesc;

		public Item() {
		}
	}
}
