/*
 * Parses a seven-column CSV text asset of per-id counts into a dictionary and answers per-field
 * queries by id. The columns are nNeedCardSoul, nTotalCardSoul, nFSNeedCardSoul, nFSTotalCardSoul,
 * nNeedBloodJade and nTotalBloodJade. Loading happens once, inside the private constructor that
 * Instance() calls first, and it depends on the static _asset and IsLoaded being set beforehand.
 * InitCSV decodes the asset, checks each data row against the header width, converts every cell to
 * an integer and unloads the asset in its finally block. Every getter shares GetItem and returns
 * false with 0 for an id that has no row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class CSVCardLevel
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVCardLevel";
	
	private static CSVCardLevel ms_kInstance = null;

	/// <summary>
	/// Keyed by the first column. Every value in it came from a row whose seven cells all parsed as
	/// integers.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>(); 

	/// <summary>
	/// Must be assigned before the first Instance() call. InitCSV sets it back to null once it has
	/// parsed the asset.
	/// </summary>
	public static TextAsset _asset = null;
	/// <summary>
	/// InitCSV only reads this flag. It must already be true, or InitCSV logs an error and leaves
	/// the table empty.
	/// </summary>
	public static bool IsLoaded = false;

	private CSVCardLevel()
	{
		InitCSV();
	}

	/// <summary>
	/// Only the first call builds and parses. Every later call returns that same object, whether or
	/// not loading succeeded.
	/// </summary>
	public static CSVCardLevel Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVCardLevel();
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
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCardLevel");
			return;
		}

		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string dataString;
		// If TryDecrypt fails, the asset's text is decoded with the XOR loop below instead.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out dataString))
		{
			char[] chars = _asset.text.ToCharArray();
			for (int i = 0; i < chars.Length; ++i) 
			{
				// Each char except 0xFF and NUL is XORed with 0xFF. For example, '0' (0x30) maps
				// to 0xCF.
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

			// The first two lines are skipped unread. The third supplies the column count.
			streamReader.ReadLine();
			streamReader.ReadLine();
	
			string szLineString = streamReader.ReadLine();
            string[] rows = CSVReader.SplitCsvLine(szLineString);
			int iColumnNum = rows.Length;

			szLineString = streamReader.ReadLine();
			while (szLineString != null)
			{
                rows = CSVReader.SplitCsvLine(szLineString);
				// Width differences are reported but not enforced. A row missing any of the seven
				// columns is dropped at the first absent one.
				if (rows.Length != iColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCardLevel: {1} != {2}", iRowNumber, rows.Length, iColumnNum));
				}

				Item kItem = new Item();
				iColumn = 1;
				// Each step checks that the cell exists, logs and moves on if it does not, and
				// otherwise parses it. iColumn records which cell a thrown exception came from.
				if (0 >= rows.Length) { Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCardLevel", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.id = Convert.ToInt32(rows[0]);
				iColumn = 2;
				if (1 >= rows.Length) { Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCardLevel", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				// Convert.ToInt32 throws on empty, non-numeric or out-of-range text. The catch
				// block then logs the row and column and stops reading the file.
				kItem.nNeedCardSoul = Convert.ToInt32(rows[1]);
				iColumn = 3;
				if (2 >= rows.Length) { Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCardLevel", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nTotalCardSoul = Convert.ToInt32(rows[2]);
				iColumn = 4;
				if (3 >= rows.Length) { Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCardLevel", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nFSNeedCardSoul = Convert.ToInt32(rows[3]);
				iColumn = 5;
				if (4 >= rows.Length) { Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVCardLevel", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nFSTotalCardSoul = Convert.ToInt32(rows[4]);
				iColumn = 6;
				if (5 >= rows.Length) { Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVCardLevel", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nNeedBloodJade = Convert.ToInt32(rows[5]);
				iColumn = 7;
				if (6 >= rows.Length) { Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVCardLevel", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nTotalBloodJade = Convert.ToInt32(rows[6]);

				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVCardLevel, line {1}", kItem.id, iRowNumber));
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
			Debug.LogError("CSVCardLevel load failed");
			Debug.LogError(ex.Message);
			Debug.LogError(string.Format("Error in CSVCardLevel row:{0} col:{1} ", iRowNumber, iColumn));
			streamReader.Close();
			streamReader.Dispose();
		}
		finally
		{
			// The unload runs even after an exception, so a failed load cannot be retried from the
			// same _asset.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// The output equals csvid whenever the row exists, so this serves only as an existence test.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.id;
		return true;
	}

	public bool GetNeedCardSoul(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nNeedCardSoul;
		return true;
	}

	public bool GetTotalCardSoul(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nTotalCardSoul;
		return true;
	}

	public bool GetFSNeedCardSoul(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nFSNeedCardSoul;
		return true;
	}

	public bool GetFSTotalCardSoul(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nFSTotalCardSoul;
		return true;
	}

	public bool GetNeedBloodJade(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nNeedBloodJade;
		return true;
	}

	public bool GetTotalBloodJade(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nTotalBloodJade;
		return true;
	}

	/// <summary>
	/// Plain data holder filled by InitCSV. The fields match columns two to seven in file order.
	/// </summary>
	public class Item
	{
		public int id;
		public int nNeedCardSoul;
		public int nTotalCardSoul;
		public int nFSNeedCardSoul;
		public int nFSTotalCardSoul;
		public int nNeedBloodJade;
		public int nTotalBloodJade;
	}
}
