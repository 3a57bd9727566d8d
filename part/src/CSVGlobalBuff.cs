/*
 * Loads rows of seven fields from a text asset into a dictionary keyed by the first field, and
 * serves whole rows or single fields by that key. The first Instance() call builds the singleton,
 * whose constructor runs InitCSV once. InitCSV decrypts the static _asset or falls back to an XOR
 * pass over its text, skips two lines, takes the column count from the third, and parses each
 * later line into an Item. Callers must set _asset and IsLoaded before that first call. The Get*
 * methods go through GetItem and report a missing id with false and a zero or empty value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

//-----------------------------------------------
// Auto generated from new csv. Don't modify it. 
//-----------------------------------------------
public class CSVGlobalBuff
{  
/// <summary>
/// One parsed row. InitCSV fills it in column order, id from column 1 through fModelFactor from
/// column 7, and trims the three strings.
/// </summary>
public class Item {
		public int id;
		public int nType;
		public float fFactor;
		public string strDesc;
		public string strEffect;
		public string strPerfix;
		public float fModelFactor;
	}
    public const string UAB_NAME 	= "CSV";
    public const string ASSET_NAME 	= "CSVGlobalBuff";
	
	static CSVGlobalBuff ms_kInstance = null;
    
    public Dictionary<int, Item>	m_kItems 	= new Dictionary<int, Item>();
	/// <summary>
	/// This must be assigned, and IsLoaded set true, before the first Instance() call. Otherwise
	/// InitCSV logs and returns, and the table stays empty for the life of the singleton.
	/// </summary>
	public static TextAsset 		_asset		= null;
	public static bool				IsLoaded 	= false;

	private CSVGlobalBuff()
	{        
        InitCSV();
    }

    public static CSVGlobalBuff Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVGlobalBuff();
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
		if (_asset == null) {Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVGlobalBuff");return;}
		if (!IsLoaded) {Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");return;}

        string plainText = null;
        // When TryDecrypt reports failure, the text is taken as stored and run through the XOR
        // pass below instead.
        bool success = AESEncryptor.TryDecrypt(_asset.bytes, out plainText);
        if (!success)
        { 
            char[] charArray = _asset.text.ToCharArray();
            for(int index = 0; index < charArray.Length; ++index)
            {
                // Every other char has its low eight bits flipped by XOR with 0xff, e.g. 0x41
                // becomes 0xBE. Chars equal to 0x00 or 0xff are kept as they are.
                if (charArray[index] == 0xff || charArray[index] == 0x00) continue;
                charArray[index] ^= (char)0xff;
            }
            plainText = new string(charArray);
        }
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
			// The header's field count becomes nColumnNum, the width each data row is checked
			// against.
			line = reader.ReadLine();
			string[] chars = CSVReader.SplitCsvLine(line);
			int nColumnNum = chars.Length;
			line = reader.ReadLine();
			while (line != null)
			{
				chars = CSVReader.SplitCsvLine(line);
				// A row with the wrong column count is only logged. Parsing continues, and a short
				// row is skipped at its first missing column.
				if (chars.Length != nColumnNum)
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVGlobalBuff: {1} != {2}", nLine,chars.Length,nColumnNum));
				Item kItem = new Item();
                                    
				iCol = 1;
				if (0 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalBuff", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.id = System.Convert.ToInt32(chars[0]);
				iCol = 2;
				if (1 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalBuff", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.nType = System.Convert.ToInt32(chars[1]);
				iCol = 3;
				if (2 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalBuff", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				// float.Parse uses the invariant culture, so a decimal point reads the same
				// under every locale.
				kItem.fFactor = float.Parse(chars[2], System.Globalization.CultureInfo.InvariantCulture);
				iCol = 4;
				if (3 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalBuff", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.strDesc = chars[3].Trim();
				iCol = 5;
				if (4 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalBuff", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.strEffect = chars[4].Trim();
				iCol = 6;
				if (5 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalBuff", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.strPerfix = chars[5].Trim();
				iCol = 7;
				if (6 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalBuff", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.fModelFactor = float.Parse(chars[6], System.Globalization.CultureInfo.InvariantCulture);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id)) {Debug.LogError(string.Format("The id {0} is duplicated in CSVGlobalBuff, line {1}", kItem.id, nLine)); line = reader.ReadLine(); ++nLine; continue;}
				m_kItems.Add(kItem.id, kItem);
				line = reader.ReadLine();
				++nLine;
			}
			reader.Close();
			reader.Dispose();
		}
		catch (Exception e)
		{
			// Any exception ends the load. Rows already added stay, later rows are not read, and
			// the log names the row and the 1-based column iCol.
			Debug.LogError("CSVGlobalBuff load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVGlobalBuff row:{0} col:{1} ", nLine, iCol));
			reader.Close();
			reader.Dispose();
		}
		finally
		{
            // This runs after success or an exception, freeing the asset and clearing _asset. The
            // early returns above come before the try and skip it.
            Resources.UnloadAsset(_asset);
            _asset = null;
		}
	}

	/// <summary>
	/// Each getter returns true with the field on a hit, and false with 0 or String.Empty when the
	/// id is absent. For example, GetId(7, out v) gives v = 7 once id 7 is loaded.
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
	public bool GetType(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nType;
		return true;
	}
	public bool GetFactor(int csvid, out float fValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			fValue = 0;
			return false;
		}
		fValue = kItem.fFactor;
		return true;
	}
	public bool GetDesc(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			strValue = System.String.Empty;
			return false;
		}
		strValue = kItem.strDesc;
		return true;
	}
	public bool GetEffect(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			strValue = System.String.Empty;
			return false;
		}
		strValue = kItem.strEffect;
		return true;
	}
	public bool GetPerfix(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			strValue = System.String.Empty;
			return false;
		}
		strValue = kItem.strPerfix;
		return true;
	}
	public bool GetModelFactor(int csvid, out float fValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			fValue = 0;
			return false;
		}
		fValue = kItem.fModelFactor;
		return true;
	}

}
