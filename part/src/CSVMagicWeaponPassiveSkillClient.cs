/*
 * Loads a four-column table into a dictionary keyed by the first column and serves it through a
 * lazily created singleton. The first Instance() call runs the private constructor, which calls
 * InitCSV once; _asset and IsLoaded must already be set by then or the table stays empty. InitCSV
 * decodes the asset, skips three header lines, parses id, skill id, name and description from each
 * row, keeps the first row for any id, then unloads the asset. Each accessor looks a row up by id
 * and returns false with 0 or an empty string when it is missing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;


//描述：
//王者之剑被动技能
public class CSVMagicWeaponPassiveSkillClient
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVMagicWeaponPassiveSkillClient";
	private static CSVMagicWeaponPassiveSkillClient ms_kInstance = null; 
	/// <summary>
	/// Read by the single InitCSV run and set to null in its finally block once the asset has been
	/// unloaded.
	/// </summary>
	public static TextAsset _asset = null;
	/// <summary>
	/// While this is false InitCSV logs an error and returns before parsing, leaving m_kItems
	/// empty.
	/// </summary>
	public static bool IsLoaded = false;

	public class Item
	{
		public int id; // 道具ID
		public int nPSkillID; // 被动技能ID
		public string strName; // 物品全名
		public string strDesc; // 物品描述
	}
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();


	private CSVMagicWeaponPassiveSkillClient()
	{
		InitCSV();
	}

	//Begin construct static singleton
	public static CSVMagicWeaponPassiveSkillClient Instance()
	{
		if(ms_kInstance == null)
		{
			ms_kInstance = new CSVMagicWeaponPassiveSkillClient();
		}
		return ms_kInstance;
	}


	/// <summary>
	/// Dictionary lookup by id; null means the id was not loaded, either because it is absent from
	/// the file or because its row was skipped.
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
		// When TryDecrypt fails, the fallback XORs every char except 0xff and 0x0 with 0xff, so a
		// space (0x20) becomes 0xDF; the result is then parsed as plain text.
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

		// Counts file lines from 1, so the first data row, after the comment, column-name and
		// default rows, is row 4.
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
				string [] chars = CSVReader.SplitCsvLine(strLine);
				
				int ColumnNum = chars.Length;
				// ReadLine returns null at the end of the stream, which ends the loop; a trailing
				// empty line still goes through the split and checks.
				strLine = sr.ReadLine();
				
				while (strLine != null) 
				{
					chars = CSVReader.SplitCsvLine(strLine);
					// A width mismatch is logged but parsing continues; a row with a missing column
					// is skipped.
					if (chars.Length != ColumnNum)
					{
						Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVMagicWeaponPassiveSkillClient: {1} != {2}", nRow, chars.Length, ColumnNum));
					}
					Item item = new Item();
					nCol = 1;
					if(0 >= chars.Length){ Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVMagicWeaponPassiveSkillClient", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						item.id = System.Convert.ToInt32(chars[0]);
					nCol = 2;
					if(1 >= chars.Length){ Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVMagicWeaponPassiveSkillClient", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						// Text fields are trimmed explicitly, but numbers are not; Convert.ToInt32
						// accepts surrounding spaces itself, so " 12 " parses as 12, while a
						// non-numeric value throws and stops the whole load.
						item.nPSkillID = System.Convert.ToInt32(chars[1]);
					nCol = 3;
					if(2 >= chars.Length){ Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVMagicWeaponPassiveSkillClient", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						item.strName = chars[2].Trim();
					nCol = 4;
					if(3 >= chars.Length){ Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVMagicWeaponPassiveSkillClient", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						item.strDesc = chars[3].Trim();
					// A repeated id is logged and that row is skipped; the first one is kept.
					if(m_kItems.ContainsKey(item.id))
					{
						Debug.LogError(string.Format("The id {0} is duplicated in CSVMagicWeaponPassiveSkillClient, line {1}", item.id, nRow));
						strLine = sr.ReadLine();
						nRow++;
						continue;
					}
					// The ContainsKey check above guarantees this Add never meets a duplicate key.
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
			Debug.LogError("CSVMagicWeaponPassiveSkillClient load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVMagicWeaponPassiveSkillClient row:{0} col:{1} ", nRow, nCol));

			apSr.Close();
			apSr.Dispose();
		}
		finally
		{
			// Unloading here means the raw asset is freed even when parsing threw part way
			// through.
			Resources.UnloadAsset(_asset); 
			_asset = null;
		}
	}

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
	
	/// <summary>
	/// Returns the passive skill id stored for the row, or false with 0 when the id is missing; a
	/// row whose skill column held 0 also yields 0 but returns true.
	/// </summary>
	public bool GetPSkillID(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nPSkillID;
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
	
	public bool GetDesc(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
		{
			strValue = string.Empty;
			return false;
		}
		
		strValue = item.strDesc;
		return true;
	}
}
