/*
 * Loads one table asset into a dictionary of rows keyed by their first column and serves it
 * through a lazily created singleton. The static _asset and IsLoaded must be set before the first
 * Instance() call, because the private constructor runs InitCSV exactly once and InitCSV unloads
 * and clears _asset when it ends. InitCSV decodes the text, skips three header lines, turns each
 * later line into an Item and adds it under its id. The Get accessors then read one field by id,
 * returning false with 0 or an empty string when the id is absent.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;


//描述：
//王者之剑材料表.csv
public class CSVMagicWeaponMaterial
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVMagicWeaponMaterial";
	/// <summary>
	/// Assigned only in Instance() and never cleared, so if the load fails the empty table is kept
	/// for the rest of the run.
	/// </summary>
	private static CSVMagicWeaponMaterial ms_kInstance = null; 
	public static TextAsset _asset = null;
	public static bool IsLoaded = false;

	public class Item
	{
		public int id; // 道具ID
		public string strName; // 名称
		public string strIcon; // 图标
	}
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();


	private CSVMagicWeaponMaterial()
	{
		InitCSV();
	}

	//Begin construct static singleton
	public static CSVMagicWeaponMaterial Instance()
	{
		if(ms_kInstance == null)
		{
			ms_kInstance = new CSVMagicWeaponMaterial();
		}
		return ms_kInstance;
	}


	/// <summary>
	/// Returns null for an unknown id instead of throwing; the Get accessors turn that null into
	/// their false result.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item item = null;
		if (m_kItems.TryGetValue(nIndex, out item))
		{
			return item;
		}
		return null;
	}

	void InitCSV()
	{
		if (null == _asset)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain "+ASSET_NAME);
			return;
		}

		if(!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string strs;
		// If TryDecrypt fails, the asset text is decoded instead by XOR-ing each char with 0xff,
		// so 0x41 becomes 0xBE; chars equal to 0xff or 0x0 are left as they are.
		if(!AESEncryptor.TryDecrypt(_asset.bytes, out strs))
		{
			char[] chars = _asset.text.ToCharArray();
			for(int i = 0; i < chars.Length; i++)
			{
				if(chars[i] == 0xff || chars[i] == 0x0)
				{
					continue;
				}
				chars[i] ^= (char)0xff;
			}
			strs = new string(chars);
		}
		byte[] b = System.Text.Encoding.UTF8.GetBytes(strs);

		MemoryStream temp = new MemoryStream(b);

		StreamReader apSr = null;

		// Starts at 4 because three header lines come before the first data row; nRow and nCol
		// only feed the log messages, including the row and column printed by the catch block.
		int nRow = 4;
		int nCol = 0;
		try
		{
			using(StreamReader sr = new StreamReader(temp, Encoding.UTF8))
			{
				//注释行
				apSr = sr;
				sr.ReadLine();
				//列名行
				sr.ReadLine();
				//默认行
				string strLine = sr.ReadLine();
				// The default row is never stored as an Item; only its field count is kept as the
				// expected width of each data row.
				string [] chars = CSVReader.SplitCsvLine(strLine);
				
				// Rows with a different count are only logged; a row shorter than a needed field is
				// skipped.
				int ColumnNum = chars.Length;
				strLine = sr.ReadLine();
				
				while (strLine != null) 
				{
					chars = CSVReader.SplitCsvLine(strLine);
					if (chars.Length != ColumnNum)
					{
						Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVMagicWeaponMaterial: {1} != {2}", nRow, chars.Length, ColumnNum));
					}
					Item item = new Item();
					nCol = 1;
					// A short row is skipped before m_kItems.Add, so no partly filled Item enters
					// the table; an id that Convert.ToInt32 cannot parse throws into the catch
					// instead, which ends the load and drops every later row.
					if(0 >= chars.Length){ Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVMagicWeaponMaterial", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						item.id = System.Convert.ToInt32(chars[0]);
					nCol = 2;
					if(1 >= chars.Length){ Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVMagicWeaponMaterial", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						item.strName = chars[1].Trim();
					nCol = 3;
					if(2 >= chars.Length){ Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVMagicWeaponMaterial", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						item.strIcon = chars[2].Trim();
					// A duplicate is logged and that row is skipped; the first one is kept.
					if(m_kItems.ContainsKey(item.id))
					{
						Debug.LogError(string.Format("The id {0} is duplicated in CSVMagicWeaponMaterial, line {1}", item.id, nRow));
						strLine = sr.ReadLine();
						nRow++;
						continue;
					}
					m_kItems.Add(item.id, item);
					
					strLine = sr.ReadLine();
					nRow++;
					
				}	
				
				sr.Close();
				sr.Dispose();
			}
			
		} 
		catch (System.Exception e) 
		{
			Debug.LogError("CSVMagicWeaponMaterial load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVMagicWeaponMaterial row:{0} col:{1} ", nRow, nCol));

			apSr.Close();
			apSr.Dispose();
		}
		finally
		{
			// Runs on success and failure alike, so the asset is unloaded and _asset cleared
			// whatever happened above.
			Resources.UnloadAsset(_asset); 
			_asset = null;
		}
	}

	/// <summary>
	/// On success nValue equals csvid, since each item is stored under its own id.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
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
		if(null == item)
		{
			strValue = string.Empty;
			return false;
		}
		
		strValue = item.strName;
		return true;
	}
	
	public bool GetIcon(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
		{
			strValue = string.Empty;
			return false;
		}
		
		strValue = item.strIcon;
		return true;
	}
}
