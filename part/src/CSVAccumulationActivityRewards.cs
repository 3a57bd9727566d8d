/*
 * Parses a 26-column reward table into a dictionary keyed by id and serves each field by id. Each
 * row holds id, iActivityId, a trimmed strDesc, iRewardType and nMaxRewardCount. Seven groups of
 * three columns follow: an integer type, a trimmed string param and an integer count. Outside code
 * sets the static _asset and IsLoaded, and the first Instance() call decodes and parses once. The
 * cached instance keeps the result. Every getter returns false, with 0 or string.Empty, for an id
 * not in the table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System;

/// <summary>
/// Each instance owns one parsed copy of the table. Instance() is the only way to get one, since
/// the constructor is private.
/// </summary>
public class CSVAccumulationActivityRewards
{
	// csv名.
	public const string UAB_NAME = "CSV";
	// 表格.
	public const string ASSET_NAME = "CSVAccumulationActivityRewards";

	/// <summary>
	/// One reward row. Its 26 fields match the 26 columns read in InitCSV, in declaration order.
	/// </summary>
	public class Item
	{
		public int                     id;
		public int                     iActivityId;
		public string                  strDesc;
		public int                     iRewardType;
		public int                     nMaxRewardCount;
		/// <summary>
		/// Goods slots 1 to 7 share one layout. Slot k reads its type from zero-based column
		/// 5+3(k-1), its param from 6+3(k-1) and its count from 7+3(k-1), so slot 3 uses columns
		/// 11, 12 and 13.
		/// </summary>
		public int                     nGood1Type;
		public string                  sGood1Param;
		public int                     nGood1Count;
		public int                     nGood2Type;
		public string                  sGood2Param;
		public int                     nGood2Count;
		public int                     nGood3Type;
		public string                  sGood3Param;
		public int                     nGood3Count;
		public int                     nGood4Type;
		public string                  sGood4Param;
		public int                     nGood4Count;
		public int                     nGood5Type;
		public string                  sGood5Param;
		public int                     nGood5Count;
		public int                     nGood6Type;
		public string                  sGood6Param;
		public int                     nGood6Count;
		public int                     nGood7Type;
		public string                  sGood7Param;
		public int                     nGood7Count;
		public Item()
		{
		}
	}

	/// <summary>
	/// Public dictionary keyed by id. GetItem and all getters read it, and nothing in this class
	/// removes entries.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	private static CSVAccumulationActivityRewards ms_kInstance;
	/// <summary>
	/// Supplied from outside before the first Instance() call. It is released and set to null in
	/// InitCSV's finally block once parsing ends.
	/// </summary>
	public static TextAsset _asset = null;
	/// <summary>
	/// InitCSV refuses to parse while this is false, even if _asset is set.
	/// </summary>
	public static bool IsLoaded = false;

	private CSVAccumulationActivityRewards()
	{
		InitCSV();
	}

	/// <summary>
	/// Builds on the first call only. If _asset or IsLoaded was not ready then, the empty table is
	/// cached and later calls do not retry.
	/// </summary>
	public static CSVAccumulationActivityRewards Instance()
	{
		if (ms_kInstance == null) {
			ms_kInstance = new CSVAccumulationActivityRewards();
		}
		return ms_kInstance;
	}

	/// <summary>
	/// Returns null for an absent id. The Get* wrappers turn that into false plus a default value.
	/// </summary>
	public Item GetItem( int nIndex)
	{
		Item kItem;
		if( m_kItems.TryGetValue( nIndex, out kItem ) ) {
			return kItem;
		}
		return null;
	}

	private void InitCSV()
	{
		if (_asset == null) {
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVAccumulationActivityRewards");
			return;
		}
		// Returning here leaves _asset loaded, because the finally block belongs to the later try.
		if (!IsLoaded) {
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string content;
		// If TryDecrypt reports failure, its out value is replaced. The asset text is XORed with
		// 0xFF character by character, leaving 0xFF and 0x00 as they are, so 'a' (0x61) becomes
		// 0x9E.
		if(!AESEncryptor.TryDecrypt(_asset.bytes, out content))
		{
            char[] buffer = _asset.text.ToCharArray();
            for (int i = 0; i < buffer.Length; i++)
            {
                if (buffer[i] == '\xff' || buffer[i] == '\x0')
                {
                    continue;
                }
                buffer[i] ^= '\xff';
            }
			content = new string(buffer);
		}
		// The UTF-8 bytes feed a MemoryStream so rows can be pulled with StreamReader.ReadLine.
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(content);

        MemoryStream stream = new MemoryStream(bytes);
        StreamReader streamReader = null;
		// Line counter for log messages. The three header lines make the first data line number 4.
		int iLine = 4;
		int iLastColumn = 0;

		try {
			streamReader = new StreamReader(stream, Encoding.UTF8);
			// 注释
			streamReader.ReadLine();
			// 强制类型
			streamReader.ReadLine();
			// 名字
			string strLine = streamReader.ReadLine();
			// The first two header lines are read and dropped. Only the field count of the third
			// one matters.
			string[] arrStrColumns = CSVReader.SplitCsvLine(strLine);
			int iColumnNumber = arrStrColumns.Length;

			// Each pass handles one line. Every path reads the next line and increments iLine
			// before looping, which keeps the counter aligned with the file.
			strLine = streamReader.ReadLine();
			while (strLine != null ) {
				arrStrColumns = CSVReader.SplitCsvLine(strLine);
				// Width mismatches are only logged. A row shorter than 26 fields is skipped at its
				// first missing column.
				if(arrStrColumns.Length != iColumnNumber )
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVAccumulationActivityRewards: {1} != {2}", iLine, arrStrColumns.Length, iColumnNumber));
				}

				// Fields are filled as each column is checked. A skipped row leaves a half-filled
				// Item that is dropped and never added.
				Item kInstance = new Item();
				// iLastColumn always names the 1-based column about to be parsed, so the catch
				// message points at the failing field, for example col 8 for a bad nGood1Count.
				iLastColumn = 1;
				// 编号
				if( 0 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// Convert.ToInt32 throws FormatException on a blank or non-numeric field and
				// OverflowException beyond the int range. Either one ends the whole load through
				// the catch below.
				kInstance.id = Convert.ToInt32(arrStrColumns[0]);
				iLastColumn = 2;
				// iActivityId
				if( 1 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				kInstance.iActivityId = Convert.ToInt32(arrStrColumns[1]);
				iLastColumn = 3;
				// strDesc
				if( 2 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// Text columns are trimmed and cannot fail to parse, so a blank one becomes an
				// empty string.
				kInstance.strDesc = arrStrColumns[2].Trim();
				iLastColumn = 4;
				// iRewardType
				if( 3 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				kInstance.iRewardType = Convert.ToInt32(arrStrColumns[3]);
				iLastColumn = 5;
				// nMaxRewardCount
				if( 4 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				kInstance.nMaxRewardCount = Convert.ToInt32(arrStrColumns[4]);
				iLastColumn = 6;
				// nGood1Type
				if( 5 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// Blank type or count cells still throw here, so every one of the seven slots
				// needs numeric type and count values for its row to load.
				kInstance.nGood1Type = Convert.ToInt32(arrStrColumns[5]);
				iLastColumn = 7;
				// sGood1Param
				if( 6 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				kInstance.sGood1Param = arrStrColumns[6].Trim();
				iLastColumn = 8;
				// nGood1Count
				if( 7 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				kInstance.nGood1Count = Convert.ToInt32(arrStrColumns[7]);
				iLastColumn = 9;
				// nGood2Type
				if( 8 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// Slot 2 starts at index 8, three columns after slot 1.
				kInstance.nGood2Type = Convert.ToInt32(arrStrColumns[8]);
				iLastColumn = 10;
				// sGood2Param
				if( 9 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				kInstance.sGood2Param = arrStrColumns[9].Trim();
				iLastColumn = 11;
				// nGood2Count
				if( 10 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				kInstance.nGood2Count = Convert.ToInt32(arrStrColumns[10]);
				iLastColumn = 12;
				// nGood3Type
				if( 11 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// Slot 3 type at index 11. Its param and count follow at 12 and 13.
				kInstance.nGood3Type = Convert.ToInt32(arrStrColumns[11]);
				iLastColumn = 13;
				// sGood3Param
				if( 12 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				kInstance.sGood3Param = arrStrColumns[12].Trim();
				iLastColumn = 14;
				// nGood3Count
				if( 13 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				kInstance.nGood3Count = Convert.ToInt32(arrStrColumns[13]);
				iLastColumn = 15;
				// nGood4Type
				if( 14 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// Slot 4 occupies indices 14, 15 and 16.
				kInstance.nGood4Type = Convert.ToInt32(arrStrColumns[14]);
				iLastColumn = 16;
				// sGood4Param
				if( 15 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				kInstance.sGood4Param = arrStrColumns[15].Trim();
				iLastColumn = 17;
				// nGood4Count
				if( 16 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				kInstance.nGood4Count = Convert.ToInt32(arrStrColumns[16]);
				iLastColumn = 18;
				// nGood5Type
				if( 17 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// Slot 5 occupies indices 17, 18 and 19.
				kInstance.nGood5Type = Convert.ToInt32(arrStrColumns[17]);
				iLastColumn = 19;
				// sGood5Param
				if( 18 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 19 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				kInstance.sGood5Param = arrStrColumns[18].Trim();
				iLastColumn = 20;
				// nGood5Count
				if( 19 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 20 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				kInstance.nGood5Count = Convert.ToInt32(arrStrColumns[19]);
				iLastColumn = 21;
				// nGood6Type
				if( 20 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 21 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// Slot 6 occupies indices 20, 21 and 22.
				kInstance.nGood6Type = Convert.ToInt32(arrStrColumns[20]);
				iLastColumn = 22;
				// sGood6Param
				if( 21 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 22 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				kInstance.sGood6Param = arrStrColumns[21].Trim();
				iLastColumn = 23;
				// nGood6Count
				if( 22 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 23 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				kInstance.nGood6Count = Convert.ToInt32(arrStrColumns[22]);
				iLastColumn = 24;
				// nGood7Type
				if( 23 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 24 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// The last slot begins at index 23. Its count at index 25 is the 26th and final
				// column.
				kInstance.nGood7Type = Convert.ToInt32(arrStrColumns[23]);
				iLastColumn = 25;
				// sGood7Param
				if( 24 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 25 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				kInstance.sGood7Param = arrStrColumns[24].Trim();
				iLastColumn = 26;
				// nGood7Count
				if( 25 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 26 in Line {0} CSVAccumulationActivityRewards", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// A row wider than 26 fields also reaches this point. Its extra columns are
				// ignored once the width mismatch has been logged.
				kInstance.nGood7Count = Convert.ToInt32(arrStrColumns[25]);

				// A duplicate id is logged and that row is skipped; the first one is kept.
				if( m_kItems.ContainsKey(kInstance.id) ) {
					Debug.LogError(string.Format("The id {0} is duplicated in CSVAccumulationActivityRewards, line {1}", kInstance.id, iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// Only rows that passed every column check and carry a new id are added here.
				m_kItems.Add(kInstance.id,kInstance);
				
				strLine = streamReader.ReadLine();
				iLine++;
			}
			
			streamReader.Close();
			streamReader.Dispose();
		} catch (Exception ex) {
			Debug.LogError("CSVAccumulationActivityRewards load failed");
			Debug.LogError( ex.Message );
			Debug.LogError( string.Format("Error in CSVAccumulationActivityRewards row:{0} col:{1} ", iLine, iLastColumn));
			streamReader.Close();
			streamReader.Dispose();
		} finally {
			// Runs whether parsing succeeded or threw, releasing the TextAsset and clearing the
			// static field.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// Returns the id back for a present row, so a true result mostly confirms that the id exists.
	/// </summary>
	public bool GetId(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.id;
		return true;
	}

	/// <summary>
	/// Gives 0 with false for an absent row. Without the bool, callers cannot tell this from a
	/// stored 0.
	/// </summary>
	public bool GetActivityId(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.iActivityId;
		return true;
	}

	/// <summary>
	/// Returns the text as trimmed at load time. On a miss it gives string.Empty, which matches a
	/// blank stored field except for the return value.
	/// </summary>
	public bool GetDesc(int csvid , out string strValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			strValue = string.Empty;
			return false;
		}
		strValue = item.strDesc;
		return true;
	}

	public bool GetRewardType(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.iRewardType;
		return true;
	}

	/// <summary>
	/// Returns nMaxRewardCount exactly as parsed. No range check is applied when loading or here.
	/// </summary>
	public bool GetMaxRewardCount(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.nMaxRewardCount;
		return true;
	}

	/// <summary>
	/// Each slot getter does its own GetItem lookup, so reading a slot's type, param and count
	/// costs three dictionary lookups. Calling GetItem once gives all three.
	/// </summary>
	public bool GetGood1Type(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.nGood1Type;
		return true;
	}

	/// <summary>
	/// Param strings are returned as trimmed at load. Their content is not interpreted in this
	/// class.
	/// </summary>
	public bool GetGood1Param(int csvid , out string strValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			strValue = string.Empty;
			return false;
		}
		strValue = item.sGood1Param;
		return true;
	}

	public bool GetGood1Count(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.nGood1Count;
		return true;
	}

	public bool GetGood2Type(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.nGood2Type;
		return true;
	}

	public bool GetGood2Param(int csvid , out string strValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			strValue = string.Empty;
			return false;
		}
		strValue = item.sGood2Param;
		return true;
	}

	public bool GetGood2Count(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.nGood2Count;
		return true;
	}

	public bool GetGood3Type(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.nGood3Type;
		return true;
	}

	public bool GetGood3Param(int csvid , out string strValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			strValue = string.Empty;
			return false;
		}
		strValue = item.sGood3Param;
		return true;
	}

	public bool GetGood3Count(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.nGood3Count;
		return true;
	}

	public bool GetGood4Type(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.nGood4Type;
		return true;
	}

	public bool GetGood4Param(int csvid , out string strValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			strValue = string.Empty;
			return false;
		}
		strValue = item.sGood4Param;
		return true;
	}

	public bool GetGood4Count(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.nGood4Count;
		return true;
	}

	public bool GetGood5Type(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.nGood5Type;
		return true;
	}

	public bool GetGood5Param(int csvid , out string strValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			strValue = string.Empty;
			return false;
		}
		strValue = item.sGood5Param;
		return true;
	}

	public bool GetGood5Count(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.nGood5Count;
		return true;
	}

	public bool GetGood6Type(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.nGood6Type;
		return true;
	}

	public bool GetGood6Param(int csvid , out string strValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			strValue = string.Empty;
			return false;
		}
		strValue = item.sGood6Param;
		return true;
	}

	public bool GetGood6Count(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.nGood6Count;
		return true;
	}

	/// <summary>
	/// The slot 7 getters read the last type, param and count triple, from columns 24 to 26.
	/// </summary>
	public bool GetGood7Type(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.nGood7Type;
		return true;
	}

	public bool GetGood7Param(int csvid , out string strValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			strValue = string.Empty;
			return false;
		}
		strValue = item.sGood7Param;
		return true;
	}

	/// <summary>
	/// Like every other getter, this one sets the out value to 0 and returns false for an id not in
	/// the table.
	/// </summary>
	public bool GetGood7Count(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.nGood7Count;
		return true;
	}

}
