/*
 * Builds, on first use, a singleton table of reward rows keyed by integer id, parsed from the text
 * asset held in the static _asset. The asset is decoded by TryDecrypt or else by a per-character
 * XOR with 0xff, then read as UTF-8 lines. Each data row with at least five columns and a new id
 * becomes an Item in m_kItems. Callers read fields through GetItem or the Get* wrappers, which
 * return false and 0 for an id that was never loaded.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class CSVCupCountryTop
{

	/// <summary>
	/// All five fields are integers read with Convert.ToInt32 from columns 0 to 4 of one row.
	/// </summary>
	public class Item
	{
		public int id;
		public int nAddReward;
		public int nGcRewardMail;
		public int nScRewardMail;
		public int nZyRewardMail;
	}

	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME ="CSVCupCountryTop";
	static private CSVCupCountryTop ms_kInstance;
	public Dictionary<int,Item> m_kItems = new Dictionary<int,Item>();
	public static TextAsset _asset;
	/// <summary>
	/// Must be true, together with a non-null _asset, before Instance() is first called; otherwise
	/// the table stays empty for the rest of the run.
	/// </summary>
	public static bool IsLoaded = false;
	private CSVCupCountryTop()
	{
		InitCSV();
	}
	
	static CSVCupCountryTop()
	{
	}
	/// <summary>
	/// The first call builds and parses the table; later calls return the same object without
	/// parsing again.
	/// </summary>
	public static CSVCupCountryTop Instance()
	{
		if( ms_kInstance == null )
		{
			ms_kInstance = new CSVCupCountryTop();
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
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCupCountryTop");
			return;
		}

		if(!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
		}

		string decontent;
		// If TryDecrypt fails, chars other than 0 and 0xff are XORed with 0xff and that text is
		// parsed instead.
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
		// Starts at 4 because two lines are skipped and a third supplies only the column count
		// before the first data row.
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
				// A mismatch is logged but not fatal; a wider row is parsed from its first five
				// cells and the rest are ignored.
				if( (column.Length) != nColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCupCountryTop: {1} != {2}", nRow, column.Length, nColumnNum));
				}
				Item item = new Item();
				nCol = 1; 
				// Short rows are dropped field by field. A 3-column row fills id, nAddReward and
				// nGcRewardMail, then fails the check for column 4, logs, and moves on without
				// adding the item.
				if (0 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCupCountryTop", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				// A blank or non-numeric cell makes Convert.ToInt32 throw, which stops all
				// remaining rows through the catch block.
				item.id = System.Convert.ToInt32(column[0]);				
				nCol = 2; 
				if (1 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCupCountryTop", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				item.nAddReward = System.Convert.ToInt32(column[1]);				
				nCol = 3; 
				if (2 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCupCountryTop", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				item.nGcRewardMail = System.Convert.ToInt32(column[2]);				
				nCol = 4; 
				if (3 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCupCountryTop", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				item.nScRewardMail = System.Convert.ToInt32(column[3]);				
				nCol = 5; 
				if (4 >= column.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVCupCountryTop", nRow));
					line = sr.ReadLine();
					nRow++;
					continue;
				}
				item.nZyRewardMail = System.Convert.ToInt32(column[4]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(item.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVCupCountryTop, line {1}",item.id,nRow));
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
			// nRow and nCol give the file line and 1-based column that failed; items already added
			// are kept.
			Debug.LogError("CSVCupCountryTop load failed");
			Debug.LogError(ex.Message);
			Debug.LogError(string.Format("Error in CSVCupCountryTop row:{0} col:{1} ", nRow, nCol));
			sr.Close();
			sr.Dispose();
		}
		finally
		{
            // Runs after the try whether parsing finished or threw, so the asset is unloaded and
            // _asset cleared.
            Resources.UnloadAsset (_asset);
            _asset = null;
		}
	}
	
	/// <summary>
	/// For a known id this returns that id unchanged, so in effect it reports whether the row
	/// exists.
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
	public bool GetAddReward( int csvid,out int nValue)
	{
		Item kItem = GetItem(csvid);
		if( null == kItem )
		{
			nValue = 0;
			return false;
		}
		nValue  = kItem.nAddReward;
		return true;
	}
	public bool GetGcRewardMail( int csvid,out int nValue)
	{
		Item kItem = GetItem(csvid);
		if( null == kItem )
		{
			nValue = 0;
			return false;
		}
		nValue  = kItem.nGcRewardMail;
		return true;
	}
	public bool GetScRewardMail( int csvid,out int nValue)
	{
		Item kItem = GetItem(csvid);
		if( null == kItem )
		{
			nValue = 0;
			return false;
		}
		nValue  = kItem.nScRewardMail;
		return true;
	}
	/// <summary>
	/// Uses the same lookup as the other getters: false with 0 when csvid is not in m_kItems.
	/// </summary>
	public bool GetZyRewardMail( int csvid,out int nValue)
	{
		Item kItem = GetItem(csvid);
		if( null == kItem )
		{
			nValue = 0;
			return false;
		}
		nValue  = kItem.nZyRewardMail;
		return true;
	}
}
