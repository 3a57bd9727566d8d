/*
 * Parses a TextAsset into Item records keyed by id, each giving a nFromCity and nTarCity pair plus
 * twenty-five trimmed strPath strings. A singleton is created on the first Instance() call, and
 * its constructor runs InitCSV once. InitCSV requires _asset and IsLoaded to be set; it decrypts
 * or unmasks the text, reads three header lines and takes 28 columns per row. The path columns
 * appear in the string-sorted order of their field names, and the Item fields are declared in that
 * same order. The asset is unloaded when parsing ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class CSVCupCountryPaths
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVCupCountryPaths";
	
	private static CSVCupCountryPaths ms_kInstance = null;

	/// <summary>
	/// Filled only by InitCSV; it stays empty if InitCSV returned before parsing, and GetItem then
	/// returns null for every id.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>(); 

	public static TextAsset _asset = null;
	public static bool IsLoaded = false;

	private CSVCupCountryPaths()
	{
		InitCSV();
	}

	public static CSVCupCountryPaths Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVCupCountryPaths();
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
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCupCountryPaths");
			return;
		}

		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string dataString;
		// On a failed TryDecrypt the fallback XORs every char except 0xff and NUL with 0xff,
		// leaving those two untouched.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out dataString))
		{
			char[] chars = _asset.text.ToCharArray();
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
	
			string szLineString = streamReader.ReadLine();
            // The code reads 28 cells per row, but only the third header line's cell count is used
            // for the mismatch check.
            string[] rows = CSVReader.SplitCsvLine(szLineString);
			int iColumnNum = rows.Length;

			szLineString = streamReader.ReadLine();
			while (szLineString != null)
			{
                // Each loop pass splits one line; the loop ends when ReadLine returns null at the
                // end of the stream.
                rows = CSVReader.SplitCsvLine(szLineString);
				if (rows.Length != iColumnNum)
				{
					// A mismatch is only logged; parsing continues, and a row shorter than 28
					// cells is dropped at its first missing column.
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCupCountryPaths: {1} != {2}", iRowNumber, rows.Length, iColumnNum));
				}

				Item kItem = new Item();
				iColumn = 1;
				if (0 >= rows.Length) { Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				// The id is column 1; iColumn is set before each check, so errors report the
				// column being read.
				kItem.id = Convert.ToInt32(rows[0]);
				iColumn = 2;
				if (1 >= rows.Length) { Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				// Both city fields are integers; a non-numeric value throws and ends the load
				// through the catch block.
				kItem.nFromCity = Convert.ToInt32(rows[1]);
				iColumn = 3;
				if (2 >= rows.Length) { Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nTarCity = Convert.ToInt32(rows[2]);
				iColumn = 4;
				if (3 >= rows.Length) { Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				// Column 4 feeds strPath1, the first of the twenty-five path strings, each trimmed
				// of surrounding white space.
				kItem.strPath1 = rows[3].Trim();
				iColumn = 5;
				if (4 >= rows.Length) { Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				// Column 5 is strPath10, not strPath2: the path columns run strPath1, strPath10 to
				// strPath19, strPath2, strPath20 to strPath25, then strPath3 to strPath9.
				kItem.strPath10 = rows[4].Trim();
				iColumn = 6;
				if (5 >= rows.Length) { Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath11 = rows[5].Trim();
				iColumn = 7;
				if (6 >= rows.Length) { Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath12 = rows[6].Trim();
				iColumn = 8;
				if (7 >= rows.Length) { Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath13 = rows[7].Trim();
				iColumn = 9;
				if (8 >= rows.Length) { Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath14 = rows[8].Trim();
				iColumn = 10;
				if (9 >= rows.Length) { Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath15 = rows[9].Trim();
				iColumn = 11;
				if (10 >= rows.Length) { Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath16 = rows[10].Trim();
				// iColumn runs one ahead of the zero-based rows index: iColumn 12 reads rows[11],
				// which goes to strPath17.
				iColumn = 12;
				if (11 >= rows.Length) { Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath17 = rows[11].Trim();
				iColumn = 13;
				if (12 >= rows.Length) { Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath18 = rows[12].Trim();
				iColumn = 14;
				if (13 >= rows.Length) { Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath19 = rows[13].Trim();
				iColumn = 15;
				if (14 >= rows.Length) { Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				// Column 15 is where strPath2 comes, after the ten fields strPath10 to strPath19.
				kItem.strPath2 = rows[14].Trim();
				iColumn = 16;
				if (15 >= rows.Length) { Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath20 = rows[15].Trim();
				iColumn = 17;
				if (16 >= rows.Length) { Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath21 = rows[16].Trim();
				iColumn = 18;
				if (17 >= rows.Length) { Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath22 = rows[17].Trim();
				iColumn = 19;
				if (18 >= rows.Length) { Debug.LogError(string.Format("Column is less than 19 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath23 = rows[18].Trim();
				iColumn = 20;
				if (19 >= rows.Length) { Debug.LogError(string.Format("Column is less than 20 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath24 = rows[19].Trim();
				iColumn = 21;
				if (20 >= rows.Length) { Debug.LogError(string.Format("Column is less than 21 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath25 = rows[20].Trim();
				iColumn = 22;
				if (21 >= rows.Length) { Debug.LogError(string.Format("Column is less than 22 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				// Column 22 holds strPath3; the remaining columns 23 to 28 carry strPath4 to
				// strPath9 in order.
				kItem.strPath3 = rows[21].Trim();
				iColumn = 23;
				if (22 >= rows.Length) { Debug.LogError(string.Format("Column is less than 23 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath4 = rows[22].Trim();
				iColumn = 24;
				if (23 >= rows.Length) { Debug.LogError(string.Format("Column is less than 24 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath5 = rows[23].Trim();
				iColumn = 25;
				if (24 >= rows.Length) { Debug.LogError(string.Format("Column is less than 25 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath6 = rows[24].Trim();
				iColumn = 26;
				if (25 >= rows.Length) { Debug.LogError(string.Format("Column is less than 26 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath7 = rows[25].Trim();
				iColumn = 27;
				if (26 >= rows.Length) { Debug.LogError(string.Format("Column is less than 27 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath8 = rows[26].Trim();
				iColumn = 28;
				// Last required column: a 27-cell row passes every earlier check, is logged here
				// with column 28 and is not stored.
				if (27 >= rows.Length) { Debug.LogError(string.Format("Column is less than 28 in Line {0} CSVCupCountryPaths", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.strPath9 = rows[27].Trim();

				// The first row for an id is the one kept; repeats are logged with their line and
				// skipped.
				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVCupCountryPaths, line {1}", kItem.id, iRowNumber));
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
			// The log names the row and the 1-based column being read; for a bad nTarCity that is
			// column 3. Items added before the error remain.
			Debug.LogError("CSVCupCountryPaths load failed");
			Debug.LogError(ex.Message);
			Debug.LogError(string.Format("Error in CSVCupCountryPaths row:{0} col:{1} ", iRowNumber, iColumn));
			streamReader.Close();
			streamReader.Dispose();
		}
		finally
		{
			// Runs after success or an exception alike, unloading the asset and clearing _asset.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// Every stored Item has all twenty-five path fields assigned, because a row missing any path
	/// column is dropped before Add.
	/// </summary>
	public class Item
	{
		public int id;
		public int nFromCity;
		public int nTarCity;
		/// <summary>
		/// Fields are declared in the column order, so strPath1 maps to column 4 and strPath9 to
		/// column 28.
		/// </summary>
		public string strPath1;
		public string strPath10;
		public string strPath11;
		public string strPath12;
		public string strPath13;
		public string strPath14;
		public string strPath15;
		public string strPath16;
		public string strPath17;
		public string strPath18;
		public string strPath19;
		public string strPath2;
		public string strPath20;
		public string strPath21;
		public string strPath22;
		public string strPath23;
		public string strPath24;
		public string strPath25;
		public string strPath3;
		public string strPath4;
		public string strPath5;
		public string strPath6;
		public string strPath7;
		public string strPath8;
		public string strPath9;
	}
}
