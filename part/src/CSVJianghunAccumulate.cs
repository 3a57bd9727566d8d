/*
 * Loads a four-column integer table keyed by id from a Unity TextAsset and serves one getter per
 * column. The static _asset and IsLoaded must be set before the first Instance() call, since the
 * private constructor parses once and the instance is cached. InitCSV turns the asset into text,
 * skips two lines and takes the third as the header width. It then converts every cell of each
 * later row with Convert.ToInt32 and stores the row in m_kItems.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using System.IO;

public class CSVJianghunAccumulate
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVJianghunAccumulate";
	private static CSVJianghunAccumulate ms_kInstance;
	public static TextAsset _asset = null;
	public static bool IsLoaded = false;
	/// <summary>
	/// Filled only during the first Instance() call; if the asset was missing then, it stays empty
	/// for as long as the cached instance lives.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	private CSVJianghunAccumulate()
	{
		InitCSV();
	}
	public static CSVJianghunAccumulate Instance()
	{
		if (ms_kInstance == null) ms_kInstance = new CSVJianghunAccumulate();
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
/// All four fields are Int32, read from columns 0 to 3 in declaration order.
/// </summary>
public class Item
{ 
	public Int32 id;
	public Int32 nType;
	public Int32 nNormalize;
	public Int32 nValue;
	public Item()
	{
	}
}
	private void InitCSV()
	{
		if (_asset == null)
		{		
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVJianghunAccumulate");
			return;
		}
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");

			return;
		}
		String strTxt = null;
		// When TryDecrypt fails, the loop XORs each character with 0xff, leaving 0 and 0xff
		// untouched, before the text is split into lines.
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

			// 1-based line number for logs; it begins at 4 because two lines plus the header are
			// read before the loop.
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
			// Only logs; a row shorter than 4 fields is skipped.
			if (sArray.Length != columnNum)
			{
				Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVJianghunAccumulate: {1} != {2}",
					line, sArray.Length, columnNum));
			}


        Item kItem = new Item();
{
	col = 1;
	if (0 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVJianghunAccumulate", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	// Any cell that is empty or not an integer makes Convert.ToInt32 throw, which skips the
	// remaining rows and logs this line and col.
	kItem.id = Convert.ToInt32(sArray[0]);
}
{
	col = 2;
	if (1 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVJianghunAccumulate", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nType = Convert.ToInt32(sArray[1]);
}
{
	col = 3;
	if (2 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVJianghunAccumulate", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nNormalize = Convert.ToInt32(sArray[2]);
}
{
	col = 4;
	if (3 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVJianghunAccumulate", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nValue = Convert.ToInt32(sArray[3]);
}

			
			// A repeated id is logged and that row is skipped; the first one is kept.
			if (m_kItems.ContainsKey(kItem.id))
			{
				Debug.LogError(string.Format("The id {0} is duplicated in CSVJianghunAccumulate, line {1}", kItem.id, line));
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
			Debug.LogError("CSVJianghunAccumulate load failed");
			Debug.LogError(ex.Message);
			Debug.LogError(string.Format("Error in CSVJianghunAccumulate row:{0} col:{1} ", line, col));			
			reader.Close();
			reader.Dispose();
			reader = null;
			return;		
		}
		finally
		{
			// Runs on success and failure alike once the try is entered, releasing the asset so it
			// is not parsed again.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}


#region GetFunc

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
/// This GetType takes an int and an out int, so it is an overload beside object.GetType() rather
/// than a replacement for it.
/// </summary>
public bool GetType(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nType;
	return true;
}
public bool GetNormalize(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nNormalize;
	return true;
}
/// <summary>
/// The out parameter named nValue here belongs to the method and is separate from the Item field of
/// the same name that it copies.
/// </summary>
public bool GetValue(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nValue;
	return true;
}





#endregion

}
