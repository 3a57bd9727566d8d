/*
 * Loads a table of award rows from a Unity TextAsset into a dictionary keyed by id, and serves
 * lookups on it through one lazily created instance. The static _asset and IsLoaded must be set
 * before the first Instance() call, because the private constructor reads them once. If either
 * check fails, the instance stays cached with no rows. Loading turns the asset into text, parses
 * it line by line with CSVReader.SplitCsvLine, then unloads the asset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class CSVOutsideAward
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVOutsideAward";
	private static CSVOutsideAward ms_kInstance;
	public static TextAsset _asset;
	public static bool IsLoaded;

	/// <summary>
	/// Keyed by the first column and filled only by InitCSV, so it is empty if loading stopped
	/// early.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

	public class Item
	{
		public int id;
		public int nReward;
		public int resClass;
		public int resCount;
		public string strDesc;
	}

	private CSVOutsideAward()
	{
		InitCSV();
	}

	/// <summary>
	/// The first call triggers the load; later calls return the same instance, so a failed load is
	/// never retried.
	/// </summary>
	public static CSVOutsideAward Instance()
	{
		if (ms_kInstance == null)
			ms_kInstance = new CSVOutsideAward();

		return ms_kInstance;
	}

	public Item GetItem(int nIndex)
	{
		Item kVal;
		if (m_kItems.TryGetValue(nIndex, out kVal))
			return kVal;

		return null;
	}

	private void InitCSV()
	{
		// These returns happen before the try, so the finally block does not run and _asset is
		// left in place.
		if (_asset == null)
		{
			UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVOutsideAward");
			return;
		}

		if (IsLoaded == false)
		{
			UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string text;
		// When TryDecrypt returns false, every char except 0 and 255 is XORed with 255, and those
		// two values pass through unchanged.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out text))
		{
			char[] chars = _asset.text.ToCharArray();
			for (int i = 0; i < chars.Length; i++)
			{
				if (chars[i] == 255 || chars[i] == 0)
					continue;

				chars[i] ^= (char)255;
			}

			text = new string(chars);
		}

		// The text is re-encoded so that a StreamReader can split it into lines.
		byte[] textAssetBytes = Encoding.UTF8.GetBytes(text);

		MemoryStream stream = new MemoryStream(textAssetBytes);

		StreamReader reader = null;

		const int zeroSkipRowCount = 4;

		int i32Row = zeroSkipRowCount;
		int i32Col = 0;

		try
		{
			reader = new StreamReader(stream, Encoding.UTF8);

			reader.ReadLine();
			reader.ReadLine();

			string text33 = reader.ReadLine();
			string[] text3s = CSVReader.SplitCsvLine(text33);
			int col = text3s.Length;

			text33 = reader.ReadLine();

			while (text33 != null)
			{
				text3s = CSVReader.SplitCsvLine(text33);
				// A differing column count is only logged; the row is still parsed, extra columns
				// are ignored, and short rows hit the checks below.
				if (text3s.Length != col)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVOutsideAward: {1} != {2}", i32Row, text3s.Length, col)) ;
				}

				Item item = new Item();

				i32Col = 1;
				// A missing column is logged and the row is skipped.
				if (0 >= text3s.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVOutsideAward", i32Row));
					text33 = reader.ReadLine();
					++i32Row;
					continue;
				}
				// Convert.ToInt32 throws on non-numeric text, which ends the whole load in the
				// catch block; rows added before that point stay in m_kItems.
				item.id = Convert.ToInt32(text3s[0]);

				i32Col = 2;
				if (1 >= text3s.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVOutsideAward", i32Row));
					text33 = reader.ReadLine();
					++i32Row;
					continue;
				}
				item.nReward = Convert.ToInt32(text3s[1]);

				i32Col = 3;
				if (2 >= text3s.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVOutsideAward", i32Row));
					text33 = reader.ReadLine();
					++i32Row;
					continue;
				}
				item.resClass = Convert.ToInt32(text3s[2]);

				i32Col = 4;
				if (3 >= text3s.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVOutsideAward", i32Row));
					text33 = reader.ReadLine();
					++i32Row;
					continue;
				}
				item.resCount = Convert.ToInt32(text3s[3]);

				i32Col = 5;
				if (4 >= text3s.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVOutsideAward", i32Row));
					text33 = reader.ReadLine();
					++i32Row;
					continue;
				}
				item.strDesc = text3s[4].Trim();

				if (m_kItems.ContainsKey(item.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVOutsideAward, line {1}", item.id, i32Row));
					text33 = reader.ReadLine();
					++i32Row;
					continue;
				}

				// A duplicate id is logged and skipped above, so the first one is kept.
				m_kItems.Add(item.id, item);
				text33 = reader.ReadLine();
				++i32Row;
			}

			reader.Close();
			reader.Dispose();
		}
		catch (Exception ex)
		{
			Debug.LogError("CSVOutsideAward load failed");
			Debug.LogError(ex.Message);
			Debug.LogError(string.Format("Error in CSVOutsideAward row:{0} col:{1} ", i32Row, i32Col));
			reader.Close();
			reader.Dispose();
		}
		finally
		{
			// This runs whether parsing succeeded or threw, so the asset is released once and
			// _asset is null afterwards.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}
	
	/// <summary>
	/// 编号
	/// </summary>
	public bool GetId(int csvid, out int nValue)
	{
		// Each getter returns false with a default value (0 or an empty string) when the id is
		// absent; GetId returns the looked-up id itself, so it only confirms that the id is
		// present.
		Item kCSVItem = GetItem(csvid);
		if (kCSVItem == null)
		{
			nValue = 0;
			return false;
		}

		nValue = kCSVItem.id;
		return true;	
	}

	public bool GetReward(int csvid, out int nValue)
	{
		Item kCSVItem = GetItem(csvid);
		if (kCSVItem == null)
		{
			nValue = 0;
			return false;
		}

		nValue = kCSVItem.nReward;
		return true;	
	}

	public bool GetResClass(int csvid, out int nValue)
	{
		Item kCSVItem = GetItem(csvid);
		if (kCSVItem == null)
		{
			nValue = 0;
			return false;
		}

		nValue = kCSVItem.resClass;
		return true;	
	}

	public bool GetResCount(int csvid, out int nValue)
	{
		Item kCSVItem = GetItem(csvid);
		if (kCSVItem == null)
		{
			nValue = 0;
			return false;
		}

		nValue = kCSVItem.resCount;
		return true;	
	}

	public bool GetDesc(int csvid, out string strValue)
	{
		Item kCSVItem = GetItem(csvid);
		if (kCSVItem == null)
		{
			strValue = string.Empty;
			return false;
		}

		strValue = kCSVItem.strDesc;
		return true;	
	}
}
