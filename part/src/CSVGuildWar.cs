/*
 * Parses a 19-column table of mixed text and integer columns from a TextAsset into a lazily
 * created singleton keyed by the first column. The private constructor runs InitCSV once, so other
 * code must set _asset and IsLoaded before the first Instance() call; otherwise an error is logged
 * and an empty table stays cached. InitCSV turns the asset into text through
 * AESEncryptor.TryDecrypt or a per-char XOR, skips three header lines and fills one Item per data
 * row. The Get methods read single fields through GetItem and report a missing id as false with 0
 * or string.Empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class CSVGuildWar
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVGuildWar";
	/// <summary>
	/// Assigned only by Instance() and not cleared anywhere in this class, so a later change to
	/// _asset has no effect on the cached table.
	/// </summary>
	private static CSVGuildWar ms_kInstance;
	
	/// <summary>
	/// Keyed by Item.id from column 1. Only InitCSV adds to it, and only rows whose id is not
	/// already present.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	private CSVGuildWar()
	{
		InitCSV();
	}
	/// <summary>
	/// Must be assigned before the first Instance() call. The finally block in InitCSV unloads it
	/// and sets it to null after any parse attempt.
	/// </summary>
	public static TextAsset _asset;
	/// <summary>
	/// Read only by InitCSV. If it is false when the instance is created, the table stays empty for
	/// good.
	/// </summary>
	public static bool IsLoaded = false;
	
	
	/// <summary>
	/// The first call builds the object and so parses the whole asset; later calls return the same
	/// object without locking.
	/// </summary>
	public static CSVGuildWar Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVGuildWar();
		}
		
		return ms_kInstance;
	}
		
	/// <summary>
	/// Columns 2, 4, 10 and 18 are stored as trimmed strings, nDeployTime among them. The other
	/// fifteen columns go through Convert.ToInt32.
	/// </summary>
	public class Item
	{
		public int id;
		public string strOpenTime;
		public int nBidDuration;
		public string nDeployTime;
		public int nMasterServerID;
		public int nMasterServerTestID;
		public int nPeriod;
		public int nGuildCountPerServer;
		public int nRoundCount;
		public string strName;
		public int nMinlevel;
		public int nMincount;
		public int nGuildCountPerRound;
		public int nBaseGroupScore;
		public int nFightingRate;
		public int nWinGroupScore;
		public int nFailGroupScore;
		public string strNewServerTime;
		public int nMinGroupScore;
	}
	
	/// <summary>
	/// Returns null when no stored row has this id, including rows that were skipped as short or
	/// duplicate.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item kItem;
		if (m_kItems.TryGetValue(nIndex, out kItem))
		{
			return kItem;
		}
		else
		{
			return null;
		}
	}
	/// <summary>
	/// Reads rows in file order into m_kItems. A short row or a repeated id costs only that row. A
	/// failed integer conversion stops the whole load, and earlier rows are kept.
	/// </summary>
	private void InitCSV()
	{
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVGuildWar");
			return;
		}
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return ;
		}
        	string str = null;
		// Fallback when decryption fails: every char except 0x00 and 0xFF is XORed with 0xFF, so
		// 0x41 becomes 0xBE.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out str))
        {
            char[] str_char = _asset.text.ToCharArray ();
            for(int i=0;i<str_char.Length;i++)
            {
                if(str_char[i]==0xff || str_char[i]==0x0)
                    continue;
                str_char[i] = (char)(str_char[i] ^ 0xff);
            }
            str = new string (str_char);
        }
        // Re-encoding to UTF-8 lets the StreamReader below split the text into lines.
        byte[] array = System.Text.Encoding.UTF8.GetBytes(str);  
        MemoryStream stream = new MemoryStream(array);
		StreamReader sr = null;
		int curLineNo = 4;
		// Tracks the 1-based column being read so the catch block can report it. For example, a
		// bad value in column 15 logs col:15.
		int lastCol = 0;
		try
		{
			sr = new StreamReader(stream, Encoding.UTF8);
			
			// These two lines are read only to skip them; their content is not used.
			string header1 = sr.ReadLine();
			string header2 = sr.ReadLine();
			string header3 = sr.ReadLine();
			// The third header line sets the expected column count. Rows that differ are only
			// logged here; short ones are skipped below.
			string[] fields = CSVReader.SplitCsvLine(header3);
			int columnNum = fields.Length;
			
			var line = sr.ReadLine();
			while (line != null)
			{
				fields = CSVReader.SplitCsvLine(line);
				if (fields.Length != columnNum) 
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVGuildWar: {1} != {2}", curLineNo, fields.Length, columnNum));
				}
				
				Item item = new Item();
				
	// lastCol is set before each bounds check. A 10-field row therefore reads columns 1 to 10 and
	// is skipped at step 11 with "Column is less than 11".
	lastCol = 1;
    // A missing column is logged and the row is skipped.
    if (0>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    // A cell that is not a 32-bit integer makes Convert.ToInt32 throw. That aborts the loop, and
    // the catch block reports curLineNo and lastCol.
    item.id = Convert.ToInt32( fields[0]); 
	lastCol = 2;
    if (1>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    // String columns are only trimmed, so a cell " ab " is stored as "ab", and no cell content can
    // make this step throw a conversion error.
    item.strOpenTime = fields[1].Trim();
	lastCol = 3;
    if (2>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nBidDuration = Convert.ToInt32( fields[2]); 
	lastCol = 4;
    if (3>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    // Stored as trimmed text, like the other string columns, despite the integer-style prefix in
    // the field name.
    item.nDeployTime = fields[3].Trim();
	lastCol = 5;
    if (4>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nMasterServerID = Convert.ToInt32( fields[4]); 
	lastCol = 6;
    if (5>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nMasterServerTestID = Convert.ToInt32( fields[5]); 
	lastCol = 7;
    if (6>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nPeriod = Convert.ToInt32( fields[6]); 
	lastCol = 8;
    if (7>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nGuildCountPerServer = Convert.ToInt32( fields[7]); 
	lastCol = 9;
    if (8>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nRoundCount = Convert.ToInt32( fields[8]); 
	lastCol = 10;
    if (9>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.strName = fields[9].Trim();
	lastCol = 11;
    if (10>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nMinlevel = Convert.ToInt32( fields[10]); 
	lastCol = 12;
    if (11>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nMincount = Convert.ToInt32( fields[11]); 
	lastCol = 13;
    if (12>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nGuildCountPerRound = Convert.ToInt32( fields[12]); 
	lastCol = 14;
    if (13>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nBaseGroupScore = Convert.ToInt32( fields[13]); 
	lastCol = 15;
    if (14>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nFightingRate = Convert.ToInt32( fields[14]); 
	lastCol = 16;
    if (15>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nWinGroupScore = Convert.ToInt32( fields[15]); 
	lastCol = 17;
    if (16>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nFailGroupScore = Convert.ToInt32( fields[16]); 
	lastCol = 18;
    if (17>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.strNewServerTime = fields[17].Trim();
	lastCol = 19;
    if (18>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 19 in Line {0} CSVGuildWar", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    // Fields after the 19th are never read, so a longer row is still stored after the column-count
    // log above.
    item.nMinGroupScore = Convert.ToInt32( fields[18]); 
                // A duplicate is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVGuildWar, line {1}",item.id, curLineNo));
                    line = sr.ReadLine();
                    curLineNo++;
                    continue;
                }
                
                // Added only after all 19 columns are parsed, so no partly filled Item reaches the
                // dictionary.
                m_kItems.Add(item.id, item);
				line = sr.ReadLine();
				curLineNo++;
			}
			
			sr.Close();
			sr.Dispose();
			
		}
		catch (Exception e)
		{
			// Logging instead of rethrowing means Instance() still returns an object holding the
			// rows parsed before the failure.
			Debug.LogError("CSVGuildWar load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVGuildWar row:{0} col:{1} ", curLineNo, lastCol));
			sr.Close();
			sr.Dispose();
		}
		finally
		{
			// Runs after success or failure of the parse, so the asset is unloaded and cannot be
			// parsed a second time. The early returns above skip this block.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}
	
	
	
	
	/// <summary>
	/// Each Get method copies one field of the row found by GetItem. On a miss it gives 0 and
	/// false, so the bool, not the value, tells whether the id exists.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.id;
		return true;

	}
	
	/// <summary>
	/// A miss gives string.Empty with false. An existing row with an empty cell gives string.Empty
	/// with true.
	/// </summary>
	public bool GetOpenTime(int csvid, out string strValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			strValue = string.Empty;
			return false;
		}
		
		strValue = data.strOpenTime;
		return true;

	}
	
	public bool GetBidDuration(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nBidDuration;
		return true;

	}
	
	/// <summary>
	/// Returns column 4 as the trimmed string it was stored as.
	/// </summary>
	public bool GetDeployTime(int csvid, out string strValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			strValue = string.Empty;
			return false;
		}
		
		strValue = data.nDeployTime;
		return true;

	}
	
	public bool GetMasterServerID(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nMasterServerID;
		return true;

	}
	
	public bool GetMasterServerTestID(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nMasterServerTestID;
		return true;

	}
	
	public bool GetPeriod(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nPeriod;
		return true;

	}
	
	public bool GetGuildCountPerServer(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nGuildCountPerServer;
		return true;

	}
	
	public bool GetRoundCount(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nRoundCount;
		return true;

	}
	
	public bool GetName(int csvid, out string strValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			strValue = string.Empty;
			return false;
		}
		
		strValue = data.strName;
		return true;

	}
	
	public bool GetMinlevel(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nMinlevel;
		return true;

	}
	
	public bool GetMincount(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nMincount;
		return true;

	}
	
	public bool GetGuildCountPerRound(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nGuildCountPerRound;
		return true;

	}
	
	public bool GetBaseGroupScore(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nBaseGroupScore;
		return true;

	}
	
	public bool GetFightingRate(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nFightingRate;
		return true;

	}
	
	public bool GetWinGroupScore(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nWinGroupScore;
		return true;

	}
	
	public bool GetFailGroupScore(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nFailGroupScore;
		return true;

	}
	
	/// <summary>
	/// Reads column 18, stored trimmed. It is present in every stored row because all 19 columns
	/// were required.
	/// </summary>
	public bool GetNewServerTime(int csvid, out string strValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			strValue = string.Empty;
			return false;
		}
		
		strValue = data.strNewServerTime;
		return true;

	}
	
	public bool GetMinGroupScore(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nMinGroupScore;
		return true;

	}
}
