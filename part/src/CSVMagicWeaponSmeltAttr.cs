/*
 * Loads a nine-column table of integer ranges, a float factor, a skill id and a description into a
 * dictionary keyed by the first column, reached through a lazily created singleton. The first
 * Instance() call runs InitCSV once, which needs _asset and IsLoaded set beforehand and clears
 * _asset when done. Rows are decoded, split and converted field by field; a short row is skipped,
 * a duplicate id keeps the first row, and any conversion error ends the load with the rows read so
 * far. Each Get accessor reads one field by id and returns false with a zero value or empty string
 * when the id is absent.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;


//描述：
//王者之剑材料表.csv
public class CSVMagicWeaponSmeltAttr
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVMagicWeaponSmeltAttr";
	private static CSVMagicWeaponSmeltAttr ms_kInstance = null; 
	public static TextAsset _asset = null;
	public static bool IsLoaded = false;

	/// <summary>
	/// One parsed row; fields are filled in column order 0 to 8, and an Item is only added to
	/// m_kItems after all nine are set.
	/// </summary>
	public class Item
	{
		public int id; // 材料ID
		public int nType; // 材料类型
		public int nQcblMin; // 器材衰减比例下限
		public int nQcblMax; // 器材衰减比例上限
		public int nQdtgMin; // 缺德天罡值下限
		public int nQdtgMax; // 缺德天罡值上限
		public float fZhanliFactor; // 战力加成转换因子
		public int nPassiveSkill; // 熔炉被动技能id
		public string strDesc; // 描述
	}
	/// <summary>
	/// Filled only by InitCSV; because it is a public field, callers can also read or change it
	/// directly.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();


	private CSVMagicWeaponSmeltAttr()
	{
		InitCSV();
	}

	//Begin construct static singleton
	public static CSVMagicWeaponSmeltAttr Instance()
	{
		if(ms_kInstance == null)
		{
			ms_kInstance = new CSVMagicWeaponSmeltAttr();
		}
		return ms_kInstance;
	}


	/// <summary>
	/// Returns null for an unknown id; each accessor below tests for that null.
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
		// The fallback XOR path runs only when TryDecrypt returns false, flipping every char
		// except 0xff and 0x0 with 0xff before the text is re-encoded as UTF-8.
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

		// Row 4 is the first data row after three header lines; nRow advances on every path
		// through the loop, including skipped rows, so it always names the line just handled.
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
				
				// Every data row is compared with this count; a row with ten fields is logged but
				// still loaded from its first nine.
				int ColumnNum = chars.Length;
				strLine = sr.ReadLine();
				
				while (strLine != null) 
				{
					chars = CSVReader.SplitCsvLine(strLine);
					// Only logged; a row with fewer than nine fields is skipped at its first
					// missing column.
					if (chars.Length != ColumnNum)
					{
						Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVMagicWeaponSmeltAttr: {1} != {2}", nRow, chars.Length, ColumnNum));
					}
					Item item = new Item();
					nCol = 1;
					if(0 >= chars.Length){ Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVMagicWeaponSmeltAttr", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						item.id = System.Convert.ToInt32(chars[0]);
					nCol = 2;
					if(1 >= chars.Length){ Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVMagicWeaponSmeltAttr", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						item.nType = System.Convert.ToInt32(chars[1]);
					nCol = 3;
					if(2 >= chars.Length){ Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVMagicWeaponSmeltAttr", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						// Min and max columns are read independently; nothing here compares them,
						// so a row with min 80 and max 20 loads as written.
						item.nQcblMin = System.Convert.ToInt32(chars[2]);
					nCol = 4;
					if(3 >= chars.Length){ Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVMagicWeaponSmeltAttr", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						item.nQcblMax = System.Convert.ToInt32(chars[3]);
					nCol = 5;
					if(4 >= chars.Length){ Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVMagicWeaponSmeltAttr", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						item.nQdtgMin = System.Convert.ToInt32(chars[4]);
					nCol = 6;
					if(5 >= chars.Length){ Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVMagicWeaponSmeltAttr", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						item.nQdtgMax = System.Convert.ToInt32(chars[5]);
					nCol = 7;
					// Because float.Parse also allows thousands separators, "1,5" is read as 15
					// rather than 1.5, while "1.5" gives 1.5.
					if(6 >= chars.Length){ Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVMagicWeaponSmeltAttr", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						// float.Parse uses the invariant culture, so a decimal point in the file is
						// read the same whatever the device locale.
						item.fZhanliFactor = float.Parse(chars[6], System.Globalization.CultureInfo.InvariantCulture);
					nCol = 8;
					if(7 >= chars.Length){ Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVMagicWeaponSmeltAttr", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						// Integer columns use Convert.ToInt32, so "12.5" or an empty field throws,
						// and the catch reports the row and this column number 8.
						item.nPassiveSkill = System.Convert.ToInt32(chars[7]);
					nCol = 9;
					if(8 >= chars.Length){ Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVMagicWeaponSmeltAttr", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						item.strDesc = chars[8].Trim();
					// A duplicate id is logged and that row is skipped; the first one is kept.
					if(m_kItems.ContainsKey(item.id))
					{
						Debug.LogError(string.Format("The id {0} is duplicated in CSVMagicWeaponSmeltAttr, line {1}", item.id, nRow));
						strLine = sr.ReadLine();
						nRow++;
						continue;
					}
					// Reached only after all nine fields parsed and the id was not already
					// present.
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
			Debug.LogError("CSVMagicWeaponSmeltAttr load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVMagicWeaponSmeltAttr row:{0} col:{1} ", nRow, nCol));

			apSr.Close();
			apSr.Dispose();
		}
		finally
		{
			// Runs whether parsing finished or threw, so the asset is always unloaded and _asset
			// set to null here.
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
	/// Takes an id and an out parameter, so it is an overload beside object.GetType() and does not
	/// replace it.
	/// </summary>
	public bool GetType(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nType;
		return true;
	}
	
	public bool GetQcblMin(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nQcblMin;
		return true;
	}
	
	public bool GetQcblMax(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nQcblMax;
		return true;
	}
	
	public bool GetQdtgMin(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nQdtgMin;
		return true;
	}
	
	public bool GetQdtgMax(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nQdtgMax;
		return true;
	}
	
	/// <summary>
	/// Returns 0f and false for an unknown id; a stored factor of 0 returns 0f with true.
	/// </summary>
	public bool GetZhanliFactor(int csvid, out float fValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
		{
			fValue = 0f;
			return false;
		}
		
		fValue = item.fZhanliFactor;
		return true;
	}
	
	public bool GetPassiveSkill(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nPassiveSkill;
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
