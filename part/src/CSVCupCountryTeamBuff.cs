/*
 * Loads a table of team-buff rows keyed by integer id from a text asset into a singleton that is
 * built on first use, and serves lookups on single fields. The static _asset and IsLoaded must be
 * set before the first Instance() call. That call runs the private constructor, which runs InitCSV
 * once: it decodes the asset, parses each data row into an Item stored in m_kItems, then unloads
 * the asset. Every Get* accessor goes through GetItem and reports an unknown id by returning false
 * with a zero or empty value.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class CSVCupCountryTeamBuff
{

	/// <summary>
	/// One parsed row, filled in column order 0 to 8; a row that runs out of columns is dropped, so
	/// no half-filled Item reaches m_kItems.
	/// </summary>
	public class Item
	{
		public int id;
		public string strName;
		public int nCost;
		public int nBuffParam1;
		public string strDesc;
		public string strTex;
		public float fColorR;
		public float fColorG;
		public float fColorB;
	}

	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME ="CSVCupCountryTeamBuff";
	/// <summary>
	/// Created by the first Instance() call and then reused, so the constructor, and with it
	/// InitCSV, runs at most once through this path.
	/// </summary>
	static private CSVCupCountryTeamBuff ms_kInstance;
	public Dictionary<int,Item> m_kItems = new Dictionary<int,Item>();
	/// <summary>
	/// Source of the table; InitCSV's finally block unloads it and sets it to null, so it cannot
	/// feed a second parse.
	/// </summary>
	public static TextAsset _asset;
	public static bool IsLoaded = false;
	private CSVCupCountryTeamBuff()
	{
		InitCSV();
	}
	
	static CSVCupCountryTeamBuff()
	{
	}
	/// <summary>
	/// If _asset or IsLoaded was not ready at the first call, the cached instance keeps an empty
	/// m_kItems and is never rebuilt.
	/// </summary>
	public static CSVCupCountryTeamBuff Instance()
	{
		if( ms_kInstance == null )
		{
			ms_kInstance = new CSVCupCountryTeamBuff();
		}
		return ms_kInstance;
	}
	/// <summary>
	/// Returns the stored row for nIndex, or null when no row with that id was loaded.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item kItem = null;
		if( m_kItems.TryGetValue(nIndex,out kItem ) )
		{
			return kItem;
		}
		return null;
	}	
	void InitCSV()
	{
		if(_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCupCountryTeamBuff");
			return;
		}

		if(!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
		}

		// The text comes from TryDecrypt when it succeeds; otherwise every char of the asset text
		// is XORed with 0xff, and chars already equal to 0 or 0xff are left unchanged.
		string decontent;
		if(!AESEncryptor.TryDecrypt(_asset.bytes,out decontent))
		{
			char[] _text = _asset.text.ToCharArray();
			for(int i = 0; i < _text.Length ; i++ )
			{
				if( _text[i] == 0xff || _text[i] == 0)
					continue;
				_text[i] ^= (char)0xff;
			}
			decontent = new string(_text);
		}
		// The decoded string is encoded again as UTF-8 so a StreamReader can hand it out line by
		// line.
		byte[] byteArray = System.Text.Encoding.UTF8.GetBytes (decontent);
		MemoryStream stream = new MemoryStream(byteArray);	
		StreamReader sr = null ;
		int nRow = 4;
		int nCol = 0;
		try
		{
			sr = new StreamReader(stream, System.Text.Encoding.UTF8);
			// The first two lines are discarded; the third only sets the expected column count
			// nColumnNum.
			sr.ReadLine();
			sr.ReadLine();
			string line = sr.ReadLine();
			string[] column = CSVReader.SplitCsvLine(line);
			int nColumnNum = column.Length;
			line = sr.ReadLine();
			
			while (line != null)
			{
				column = CSVReader.SplitCsvLine(line);
				// A count mismatch is only logged; the row is still parsed, and the checks below
				// decide whether it is kept.
				if( (column.Length) != nColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCupCountryTeamBuff: {1} != {2}", nRow, column.Length, nColumnNum));
				}
				Item item = new Item();
				nCol = 1; 
				// Each check works the same way: if the row is too short for the next field, it
				// logs, reads the next line and drops the partial item. For example, a 7-column
				// row passes the checks up to fColorR and is dropped at the check for column 8.
				if (0 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCupCountryTeamBuff", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				// Convert.ToInt32 throws on an empty or non-numeric cell, and the catch block then
				// ends the whole load.
				item.id = System.Convert.ToInt32(column[0]);				
				nCol = 2; 
				if (1 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCupCountryTeamBuff", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				item.strName = column[1].Trim();				
				nCol = 3; 
				if (2 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCupCountryTeamBuff", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				item.nCost = System.Convert.ToInt32(column[2]);				
				nCol = 4; 
				if (3 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCupCountryTeamBuff", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				item.nBuffParam1 = System.Convert.ToInt32(column[3]);				
				nCol = 5; 
				if (4 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVCupCountryTeamBuff", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				item.strDesc = column[4].Trim();				
				nCol = 6; 
				if (5 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVCupCountryTeamBuff", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				item.strTex = column[5].Trim();				
				nCol = 7; 
				if (6 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVCupCountryTeamBuff", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				// float.Parse uses the invariant culture's decimal separator, a point.
				item.fColorR = float.Parse(column[6], System.Globalization.CultureInfo.InvariantCulture);				
				nCol = 8; 
				if (7 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVCupCountryTeamBuff", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				item.fColorG = float.Parse(column[7], System.Globalization.CultureInfo.InvariantCulture);				
				nCol = 9; 
				if (8 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVCupCountryTeamBuff", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				item.fColorB = float.Parse(column[8], System.Globalization.CultureInfo.InvariantCulture);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(item.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVCupCountryTeamBuff, line {1}",item.id,nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				m_kItems.Add(item.id, item);
				line = sr.ReadLine();
				nRow++;
			}
			sr.Close();
			sr.Dispose();
		}
		catch (System.Exception ex)
		{
			// Reached on any read or parse failure. nRow and nCol point at the failing cell, and
			// rows added before it stay in m_kItems.
			Debug.LogError("CSVCupCountryTeamBuff load failed");
			Debug.LogError(ex.Message);
			Debug.LogError(string.Format("Error in CSVCupCountryTeamBuff row:{0} col:{1} ", nRow, nCol));
			sr.Close();
			sr.Dispose();
		}
		finally
		{
            // Runs after both the success path and the failure path, so the asset is released once
            // parsing stops.
            Resources.UnloadAsset (_asset);
            _asset = null;
		}
	}
	
	/// <summary>
	/// Each getter follows this pattern: it looks up the row with GetItem and returns false with 0,
	/// or string.Empty for text, when csvid is unknown.
	/// </summary>
	public bool GetId( int csvid,out int nValue)
	{
		Item kItem = GetItem(csvid);
		if( null == kItem )
		{
			nValue = 0;
			return false;
		}
		nValue  = kItem.id;
		return true;
	}
	public bool GetName( int csvid,out string strValue)
	{
		Item kItem = GetItem(csvid);
		if( null == kItem )
		{
			strValue = string.Empty;
			return false;
		}
		strValue  = kItem.strName;
		return true;
	}
	public bool GetCost( int csvid,out int nValue)
	{
		Item kItem = GetItem(csvid);
		if( null == kItem )
		{
			nValue = 0;
			return false;
		}
		nValue  = kItem.nCost;
		return true;
	}
	public bool GetBuffParam1( int csvid,out int nValue)
	{
		Item kItem = GetItem(csvid);
		if( null == kItem )
		{
			nValue = 0;
			return false;
		}
		nValue  = kItem.nBuffParam1;
		return true;
	}
	public bool GetDesc( int csvid,out string strValue)
	{
		Item kItem = GetItem(csvid);
		if( null == kItem )
		{
			strValue = string.Empty;
			return false;
		}
		strValue  = kItem.strDesc;
		return true;
	}
	public bool GetTex( int csvid,out string strValue)
	{
		Item kItem = GetItem(csvid);
		if( null == kItem )
		{
			strValue = string.Empty;
			return false;
		}
		strValue  = kItem.strTex;
		return true;
	}
	/// <summary>
	/// The colour getters return the floats exactly as parsed from columns 7 to 9, with no scaling.
	/// </summary>
	public bool GetColorR( int csvid,out float fValue)
	{
		Item kItem = GetItem(csvid);
		if( null == kItem )
		{
			fValue = 0;
			return false;
		}
		fValue  = kItem.fColorR;
		return true;
	}
	public bool GetColorG( int csvid,out float fValue)
	{
		Item kItem = GetItem(csvid);
		if( null == kItem )
		{
			fValue = 0;
			return false;
		}
		fValue  = kItem.fColorG;
		return true;
	}
	public bool GetColorB( int csvid,out float fValue)
	{
		Item kItem = GetItem(csvid);
		if( null == kItem )
		{
			fValue = 0;
			return false;
		}
		fValue  = kItem.fColorB;
		return true;
	}
}
