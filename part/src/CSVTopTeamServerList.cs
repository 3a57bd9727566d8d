/*
 * Loads a two-column table that maps an integer id to a trimmed name, from a Unity text asset,
 * through a single lazily built instance whose constructor runs InitCSV. _asset and IsLoaded must
 * be set before the first Instance() call, and the asset is unloaded after the parse. GetId and
 * GetName look up a row by id and return false for an unknown id.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;

public class CSVTopTeamServerList
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVTopTeamServerList";
	/// <summary>
	/// Built once. An empty table from a failed first load is kept for every later call.
	/// </summary>
	private static CSVTopTeamServerList ms_kInstance = null;
	public static UnityEngine.TextAsset _asset;
	public static bool IsLoaded = false;
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	private CSVTopTeamServerList()
	{
		InitCSV();
	}

	public static CSVTopTeamServerList Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVTopTeamServerList();
		}
		return ms_kInstance;
	}

	public Item GetItem(int nIndex)
	{
		Item kItem;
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
			UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVTopTeamServerList");
			return;
		}
		if (!IsLoaded)
		{
			UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
		String strAssetBytesText = null;
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out strAssetBytesText))
		{
			char[] strAssetBytes = _asset.text.ToCharArray();
			for (int i = 0; i < strAssetBytes.Length; i++)
			{
				if (strAssetBytes[i] == (char)255 || strAssetBytes[i] == (char)0)
				{
					continue;
				}
				strAssetBytes[i] ^= (char)255;
			}
			strAssetBytesText = new string(strAssetBytes);
		}

		byte[] byteArray = Encoding.UTF8.GetBytes(strAssetBytesText);
		MemoryStream stream = new MemoryStream(byteArray);
		String strLine = null;
		StreamReader streamReader = null;
		// Starts at 4 because three header lines come before the first data line.
		int nRow = 4;
		int nCol = 0;
		try
		{
			streamReader = new StreamReader(stream, Encoding.UTF8);
			streamReader.ReadLine();
			streamReader.ReadLine();
			strLine = streamReader.ReadLine();
			string[] strSplitLine = CSVReader.SplitCsvLine(strLine);
			// Column count taken from the third header line. A mismatch in a data row is only
			// logged.
			int nLineSplitCount = strSplitLine.Length;
			strLine = streamReader.ReadLine();
			while (strLine != null)
			{
				strSplitLine = CSVReader.SplitCsvLine(strLine);
				if(strSplitLine.Length != nLineSplitCount)
				{
					UnityEngine.Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVTopTeamServerList: {1} != {2}", nRow, strSplitLine.Length, nLineSplitCount));
                }
				Item kItem = new Item();
				nCol = 1;
				if (0 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVTopTeamServerList", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				// A non-numeric or empty id throws and ends the parse, keeping only the rows
				// already added.
				kItem.id = Convert.ToInt32(strSplitLine[0]);
				nCol = 2;
				if (1 < strSplitLine.Length)
				{
				}
				else
				{
					UnityEngine.Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVTopTeamServerList", nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				// The name is kept as trimmed text, so any content is accepted.
				kItem.strName = strSplitLine[1].Trim();
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id))
				{
					UnityEngine.Debug.LogError(string.Format("The id {0} is duplicated in CSVTopTeamServerList, line {1}", kItem.id, nRow));
					strLine = streamReader.ReadLine();
					nRow++;
					continue;
				}
				m_kItems.Add(kItem.id, kItem);
				strLine = streamReader.ReadLine();
				nRow++;
			}

			streamReader.Close();
			streamReader.Dispose();
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogError("CSVTopTeamServerList load failed");
			UnityEngine.Debug.LogError(e.Message);
			UnityEngine.Debug.LogError(string.Format("Error in CSVTopTeamServerList row:{0} col:{1} ", nRow, nCol));
			streamReader.Close();
			streamReader.Dispose();
		}
		finally
		{
			// Not reached by the early returns before the try, so in those cases the asset stays
			// loaded.
			UnityEngine.Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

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

	/// <summary>
	/// Gives string.Empty and false for an unknown id. A blank name in a found row gives an empty
	/// string with true.
	/// </summary>
	public bool GetName(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
            return false;
		}
		strValue = kItem.strName;
		return true;
	}

	public class Item
	{
		public int id;

		public string strName;

		public Item()
		{
		}
	}

}
