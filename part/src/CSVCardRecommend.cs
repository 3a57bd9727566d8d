/*
 * Loads the card recommendation table once into a dictionary keyed by row id and serves lookups
 * from it. Instance() builds the single object on its first call, and the constructor runs
 * InitCSV. InitCSV needs the static _asset and IsLoaded to be set beforehand; it decodes the asset
 * text, parses each data row into an Item and then unloads the asset. GetItem does the dictionary
 * lookup, and each Get* accessor wraps it to return one field through an out parameter plus a
 * found flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 卡牌经典搭配
/// </summary>
public class CSVCardRecommend
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVCardRecommend"; 
	/// <summary>
	/// Set once by Instance(). A failed or skipped load still leaves this instance cached with
	/// whatever rows were parsed, and InitCSV is not run again.
	/// </summary>
	private static CSVCardRecommend ms_kInstance = null;
	/// <summary>
	/// 暂存TextAsset，加载完成后Unload掉。
	/// </summary>
	public static TextAsset _asset = null;
	/// <summary>
	/// 标识该CSV文件是否已经加载。
	/// </summary>
	public static bool IsLoaded = false;

	// key: csvid
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	private CSVCardRecommend()
	{
		InitCSV();
	}

	/// <summary>
	/// 卡牌经典搭配
	/// </summary>
	public static CSVCardRecommend Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVCardRecommend();
		}
		return ms_kInstance;
	}
				
	/// <summary>
	/// 使用Id查找Item
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item kItem;
		// An unknown id returns null rather than throwing, so callers must check the result.
		if (m_kItems.TryGetValue(nIndex, out kItem))
		{
			return kItem;
		}
		return null;
	}


	private void InitCSV()
	{
		// Both early returns sit before the try block, so the finally that unloads _asset does not
		// run and m_kItems stays empty.
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCardRecommend");
			return;
		}
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string content;
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out content))
		{
			// Otherwise, use the old encoding.
			char[] text = _asset.text.ToCharArray();
			for (int i = 0; i < text.Length; ++i)
			{
				// The fallback decoding XORs each char with 0xFF, but chars that are 0xFF or 0 are
				// left as they are; for example 0x41 becomes 0xBE while 0x00 stays 0x00.
				if (text[i] == '\xFF' || text[i] == '\0') continue;
				text[i] ^= '\xFF';
			}
			content = new string(text);
		}

		byte[] buff = Encoding.UTF8.GetBytes(content);
		MemoryStream ms = new MemoryStream(buff);
		StreamReader sr = null;
		int nLine = 4; //excel的第一有效行
		int col = 0;
		try
		{
			sr = new StreamReader(ms, System.Text.Encoding.UTF8);

			// skip first 3 lines: loc_id, header, type
			sr.ReadLine();
			sr.ReadLine();
			// The third line is split only to fix nColumn, the expected column count that every
			// data row is compared against.
			string line = sr.ReadLine();
			string[] arrWords = CSVReader.SplitCsvLine(line);
			int nColumn = arrWords.Length;

			line = sr.ReadLine();
			while (line != null)
			{
				arrWords = CSVReader.SplitCsvLine(line);

				// A mismatch is only logged. The row is still parsed, and a short row is skipped at
				// the first missing index.
				if (arrWords.Length != nColumn)
				{
					Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVCardRecommend: {1} != {2}", nLine, arrWords.Length, nColumn));
				}
				Item kItem = new Item();
				col = 1;
				// These checks log and skip a short row.
				if (0 >= arrWords.Length)
				{
					Debug.LogError(String.Format("Column is less than 1 in Line {0} CSVCardRecommend", nLine));
					// Each skip path reads the next line and bumps nLine before continue, which
					// keeps the line numbers in the logs aligned.
					line = sr.ReadLine();
					nLine++;
					continue;
				}
				// Convert.ToInt32 throws on empty or non-numeric text. That ends the whole loop
				// through the catch, which keeps the rows already added and drops the rest.
				kItem.id = Convert.ToInt32(arrWords[0]);
				col = 2;
				if (1 >= arrWords.Length)
				{
					Debug.LogError(String.Format("Column is less than 2 in Line {0} CSVCardRecommend", nLine));
					line = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nCardId = Convert.ToInt32(arrWords[1]);
				col = 3;
				if (2 >= arrWords.Length)
				{
					Debug.LogError(String.Format("Column is less than 3 in Line {0} CSVCardRecommend", nLine));
					line = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nRecommendId1 = Convert.ToInt32(arrWords[2]);
				col = 4;
				if (3 >= arrWords.Length)
				{
					Debug.LogError(String.Format("Column is less than 4 in Line {0} CSVCardRecommend", nLine));
					line = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nRecommendId2 = Convert.ToInt32(arrWords[3]);
				col = 5;
				if (4 >= arrWords.Length)
				{
					Debug.LogError(String.Format("Column is less than 5 in Line {0} CSVCardRecommend", nLine));
					line = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nRecommendId3 = Convert.ToInt32(arrWords[4]);
				col = 6;
				if (5 >= arrWords.Length)
				{
					Debug.LogError(String.Format("Column is less than 6 in Line {0} CSVCardRecommend", nLine));
					line = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nRecommendId4 = Convert.ToInt32(arrWords[5]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(String.Format("The id {0} is duplicated in CSVCardRecommend, line {1}", kItem.id, nLine));
					line = sr.ReadLine();
					nLine++;
					continue;
				}
				m_kItems.Add(kItem.id, kItem);
				line = sr.ReadLine();
				nLine++;
			}
			sr.Close();
			sr.Dispose();
			return;
		}
		catch (Exception e)
		{
			Debug.LogError("CSVCardRecommend load failed");
			Debug.LogError(e.Message);

			Debug.LogError(string.Format("Error in CSVCardRecommend row:{0} col:{1} ", nLine, col));
			sr.Close();
			sr.Dispose();
		}
		finally
		{
			// Runs after the success return and after the catch, so the asset is unloaded and
			// _asset cleared either way; a later load needs _asset assigned again.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	//property
	public bool GetId(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			// A missing id gives 0 and false, since (int)(UInt32)0 is just 0. The getters below
			// follow the same pattern for their own field.
			nValue = (int)(System.UInt32)(0);
			return false;
		}
		else
		{
			nValue = kItem.id;
			return true;
		}
	}

	public bool GetCardId(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = (int)(System.UInt32)(0);
			return false;
		}
		else
		{
			nValue = kItem.nCardId;
			return true;
		}
	}

	public bool GetRecommendId1(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = (int)(System.UInt32)(0);
			return false;
		}
		else
		{
			nValue = kItem.nRecommendId1;
			return true;
		}
	}

	public bool GetRecommendId2(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = (int)(System.UInt32)(0);
			return false;
		}
		else
		{
			nValue = kItem.nRecommendId2;
			return true;
		}
	}

	public bool GetRecommendId3(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = (int)(System.UInt32)(0);
			return false;
		}
		else
		{
			nValue = kItem.nRecommendId3;
			return true;
		}
	}

	public bool GetRecommendId4(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = (int)(System.UInt32)(0);
			return false;
		}
		else
		{
			nValue = kItem.nRecommendId4;
			return true;
		}
	}


	// index
	public class Item
	{
		/// <summary>
		/// Row id from the first column, also used as the dictionary key.
		/// </summary>
		public int id;
		public int nCardId;
		public int nRecommendId1;
		public int nRecommendId2;
		public int nRecommendId3;
		public int nRecommendId4;
	}

}
