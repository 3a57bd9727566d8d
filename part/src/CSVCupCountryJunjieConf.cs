/*
 * Reads a TextAsset into Item records keyed by id, each with an integer nExpValue, a trimmed
 * strJunjie text and an integer nAddReward. A singleton is built on the first Instance() call, and
 * its constructor runs InitCSV once, so _asset and IsLoaded must be set before then. GetItem looks
 * a row up by id, and GetAddReward wraps that lookup in a try-style call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class CSVCupCountryJunjieConf
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVCupCountryJunjieConf";
	
	private static CSVCupCountryJunjieConf ms_kInstance = null;

	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>(); 

	public static TextAsset _asset = null;
	public static bool IsLoaded = false;

	private CSVCupCountryJunjieConf()
	{
		InitCSV();
	}

	public static CSVCupCountryJunjieConf Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVCupCountryJunjieConf();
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
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCupCountryJunjieConf");
			return;
		}

		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string dataString;
		// The bytes are first offered to AESEncryptor.TryDecrypt; on failure the text is unmasked
		// by XORing every char except 0xff and NUL with 0xff.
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
            string[] rows = CSVReader.SplitCsvLine(szLineString);
			int iColumnNum = rows.Length;

			szLineString = streamReader.ReadLine();
			while (szLineString != null)
			{
                rows = CSVReader.SplitCsvLine(szLineString);
				if (rows.Length != iColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCupCountryJunjieConf: {1} != {2}", iRowNumber, rows.Length, iColumnNum));
				}

				Item kItem = new Item();
				iColumn = 1;
				// Missing a column drops the whole row: with only two cells the row is logged at
				// column 3 and never reaches Add.
				if (0 >= rows.Length) { Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCupCountryJunjieConf", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.id = Convert.ToInt32(rows[0]);
				iColumn = 2;
				if (1 >= rows.Length) { Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCupCountryJunjieConf", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nExpValue = Convert.ToInt32(rows[1]);
				iColumn = 3;
				if (2 >= rows.Length) { Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCupCountryJunjieConf", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				// Strings are trimmed; integer cells are not, but Convert.ToInt32 accepts leading
				// and trailing white space.
				kItem.strJunjie = rows[2].Trim();
				iColumn = 4;
				if (3 >= rows.Length) { Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCupCountryJunjieConf", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nAddReward = Convert.ToInt32(rows[3]);

				// On a duplicate id the first stored row is kept, and this one is logged and
				// skipped.
				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVCupCountryJunjieConf, line {1}", kItem.id, iRowNumber));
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
			Debug.LogError("CSVCupCountryJunjieConf load failed");
			// The message gives the row and the 1-based column that was being read when the
			// exception occurred; rows already added remain.
			Debug.LogError(ex.Message);
			Debug.LogError(string.Format("Error in CSVCupCountryJunjieConf row:{0} col:{1} ", iRowNumber, iColumn));
			streamReader.Close();
			streamReader.Dispose();
		}
		finally
		{
			// Runs after both success and an exception: the asset is unloaded and _asset cleared.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// Returns false with nValue 0 for an id with no row, so a caller can tell a missing row from a
	/// stored reward of 0.
	/// </summary>
	public bool GetAddReward(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nAddReward;
		return true;
	}

	public class Item
	{
		public int id;
		public int nExpValue;
		public string strJunjie;
		public int nAddReward;
	}
}
