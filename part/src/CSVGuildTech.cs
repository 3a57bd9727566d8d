/*
 * Loads a ten-column integer table from a TextAsset into a lazily created singleton and answers
 * lookups by row id. Other code must assign the static _asset and set IsLoaded before the first
 * Instance() call, because the private constructor parses the text only once. If either is
 * missing, an error is logged and an empty table stays cached. InitCSV gets the text through
 * AESEncryptor.TryDecrypt or a per-char XOR, skips three header lines, then stores one Item per
 * data row keyed by id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class CSVGuildTech
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVGuildTech";
	/// <summary>
	/// Assigned only by Instance() and not cleared anywhere in this class, so the table is not
	/// reparsed even if _asset is assigned again later.
	/// </summary>
	private static CSVGuildTech ms_kInstance;
	
	/// <summary>
	/// Maps the id from column 1 to its row. Only InitCSV adds to it, but it is public, so callers
	/// can also read or change it directly.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	private CSVGuildTech()
	{
		InitCSV();
	}
	/// <summary>
	/// Must be set before the first Instance() call. InitCSV unloads it and sets it to null once
	/// parsing has started, whether the parse succeeds or fails.
	/// </summary>
	public static TextAsset _asset;
	/// <summary>
	/// Checked only by InitCSV. When it is false, nothing is parsed and the instance stays empty.
	/// </summary>
	public static bool IsLoaded = false;
	
	
	/// <summary>
	/// The first call parses the asset inside the constructor. Later calls return that same object,
	/// and there is no locking.
	/// </summary>
	public static CSVGuildTech Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVGuildTech();
		}
		
		return ms_kInstance;
	}
		
	/// <summary>
	/// One data row, filled in column order from column 1 (id) to column 10 (nJunlingValue).
	/// </summary>
	public class Item
	{
		public int id;
		public int nLevel;
		public int nResourcePercentCount;
		public int nResourceValue;
		public int nPlunderPercentCount;
		public int nPlunderValue;
		public int nCardDecPercentCount;
		public int nCardDecValue;
		public int nJunlingcPercentCount;
		public int nJunlingValue;
	}
	
	/// <summary>
	/// Returns null for any id that no stored row supplied, including ids whose row was skipped as
	/// short or duplicate.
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
	/// Parses each data row into m_kItems in file order. A short row or a repeated id skips only
	/// that row. Any exception from Convert.ToInt32 or the reader ends the whole load, and the rows
	/// already added are kept.
	/// </summary>
	private void InitCSV()
	{
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVGuildTech");
			return;
		}
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return ;
		}
        	string str = null;
		// If TryDecrypt fails, the asset text is used instead. Each char other than 0x00 and 0xFF
		// is XORed with 0xFF, so 0x41 becomes 0xBE and 0x100 becomes 0x1FF.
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
        // The text is re-encoded as UTF-8 bytes so that a StreamReader can read it line by line.
        byte[] array = System.Text.Encoding.UTF8.GetBytes(str);  
        MemoryStream stream = new MemoryStream(array);
		StreamReader sr = null;
		// Starts at 4 because three header lines come before the first data row. It is used only
		// in log messages and goes up once for each data row read.
		int curLineNo = 4;
		// Holds the 1-based column being parsed so the catch block can report it. For example, a
		// non-numeric value in the third column logs col:3.
		int lastCol = 0;
		try
		{
			sr = new StreamReader(stream, Encoding.UTF8);
			
			// The first two header lines are read only to move past them; their content is not
			// used.
			string header1 = sr.ReadLine();
			string header2 = sr.ReadLine();
			string header3 = sr.ReadLine();
			// The third header line sets the expected column count. Rows that differ are only
			// logged; a short row is skipped below.
			string[] fields = CSVReader.SplitCsvLine(header3);
			int columnNum = fields.Length;
			
			var line = sr.ReadLine();
			while (line != null)
			{
				fields = CSVReader.SplitCsvLine(line);
				if (fields.Length != columnNum) 
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVGuildTech: {1} != {2}", curLineNo, fields.Length, columnNum));
				}
				
				Item item = new Item();
				
	// Each step sets lastCol before checking the field count. A row of 4 fields passes steps 1 to
	// 4 and is skipped at step 5 with "Column is less than 5".
	lastCol = 1;
    // A missing column is logged and the row is skipped.
    if (0>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVGuildTech", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    // Text that is not a 32-bit integer makes Convert.ToInt32 throw. The exception leaves the
    // loop, and the catch block logs the row and lastCol.
    item.id = Convert.ToInt32( fields[0]); 
	lastCol = 2;
    if (1>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVGuildTech", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nLevel = Convert.ToInt32( fields[1]); 
	lastCol = 3;
    if (2>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVGuildTech", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nResourcePercentCount = Convert.ToInt32( fields[2]); 
	lastCol = 4;
    if (3>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVGuildTech", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nResourceValue = Convert.ToInt32( fields[3]); 
	lastCol = 5;
    if (4>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVGuildTech", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nPlunderPercentCount = Convert.ToInt32( fields[4]); 
	lastCol = 6;
    if (5>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVGuildTech", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nPlunderValue = Convert.ToInt32( fields[5]); 
	lastCol = 7;
    if (6>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVGuildTech", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nCardDecPercentCount = Convert.ToInt32( fields[6]); 
	lastCol = 8;
    if (7>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVGuildTech", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nCardDecValue = Convert.ToInt32( fields[7]); 
	lastCol = 9;
    if (8>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVGuildTech", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nJunlingcPercentCount = Convert.ToInt32( fields[8]); 
	lastCol = 10;
    if (9>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVGuildTech", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nJunlingValue = Convert.ToInt32( fields[9]); 
                // A duplicate is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVGuildTech, line {1}",item.id, curLineNo));
                    line = sr.ReadLine();
                    curLineNo++;
                    continue;
                }
                
                // A row is added only after all ten columns have been read, so a partly parsed row
                // never reaches the dictionary.
                m_kItems.Add(item.id, item);
				line = sr.ReadLine();
				curLineNo++;
			}
			
			sr.Close();
			sr.Dispose();
			
		}
		catch (Exception e)
		{
			// The error is logged rather than rethrown, so Instance() still returns an object
			// holding the rows added before the failure.
			Debug.LogError("CSVGuildTech load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVGuildTech row:{0} col:{1} ", curLineNo, lastCol));
			sr.Close();
			sr.Dispose();
		}
		finally
		{
			// Runs after both success and failure of the parse, so the asset is released and
			// cannot be parsed again. The early returns above leave _asset untouched.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}
	
	
	
	
	/// <summary>
	/// Every Get method looks up the row with GetItem and copies one field out. On a miss it sets 0
	/// and returns false, so callers must check the result, because a stored 0 also returns true.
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
	
	public bool GetLevel(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nLevel;
		return true;

	}
	
	public bool GetResourcePercentCount(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nResourcePercentCount;
		return true;

	}
	
	public bool GetResourceValue(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nResourceValue;
		return true;

	}
	
	public bool GetPlunderPercentCount(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nPlunderPercentCount;
		return true;

	}
	
	public bool GetPlunderValue(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nPlunderValue;
		return true;

	}
	
	public bool GetCardDecPercentCount(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nCardDecPercentCount;
		return true;

	}
	
	public bool GetCardDecValue(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nCardDecValue;
		return true;

	}
	
	public bool GetJunlingcPercentCount(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nJunlingcPercentCount;
		return true;

	}
	
	/// <summary>
	/// Reads column 10, the last one, so it is set for every stored row.
	/// </summary>
	public bool GetJunlingValue(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nJunlingValue;
		return true;

	}
}
