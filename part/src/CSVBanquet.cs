/*
 * Loads the banquet table from a text asset into an id-keyed dictionary the first time Instance()
 * is called, then serves rows by id through GetItem. The loader first tries
 * AESEncryptor.TryDecrypt on the asset bytes; if that fails, it applies a per-character 0xff XOR
 * to the asset text. The result is re-encoded as UTF-8 and read line by line with
 * CSVReader.SplitCsvLine. Other code must assign _asset and set IsLoaded before the first
 * Instance() call, because the asset is released once parsing ends and the singleton never runs
 * the load again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class CSVBanquet
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVBanquet";
	
	/// <summary>
	/// Created once. After that, Instance() returns the same object even if its load logged errors
	/// and left m_kItems empty or partly filled.
	/// </summary>
	private static CSVBanquet ms_kInstance = null;

	/// <summary>
	/// Keyed by the first CSV column. Holds only rows that parsed fully and whose id was not
	/// already present.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>(); 

	/// <summary>
	/// Must be set before the first Instance() call. Once InitCSV reaches its parsing step, the
	/// finally block unloads the asset and sets this back to null, whether parsing succeeded or
	/// not.
	/// </summary>
	public static TextAsset _asset = null;
	public static bool IsLoaded = false;

	private CSVBanquet()
	{
		InitCSV();
	}

	public static CSVBanquet Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVBanquet();
		}
		return ms_kInstance;
	}
	
	/// <summary>
	/// Returns null for an id the table lacks, including every id when loading failed, so callers
	/// must check the result.
	/// </summary>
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
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVBanquet");
			return;
		}

		// An asset that is present while IsLoaded is false is treated as an error. The method
		// returns before the try block, so on this path the asset is not unloaded and the table
		// stays empty.
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string dataString;
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out dataString))
		{
			// Fallback used when decryption reports failure: the low 8 bits of each char are XORed
			// with 0xff, so 'A' (0x41) becomes 0xBE and 0xBE becomes 0x41 again. Chars equal to
			// 0xff or 0 are left unchanged.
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
            string[] rows = CSVReader.SplitCsvLine(szLineString);
			int iColumnNum = rows.Length;

			szLineString = streamReader.ReadLine();
			while (szLineString != null)
			{
                rows = CSVReader.SplitCsvLine(szLineString);
				// A width mismatch is only logged and the row is still parsed. Extra cells are
				// ignored, while missing ones are caught by the per-column checks below.
				if (rows.Length != iColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVBanquet: {1} != {2}", iRowNumber, rows.Length, iColumnNum));
				}

				Item kItem = new Item();
				// iColumn holds the 1-based column being parsed, so the catch block can report it.
				// Each guard skips the row when its column is absent: with 9 cells, columns 1 to 9
				// parse, and the check before column 10 logs and moves to the next line.
				iColumn = 1;
				if (0 >= rows.Length) { Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVBanquet", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				// Convert.ToInt32 throws on empty or non-numeric text. The exception reaches the
				// catch block and stops the whole load, keeping only the rows added before it.
				kItem.id = Convert.ToInt32(rows[0]);
				iColumn = 2;
				if (1 >= rows.Length) { Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVBanquet", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nActivityTime = rows[1].Trim();
				iColumn = 3;
				if (2 >= rows.Length) { Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVBanquet", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nBanquetValue1 = Convert.ToInt32(rows[2]);
				iColumn = 4;
				if (3 >= rows.Length) { Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVBanquet", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nBanquetValue2 = Convert.ToInt32(rows[3]);
				iColumn = 5;
				if (4 >= rows.Length) { Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVBanquet", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nBanquetValue3 = Convert.ToInt32(rows[4]);
				iColumn = 6;
				if (5 >= rows.Length) { Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVBanquet", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nCost1 = rows[5].Trim();
				iColumn = 7;
				if (6 >= rows.Length) { Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVBanquet", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nCost2 = rows[6].Trim();
				iColumn = 8;
				if (7 >= rows.Length) { Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVBanquet", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nCost3 = rows[7].Trim();
				iColumn = 9;
				if (8 >= rows.Length) { Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVBanquet", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nCount = Convert.ToInt32(rows[8]);
				iColumn = 10;
				if (9 >= rows.Length) { Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVBanquet", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nDuration = Convert.ToInt32(rows[9]);
				iColumn = 11;
				if (10 >= rows.Length) { Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVBanquet", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nRedPacketNums = Convert.ToInt32(rows[10]);
				iColumn = 12;
				if (11 >= rows.Length) { Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVBanquet", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nReward1 = Convert.ToInt32(rows[11]);
				iColumn = 13;
				if (12 >= rows.Length) { Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVBanquet", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nReward2 = Convert.ToInt32(rows[12]);
				iColumn = 14;
				if (13 >= rows.Length) { Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVBanquet", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nReward3 = Convert.ToInt32(rows[13]);

				// On a duplicate id the first row wins; later rows with that id are logged and
				// dropped.
				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVBanquet, line {1}", kItem.id, iRowNumber));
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
			Debug.LogError("CSVBanquet load failed");
			Debug.LogError(ex.Message);
			Debug.LogError(string.Format("Error in CSVBanquet row:{0} col:{1} ", iRowNumber, iColumn));
			streamReader.Close();
			streamReader.Dispose();
		}
		finally
		{
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	public class Item
	{
		public int id;
		public string nActivityTime;
		public int nBanquetValue1;
		public int nBanquetValue2;
		public int nBanquetValue3;
		public string nCost1;
		public string nCost2;
		public string nCost3;
		public int nCount;
		public int nDuration;
		public int nRedPacketNums;
		public int nReward1;
		public int nReward2;
		public int nReward3;
	}
}
