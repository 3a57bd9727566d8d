/*
 * Parses, on first use, a table of rows keyed by integer id, each holding five integer columns and
 * one description, into a singleton's m_kItems. The static _asset and IsLoaded must be prepared
 * before Instance() is first called, because InitCSV runs only from the private constructor. It
 * decodes the asset, checks each row's length column by column, skips repeated ids, and unloads
 * the asset at the end. The Get* wrappers call GetItem and signal an unknown id with false plus 0
 * or string.Empty.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class CSVCupCountryZengyi
{

	/// <summary>
	/// bSpecial, costTie, costMu and nAddRate are held as plain ints from columns 1 to 4; only
	/// strDesc is text, and it is trimmed of surrounding whitespace.
	/// </summary>
	public class Item
	{
		public int id;
		public int bSpecial;
		public int costTie;
		public int costMu;
		public int nAddRate;
		public string strDesc;
	}

	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME ="CSVCupCountryZengyi";
	static private CSVCupCountryZengyi ms_kInstance;
	public Dictionary<int,Item> m_kItems = new Dictionary<int,Item>();
	/// <summary>
	/// Consumed by InitCSV and then set to null in its finally block, so this table is parsed only
	/// from whatever was assigned here before the first Instance() call.
	/// </summary>
	public static TextAsset _asset;
	public static bool IsLoaded = false;
	private CSVCupCountryZengyi()
	{
		InitCSV();
	}
	
	static CSVCupCountryZengyi()
	{
	}
	/// <summary>
	/// Creating the instance is what triggers parsing; an empty result from a missing asset is
	/// cached and never retried.
	/// </summary>
	public static CSVCupCountryZengyi Instance()
	{
		if( ms_kInstance == null )
		{
			ms_kInstance = new CSVCupCountryZengyi();
		}
		return ms_kInstance;
	}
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
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCupCountryZengyi");
			return;
		}

		if(!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
		}

		string decontent;
		// TryDecrypt's output is used when it succeeds. Otherwise each char of the asset text is
		// XORed with 0xff, except chars equal to 0 or 0xff.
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
		byte[] byteArray = System.Text.Encoding.UTF8.GetBytes (decontent);
		MemoryStream stream = new MemoryStream(byteArray);	
		StreamReader sr = null ;
		int nRow = 4;
		int nCol = 0;
		try
		{
			sr = new StreamReader(stream, System.Text.Encoding.UTF8);
			sr.ReadLine();
			sr.ReadLine();
			string line = sr.ReadLine();
			string[] column = CSVReader.SplitCsvLine(line);
			int nColumnNum = column.Length;
			line = sr.ReadLine();
			
			while (line != null)
			{
				column = CSVReader.SplitCsvLine(line);
				// Only logged; a row with a different width is still parsed, and the column checks
				// below decide whether it is kept.
				if( (column.Length) != nColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCupCountryZengyi: {1} != {2}", nRow, column.Length, nColumnNum));
				}
				Item item = new Item();
				nCol = 1; 
				// A row shorter than six columns never reaches m_kItems. For example, a 5-column
				// row fills id through nAddRate, then fails the check for column 6 and is skipped.
				if (0 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCupCountryZengyi", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				item.id = System.Convert.ToInt32(column[0]);				
				nCol = 2; 
				if (1 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCupCountryZengyi", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				// bSpecial is parsed as an integer, so a cell holding text such as true throws and
				// ends the load.
				item.bSpecial = System.Convert.ToInt32(column[1]);				
				nCol = 3; 
				if (2 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCupCountryZengyi", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				item.costTie = System.Convert.ToInt32(column[2]);				
				nCol = 4; 
				if (3 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCupCountryZengyi", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				item.costMu = System.Convert.ToInt32(column[3]);				
				nCol = 5; 
				if (4 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVCupCountryZengyi", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				item.nAddRate = System.Convert.ToInt32(column[4]);				
				nCol = 6; 
				if (5 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVCupCountryZengyi", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				item.strDesc = column[5].Trim();
				// A repeated id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(item.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVCupCountryZengyi, line {1}",item.id,nRow));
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
			// Any exception ends the whole parse here. Rows stored before the failing line remain,
			// and nRow and nCol locate the cell that failed.
			Debug.LogError("CSVCupCountryZengyi load failed");
			Debug.LogError(ex.Message);
			Debug.LogError(string.Format("Error in CSVCupCountryZengyi row:{0} col:{1} ", nRow, nCol));
			sr.Close();
			sr.Dispose();
		}
		finally
		{
            // Executes on both the success path and the exception path, releasing the asset once
            // parsing stops.
            Resources.UnloadAsset (_asset);
            _asset = null;
		}
	}
	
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
	/// <summary>
	/// Returns the stored int as is; nothing here converts it to a bool.
	/// </summary>
	public bool GetSpecial( int csvid,out int nValue)
	{
		Item kItem = GetItem(csvid);
		if( null == kItem )
		{
			nValue = 0;
			return false;
		}
		nValue  = kItem.bSpecial;
		return true;
	}
	public bool GetCostTie( int csvid,out int nValue)
	{
		Item kItem = GetItem(csvid);
		if( null == kItem )
		{
			nValue = 0;
			return false;
		}
		nValue  = kItem.costTie;
		return true;
	}
	public bool GetCostMu( int csvid,out int nValue)
	{
		Item kItem = GetItem(csvid);
		if( null == kItem )
		{
			nValue = 0;
			return false;
		}
		nValue  = kItem.costMu;
		return true;
	}
	public bool GetAddRate( int csvid,out int nValue)
	{
		Item kItem = GetItem(csvid);
		if( null == kItem )
		{
			nValue = 0;
			return false;
		}
		nValue  = kItem.nAddRate;
		return true;
	}
	/// <summary>
	/// An unknown id gives false and string.Empty; a found row gives its trimmed description.
	/// </summary>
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
}
