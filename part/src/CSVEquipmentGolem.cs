/*
 * Loads an equipment table from the TextAsset in _asset into a dictionary of Item rows keyed by
 * the first column, and offers one lookup per field. The first call to Instance() builds the only
 * instance, and its constructor runs InitCSV once, so other code must set _asset and IsLoaded
 * before that call. InitCSV takes its text from AESEncryptor.TryDecrypt or, when that returns
 * false, from a character flip of the asset text. It then splits rows with CSVReader.SplitCsvLine
 * and, once parsing has begun, unloads the asset. Every Get method goes through GetItem and
 * reports a missing id by returning false.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using System.Collections.Generic;

public class CSVEquipmentGolem
{
	/// <summary>
	/// Public names for locating the asset; nothing in this class reads them.
	/// </summary>
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVEquipmentGolem";

	/// <summary>
	/// Created lazily by Instance() and null until the first call.
	/// </summary>
	static CSVEquipmentGolem ms_kInstance = null;

	// the _asset will not be null, before InitCSV() complete
	public static TextAsset _asset = null;
	/// <summary>
	/// Must be true, together with a non-null _asset, before the first Instance() call. Otherwise
	/// InitCSV logs an error and the table stays empty for the life of the instance.
	/// </summary>
	public static bool IsLoaded = false;
	
	/// <summary>
	/// Rows keyed by id, holding only rows that parsed in full and had an id not seen before. It is
	/// public, so callers can also enumerate or change it directly.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
    
	/// <summary>
	/// Private, so Instance() is the only way in, and parsing happens when the instance is first
	/// created.
	/// </summary>
	private CSVEquipmentGolem()
	{InitCSV();
	}

	/// <summary>
	/// Highest index written into Item.nArrPassives, not a count. The parse loop compares with
	/// &lt;=, so at most 3 values (indices 0 to 2) are kept, matching the array length of 3.
	/// </summary>
	public static readonly int Max_nArrPassivesIndex =2;
	/// <summary>
	/// Highest index for Item.nArrInheritPercent, used with &lt;= in the same way as
	/// Max_nArrPassivesIndex.
	/// </summary>
	public static readonly int Max_nArrInheritPercentIndex =2;



	/// <summary>
	/// Once created, the instance is returned as is even if its load failed. A later call does not
	/// retry with a newly set _asset.
	/// </summary>
	public static CSVEquipmentGolem Instance()
	{
		if( ms_kInstance == null )
		{
			ms_kInstance = new CSVEquipmentGolem();
		}
		return ms_kInstance;
	}
	
	/// <summary>
	/// Returns null for an unknown id instead of throwing; every Get method relies on that null to
	/// return false.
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
	/// The two guards return before the try block, so on those paths the finally block never runs
	/// and _asset is neither unloaded nor cleared.
	/// </summary>
	private void InitCSV()
	{
		// A null asset is logged and the table is left empty.
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVEquipmentGolem");
			return;
		}
		if (IsLoaded == false)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string strText = null;

		// When TryDecrypt returns false, the asset's text is used with each character XORed with
		// 255, while characters equal to 0 or 255 are left as they are. Example: 'A' (65) becomes
		// 190, and a second pass turns 190 back into 65.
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

		// The text is turned back into UTF-8 bytes so that StreamReader.ReadLine can split it into
		// rows.
		byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(strText);
		MemoryStream stream = new MemoryStream(byteArray);
		StreamReader reader = null;
		int nOutterIterIndex = 4;
		// 1-based column being parsed, reported by the catch block. It is set just before each
		// column's bounds check, so it names the column whose parse threw.
		int nInnerIterIndex = 0;

		try
		{
			reader = new StreamReader(stream, Encoding.UTF8);
			// The first two lines are read and discarded without being inspected.
			reader.ReadLine();
			reader.ReadLine();

			// The third line sets nCountPerLine, the width every later row is compared against; it
			// is not stored as data.
			string line = reader.ReadLine();
			string[] currLine = CSVReader.SplitCsvLine(line);
			int nCountPerLine = currLine.Length;
			line = reader.ReadLine();
			while (line != null)
			{
				currLine = CSVReader.SplitCsvLine(line);
				// A mismatched width is only logged; parsing goes on, and a short row is logged
				// and skipped at the first missing column.
				if(currLine.Length!=nCountPerLine)
				{
					Debug.LogError( string.Format("ColumnNum is not equal in line {0} of CSVEquipmentGolem: {1} != {2}", nOutterIterIndex, currLine.Length, nCountPerLine));
				}
				// A fresh Item for each row, so its arrays start at zero and a short pipe list
				// leaves the remaining slots at 0.
				Item item = new Item();
				nInnerIterIndex = 1;
				// Example: a 10-column row passes ten of these guards, fails the eleventh, and is
				// logged as "less than 11" without ever being added. Columns beyond the eighteenth
				// are ignored.
				if(0 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 1 in Line {0} CSVEquipmentGolem", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				// Convert.ToInt32 throws on empty or non-numeric text. That ends the whole load in
				// the catch block: rows already added stay, and every later row is dropped.
				item.id = Convert.ToInt32(currLine[0]);
				nInnerIterIndex = 2;
				if(1 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 2 in Line {0} CSVEquipmentGolem", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.strDesc = currLine[1].Trim();
				nInnerIterIndex = 3;
				if(2 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 3 in Line {0} CSVEquipmentGolem", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.nSide = Convert.ToInt32(currLine[2]);
				nInnerIterIndex = 4;
				if(3 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 4 in Line {0} CSVEquipmentGolem", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.nMilitype = Convert.ToInt32(currLine[3]);
				nInnerIterIndex = 5;
				if(4 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 5 in Line {0} CSVEquipmentGolem", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.nAbility = Convert.ToInt32(currLine[4]);
				nInnerIterIndex = 6;
				if(5 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 6 in Line {0} CSVEquipmentGolem", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.nWu = Convert.ToInt32(currLine[5]);
				nInnerIterIndex = 7;
				if(6 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 7 in Line {0} CSVEquipmentGolem", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.nZhi = Convert.ToInt32(currLine[6]);
				nInnerIterIndex = 8;
				if(7 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 8 in Line {0} CSVEquipmentGolem", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.nBing = Convert.ToInt32(currLine[7]);
				nInnerIterIndex = 9;
				if(8 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 9 in Line {0} CSVEquipmentGolem", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.nSpeed = Convert.ToInt32(currLine[8]);
				nInnerIterIndex = 10;
				if(9 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 10 in Line {0} CSVEquipmentGolem", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.nAttackRange = Convert.ToInt32(currLine[9]);
				nInnerIterIndex = 11;
				if(10 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 11 in Line {0} CSVEquipmentGolem", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.nSkill = Convert.ToInt32(currLine[10]);
				nInnerIterIndex = 12;
				if(11 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 12 in Line {0} CSVEquipmentGolem", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.strModel = currLine[11].Trim();
				nInnerIterIndex = 13;
				if(12 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 13 in Line {0} CSVEquipmentGolem", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.strIcon = currLine[12].Trim();
				nInnerIterIndex = 14;
				if(13 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 14 in Line {0} CSVEquipmentGolem", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				// float.Parse uses the invariant culture, so a decimal point reads the same on
				// devices using a comma separator.
				item.fAttackHeight = float.Parse(currLine[13], System.Globalization.CultureInfo.InvariantCulture);
				nInnerIterIndex = 15;
				if(14 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 15 in Line {0} CSVEquipmentGolem", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.nLifeRound = Convert.ToInt32(currLine[14]);
				nInnerIterIndex = 16;
				if(15 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 16 in Line {0} CSVEquipmentGolem", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				// An empty or blank cell gives no values; otherwise the cell is split on '|'.
				// Example: '5|7|9|11' stores 5, 7 and 9 and ignores 11, while '5' stores 5 and
				// leaves indices 1 and 2 at 0.
				string[] strArrPassives = currLine[15].Trim().Length == 0 ? new string[0] : currLine[15].Trim().Split('|');
				for(int __count = 0; __count<=Max_nArrPassivesIndex && __count < strArrPassives.Length; ++__count)
				{
					item.nArrPassives[__count] = Convert.ToInt32(strArrPassives[__count]);
				}
				nInnerIterIndex = 17;
				if(16 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 17 in Line {0} CSVEquipmentGolem", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.nInheritBuff = Convert.ToInt32(currLine[16]);
				nInnerIterIndex = 18;
				if(17 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 18 in Line {0} CSVEquipmentGolem", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				// Parsed the same way as the passives cell, into at most three slots.
				string[] strArrInheritPercent = currLine[17].Trim().Length == 0 ? new string[0] : currLine[17].Trim().Split('|');
				for(int __count = 0; __count<=Max_nArrInheritPercentIndex && __count < strArrInheritPercent.Length; ++__count)
				{
					item.nArrInheritPercent[__count] = Convert.ToInt32(strArrInheritPercent[__count]);
				}

				// A duplicate id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(item.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVEquipmentGolem, line {1}", item.id, nOutterIterIndex));
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				// Added only after all columns have parsed, so a row that fails partway never
				// appears in the table.
				m_kItems.Add(item.id, item);
				line = reader.ReadLine();

				nOutterIterIndex ++;
			}
			
			// Reached only after the last line has been read; on an exception the catch block
			// closes the reader instead.
			reader.Close();
			reader.Dispose();
			
		}
		catch (Exception e)
		{
			Debug.LogError("CSVEquipmentGolem load failed");
			
			Debug.LogError(e.Message);

			// Example: a bad number in column 5 of the fifth data row is reported as row:8 col:5.
			Debug.LogError(string.Format("Error in CSVEquipmentGolem row:{0} col:{1} ", nOutterIterIndex, nInnerIterIndex));
			
			reader.Close();
			reader.Dispose();
		}
		finally
		{
			// Runs after both success and failure, so once parsing has begun the asset is released
			// and _asset is null.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}



	/// <summary>
	/// Returns the id itself, so it only tells whether the row exists. Like every getter here, a
	/// missing id gives false plus a default (0, empty string or 0.0f). A stored row can hold the
	/// same value, so check the return value.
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
	public bool GetDesc(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strDesc;
		return true;
	}
	public bool GetSide(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nSide;
		return true;
	}
	public bool GetMilitype(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nMilitype;
		return true;
	}
	public bool GetAbility(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nAbility;
		return true;
	}
	public bool GetWu(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nWu;
		return true;
	}
	public bool GetZhi(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nZhi;
		return true;
	}
	public bool GetBing(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nBing;
		return true;
	}
	public bool GetSpeed(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nSpeed;
		return true;
	}
	public bool GetAttackRange(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nAttackRange;
		return true;
	}
	public bool GetSkill(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nSkill;
		return true;
	}
	public bool GetModel(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strModel;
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
	/// <summary>
	/// The stored value was parsed with the invariant culture.
	/// </summary>
	public bool GetAttackHeight(int csvid, out float fValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = item.fAttackHeight;
		return true;
	}
	public bool GetLifeRound(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nLifeRound;
		return true;
	}
	/// <summary>
	/// The nArrPassives and nArrInheritPercent arrays have no getter; read them through GetItem.
	/// </summary>
	public bool GetInheritBuff(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nInheritBuff;
		return true;
	}



	/// <summary>
	/// One parsed row. Its fields follow the CSV column order, from id in column 1 to
	/// nArrInheritPercent in column 18.
	/// </summary>
	public class Item
	{

		public int id; 
		public string strDesc; 
		public int nSide; 
		public int nMilitype; 
		public int nAbility; 
		public int nWu; 
		public int nZhi; 
		public int nBing; 
		public int nSpeed; 
		public int nAttackRange; 
		public int nSkill; 
		public string strModel; 
		public string strIcon; 
		public float fAttackHeight; 
		public int nLifeRound; 
		/// <summary>
		/// Fixed length 3, matching Max_nArrPassivesIndex of 2; slots the row does not fill stay 0.
		/// </summary>
		public int[] nArrPassives = new int[3];
		public int nInheritBuff; 
		/// <summary>
		/// Fixed length 3, matching Max_nArrInheritPercentIndex of 2.
		/// </summary>
		public int[] nArrInheritPercent = new int[3];

	}
}
