/*
 * Parses a five-column table from a TextAsset into a lazily created singleton keyed by id: an id,
 * a trimmed name, then three integers. InitCSV runs once from the private constructor and needs
 * _asset and IsLoaded set beforehand. It decrypts the bytes or XORs the text, skips three header
 * lines and adds each complete row whose id is new. The Get methods look up a row through GetItem
 * and report a miss as false with 0 or string.Empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class CSVGuildWarBuildings
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVGuildWarBuildings";
	/// <summary>
	/// Assigned only by Instance(). Because it is not cleared here, the table is parsed at most
	/// once.
	/// </summary>
	private static CSVGuildWarBuildings ms_kInstance;
	
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	private CSVGuildWarBuildings()
	{
		InitCSV();
	}
	/// <summary>
	/// Must be set before the first Instance() call. InitCSV unloads it and sets it to null after
	/// any parse attempt.
	/// </summary>
	public static TextAsset _asset;
	public static bool IsLoaded = false;
	
	
	public static CSVGuildWarBuildings Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVGuildWarBuildings();
		}
		
		return ms_kInstance;
	}
		
	public class Item
	{
		public int id;
		public string strName;
		public int nScore;
		public int nMemCount;
		public int nConquereTime;
	}
	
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
	/// Reads rows in file order. A short row or a repeated id skips only that row, while a failed
	/// integer conversion ends the load and keeps the rows already added.
	/// </summary>
	private void InitCSV()
	{
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVGuildWarBuildings");
			return;
		}
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return ;
		}
        	string str = null;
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
        byte[] array = System.Text.Encoding.UTF8.GetBytes(str);  
        MemoryStream stream = new MemoryStream(array);
		StreamReader sr = null;
		// Starts at 4 because three header lines come before the first data row. It is used only
		// in log messages.
		int curLineNo = 4;
		int lastCol = 0;
		try
		{
			sr = new StreamReader(stream, Encoding.UTF8);
			
			string header1 = sr.ReadLine();
			string header2 = sr.ReadLine();
			string header3 = sr.ReadLine();
			// The third header line sets the expected column count. A row with a different count
			// is only logged; a short one is skipped below.
			string[] fields = CSVReader.SplitCsvLine(header3);
			int columnNum = fields.Length;
			
			var line = sr.ReadLine();
			while (line != null)
			{
				fields = CSVReader.SplitCsvLine(line);
				if (fields.Length != columnNum) 
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVGuildWarBuildings: {1} != {2}", curLineNo, fields.Length, columnNum));
				}
				
				Item item = new Item();
				
	// lastCol is set before each bounds check, so a 3-field row is skipped at step 4 with "Column
	// is less than 4".
	lastCol = 1;
    // A missing column is logged and the row is skipped.
    if (0>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVGuildWarBuildings", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.id = Convert.ToInt32( fields[0]); 
	lastCol = 2;
    if (1>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVGuildWarBuildings", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    // The name is only trimmed, so this column cannot cause a conversion error.
    item.strName = fields[1].Trim();
	lastCol = 3;
    if (2>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVGuildWarBuildings", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nScore = Convert.ToInt32( fields[2]); 
	lastCol = 4;
    if (3>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVGuildWarBuildings", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    item.nMemCount = Convert.ToInt32( fields[3]); 
	lastCol = 5;
    if (4>=fields.Length)
    {
        Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVGuildWarBuildings", curLineNo));
        line = sr.ReadLine();
        curLineNo++;
        continue;
    } 
    // Fields after the fifth are never read, so a longer row is still stored.
    item.nConquereTime = Convert.ToInt32( fields[4]); 
                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVGuildWarBuildings, line {1}",item.id, curLineNo));
                    line = sr.ReadLine();
                    curLineNo++;
                    continue;
                }
                
                m_kItems.Add(item.id, item);
				line = sr.ReadLine();
				curLineNo++;
			}
			
			sr.Close();
			sr.Dispose();
			
		}
		catch (Exception e)
		{
			Debug.LogError("CSVGuildWarBuildings load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVGuildWarBuildings row:{0} col:{1} ", curLineNo, lastCol));
			sr.Close();
			sr.Dispose();
		}
		finally
		{
			// Runs after success or failure of the parse, so the asset is unloaded and cannot be
			// parsed again.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}
	
	
	
	
	/// <summary>
	/// Each Get method returns one field of the row found by GetItem. On a miss it gives 0 or
	/// string.Empty with false, so callers should check the bool.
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
	
	public bool GetScore(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nScore;
		return true;

	}
	
	public bool GetMemCount(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nMemCount;
		return true;

	}
	
	public bool GetConquereTime(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = data.nConquereTime;
		return true;

	}
}
