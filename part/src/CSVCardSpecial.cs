/*
 * Loads the card special-config table once into a dictionary keyed by row id. Instance() creates
 * the object, and its constructor decodes the preloaded static _asset, parses three columns per
 * data row and unloads the asset. Each row gives an integer id, an integer nSrcCardID and a
 * trimmed string strFX. Lookups go through GetItem and the per-field Get* wrappers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 卡牌特项配置
/// </summary>
public class CSVCardSpecial
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVCardSpecial"; 
	/// <summary>
	/// Cached after the first construction even if InitCSV logged an error and loaded nothing, so
	/// later calls never retry the load.
	/// </summary>
	private static CSVCardSpecial ms_kInstance = null;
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
	
	private CSVCardSpecial()
	{
		InitCSV();
	}

	/// <summary>
	/// 卡牌特项配置
	/// </summary>
	public static CSVCardSpecial Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVCardSpecial();
		}
		return ms_kInstance;
	}
				
	/// <summary>
	/// 使用Id查找Item
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item kItem;
		if (m_kItems.TryGetValue(nIndex, out kItem))
		{
			return kItem;
		}
		return null;
	}


	private void InitCSV()
	{
		// _asset and IsLoaded must be set before the first Instance() call. These returns skip the
		// finally, so the asset stays loaded.
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCardSpecial");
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
				// The fallback decoding flips every char with XOR 0xFF except 0xFF and 0
				// themselves; for example 0x61 becomes 0x9E.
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
			string line = sr.ReadLine();
			string[] arrWords = CSVReader.SplitCsvLine(line);
			// nColumn comes from the third line. A data row with a different count is only logged,
			// and rows shorter than three fields are skipped.
			int nColumn = arrWords.Length;

			line = sr.ReadLine();
			while (line != null)
			{
				arrWords = CSVReader.SplitCsvLine(line);

				if (arrWords.Length != nColumn)
				{
					Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVCardSpecial: {1} != {2}", nLine, arrWords.Length, nColumn));
				}
				Item kItem = new Item();
				col = 1;
				if (0 >= arrWords.Length)
				{
					Debug.LogError(String.Format("Column is less than 1 in Line {0} CSVCardSpecial", nLine));
					line = sr.ReadLine();
					nLine++;
					continue;
				}
				// A non-numeric id throws, and the catch logs row and col. No later rows are
				// loaded.
				kItem.id = Convert.ToInt32(arrWords[0]);
				col = 2;
				if (1 >= arrWords.Length)
				{
					Debug.LogError(String.Format("Column is less than 2 in Line {0} CSVCardSpecial", nLine));
					line = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nSrcCardID = Convert.ToInt32(arrWords[1]);
				col = 3;
				if (2 >= arrWords.Length)
				{
					Debug.LogError(String.Format("Column is less than 3 in Line {0} CSVCardSpecial", nLine));
					line = sr.ReadLine();
					nLine++;
					continue;
				}
				// strFX is trimmed, so surrounding spaces in the cell are dropped, and a cell
				// holding only spaces yields an empty string.
				kItem.strFX = arrWords[2].Trim();
				// A repeated id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(String.Format("The id {0} is duplicated in CSVCardSpecial, line {1}", kItem.id, nLine));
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
			Debug.LogError("CSVCardSpecial load failed");
			Debug.LogError(e.Message);

			Debug.LogError(string.Format("Error in CSVCardSpecial row:{0} col:{1} ", nLine, col));
			sr.Close();
			sr.Dispose();
		}
		finally
		{
			// Unloads the asset after both a successful parse and a caught exception.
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
			nValue = (int)(System.UInt32)(0);
			return false;
		}
		else
		{
			nValue = kItem.id;
			return true;
		}
	}

	public bool GetSrcCardID(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = (int)(System.UInt32)(0);
			return false;
		}
		else
		{
			nValue = kItem.nSrcCardID;
			return true;
		}
	}

	public bool GetFX(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			// A missing id yields String.Empty and false, so an empty strFX and a missing row can
			// only be told apart by the return value.
			strValue = String.Empty;
			return false;
		}
		else
		{
			strValue = kItem.strFX;
			return true;
		}
	}


	// index
	public class Item
	{
		public int id;
		public int nSrcCardID;
		public string strFX;
	}

}
