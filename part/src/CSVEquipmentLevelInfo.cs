/*
 * Loads a 14-column table from the TextAsset in _asset into Item rows keyed by the first column,
 * and offers one bool-returning getter per field. Instance() creates the only instance on first
 * use, and its constructor parses the table once, so _asset and IsLoaded must be set beforehand.
 * Text comes from AESEncryptor.TryDecrypt or, when that returns false, from an XOR of the asset's
 * characters. It is then split into rows by CSVReader.SplitCsvLine. Short rows, duplicate ids and
 * bad numbers are logged, not thrown. After a parse attempt the asset is unloaded and _asset
 * cleared.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using System.Collections.Generic;

public class CSVEquipmentLevelInfo
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVEquipmentLevelInfo";

	/// <summary>
	/// Null until the first Instance() call.
	/// </summary>
	static CSVEquipmentLevelInfo ms_kInstance = null;

	// the _asset will not be null, before InitCSV() complete
	public static TextAsset _asset = null;
	/// <summary>
	/// Checked together with a non-null _asset. If either fails at the first Instance() call, the
	/// table stays empty and is never reloaded.
	/// </summary>
	public static bool IsLoaded = false;
	
	/// <summary>
	/// Rows keyed by id, holding only rows whose 14 columns all parsed and whose id was new. It is
	/// public and can be changed by callers.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
    
	/// <summary>
	/// Private, so the table is parsed only through Instance().
	/// </summary>
	private CSVEquipmentLevelInfo()
	{InitCSV();
	}



	/// <summary>
	/// A failed or empty load is not retried; the same instance is returned from then on.
	/// </summary>
	public static CSVEquipmentLevelInfo Instance()
	{
		if( ms_kInstance == null )
		{
			ms_kInstance = new CSVEquipmentLevelInfo();
		}
		return ms_kInstance;
	}
	
	/// <summary>
	/// Null for an unknown id; the getters turn that into a false return.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item kItem = null;
		if( m_kItems.TryGetValue(nIndex, out kItem) )
		{
			return kItem;
		}
		return null;
	}
	
	/// <summary>
	/// Both guards return before the try block, so on those paths the finally block does not unload
	/// or clear _asset.
	/// </summary>
	private void InitCSV()
	{
		// A null asset is logged and the table is left empty.
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVEquipmentLevelInfo");
			return;
		}
		if (IsLoaded == false)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string strText = null;

		// When TryDecrypt returns false, each character of the asset text other than 0 or 255 is
		// XORed with 255. Applying this twice gives back the original character.
		if(!AESEncryptor.TryDecrypt(_asset.bytes, out strText))
		{
			char[] chars = _asset.text.ToCharArray();
			for(int i=0; i<chars.Length; ++i)
			{
				if(chars[i]==255 || chars[i]==0)
				{
					continue;
				}
				chars[i]=(char)(chars[i]^(char)255);
			}
			strText = new string(chars);
		}

		byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(strText);
		MemoryStream stream = new MemoryStream(byteArray);
		StreamReader reader = null;
		int nOutterIterIndex = 4;
		// 1-based column number reported when a parse throws. Each assignment comes just before
		// that column's bounds check.
		int nInnerIterIndex = 0;

		try
		{
			reader = new StreamReader(stream, Encoding.UTF8);
			reader.ReadLine();
			reader.ReadLine();

			string line = reader.ReadLine();
			string[] currLine = CSVReader.SplitCsvLine(line);
			int nCountPerLine = currLine.Length;
			line = reader.ReadLine();
			while (line != null)
			{
				currLine = CSVReader.SplitCsvLine(line);
				// Only logged; a short row is skipped at its first missing column.
				if(currLine.Length!=nCountPerLine)
				{
					Debug.LogError( string.Format("ColumnNum is not equal in line {0} of CSVEquipmentLevelInfo: {1} != {2}", nOutterIterIndex, currLine.Length, nCountPerLine));
				}
				Item item = new Item();
				nInnerIterIndex = 1;
				// Example: an 8-column row is logged at the ninth guard as "less than 9" and
				// skipped. A row wider than 14 columns has its extra columns ignored.
				if(0 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 1 in Line {0} CSVEquipmentLevelInfo", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				// A non-numeric or empty id throws FormatException. The catch block then ends the
				// load, keeping only the rows added before this one.
				item.id = Convert.ToInt32(currLine[0]);
				nInnerIterIndex = 2;
				if(1 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 2 in Line {0} CSVEquipmentLevelInfo", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.strName = currLine[1].Trim();
				nInnerIterIndex = 3;
				if(2 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 3 in Line {0} CSVEquipmentLevelInfo", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.nType = Convert.ToInt32(currLine[2]);
				nInnerIterIndex = 4;
				if(3 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 4 in Line {0} CSVEquipmentLevelInfo", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.strTypeName = currLine[3].Trim();
				nInnerIterIndex = 5;
				if(4 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 5 in Line {0} CSVEquipmentLevelInfo", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.nSubType = Convert.ToInt32(currLine[4]);
				nInnerIterIndex = 6;
				if(5 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 6 in Line {0} CSVEquipmentLevelInfo", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.strSubTypeName = currLine[5].Trim();
				nInnerIterIndex = 7;
				if(6 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 7 in Line {0} CSVEquipmentLevelInfo", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.strIcon = currLine[6].Trim();
				nInnerIterIndex = 8;
				if(7 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 8 in Line {0} CSVEquipmentLevelInfo", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				// Kept as trimmed text from column 8.
				item.strBroder = currLine[7].Trim();
				nInnerIterIndex = 9;
				if(8 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 9 in Line {0} CSVEquipmentLevelInfo", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.nAreaIndex = Convert.ToInt32(currLine[8]);
				nInnerIterIndex = 10;
				if(9 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 10 in Line {0} CSVEquipmentLevelInfo", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				// Kept as trimmed text, not parsed, so any value, including an empty one, is
				// accepted.
				item.nLimitID = currLine[9].Trim();
				nInnerIterIndex = 11;
				if(10 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 11 in Line {0} CSVEquipmentLevelInfo", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.nLimitZhanli = Convert.ToInt32(currLine[10]);
				nInnerIterIndex = 12;
				if(11 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 12 in Line {0} CSVEquipmentLevelInfo", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.nPosType = Convert.ToInt32(currLine[11]);
				nInnerIterIndex = 13;
				if(12 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 13 in Line {0} CSVEquipmentLevelInfo", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.nPosIndex = Convert.ToInt32(currLine[12]);
				nInnerIterIndex = 14;
				if(13 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 14 in Line {0} CSVEquipmentLevelInfo", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				// Last column read; a row reaching this point has parsed all 14 columns.
				item.nPreId = Convert.ToInt32(currLine[13]);

				// Logged, then the duplicate row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(item.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVEquipmentLevelInfo, line {1}", item.id, nOutterIterIndex));
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				// Added only after every column has parsed.
				m_kItems.Add(item.id, item);
				line = reader.ReadLine();

				nOutterIterIndex ++;
			}
			
			// Reached only when ReadLine returns null at the end of the text.
			reader.Close();
			reader.Dispose();
			
		}
		catch (Exception e)
		{
			Debug.LogError("CSVEquipmentLevelInfo load failed");
			
			Debug.LogError(e.Message);

			// Row and column locate the line and 1-based column whose parse threw.
			Debug.LogError(string.Format("Error in CSVEquipmentLevelInfo row:{0} col:{1} ", nOutterIterIndex, nInnerIterIndex));
			
			reader.Close();
			reader.Dispose();
		}
		finally
		{
			// Runs whether parsing finished or threw, so _asset is released and nulled after any
			// parse attempt.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}



	/// <summary>
	/// Only shows whether the id exists. Every getter here returns false with a default (0 or an
	/// empty string) for a missing id, which can equal a stored value, so test the return value.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.id;
		return true;
	}
	public bool GetName(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strName;
		return true;
	}
	/// <summary>
	/// An overload of object.GetType; the parameterless GetType() still returns the runtime type.
	/// </summary>
	public bool GetType(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nType;
		return true;
	}
	public bool GetTypeName(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strTypeName;
		return true;
	}
	public bool GetSubType(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nSubType;
		return true;
	}
	public bool GetSubTypeName(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strSubTypeName;
		return true;
	}
	public bool GetIcon(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strIcon;
		return true;
	}
	public bool GetBroder(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strBroder;
		return true;
	}
	public bool GetAreaIndex(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nAreaIndex;
		return true;
	}
	/// <summary>
	/// Returns the raw trimmed text of column 10.
	/// </summary>
	public bool GetLimitID(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.nLimitID;
		return true;
	}
	public bool GetLimitZhanli(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nLimitZhanli;
		return true;
	}
	public bool GetPosType(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nPosType;
		return true;
	}
	public bool GetPosIndex(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nPosIndex;
		return true;
	}
	public bool GetPreId(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nPreId;
		return true;
	}



	/// <summary>
	/// One parsed row; its fields follow the CSV column order, id first and nPreId fourteenth.
	/// </summary>
	public class Item
	{

		public int id; 
		public string strName; 
		public int nType; 
		public string strTypeName; 
		public int nSubType; 
		public string strSubTypeName; 
		public string strIcon; 
		public string strBroder; 
		public int nAreaIndex; 
		/// <summary>
		/// Holds text, not a number.
		/// </summary>
		public string nLimitID; 
		public int nLimitZhanli; 
		public int nPosType; 
		public int nPosIndex; 
		public int nPreId; 

	}
}
