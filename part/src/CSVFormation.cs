/*
 * Parses a table of per-id rows holding one integer type and four floats from a text asset into a
 * dictionary keyed by id. The static _asset and IsLoaded must be set before Instance() is first
 * called; that call constructs the single object, whose constructor parses the asset once. InitCSV
 * decrypts or unmasks the text, reads two skipped lines and a third that sets the expected width,
 * parses each later line, and unloads the asset in its finally block. The getters read from the
 * dictionary and signal a missing id with false.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVFormation	
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVFormation";
	private static CSVFormation ms_kInstance;
	public class Item
	{
		public int id;
		public int nMiliType;
		public float fX;
		public float fZ;
		public float fExX;
		public float fExZ;
	}

	/// <summary>
	/// Stays empty when InitCSV returns early on a null _asset or a false IsLoaded; Instance()
	/// still caches that empty table.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	public static TextAsset _asset = null;
	public static bool IsLoaded = false;
	private CSVFormation()
	{
		InitCSV();
	}
	public static CSVFormation Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVFormation();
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
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain " + "CSVFormation");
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
				if (array[i] == 0xff || array[i] == 0)
				{
					continue;
				}
				// For example '1' (0x31) becomes 0xCE, and the same XOR applied again gives 0x31
				// back.
				array[i] ^= (char)0xff;
			}
			decrypted = new string(array);
		}

		byte[] data = Encoding.UTF8.GetBytes(decrypted);
		MemoryStream stream = new MemoryStream(data);
		StreamReader streamReader = null;
		// 4 is the file line of the first data row, after the two skipped lines and the header row
		// read below.
		int iLine = 4;
		int iCol = 0;
		try
		{
			streamReader = new StreamReader(stream, Encoding.UTF8);
			streamReader.ReadLine();
			streamReader.ReadLine();
			string strLine = streamReader.ReadLine();
			string[] acolumns = CSVReader.SplitCsvLine(strLine);
			// With a six-cell header and a five-cell row, 5 != 6 is logged, fX, fZ and fExX are
			// parsed, then the check before fExZ skips the row.
			int nColumnNum = acolumns.Length;
			strLine = streamReader.ReadLine();
			while (strLine != null)
			{
				acolumns = CSVReader.SplitCsvLine(strLine);
				if (acolumns.Length != nColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of " + "CSVFormation" + ": {1} != {2}", iLine, acolumns.Length, nColumnNum));
				}
				Item item = new Item();
				iCol = 1;
				// A missing column is logged and the row is skipped.
				if (0 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} " + "CSVFormation", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				item.id = Convert.ToInt32(acolumns[0]);
				iCol = 2;
				if (1 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} " + "CSVFormation", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// Convert.ToInt32 rejects "2.0" with a FormatException that stops the load, while
				// the float columns below accept it.
				item.nMiliType = Convert.ToInt32(acolumns[1]);
				iCol = 3;
				if (2 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} " + "CSVFormation", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// float.Parse uses the invariant culture's number format, so the decimal
				// separator of the cell text is a point. An empty cell throws.
				item.fX = float.Parse(acolumns[2], System.Globalization.CultureInfo.InvariantCulture);
				iCol = 4;
				if (3 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} " + "CSVFormation", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// Invariant parsing also allows thousands separators, so a cell written as "1,5"
				// gives 15, not 1.5.
				item.fZ = float.Parse(acolumns[3], System.Globalization.CultureInfo.InvariantCulture);
				iCol = 5;
				if (4 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} " + "CSVFormation", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				item.fExX = float.Parse(acolumns[4], System.Globalization.CultureInfo.InvariantCulture);
				iCol = 6;
				if (5 >= acolumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} " + "CSVFormation", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// A row wider than the header still loads; cells after the sixth are ignored.
				item.fExZ = float.Parse(acolumns[5], System.Globalization.CultureInfo.InvariantCulture);

				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(item.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in " + "CSVFormation" + ", line {1}", item.id, iLine));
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
			Debug.LogError("CSVFormation load failed");
			Debug.LogError(ex.Message);
			// iCol is set before each check, so a bad fZ cell reports col:4.
			Debug.LogError(string.Format("Error in CSVFormation row:{0} col:{1} ", iLine, iCol));
			streamReader.Close();
			streamReader.Dispose();
		}
		finally
		{
			// Frees the TextAsset whether the loop ended normally or in the catch.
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

	public bool GetMiliType(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nMiliType;
		return true;
	}

	/// <summary>
	/// A miss also yields 0, so for coordinates the bool is the only way to tell an unknown id from
	/// a stored 0.
	/// </summary>
	public bool GetX(int csvid, out float fValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			fValue = 0;
			return false;
		}
		fValue = item.fX;
		return true;
	}

	public bool GetZ(int csvid, out float fValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			fValue = 0;
			return false;
		}
		fValue = item.fZ;
		return true;
	}

	public bool GetExX(int csvid, out float fValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			fValue = 0;
			return false;
		}
		fValue = item.fExX;
		return true;
	}

	/// <summary>
	/// Like GetExX, this copies the float parsed at load time with no further conversion.
	/// </summary>
	public bool GetExZ(int csvid, out float fValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			fValue = 0;
			return false;
		}
		fValue = item.fExZ;
		return true;
	}

}
