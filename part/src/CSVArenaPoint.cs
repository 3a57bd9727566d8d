/*
 * Loads an arena point table of eight integer columns per row from a preloaded text asset into a
 * dictionary keyed by the first column, and returns each column by id. The asset is decrypted with
 * TryDecrypt or unmasked with XOR, and three header lines are skipped. Each row is then checked
 * column by column, duplicate ids are dropped, and the asset is unloaded in a finally block. This
 * runs once, in the private constructor that Instance() calls on first use, so _asset and IsLoaded
 * must be set before then.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class CSVArenaPoint
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVArenaPoint";

	/// <summary>
	/// Keyed by column one. A row is stored only if all eight of its cells converted.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

	public class Item
	{
		public int		id;
		public int		nWinGain;
		public int		nFailGain;
		public int		nRefreshGain;
		public int		nBuyChanceGain;
		public int		nStrongGain;
		public int		nRevengeGain;
		public int		nSpecialGain;
	}

	static private CSVArenaPoint ms_kInstance = null;
	/// <summary>
	/// Must be assigned before the first Instance() call. It is cleared in the finally block once
	/// parsing starts.
	/// </summary>
	public static TextAsset _asset = null;
	public static bool IsLoaded = false;

	private CSVArenaPoint()
	{
		InitCSV();
	}

	/// <summary>
	/// The constructor only runs while ms_kInstance is null, so an empty table from a skipped load
	/// stays cached.
	/// </summary>
	public static CSVArenaPoint Instance()
	{
		if (null == ms_kInstance)
		{
			ms_kInstance = new CSVArenaPoint();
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

	private void InitCSV()
	{
		if (_asset == null)
		{
			Debug.LogError ("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVArenaPoint");
			return;
		}
		if (!IsLoaded)
		{
			Debug.LogError (" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string content;
		// If TryDecrypt fails, every char except 0 and 0xFF is XORed with 0xFF. Skipping those two
		// keeps them from turning into each other.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out content))
		{
            char[] ret = _asset.text.ToCharArray();
            for (int i = 0; i < ret.Length; i++)
            {
                if (ret[i] == 0xFF || ret[i] == 0)
                {
                    continue;
                }
                ret[i] ^= (char)0xFF;
            }
            content = new String(ret);
		}

		byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(content);
        MemoryStream stream = new MemoryStream(byteArray);

        StreamReader sr = null; 
		int nLine = 4;
        int curCol = 0;
        try
        {
            sr = new StreamReader(stream, System.Text.Encoding.UTF8);
            sr.ReadLine();
			sr.ReadLine();
			string line = sr.ReadLine();
			string[] label = CSVReader.SplitCsvLine(line);
			int nRowNum = label.Length;

			line = sr.ReadLine();
			while (line != null)
			{
				string[] content_split = CSVReader.SplitCsvLine(line);
				// A mismatch with the label count is only logged. A row of 5 fields reads columns
				// 1 to 5, then the column 6 check (5 >= 5) drops it.
				if (content_split.Length != nRowNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVArenaPoint: {1} != {2}", nLine, content_split.Length, nRowNum));              
				}

				Item kItem = new Item();
                
				curCol = 1;
				if (0 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVArenaPoint", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				// A non-numeric or out-of-range cell throws here. The catch block then ends the
				// whole load and keeps the rows already added.
				kItem.id = Convert.ToInt32(content_split[0]);
				curCol = 2;
				if (1 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVArenaPoint", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nWinGain = Convert.ToInt32(content_split[1]);
				curCol = 3;
				if (2 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVArenaPoint", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nFailGain = Convert.ToInt32(content_split[2]);
				curCol = 4;
				if (3 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVArenaPoint", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nRefreshGain = Convert.ToInt32(content_split[3]);
				curCol = 5;
				if (4 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVArenaPoint", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nBuyChanceGain = Convert.ToInt32(content_split[4]);
				curCol = 6;
				if (5 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVArenaPoint", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nStrongGain = Convert.ToInt32(content_split[5]);
				curCol = 7;
				if (6 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVArenaPoint", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				kItem.nRevengeGain = Convert.ToInt32(content_split[6]);
				curCol = 8;
				if (7 >= content_split.Length)
				{
					Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVArenaPoint", nLine));
					line = sr.ReadLine();
					nLine += 1;
					continue;
				}
				// Column 8 is the last one read. Any further fields are ignored.
				kItem.nSpecialGain = Convert.ToInt32(content_split[7]);

				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVArenaPoint, line {1}", kItem.id, nLine));
                    line = sr.ReadLine();
                    nLine += 1;
                    continue;
                }
				m_kItems.Add(kItem.id, kItem);

				line = sr.ReadLine();
				nLine += 1;
			}
            
            sr.Close();
            sr.Dispose();
            return;
        }
        catch (Exception ex)
        {
			// Logs the exception message, then the file line and 1-based column that were being
			// read when it was thrown.
			Debug.LogError("CSVArenaPoint load failed");
			Debug.LogError(ex.Message);
			Debug.LogError(string.Format("Error in CSVArenaPoint row:{0} col:{1} ", nLine, curCol));
            sr.Close();
            sr.Dispose();
            return;
        }
		finally
		{
			// Runs after both returns, so the asset is released even when parsing threw.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// Each getter returns true with the field on a hit, or false with 0 on a miss. A stored 0 can
	/// only be told apart from a miss by the return value.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.id;
		return true;
	}
	public bool GetWinGain(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nWinGain;
		return true;
	}
	public bool GetFailGain(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nFailGain;
		return true;
	}
	public bool GetRefreshGain(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nRefreshGain;
		return true;
	}
	public bool GetBuyChanceGain(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nBuyChanceGain;
		return true;
	}
	public bool GetStrongGain(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nStrongGain;
		return true;
	}
	public bool GetRevengeGain(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nRevengeGain;
		return true;
	}
	/// <summary>
	/// Reads the last column through the same single GetItem lookup as every other getter here.
	/// </summary>
	public bool GetSpecialGain(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}

		nValue = kItem.nSpecialGain;
		return true;
	}
}
