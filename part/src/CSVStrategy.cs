/*
 * Loads a table of rows keyed by integer id from a text asset once, then serves typed lookups by
 * id. The first call to Instance creates the single object, and its constructor runs InitCSV. The
 * static _asset and IsLoaded must therefore be set before that call. The instance is cached even
 * when loading fails, so a later call never reloads. InitCSV gets the text by decryption or,
 * failing that, by a per-character XOR, skips three lines, and turns each further line into an
 * Item with an id and five groups of fx, fz and nOperation values.
 */
#pragma warning disable 414

using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CSVStrategy {
	
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVStrategy";
	
	/// <summary>
	/// Set by the first Instance call and never reset by this class, so the asset is parsed at most
	/// once per run.
	/// </summary>
	private static CSVStrategy ms_kInstance;

	/// <summary>
	/// Must be assigned before the first Instance call. InitCSV sets it back to null once parsing
	/// ends, but leaves it untouched when it returns early.
	/// </summary>
	public static TextAsset _asset = null;
	/// <summary>
	/// Checked only after _asset is found non-null. When false, loading stops with an error and the
	/// table stays empty.
	/// </summary>
	public static bool IsLoaded = false;

	/// <summary>
	/// Keyed by Item.id and filled only by InitCSV. It is public, so callers can still change it
	/// after the load.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

	private CSVStrategy() {
		this.InitCSV();
	}
	
	/// <summary>
	/// The first caller triggers the whole parse synchronously inside this call. Later callers get
	/// the cached object, even if that parse failed.
	/// </summary>
	public static CSVStrategy Instance() {
		if (ms_kInstance == null) {
			ms_kInstance = new CSVStrategy();
		}		return ms_kInstance;
	}

	/// <summary>
	/// Returns the stored Item itself, not a copy, so a change to its fields is seen by every later
	/// lookup.
	/// </summary>
	public Item GetItem(int nIndex) {
		Item val;
		if (this.m_kItems.TryGetValue(nIndex, out val)) {
			return val;
		}
		// The item is missing in CSV
		return null;
	}

	/// <summary>
	/// Parse errors inside the try block are caught and logged. Rows added before the failure stay
	/// in m_kItems, and the rest of the text is not read.
	/// </summary>
	private void InitCSV() {
		// A null asset is logged and the table is left empty.
		if (_asset == null) {
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVStrategy");
			return;
		}
		// Both early returns come before the try block, so the finally that unloads _asset does
		// not run for them.
		if (!IsLoaded) {
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string text = null;
		// When TryDecrypt fails, the text is rebuilt from _asset.text by XOR-ing each char with
		// 0xFF, so 'A' (0x41) becomes 0xBE. Chars equal to 0 or 0xFF are left alone; without that
		// exception the two values would swap with each other.
		if (false == AESEncryptor.TryDecrypt(_asset.bytes, out text)) {
			char[] array = _asset.text.ToCharArray();
			for (int i = 0; i < array.Length; ++i) {
				if (array[i] != 0xFF && array[i] != 0) {
					array[i] ^= (char)0xFF;
				}
			}
			text = new string(array);
		}
		// The string is turned back into UTF-8 bytes only so that a StreamReader can hand it out
		// line by line.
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
			// The header sets the expected column count. A data row with a different count is only
			// logged. Parsing continues, and a short row is skipped at its first missing column.
			string[] headerArray = CSVReader.SplitCsvLine(strLine);
			int columnNum = headerArray.Length;
			// parse the data
			strLine = oStreamReader.ReadLine();
			while(strLine != null) {
				string[] valueArray = CSVReader.SplitCsvLine(strLine);
				if (valueArray.Length != columnNum) {
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVStrategy: {1} != {2}", row, valueArray.Length, columnNum));
				}
				Item itemBase = new Item();
				// col is updated before each length check and conversion, so a failure while
				// converting valueArray[3] reports col 4.
				col = 1;
				// A missing column is logged and the row is skipped.
				if (0 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVStrategy", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				// Convert.ToInt32 throws FormatException on an empty or non-integer cell. That
				// exception ends the whole load through the catch below.
				itemBase.id = Convert.ToInt32(valueArray[0]);
				col = 2;
				if (1 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVStrategy", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				// float.Parse uses the invariant culture. Under a locale with a comma decimal
				// separator, a value such as "1.5" still parses as 1.5.
				itemBase.fx0 = float.Parse(valueArray[1], System.Globalization.CultureInfo.InvariantCulture);
				col = 3;
				if (2 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVStrategy", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.fz0 = float.Parse(valueArray[2], System.Globalization.CultureInfo.InvariantCulture);
				col = 4;
				if (3 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVStrategy", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.nOperation0 = Convert.ToInt32(valueArray[3]);
				col = 5;
				if (4 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVStrategy", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.fx1 = float.Parse(valueArray[4], System.Globalization.CultureInfo.InvariantCulture);
				col = 6;
				if (5 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVStrategy", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.fz1 = float.Parse(valueArray[5], System.Globalization.CultureInfo.InvariantCulture);
				col = 7;
				if (6 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVStrategy", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.nOperation1 = Convert.ToInt32(valueArray[6]);
				col = 8;
				if (7 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVStrategy", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.fx2 = float.Parse(valueArray[7], System.Globalization.CultureInfo.InvariantCulture);
				col = 9;
				if (8 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVStrategy", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.fz2 = float.Parse(valueArray[8], System.Globalization.CultureInfo.InvariantCulture);
				col = 10;
				if (9 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVStrategy", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.nOperation2 = Convert.ToInt32(valueArray[9]);
				col = 11;
				if (10 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVStrategy", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.fx3 = float.Parse(valueArray[10], System.Globalization.CultureInfo.InvariantCulture);
				col = 12;
				if (11 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVStrategy", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.fz3 = float.Parse(valueArray[11], System.Globalization.CultureInfo.InvariantCulture);
				col = 13;
				if (12 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVStrategy", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.nOperation3 = Convert.ToInt32(valueArray[12]);
				col = 14;
				if (13 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVStrategy", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.fx4 = float.Parse(valueArray[13], System.Globalization.CultureInfo.InvariantCulture);
				col = 15;
				if (14 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVStrategy", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				itemBase.fz4 = float.Parse(valueArray[14], System.Globalization.CultureInfo.InvariantCulture);
				col = 16;
				if (15 >= valueArray.Length) {
					Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVStrategy", row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				// Cells after the sixteenth are never read, so extra cells only produce the
				// column-count log.
				itemBase.nOperation4 = Convert.ToInt32(valueArray[15]);

				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (this.m_kItems.ContainsKey(itemBase.id)) {
					Debug.LogError(string.Format("The id {0} is duplicated in CSVStrategy, line {1}", itemBase.id, row));
					strLine = oStreamReader.ReadLine();
					row++;
					continue;
				}
				this.m_kItems.Add(itemBase.id, itemBase);
				strLine = oStreamReader.ReadLine();
				row++;
			}
			// Reached only after ReadLine returns null at the end of the text.
			oStreamReader.Close();
			oStreamReader.Dispose();
		} catch (Exception oException) {
			Debug.LogError("CSVStrategy load failed");
			Debug.LogError(oException.Message);
			// row and col still name the failing line and column, because both are updated before
			// each conversion and row only advances once a row is finished.
			Debug.LogError(string.Format("Error in CSVStrategy row:{0} col:{1} ", row, col));
			oStreamReader.Close();
			oStreamReader.Dispose();
		} finally {
			// Runs after success or a caught failure alike, so the asset is unloaded and _asset
			// cleared either way.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// Keys equal Item.id, so a hit always gives back csvid itself. The returned bool is what tells
	/// whether the row exists.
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

	/// <summary>
	/// Every getter follows one pattern: false with 0 when the id is absent, otherwise true with
	/// the field. A stored 0 and a missing row are told apart only by the return value.
	/// </summary>
	public bool Getx0(int csvid, out float fValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			fValue = 0;
			return false;
		}
		fValue = oItem.fx0;
		return true;
	}

	public bool Getz0(int csvid, out float fValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			fValue = 0;
			return false;
		}
		fValue = oItem.fz0;
		return true;
	}

	public bool GetOperation0(int csvid, out int nValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			nValue = 0;
			return false;
		}
		nValue = oItem.nOperation0;
		return true;
	}

	public bool Getx1(int csvid, out float fValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			fValue = 0;
			return false;
		}
		fValue = oItem.fx1;
		return true;
	}

	public bool Getz1(int csvid, out float fValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			fValue = 0;
			return false;
		}
		fValue = oItem.fz1;
		return true;
	}

	public bool GetOperation1(int csvid, out int nValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			nValue = 0;
			return false;
		}
		nValue = oItem.nOperation1;
		return true;
	}

	public bool Getx2(int csvid, out float fValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			fValue = 0;
			return false;
		}
		fValue = oItem.fx2;
		return true;
	}

	public bool Getz2(int csvid, out float fValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			fValue = 0;
			return false;
		}
		fValue = oItem.fz2;
		return true;
	}

	public bool GetOperation2(int csvid, out int nValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			nValue = 0;
			return false;
		}
		nValue = oItem.nOperation2;
		return true;
	}

	public bool Getx3(int csvid, out float fValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			fValue = 0;
			return false;
		}
		fValue = oItem.fx3;
		return true;
	}

	public bool Getz3(int csvid, out float fValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			fValue = 0;
			return false;
		}
		fValue = oItem.fz3;
		return true;
	}

	public bool GetOperation3(int csvid, out int nValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			nValue = 0;
			return false;
		}
		nValue = oItem.nOperation3;
		return true;
	}

	public bool Getx4(int csvid, out float fValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			fValue = 0;
			return false;
		}
		fValue = oItem.fx4;
		return true;
	}

	public bool Getz4(int csvid, out float fValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			fValue = 0;
			return false;
		}
		fValue = oItem.fz4;
		return true;
	}

	public bool GetOperation4(int csvid, out int nValue) {
		Item oItem = GetItem(csvid);
		if (oItem == null) {
			nValue = 0;
			return false;
		}
		nValue = oItem.nOperation4;
		return true;
	}

	/// <summary>
	/// One parsed row. Columns 1 to 16 map in field order: id, then fx0, fz0 and nOperation0, and
	/// so on through nOperation4. A row cut short is dropped, so no partly filled Item is stored.
	/// </summary>
	public class Item{
		public int id;
		public float fx0;
		public float fz0;
		public int nOperation0;
		public float fx1;
		public float fz1;
		public int nOperation1;
		public float fx2;
		public float fz2;
		public int nOperation2;
		public float fx3;
		public float fz3;
		public int nOperation3;
		public float fx4;
		public float fz4;
		public int nOperation4;

		public Item() {
		}
	}
}
