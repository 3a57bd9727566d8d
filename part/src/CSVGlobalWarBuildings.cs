/*
 * Reads a five-column table from a text asset into a dictionary keyed by its first column, and
 * serves the rows through Instance(). On the first Instance() call the constructor runs InitCSV.
 * InitCSV gets the text by decrypting the asset or by an XOR pass, checks each data row's width
 * against the header, converts columns 1, 3, 4 and 5 with Convert.ToInt32, and trims column 2.
 * Rows that are short or repeat an id are logged and left out. An exception stops the load, and
 * the asset is then unloaded either way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

//-----------------------------------------------
// Auto generated from new csv. Don't modify it. 
//-----------------------------------------------
public class CSVGlobalWarBuildings
{  
/// <summary>
/// Columns map in order to id, strName, nScore, nMemCount and nConquereTime.
/// </summary>
public class Item {
		public int id;
		public string strName;
		public int nScore;
		public int nMemCount;
		public int nConquereTime;
	}
    public const string UAB_NAME 	= "CSV";
    public const string ASSET_NAME 	= "CSVGlobalWarBuildings";
	
	static CSVGlobalWarBuildings ms_kInstance = null;
    
    /// <summary>
    /// Holds only rows whose five fields all parsed. A row is added only after its duplicate check.
    /// </summary>
    public Dictionary<int, Item>	m_kItems 	= new Dictionary<int, Item>();
	public static TextAsset 		_asset		= null;
	public static bool				IsLoaded 	= false;

	private CSVGlobalWarBuildings()
	{        
        InitCSV();
    }

    public static CSVGlobalWarBuildings Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVGlobalWarBuildings();
        }
        return ms_kInstance;
    }
   
    /// <summary>
    /// A miss returns null rather than throwing, unlike the dictionary indexer.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item v;
        if (m_kItems.TryGetValue(nIndex, out v)) return v;
        return null;
    }

	void InitCSV()
	{
		if (_asset == null) {Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVGlobalWarBuildings");return;}
		if (!IsLoaded) {Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");return;}

        string plainText = null;
        // Which of the two paths produced the text is not recorded, and later steps treat both the
        // same.
        bool success = AESEncryptor.TryDecrypt(_asset.bytes, out plainText);
        if (!success)
        { 
            char[] charArray = _asset.text.ToCharArray();
            for(int index = 0; index < charArray.Length; ++index)
            {
                if (charArray[index] == 0xff || charArray[index] == 0x00) continue;
                charArray[index] ^= (char)0xff;
            }
            plainText = new string(charArray);
        }
        byte[] stringBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
        MemoryStream stream = new MemoryStream(stringBytes);
        StreamReader reader = null;
        // Starts at 4 because the loop's first line is the fourth of the file.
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
			int nColumnNum = chars.Length;
			line = reader.ReadLine();
			// The loop ends when ReadLine returns null at the end of the text. A file with nothing
			// after the header gives an empty table.
			while (line != null)
			{
				chars = CSVReader.SplitCsvLine(line);
				// Only a warning is logged here. A short row is skipped at the first missing
				// column.
				if (chars.Length != nColumnNum)
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVGlobalWarBuildings: {1} != {2}", nLine,chars.Length,nColumnNum));
				Item kItem = new Item();
                                    
				iCol = 1;
				if (0 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWarBuildings", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.id = System.Convert.ToInt32(chars[0]);
				iCol = 2;
				if (1 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWarBuildings", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				// The name is stored trimmed. An empty field gives an empty string, not a failure.
				kItem.strName = chars[1].Trim();
				iCol = 3;
				if (2 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWarBuildings", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.nScore = System.Convert.ToInt32(chars[2]);
				iCol = 4;
				if (3 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWarBuildings", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				kItem.nMemCount = System.Convert.ToInt32(chars[3]);
				iCol = 5;
				if (4 >= chars.Length) {Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVGlobalWarBuildings", iCol,nLine)); line = reader.ReadLine(); ++nLine; continue;}
				// Convert.ToInt32 throws on a value outside the Int32 range as well as on
				// non-numeric text, ending the load at column 5.
				kItem.nConquereTime = System.Convert.ToInt32(chars[4]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id)) {Debug.LogError(string.Format("The id {0} is duplicated in CSVGlobalWarBuildings, line {1}", kItem.id, nLine)); line = reader.ReadLine(); ++nLine; continue;}
				m_kItems.Add(kItem.id, kItem);
				line = reader.ReadLine();
				++nLine;
			}
			reader.Close();
			reader.Dispose();
		}
		catch (Exception e)
		{
			// The row and column logged are 1-based. For example, a bad nScore in the first data
			// row shows row:4 col:3.
			Debug.LogError("CSVGlobalWarBuildings load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVGlobalWarBuildings row:{0} col:{1} ", nLine, iCol));
			reader.Close();
			reader.Dispose();
		}
		finally
		{
            // This is reached only once the try has begun, so it releases the asset after both a
            // full parse and a failed one.
            Resources.UnloadAsset(_asset);
            _asset = null;
		}
	}

	/// <summary>
	/// Returns true with the same id when it is in the table, else false with 0.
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
	public bool GetScore(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nScore;
		return true;
	}
	public bool GetMemCount(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nMemCount;
		return true;
	}
	/// <summary>
	/// Yields the column 5 integer of the row for this id, or false with 0 when there is no such
	/// row.
	/// </summary>
	public bool GetConquereTime(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nConquereTime;
		return true;
	}

}
