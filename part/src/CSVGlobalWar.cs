/*
 * Builds, once per run, a lookup from integer id to a fifteen-column row read from a text asset,
 * and exposes each column through its own getter. The constructor, reached only through
 * Instance(), runs InitCSV. InitCSV turns the asset into text, skips two lines, reads the header
 * width, then converts each data line field by field into an Item before adding it under its id.
 * Fourteen columns are integers and column 7 is a trimmed string. A conversion error stops the
 * load with the row and column logged, and once the try is reached the asset is unloaded
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

//-----------------------------------------------
// Auto generated from new csv. Don't modify it. 
//-----------------------------------------------
public class CSVGlobalWar
{  
/// <summary>
/// Field order follows the columns: id is column 1, strName column 7 and nPunishTime column 15.
/// </summary>
public class Item {
		public int id;
		public int nDeployTime;
		public int nBattleTime;
		public int nMasterServerID;
		public int nMasterServerTestID;
		public int nPlayerCountPerRoom;
		public string strName;
		public int nMinFinghting;
		public int nMaxMatchTime;
		public int nMaxMakePairTime;
		public int nMaxZhanliLevelDiff;
		public int nEnterAutoTime;
		public int nBattleCount;
		public int nKickOffTime;
		public int nPunishTime;
	}
    public const string UAB_NAME 	= "CSV";
    public const string ASSET_NAME 	= "CSVGlobalWar";
	
	static CSVGlobalWar ms_kInstance = null;
    
    /// <summary>
    /// This is public and writable. InitCSV fills it, keeping the first row of each id.
    /// </summary>
    public Dictionary<int, Item>	m_kItems 	= new Dictionary<int, Item>();
	/// <summary>
	/// Read in InitCSV's first steps. A null here makes the load log and return with nothing
	/// parsed.
	/// </summary>
	public static TextAsset 		_asset		= null;
	/// <summary>
	/// Checked right after _asset. If it is still false, the asset is left assigned and nothing is
	/// parsed.
	/// </summary>
	public static bool				IsLoaded 	= false;

	private CSVGlobalWar()
	{        
        InitCSV();
    }

    /// <summary>
    /// The first call pays the whole parse cost. Later calls return the stored instance without
    /// reloading.
    /// </summary>
    public static CSVGlobalWar Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVGlobalWar();
        }
        return ms_kInstance;
    }
   
    public Item GetItem(int nIndex)
    {
        Item v;
        if (m_kItems.TryGetValue(nIndex, out v)) return v;
        return null;
    }

	void InitCSV()
	{
		if (_asset == null) {Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVGlobalWar");return;}
		if (!IsLoaded) {Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");return;}

        string plainText = null;
        // The decrypt attempt uses the raw bytes. The fallback works on _asset.text, the same
        // asset read as a string.
        bool success = AESEncryptor.TryDecrypt(_asset.bytes, out plainText);
        if (!success)
        { 
            char[] charArray = _asset.text.ToCharArray();
            for(int index = 0; index < charArray.Length; ++index)
            {
                if (charArray[index] == 0xff || charArray[index] == 0x00) continue;
                // XOR with 0xff applied twice gives the starting char back, e.g. 0x30 goes to 0xCF
                // and back to 0x30.
                charArray[index] ^= (char)0xff;
            }
            plainText = new string(charArray);
        }
        // Writing UTF-8 bytes and reading them back with a UTF-8 StreamReader gives the same text,
        // now readable line by line.
        byte[] stringBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
        MemoryStream stream = new MemoryStream(stringBytes);
        StreamReader reader = null;
        int nLine = 4;
        int iCol = 0;
		try
		{
            reader = new StreamReader(stream, System.Text.Encoding.UTF8);
            string line;
			reader.ReadLine();
			reader.ReadLine();
			line = reader.ReadLine();
			string[] chars = CSVReader.SplitCsvLine(line);
			// Every data row is compared against this width. For example, a header of 15 fields
			// and a row of 14 gives the log "14 != 15".
			int nColumnNum = chars.Length;
			line = reader.ReadLine();
			while (line != null)
			{
				chars = CSVReader.SplitCsvLine(line);
				// A mismatch is only logged. A row with fewer than 15 columns is skipped.
				if (chars.Length != nColumnNum)
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVGlobalWar: {1} != {2}", nLine,chars.Length,nColumnNum));
				Item kItem = new Item();
                                    
				iCol = 1;
				// Each guard tests the 0-based index of the next field. A row of 14 fields passes
				// up to index 13 and is skipped at the check for index 14, which is logged as
				// column 15.
				if (0 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWar", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.id = System.Convert.ToInt32(chars[0]);
				iCol = 2;
				if (1 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWar", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.nDeployTime = System.Convert.ToInt32(chars[1]);
				iCol = 3;
				if (2 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWar", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.nBattleTime = System.Convert.ToInt32(chars[2]);
				iCol = 4;
				if (3 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWar", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.nMasterServerID = System.Convert.ToInt32(chars[3]);
				iCol = 5;
				if (4 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWar", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.nMasterServerTestID = System.Convert.ToInt32(chars[4]);
				iCol = 6;
				if (5 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWar", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.nPlayerCountPerRoom = System.Convert.ToInt32(chars[5]);
				iCol = 7;
				if (6 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWar", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				// The one text column. Surrounding whitespace is trimmed.
				kItem.strName = chars[6].Trim();
				iCol = 8;
				if (7 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWar", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.nMinFinghting = System.Convert.ToInt32(chars[7]);
				iCol = 9;
				if (8 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWar", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.nMaxMatchTime = System.Convert.ToInt32(chars[8]);
				iCol = 10;
				if (9 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWar", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.nMaxMakePairTime = System.Convert.ToInt32(chars[9]);
				iCol = 11;
				if (10 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWar", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.nMaxZhanliLevelDiff = System.Convert.ToInt32(chars[10]);
				iCol = 12;
				if (11 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWar", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.nEnterAutoTime = System.Convert.ToInt32(chars[11]);
				iCol = 13;
				if (12 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWar", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.nBattleCount = System.Convert.ToInt32(chars[12]);
				iCol = 14;
				if (13 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWar", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.nKickOffTime = System.Convert.ToInt32(chars[13]);
				iCol = 15;
				if (14 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWar", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				// This is reached only when all 15 fields parsed, so every stored Item is fully
				// filled.
				kItem.nPunishTime = System.Convert.ToInt32(chars[14]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id)) {Debug.LogError(string.Format("The id {0} is duplicated in CSVGlobalWar, line {1}", kItem.id, nLine)); line = reader.ReadLine(); ++nLine; continue;}
				m_kItems.Add(kItem.id, kItem);
				line = reader.ReadLine();
				++nLine;
			}
			reader.Close();
			reader.Dispose();
		}
		catch (Exception e)
		{
			// Reached for any exception, such as a field Convert.ToInt32 cannot read. The loop is
			// not resumed, so later rows stay unloaded.
			Debug.LogError("CSVGlobalWar load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVGlobalWar row:{0} col:{1} ", nLine, iCol));
			reader.Close();
			reader.Dispose();
		}
		finally
		{
            // Unloading here releases the asset whether parsing finished or threw. Nulling _asset
            // stops it from being parsed a second time.
            Resources.UnloadAsset(_asset);
            _asset = null;
		}
	}

	/// <summary>
	/// Because the keys are the ids themselves, this only confirms that an id is present and echoes
	/// it back.
	/// </summary>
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
	public bool GetDeployTime(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nDeployTime;
		return true;
	}
	public bool GetBattleTime(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nBattleTime;
		return true;
	}
	public bool GetMasterServerID(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nMasterServerID;
		return true;
	}
	public bool GetMasterServerTestID(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nMasterServerTestID;
		return true;
	}
	public bool GetPlayerCountPerRoom(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nPlayerCountPerRoom;
		return true;
	}
	/// <summary>
	/// On a miss strValue is String.Empty, not null. On a hit it is the trimmed column 7 text.
	/// </summary>
	public bool GetName(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			strValue = System.String.Empty;
			return false;
		}
		strValue = kItem.strName;
		return true;
	}
	public bool GetMinFinghting(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nMinFinghting;
		return true;
	}
	public bool GetMaxMatchTime(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nMaxMatchTime;
		return true;
	}
	public bool GetMaxMakePairTime(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nMaxMakePairTime;
		return true;
	}
	public bool GetMaxZhanliLevelDiff(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nMaxZhanliLevelDiff;
		return true;
	}
	public bool GetEnterAutoTime(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nEnterAutoTime;
		return true;
	}
	public bool GetBattleCount(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nBattleCount;
		return true;
	}
	public bool GetKickOffTime(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nKickOffTime;
		return true;
	}
	/// <summary>
	/// Like every getter here it reads through GetItem, so a duplicated id reports the value from
	/// its first row.
	/// </summary>
	public bool GetPunishTime(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nPunishTime;
		return true;
	}

}
