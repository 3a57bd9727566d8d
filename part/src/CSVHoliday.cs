/*
 * Loads a table of rows keyed by integer id from a Unity TextAsset and answers typed lookups on
 * it. The static _asset and IsLoaded must be set before the first Instance() call, because the
 * private constructor runs InitCSV once and the instance is then cached. InitCSV turns the asset
 * into text, through AESEncryptor.TryDecrypt or, when that reports failure, by flipping bits in
 * each character. It then skips two lines, takes the third as the header and turns each later line
 * into an Item stored in m_kItems. Every Get method goes through GetItem and returns false for an
 * id that is not stored.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using System.IO;

public class CSVHoliday
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVHoliday";
	/// <summary>
	/// Created on the first Instance() call and returned unchanged afterwards, so InitCSV runs at
	/// most once; if that one run found no asset, the table stays empty.
	/// </summary>
	private static CSVHoliday ms_kInstance;
	/// <summary>
	/// Must hold the table's asset before the first Instance() call. Once parsing begins, the
	/// finally block in InitCSV unloads it and sets this field to null, whether parsing succeeded
	/// or not.
	/// </summary>
	public static TextAsset _asset = null;
	/// <summary>
	/// InitCSV parses only when this is true; when it is false the method logs and returns before
	/// the try block, so the asset is left loaded and the table empty.
	/// </summary>
	public static bool IsLoaded = false;
	/// <summary>
	/// Rows keyed by the value of their first column. Only InitCSV fills it, and when an id
	/// repeats, the first row with it is the one kept.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	private CSVHoliday()
	{
		InitCSV();
	}
	public static CSVHoliday Instance()
	{
		if (ms_kInstance == null) ms_kInstance = new CSVHoliday();
		return ms_kInstance;
	}
	/// <summary>
	/// Returns the stored Item itself, not a copy, so a change made through it is seen by every
	/// later lookup; an unknown id gives null.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item kItem;
		if (m_kItems.TryGetValue(nIndex, out kItem))
			return kItem;
		return null;
	}
/// <summary>
/// One parsed row. Fields are filled from columns 0 through 29 in declaration order; Int32 fields
/// come from Convert.ToInt32 and String fields hold the trimmed cell text.
/// </summary>
public class Item
{ 
	public Int32 id;
	public Int32 nMarketId1;
	public Int32 nMarketId2;
	public Int32 nMinServerValue;
	public String strBg;
	public Int32 nMinValueGetGuildReward;
	public String strGuildRewardBg;
	public Int32 nMinValueGetServerReward;
	public String strServerRewardBg;
	public Int32 nRefresh;
	public Int32 nUnlockInterval;
	public Int32 nChallengeCount;
	public Int32 nOpenDifficultyFactor;
	public Int32 nChallengeBuyCount;
	public Int32 nGetCount;
	public Int32 nPrice;
	public String strChallengeBg;
	public Int32 nBuffId;
	public String strEgg;
	public String strEggActivityBg;
	public String strGiftRefreshPeriod;
	public String strGiftPosition;
	public Int32 nGiftMaxCount;
	public Int32 nDropBagID;
	public Int32 nDropMaxCount;
	/// <summary>
	/// This and the next three fields are declared as String, so their cells are only trimmed,
	/// never parsed as numbers.
	/// </summary>
	public String nKMScenceID;
	public String nKMnum;
	public String nKMHight;
	public String nKMSpeed;
	public Int32 nGiftDayRewardCount;
	public Item()
	{
	}
}
	/// <summary>
	/// Fills m_kItems from _asset. A row that is too short or repeats an id is logged and skipped,
	/// but any exception, such as a cell that Convert.ToInt32 cannot parse, ends the whole load in
	/// the catch block and leaves only the rows added before it.
	/// </summary>
	private void InitCSV()
	{
		// A null asset is logged and the table is left empty.
		if (_asset == null)
		{		
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVHoliday");
			return;
		}
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");

			return;
		}
		String strTxt = null;
		// If TryDecrypt reports success, strTxt already holds the text and the character loop
		// below is skipped.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out strTxt))
		{
			// Fallback path: every character of the asset's text is XORed with 0xff, which flips
			// its low eight bits, so 0x41 becomes 0xBE and applying it again gives 0x41 back.
			// Characters equal to 0 or 0xff are left as they are; without the skip these two would
			// turn into each other.
			char[] cTxtArray = _asset.text.ToCharArray();
			for (int i = 0; i < cTxtArray.Length; i ++)
			{
				if (cTxtArray[i] == 0xff || cTxtArray[i] == 0x0) continue;
				cTxtArray[i] ^= (char)0xff;
			}
			strTxt = new string(cTxtArray);
		}
		// The text is encoded back to UTF-8 bytes only so that a StreamReader over a MemoryStream
		// can hand it out one line at a time.
		byte[] bytes = UTF8Encoding.UTF8.GetBytes(strTxt);
		MemoryStream memStream = new MemoryStream(bytes);
		StreamReader reader = null;

			// 1-based number of the line being parsed, used only in log messages; it starts at 4
			// because three lines are read before the loop, and it goes up by one each time a line
			// is consumed.
			int line = 4;
			// 1-based index of the column being read, reported by the catch block; it stays 0 if
			// the failure happens before the first data column.
			int col = 0;
			try
			{
		reader = new StreamReader(memStream, System.Text.Encoding.UTF8);
		// The first two lines are read and thrown away.
		reader.ReadLine();
		reader.ReadLine();
		// The third line is the header; the number of fields it splits into is the width every
		// data row is compared with.
		String strLine = reader.ReadLine();
		string[] sArray = CSVReader.SplitCsvLine(strLine);
		int columnNum = sArray.Length;
		
		strLine = reader.ReadLine();
		// ReadLine returns null at the end of the text, which ends the loop; each path through the
		// body reads the next line and increments line before going round again.
		while(strLine != null)
		{
			sArray = CSVReader.SplitCsvLine(strLine);
			// A column-count mismatch is only logged; the row is still parsed, and a short row is
			// then skipped at the first missing column.
			if (sArray.Length != columnNum)
			{
				Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVHoliday: {1} != {2}",
					line, sArray.Length, columnNum));
			}


        // A new Item for each row; it is added only after all 30 columns were read, so a row
        // abandoned part way leaves nothing in the table.
        Item kItem = new Item();
{
	// Each of the 30 blocks below sets col, then either converts cell col-1 or abandons the row.
	// The abandon path reads the next line itself because continue jumps past the read at the
	// bottom of the loop. For example, a row of 12 fields fills columns 1 to 12 and is dropped at
	// col 13.
	col = 1;
	// A missing column is logged and the row is skipped.
	if (0 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	// Convert.ToInt32 throws for text that is not an integer, an empty cell included, and for
	// values outside Int32; the exception goes to the catch block with col still set to this
	// column.
	kItem.id = Convert.ToInt32(sArray[0]);
}
{
	col = 2;
	if (1 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nMarketId1 = Convert.ToInt32(sArray[1]);
}
{
	col = 3;
	if (2 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nMarketId2 = Convert.ToInt32(sArray[2]);
}
{
	col = 4;
	if (3 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nMinServerValue = Convert.ToInt32(sArray[3]);
}
{
	col = 5;
	if (4 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	// String cells are trimmed of surrounding whitespace; an empty cell is accepted and stored as
	// an empty string, unlike an empty integer cell.
	kItem.strBg = sArray[4].Trim();
}
{
	col = 6;
	if (5 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nMinValueGetGuildReward = Convert.ToInt32(sArray[5]);
}
{
	col = 7;
	if (6 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.strGuildRewardBg = sArray[6].Trim();
}
{
	col = 8;
	if (7 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nMinValueGetServerReward = Convert.ToInt32(sArray[7]);
}
{
	col = 9;
	if (8 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.strServerRewardBg = sArray[8].Trim();
}
{
	col = 10;
	if (9 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nRefresh = Convert.ToInt32(sArray[9]);
}
{
	col = 11;
	if (10 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nUnlockInterval = Convert.ToInt32(sArray[10]);
}
{
	col = 12;
	if (11 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nChallengeCount = Convert.ToInt32(sArray[11]);
}
{
	col = 13;
	if (12 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nOpenDifficultyFactor = Convert.ToInt32(sArray[12]);
}
{
	col = 14;
	if (13 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nChallengeBuyCount = Convert.ToInt32(sArray[13]);
}
{
	col = 15;
	if (14 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nGetCount = Convert.ToInt32(sArray[14]);
}
{
	col = 16;
	if (15 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nPrice = Convert.ToInt32(sArray[15]);
}
{
	col = 17;
	if (16 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.strChallengeBg = sArray[16].Trim();
}
{
	col = 18;
	if (17 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nBuffId = Convert.ToInt32(sArray[17]);
}
{
	col = 19;
	if (18 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.strEgg = sArray[18].Trim();
}
{
	col = 20;
	if (19 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.strEggActivityBg = sArray[19].Trim();
}
{
	col = 21;
	if (20 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.strGiftRefreshPeriod = sArray[20].Trim();
}
{
	col = 22;
	if (21 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.strGiftPosition = sArray[21].Trim();
}
{
	col = 23;
	if (22 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nGiftMaxCount = Convert.ToInt32(sArray[22]);
}
{
	col = 24;
	if (23 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nDropBagID = Convert.ToInt32(sArray[23]);
}
{
	col = 25;
	if (24 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nDropMaxCount = Convert.ToInt32(sArray[24]);
}
{
	col = 26;
	if (25 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nKMScenceID = sArray[25].Trim();
}
{
	col = 27;
	if (26 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nKMnum = sArray[26].Trim();
}
{
	col = 28;
	if (27 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nKMHight = sArray[27].Trim();
}
{
	col = 29;
	if (28 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	kItem.nKMSpeed = sArray[28].Trim();
}
{
	col = 30;
	if (29 >= sArray.Length) {
		Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVHoliday", col, line));
		strLine = reader.ReadLine();
		++line;
		continue;
	}
	// Cells past the 30th, if a row has any, are read by nothing.
	kItem.nGiftDayRewardCount = Convert.ToInt32(sArray[29]);
}

			
			// A duplicate id is logged and that row is skipped; the first one is kept.
			if (m_kItems.ContainsKey(kItem.id))
			{
				Debug.LogError(string.Format("The id {0} is duplicated in CSVHoliday, line {1}", kItem.id, line));
				strLine = reader.ReadLine();
				++line;
				continue;
			}
			m_kItems.Add(kItem.id, kItem);
			strLine = reader.ReadLine();
			++line;
		}

		// Success path: the reader is closed here, and the return still runs the finally block.
		reader.Close();
		reader.Dispose();
		reader = null;
		return;
	

		}
		catch (Exception ex)
		{
			// Rows after the failing one are never read. The log names the line and column from
			// the counters kept above.
			Debug.LogError("CSVHoliday load failed");
			Debug.LogError(ex.Message);
			Debug.LogError(string.Format("Error in CSVHoliday row:{0} col:{1} ", line, col));			
			reader.Close();
			reader.Dispose();
			reader = null;
			return;		
		}
		finally
		{
			// Runs after both the success return and the catch block, but not after the two early
			// returns, which come before the try. Clearing _asset here means this asset is parsed
			// at most once.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}


#region GetFunc

/// <summary>
/// Gives back csvid itself when found, since every row is stored under its own id.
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
/// Every getter below follows this pattern: on a missing id it returns false with 0 for an int
/// field or string.Empty for a string field, so only the bool tells a missing row apart from a
/// stored 0 or empty cell.
/// </summary>
public bool GetMarketId1(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nMarketId1;
	return true;
}
public bool GetMarketId2(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nMarketId2;
	return true;
}
public bool GetMinServerValue(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nMinServerValue;
	return true;
}
public bool GetBg(int csvid, out string strValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		strValue = string.Empty;
		return false;
	}
	strValue = kItem.strBg;
	return true;
}
public bool GetMinValueGetGuildReward(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nMinValueGetGuildReward;
	return true;
}
public bool GetGuildRewardBg(int csvid, out string strValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		strValue = string.Empty;
		return false;
	}
	strValue = kItem.strGuildRewardBg;
	return true;
}
public bool GetMinValueGetServerReward(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nMinValueGetServerReward;
	return true;
}
public bool GetServerRewardBg(int csvid, out string strValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		strValue = string.Empty;
		return false;
	}
	strValue = kItem.strServerRewardBg;
	return true;
}
public bool GetRefresh(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nRefresh;
	return true;
}
public bool GetUnlockInterval(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nUnlockInterval;
	return true;
}
public bool GetChallengeCount(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nChallengeCount;
	return true;
}
public bool GetOpenDifficultyFactor(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nOpenDifficultyFactor;
	return true;
}
public bool GetChallengeBuyCount(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nChallengeBuyCount;
	return true;
}
public bool GetGetCount(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nGetCount;
	return true;
}
public bool GetPrice(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nPrice;
	return true;
}
public bool GetChallengeBg(int csvid, out string strValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		strValue = string.Empty;
		return false;
	}
	strValue = kItem.strChallengeBg;
	return true;
}
public bool GetBuffId(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nBuffId;
	return true;
}
public bool GetEgg(int csvid, out string strValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		strValue = string.Empty;
		return false;
	}
	strValue = kItem.strEgg;
	return true;
}
public bool GetEggActivityBg(int csvid, out string strValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		strValue = string.Empty;
		return false;
	}
	strValue = kItem.strEggActivityBg;
	return true;
}
public bool GetGiftRefreshPeriod(int csvid, out string strValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		strValue = string.Empty;
		return false;
	}
	strValue = kItem.strGiftRefreshPeriod;
	return true;
}
public bool GetGiftPosition(int csvid, out string strValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		strValue = string.Empty;
		return false;
	}
	strValue = kItem.strGiftPosition;
	return true;
}
public bool GetGiftMaxCount(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nGiftMaxCount;
	return true;
}
public bool GetDropBagID(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nDropBagID;
	return true;
}
public bool GetDropMaxCount(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nDropMaxCount;
	return true;
}
public bool GetKMScenceID(int csvid, out string strValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		strValue = string.Empty;
		return false;
	}
	strValue = kItem.nKMScenceID;
	return true;
}
public bool GetKMnum(int csvid, out string strValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		strValue = string.Empty;
		return false;
	}
	strValue = kItem.nKMnum;
	return true;
}
public bool GetKMHight(int csvid, out string strValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		strValue = string.Empty;
		return false;
	}
	strValue = kItem.nKMHight;
	return true;
}
public bool GetKMSpeed(int csvid, out string strValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		strValue = string.Empty;
		return false;
	}
	strValue = kItem.nKMSpeed;
	return true;
}
public bool GetGiftDayRewardCount(int csvid, out int nValue)
{
	Item kItem = GetItem(csvid);
	if (kItem == null) {
		nValue = default(int);
		return false;
	}
	nValue = kItem.nGiftDayRewardCount;
	return true;
}





#endregion

}
