/*
 * Loads a seven-column table keyed by integer id from a Unity TextAsset and serves one getter per
 * column. Set _asset and IsLoaded before the first Instance() call, because the private
 * constructor runs InitCSV once. InitCSV turns the asset into text, discards two lines, reads a
 * header for the expected width and stores one Item per later row in m_kItems. Getters look rows
 * up through GetItem and return false when the id is absent.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using System.IO;

public class CSVInviteConfig
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVInviteConfig";
	private static CSVInviteConfig ms_kInstance;
	/// <summary>
	/// Read once by InitCSV, which unloads it and sets it to null in its finally block; nothing
	/// here loads it again.
	/// </summary>
	public static TextAsset _asset = null;
	public static bool IsLoaded = false;
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	private CSVInviteConfig()
	{
		InitCSV();
	}
	public static CSVInviteConfig Instance()
	{
		if (ms_kInstance == null) ms_kInstance = new CSVInviteConfig();
		return ms_kInstance;
	}
	public Item GetItem(int nIndex)
	{
		Item kItem;
		if (m_kItems.TryGetValue(nIndex, out kItem))
			return kItem;
		return null;
	}
/// <summary>
/// Fields map to columns 0 through 6 in order. nRewardParam is the one String field and holds
/// trimmed text; all others are parsed with Convert.ToInt32.
/// </summary>
public class Item
{ 
	public Int32 id;
	public Int32 nZhanliLevel;
	public Int32 nNeedCount;
	public Int32 nRewardType;
	public String nRewardParam;
	public Int32 nRewardCount;
	public Int32 nRewardParam3;
	public Item()
	{
	}
}
	private void InitCSV()
	{
		if (_asset == null)
		{		
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVInviteConfig");
			return;
		}
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");

			return;
		}
		String strTxt = null;
		// When TryDecrypt fails, each character of the text other than 0 and 0xff has its low
		// eight bits flipped by XOR with 0xff.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out strTxt))
		{
			char[] cTxtArray = _asset.text.ToCharArray();
			for (int i = 0; i < cTxtArray.Length; i ++)
			{
				if (cTxtArray[i] == 0xff || cTxtArray[i] == 0x0) continue;
				cTxtArray[i] ^= (char)0xff;
			}
			strTxt = new string(cTxtArray);
		}
		byte[] bytes = UTF8Encoding.UTF8.GetBytes(strTxt);
		MemoryStream memStream = new MemoryStream(bytes);
		StreamReader reader = null;

			// Starts at 4, the first data line after the two skipped lines and the header, and is
			// raised once for every line consumed.
			int line = 4;
			int col = 0;
			try
			{
		reader = new StreamReader(memStream, System.Text.Encoding.UTF8);
		reader.ReadLine();
		reader.ReadLine();
		String strLine = reader.ReadLine();
		string[] sArray = CSVReader.SplitCsvLine(strLine);
		int columnNum = sArray.Length;
		
		strLine = reader.ReadLine();
		while(strLine != null)
		{
			sArray = CSVReader.SplitCsvLine(strLine);
			// A mismatch only logs; a row with fewer than 7 fields is skipped at the first missing
			// index.
			if (sArray.Length != columnNum)
			{
				Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVInviteConfig: {1} != {2}",
					line, sArray.Length, columnNum));
			}


        // Added to the table only once all seven columns are converted; an unparsable number
        // throws into the catch block and ends the load, keeping the rows added so far.
        Item kItem = new Item();
{
	col = 1;
	if (0 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVInviteConfig", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.id = Convert.ToInt32(sArray[0]);
}
{
	col = 2;
	if (1 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVInviteConfig", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nZhanliLevel = Convert.ToInt32(sArray[1]);
}
{
	col = 3;
	if (2 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVInviteConfig", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nNeedCount = Convert.ToInt32(sArray[2]);
}
{
	col = 4;
	if (3 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVInviteConfig", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nRewardType = Convert.ToInt32(sArray[3]);
}
{
	col = 5;
	if (4 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVInviteConfig", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	// Empty text is allowed here; an empty cell in any other column makes Convert.ToInt32 throw.
	kItem.nRewardParam = sArray[4].Trim();
}
{
	col = 6;
	if (5 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVInviteConfig", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nRewardCount = Convert.ToInt32(sArray[5]);
}
{
	col = 7;
	if (6 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVInviteConfig", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nRewardParam3 = Convert.ToInt32(sArray[6]);
}

			
			// The duplicate is logged and that row is skipped; the first one is kept.
			if (m_kItems.ContainsKey(kItem.id))
			{
				Debug.LogError(string.Format("The id {0} is duplicated in CSVInviteConfig, line {1}", kItem.id, line));
				strLine = reader.ReadLine();
				++line;
				continue;
			}
			m_kItems.Add(kItem.id, kItem);
			strLine = reader.ReadLine();
			++line;
		}

		reader.Close();
		reader.Dispose();
		reader = null;
		return;
	

		}
		catch (Exception ex)
		{
			Debug.LogError("CSVInviteConfig load failed");
			Debug.LogError(ex.Message);
			Debug.LogError(string.Format("Error in CSVInviteConfig row:{0} col:{1} ", line, col));			
			reader.Close();
			reader.Dispose();
			reader = null;
			return;		
		}
		finally
		{
			// Also runs after a failed parse, so the asset is released either way; the two early
			// returns before the try skip it.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}


#region GetFunc

/// <summary>
/// The found value always equals csvid, because rows are keyed by their id.
/// </summary>
public bool GetId(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.id;
	return true;
}
/// <summary>
/// As with the other getters, false with 0 means the id is not in the table, while a stored 0 comes
/// with true.
/// </summary>
public bool GetZhanliLevel(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nZhanliLevel;
	return true;
}
public bool GetNeedCount(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nNeedCount;
	return true;
}
public bool GetRewardType(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nRewardType;
	return true;
}
/// <summary>
/// The only getter with a string out value; it gives string.Empty on a missing id.
/// </summary>
public bool GetRewardParam(int csvid, out string strValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		strValue = string.Empty;
		return false;
	}
	strValue = kItem.nRewardParam;
	return true;
}
public bool GetRewardCount(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nRewardCount;
	return true;
}
public bool GetRewardParam3(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nRewardParam3;
	return true;
}





#endregion

}
