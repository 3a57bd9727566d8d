/*
 * Loads the card style bonus table once into a dictionary keyed by row id; each row holds a
 * trimmed style name and three integer bonuses. Instance() creates the single object, and its
 * constructor decodes the preloaded static _asset, parses rows from the fourth line on and then
 * unloads the asset. Lookups go through GetItem and one Get* wrapper per field. Each wrapper
 * returns false with a default value for an unknown id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 卡牌类型附加加成配置
/// </summary>
public class CSVCardStyleBonus
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVCardStyleBonus"; 
	/// <summary>
	/// Stays set even when the load failed, since InitCSV runs only from the constructor.
	/// </summary>
	private static CSVCardStyleBonus ms_kInstance = null;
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
	
	private CSVCardStyleBonus()
	{
		InitCSV();
	}

	/// <summary>
	/// 卡牌类型附加加成配置
	/// </summary>
	public static CSVCardStyleBonus Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVCardStyleBonus();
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
		// Callers must assign _asset and set IsLoaded before the first Instance() call; otherwise
		// the table stays empty for the rest of the run.
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCardStyleBonus");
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
			// TryDecrypt is tried first. If it fails, the text is un-XORed char by char with 0xFF,
			// skipping chars equal to 0xFF or 0.
			for (int i = 0; i < text.Length; ++i)
			{
				if (text[i] == '\xFF' || text[i] == '\0') continue;
				text[i] ^= '\xFF';
			}
			content = new string(text);
		}

		byte[] buff = Encoding.UTF8.GetBytes(content);
		MemoryStream ms = new MemoryStream(buff);
		StreamReader sr = null;
		// nLine starts at 4 because three lines are read before the loop. It is incremented on
		// every path that moves to the next line.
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
			// The expected width comes from the third line. Rows of another width are still parsed
			// if they reach column 5.
			int nColumn = arrWords.Length;

			line = sr.ReadLine();
			while (line != null)
			{
				arrWords = CSVReader.SplitCsvLine(line);

				if (arrWords.Length != nColumn)
				{
					Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVCardStyleBonus: {1} != {2}", nLine, arrWords.Length, nColumn));
				}
				Item kItem = new Item();
				col = 1;
				if (0 >= arrWords.Length)
				{
					Debug.LogError(String.Format("Column is less than 1 in Line {0} CSVCardStyleBonus", nLine));
					line = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.id = Convert.ToInt32(arrWords[0]);
				col = 2;
				if (1 >= arrWords.Length)
				{
					Debug.LogError(String.Format("Column is less than 2 in Line {0} CSVCardStyleBonus", nLine));
					line = sr.ReadLine();
					nLine++;
					continue;
				}
				// The style name is stored trimmed. The three bonuses below must parse as integers
				// or the load stops.
				kItem.strStyleName = arrWords[1].Trim();
				col = 3;
				if (2 >= arrWords.Length)
				{
					Debug.LogError(String.Format("Column is less than 3 in Line {0} CSVCardStyleBonus", nLine));
					line = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nWuliBonus = Convert.ToInt32(arrWords[2]);
				col = 4;
				if (3 >= arrWords.Length)
				{
					Debug.LogError(String.Format("Column is less than 4 in Line {0} CSVCardStyleBonus", nLine));
					line = sr.ReadLine();
					nLine++;
					continue;
				}
				// For a row 7,A,10,x,5, Convert.ToInt32 throws on x with col already 4. The log
				// then reads col:4, and every later row is left unloaded.
				kItem.nZhiliBonus = Convert.ToInt32(arrWords[3]);
				col = 5;
				if (4 >= arrWords.Length)
				{
					Debug.LogError(String.Format("Column is less than 5 in Line {0} CSVCardStyleBonus", nLine));
					line = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nBingliBonus = Convert.ToInt32(arrWords[4]);
				// A repeated id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(String.Format("The id {0} is duplicated in CSVCardStyleBonus, line {1}", kItem.id, nLine));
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
			Debug.LogError("CSVCardStyleBonus load failed");
			Debug.LogError(e.Message);

			Debug.LogError(string.Format("Error in CSVCardStyleBonus row:{0} col:{1} ", nLine, col));
			sr.Close();
			sr.Dispose();
		}
		finally
		{
			// Executes on the return after the loop as well as after the catch, so the TextAsset
			// is released once parsing ends.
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
			// An unknown id reports 0 and false, so a real bonus of 0 can only be told apart by
			// the return value.
			nValue = (int)(System.UInt32)(0);
			return false;
		}
		else
		{
			nValue = kItem.id;
			return true;
		}
	}

	public bool GetStyleName(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			// Unknown ids give String.Empty rather than null.
			strValue = String.Empty;
			return false;
		}
		else
		{
			strValue = kItem.strStyleName;
			return true;
		}
	}

	public bool GetWuliBonus(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = (int)(System.UInt32)(0);
			return false;
		}
		else
		{
			nValue = kItem.nWuliBonus;
			return true;
		}
	}

	public bool GetZhiliBonus(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = (int)(System.UInt32)(0);
			return false;
		}
		else
		{
			nValue = kItem.nZhiliBonus;
			return true;
		}
	}

	public bool GetBingliBonus(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = (int)(System.UInt32)(0);
			return false;
		}
		else
		{
			nValue = kItem.nBingliBonus;
			return true;
		}
	}


	// index
	public class Item
	{
		/// <summary>
		/// id doubles as the key in m_kItems.
		/// </summary>
		public int id;
		public string strStyleName;
		public int nWuliBonus;
		public int nZhiliBonus;
		public int nBingliBonus;
	}

}
