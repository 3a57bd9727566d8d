/*
 * Loads an equipment table from a Unity TextAsset into a dictionary keyed by id, and answers
 * per-column lookups from it. A caller must set the static _asset and IsLoaded before the first
 * Instance() call, because the private constructor runs InitCSV at once and the singleton stays
 * cached even when that load returns early. InitCSV turns the asset into text through AESEncryptor
 * or a char-flipping fallback, skips two lines, takes the column count from the third, and parses
 * each later line into an Item of 39 columns. The asset is released after parsing, so every getter
 * reads only the dictionary filled in that single pass.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using System.Text;
public class CSVEquipment
{
/// <summary>
/// One parsed row. Its fields are filled in declaration order from columns 0 to 38: int fields
/// through Convert.ToInt32, and string fields trimmed.
/// </summary>
public class Item
{
/// <summary>
/// Column 0, which is also the dictionary key. A later row with the same value is dropped.
/// </summary>
public int id;
public string strName;
public int nStar;
public int nMaxStar;
public int nBaseTypeID;
public int nEffectID;
public int nLimitCount;
public int nNextId;
public string strIcon;
public string strScale;
public string strTotalDes;
public string strOpenCondition;
public int nAttrType1;
public string strAttrParam1;
public int nAttrType2;
public string strAttrParam2;
public int nAttrType3;
public string strAttrParam3;
public string strLevelUPParam1_0;
public string strLevelUPParam1_1;
public string strLevelUPParam1_2;
public string strLevelUPParam2_0;
public string strLevelUPParam2_1;
public string strLevelUPParam2_2;
public string strLevelUPParam3_0;
public string strLevelUPParam3_1;
public string strLevelUPParam3_2;
public string strAttrDesParam1_0;
public string strAttrDesParam1_1;
public string strAttrDesParam1_2;
public string strAttrDesParam2_0;
public string strAttrDesParam2_1;
public string strAttrDesParam2_2;
public string strAttrDesParam3_0;
public string strAttrDesParam3_1;
public string strAttrDesParam3_2;
public string strAdvStarDesc;
public int nAttrZhanli;
/// <summary>
/// Column 38, the last one read. A row needs at least 39 columns to be stored.
/// </summary>
public int nLevelZhanli;
}
public const string UAB_NAME = "CSV";
public const string ASSET_NAME = "CSVEquipment";
/// <summary>
/// Set only by Instance() and never replaced afterwards, so a first load that returns early leaves
/// an empty table for the rest of the run.
/// </summary>
private static CSVEquipment ms_kInstance;
/// <summary>
/// Filled only by InitCSV. It is public, so outside code can change entries after the load.
/// </summary>
public Dictionary<int,CSVEquipment.Item> m_kItems = new Dictionary<int, CSVEquipment.Item>();
/// <summary>
/// Must hold the table asset before the singleton is first built. Once parsing has been tried,
/// InitCSV unloads it and sets it back to null.
/// </summary>
public static TextAsset _asset = null;
/// <summary>
/// Read but never written in this class. InitCSV refuses to parse while it is false.
/// </summary>
public static bool IsLoaded = false;
/// <summary>
/// Private, so the only way to build the table is Instance(), which runs the load once.
/// </summary>
private CSVEquipment()
{
        InitCSV();
}
/// <summary>
/// Lazily creates the singleton on first use, with no locking. The first call must therefore come
/// from one thread, after _asset and IsLoaded are set.
/// </summary>
public static CSVEquipment Instance()
{
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVEquipment();
        }
        return ms_kInstance;
}
/// <summary>
/// Returns the row whose id column equals nIndex, or null when no such row was stored. That
/// includes a load that returned early or stopped at an exception.
/// </summary>
public Item GetItem(int nIndex)
{
        CSVEquipment.Item kInfo;
        
        if (m_kItems.TryGetValue(nIndex, out kInfo))
        {
            return kInfo;
        }
        return null;
}
/// <summary>
/// Parses the whole asset into m_kItems. If a row throws, the rows before it stay in the dictionary
/// and the lines after it are never read; the asset is released either way.
/// </summary>
private void InitCSV()
{
	// 【防呆】如果当前文件为空，说明还没有从UAB加载进来，报错并提醒正确的用法应该是使用CsvManager
	if (_asset == null)
	{
		// Returning here leaves m_kItems empty, and Instance() still caches this object, so every
		// later lookup misses.
		Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVEquipment");
		return;
	}
	// 【防呆】如果还没有IsLoaded就不该执行这个初始化函数，报错
	if (!IsLoaded)
	{
		// This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.
		Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
		return;
	}
	// When TryDecrypt reports failure, the asset's text is mapped char by char with XOR 255,
	// leaving chars 0 and 255 unchanged. For example, 'A' (65) becomes 190, and applying the step
	// again gives 65 back.
	string decrypted = null;
	if (!AESEncryptor.TryDecrypt(_asset.bytes, out decrypted))
	{
		// The fallback works on _asset.text as Unity decoded it, not on the raw bytes passed to
		// TryDecrypt.
		char[] bytes = _asset.text.ToCharArray();
		for( int i=0;i<bytes.Length;i++)
		{
			if(bytes[i] == 255|| bytes[i] == 0)
				continue;
			bytes[i]^= (char)255;
		}
		decrypted = new string(bytes);
	}
	// The text is encoded to UTF-8 and read back with the same encoding, so the reader sees the
	// same characters, split into lines.
	byte[] fileData = Encoding.UTF8.GetBytes(decrypted);
	MemoryStream ms = new MemoryStream(fileData);
	StreamReader m_oFileObject = null;
	// nLine is the 1-based line number of the current data row, used only in log messages. Three
	// lines are read before the first data row, so it starts at 4. nError holds the 1-based column
	// being parsed, for the catch message.
	int nLine = 4;
	int nError = 0;
	try
	{
		m_oFileObject = new StreamReader(ms,Encoding.UTF8);
        // The first two lines are discarded unparsed. Only the third sets the expected column
        // count.
        m_oFileObject.ReadLine();
        m_oFileObject.ReadLine();
		string strLine = m_oFileObject.ReadLine();
		string[] parms = CSVReader.SplitCsvLine(strLine);
		// colNum is used only to warn. A row with a different count is still parsed, and columns
		// beyond the 39 read are ignored.
		int colNum = parms.Length;
		strLine = m_oFileObject.ReadLine();
		// The loop ends when ReadLine returns null at end of stream. Every path through the body,
		// skips included, reads the next line and advances nLine before looping again.
		while (strLine != null)
		{
			
			parms = CSVReader.SplitCsvLine(strLine);
			// The mismatch is only logged. A shorter row is then caught by the per-column checks
			// below.
			if (parms.Length != colNum)
			{
				Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVEquipment: {1} != {2}",nLine,parms.Length,colNum));
			}
			// A fresh Item is made for each row. If the row is skipped partway through, this
			// object is discarded and never added.
			CSVEquipment.Item kItem = new CSVEquipment.Item();
			// nError is set before each column, so a conversion exception is reported against that
			// column. For example, a bad value in parms[2] is logged as col:3.
			nError = 1;
				// A missing column is logged and the row is skipped.
				if (0 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				// System.Convert.ToInt32 throws FormatException on non-numeric or empty text, which
				// stops the load at this row.
				kItem.id = System.Convert.ToInt32(parms[0]);
			nError = 2;
				if (1 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				// String columns are trimmed. Int columns go to Convert.ToInt32 as they are, which
				// accepts surrounding whitespace.
				kItem.strName = parms[1].Trim();
			nError = 3;
				if (2 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.nStar = System.Convert.ToInt32(parms[2]);
			nError = 4;
				if (3 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.nMaxStar = System.Convert.ToInt32(parms[3]);
			nError = 5;
				if (4 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.nBaseTypeID = System.Convert.ToInt32(parms[4]);
			nError = 6;
				if (5 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.nEffectID = System.Convert.ToInt32(parms[5]);
			nError = 7;
				if (6 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.nLimitCount = System.Convert.ToInt32(parms[6]);
			nError = 8;
				if (7 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				// nNextId is stored as read. Nothing here checks that it names another row.
				kItem.nNextId = System.Convert.ToInt32(parms[7]);
			nError = 9;
				if (8 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strIcon = parms[8].Trim();
			nError = 10;
				if (9 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strScale = parms[9].Trim();
			nError = 11;
				if (10 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strTotalDes = parms[10].Trim();
			nError = 12;
				if (11 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strOpenCondition = parms[11].Trim();
			nError = 13;
				if (12 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				// Columns 12 to 17 alternate an int type and a string parameter for each of three
				// attribute slots.
				kItem.nAttrType1 = System.Convert.ToInt32(parms[12]);
			nError = 14;
				if (13 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strAttrParam1 = parms[13].Trim();
			nError = 15;
				if (14 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.nAttrType2 = System.Convert.ToInt32(parms[14]);
			nError = 16;
				if (15 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strAttrParam2 = parms[15].Trim();
			nError = 17;
				if (16 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.nAttrType3 = System.Convert.ToInt32(parms[16]);
			nError = 18;
				if (17 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strAttrParam3 = parms[17].Trim();
			nError = 19;
				if (18 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 19 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				// Columns 18 to 26 hold three strings for each of the three slots, in the order
				// 1_0, 1_1, 1_2, 2_0 and so on. Columns 27 to 35 repeat that layout for the
				// AttrDes fields.
				kItem.strLevelUPParam1_0 = parms[18].Trim();
			nError = 20;
				if (19 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 20 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strLevelUPParam1_1 = parms[19].Trim();
			nError = 21;
				// Example: a 20-column row passes every check up to index 19, then meets 20 >= 20
				// here and is skipped with a "less than 21" message.
				if (20 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 21 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strLevelUPParam1_2 = parms[20].Trim();
			nError = 22;
				if (21 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 22 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strLevelUPParam2_0 = parms[21].Trim();
			nError = 23;
				if (22 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 23 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strLevelUPParam2_1 = parms[22].Trim();
			nError = 24;
				if (23 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 24 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strLevelUPParam2_2 = parms[23].Trim();
			nError = 25;
				if (24 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 25 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strLevelUPParam3_0 = parms[24].Trim();
			nError = 26;
				if (25 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 26 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strLevelUPParam3_1 = parms[25].Trim();
			nError = 27;
				if (26 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 27 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strLevelUPParam3_2 = parms[26].Trim();
			nError = 28;
				if (27 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 28 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strAttrDesParam1_0 = parms[27].Trim();
			nError = 29;
				if (28 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 29 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strAttrDesParam1_1 = parms[28].Trim();
			nError = 30;
				if (29 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 30 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strAttrDesParam1_2 = parms[29].Trim();
			nError = 31;
				if (30 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 31 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strAttrDesParam2_0 = parms[30].Trim();
			nError = 32;
				if (31 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 32 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strAttrDesParam2_1 = parms[31].Trim();
			nError = 33;
				if (32 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 33 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strAttrDesParam2_2 = parms[32].Trim();
			nError = 34;
				if (33 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 34 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strAttrDesParam3_0 = parms[33].Trim();
			nError = 35;
				if (34 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 35 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strAttrDesParam3_1 = parms[34].Trim();
			nError = 36;
				if (35 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 36 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strAttrDesParam3_2 = parms[35].Trim();
			nError = 37;
				if (36 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 37 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.strAdvStarDesc = parms[36].Trim();
			nError = 38;
				if (37 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 38 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				// Columns 37 and 38 are the last two int columns.
				kItem.nAttrZhanli = System.Convert.ToInt32(parms[37]);
			nError = 39;
				if (38 >= parms.Length)
				{
				Debug.LogError(string.Format("Column is less than 39 in Line {0} CSVEquipment",nLine));
				strLine = m_oFileObject.ReadLine();
				nLine++;
				continue;
				}
				kItem.nLevelZhanli = System.Convert.ToInt32(parms[38]);
			//【防呆】id不能重复
			if (m_kItems.ContainsKey(kItem.id))
			{
			// The first row with a given id wins. Later duplicates are logged with their line
			// number and skipped, so Add below never sees an existing key.
			Debug.LogError(string.Format("The id {0} is duplicated in CSVEquipment, line {1}",kItem.id,nLine));
			strLine = m_oFileObject.ReadLine();
			nLine++;
			continue;
			}
			// Only a row that passed all 39 column checks and has a new id reaches this point.
			m_kItems.Add(kItem.id, kItem);
			strLine = m_oFileObject.ReadLine();
			nLine++;
		}
		// Only reached when no row threw. The MemoryStream is closed along with the reader.
		m_oFileObject.Close();
		m_oFileObject.Dispose();
	}
	catch (System.Exception ex)
	{
		// The row and column in the message come from nLine and nError at the moment of the throw.
		Debug.LogError("CSVEquipment load failed");
		Debug.LogError(ex.Message);
		Debug.LogError(string.Format("Error in CSVEquipment row:{0} col:{1} ",nLine,nError));
		// The reader is closed here as well, because the exception skipped the Close on the normal
		// path.
		m_oFileObject.Close();
		m_oFileObject.Dispose();
	}
	finally
	{
        // 最后都应当释放asset
        Resources.UnloadAsset(_asset);
        // Clearing _asset means any later InitCSV run would stop at the null check instead of
        // parsing again.
        _asset = null;
	}
}
/// <summary>
/// Each getter below reads one field through GetItem. When the id is missing it returns false with
/// 0 or string.Empty, so callers must check the result to tell a missing row from a stored zero or
/// empty value.
/// </summary>
public bool GetId(int csvid, out int nValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	nValue = 0;
	return false;
	}
	// On success this returns csvid itself, since rows are keyed by their id column.
	nValue = kCSVItem.id;
	return true;
}
public bool GetName(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	// A found row yields a trimmed, non-null string here, because every string column is set
	// through Trim before the row is stored.
	strValue = kCSVItem.strName;
	return true;
}
public bool GetStar(int csvid, out int nValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	nValue = 0;
	return false;
	}
	nValue = kCSVItem.nStar;
	return true;
}
public bool GetMaxStar(int csvid, out int nValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	nValue = 0;
	return false;
	}
	nValue = kCSVItem.nMaxStar;
	return true;
}
public bool GetBaseTypeID(int csvid, out int nValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	nValue = 0;
	return false;
	}
	nValue = kCSVItem.nBaseTypeID;
	return true;
}
public bool GetEffectID(int csvid, out int nValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	nValue = 0;
	return false;
	}
	nValue = kCSVItem.nEffectID;
	return true;
}
public bool GetLimitCount(int csvid, out int nValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	nValue = 0;
	return false;
	}
	nValue = kCSVItem.nLimitCount;
	return true;
}
public bool GetNextId(int csvid, out int nValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	nValue = 0;
	return false;
	}
	// The next id is returned as stored, even if no row with that id exists.
	nValue = kCSVItem.nNextId;
	return true;
}
public bool GetIcon(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strIcon;
	return true;
}
public bool GetScale(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strScale;
	return true;
}
public bool GetTotalDes(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strTotalDes;
	return true;
}
public bool GetOpenCondition(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strOpenCondition;
	return true;
}
/// <summary>
/// Returns the type of the first attribute slot. GetAttrParam1 gives that slot's parameter.
/// </summary>
public bool GetAttrType1(int csvid, out int nValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	nValue = 0;
	return false;
	}
	nValue = kCSVItem.nAttrType1;
	return true;
}
public bool GetAttrParam1(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strAttrParam1;
	return true;
}
public bool GetAttrType2(int csvid, out int nValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	nValue = 0;
	return false;
	}
	nValue = kCSVItem.nAttrType2;
	return true;
}
public bool GetAttrParam2(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strAttrParam2;
	return true;
}
public bool GetAttrType3(int csvid, out int nValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	nValue = 0;
	return false;
	}
	nValue = kCSVItem.nAttrType3;
	return true;
}
public bool GetAttrParam3(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strAttrParam3;
	return true;
}
/// <summary>
/// The LevelUP and AttrDes getters follow the slot-then-index order of the fields. For example,
/// GetLevelUPParam2_1 returns column 22.
/// </summary>
public bool GetLevelUPParam1_0(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strLevelUPParam1_0;
	return true;
}
public bool GetLevelUPParam1_1(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strLevelUPParam1_1;
	return true;
}
public bool GetLevelUPParam1_2(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strLevelUPParam1_2;
	return true;
}
public bool GetLevelUPParam2_0(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strLevelUPParam2_0;
	return true;
}
public bool GetLevelUPParam2_1(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strLevelUPParam2_1;
	return true;
}
public bool GetLevelUPParam2_2(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strLevelUPParam2_2;
	return true;
}
public bool GetLevelUPParam3_0(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strLevelUPParam3_0;
	return true;
}
public bool GetLevelUPParam3_1(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strLevelUPParam3_1;
	return true;
}
public bool GetLevelUPParam3_2(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strLevelUPParam3_2;
	return true;
}
/// <summary>
/// Returns column 27, the first of the nine AttrDes columns.
/// </summary>
public bool GetAttrDesParam1_0(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strAttrDesParam1_0;
	return true;
}
public bool GetAttrDesParam1_1(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strAttrDesParam1_1;
	return true;
}
public bool GetAttrDesParam1_2(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strAttrDesParam1_2;
	return true;
}
public bool GetAttrDesParam2_0(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strAttrDesParam2_0;
	return true;
}
public bool GetAttrDesParam2_1(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strAttrDesParam2_1;
	return true;
}
public bool GetAttrDesParam2_2(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strAttrDesParam2_2;
	return true;
}
public bool GetAttrDesParam3_0(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strAttrDesParam3_0;
	return true;
}
public bool GetAttrDesParam3_1(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strAttrDesParam3_1;
	return true;
}
public bool GetAttrDesParam3_2(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strAttrDesParam3_2;
	return true;
}
/// <summary>
/// Returns column 36, the last string column.
/// </summary>
public bool GetAdvStarDesc(int csvid, out string strValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	strValue = string.Empty;
	return false;
	}
	strValue = kCSVItem.strAdvStarDesc;
	return true;
}
/// <summary>
/// Returns column 37.
/// </summary>
public bool GetAttrZhanli(int csvid, out int nValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	nValue = 0;
	return false;
	}
	nValue = kCSVItem.nAttrZhanli;
	return true;
}
/// <summary>
/// Returns column 38, the final column parsed.
/// </summary>
public bool GetLevelZhanli(int csvid, out int nValue)
{
	CSVEquipment.Item kCSVItem = GetItem(csvid);
	if (kCSVItem == null)
	{
	nValue = 0;
	return false;
	}
	nValue = kCSVItem.nLevelZhanli;
	return true;
}
}
