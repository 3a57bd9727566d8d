/*
 * Loads a gift package condition table from a text asset into a dictionary keyed by id, and serves
 * it through one lazily created instance. The first Instance() call runs the constructor, which
 * parses the asset once. The static _asset and IsLoaded must be set before that call. After
 * parsing, the asset is unloaded and cleared whether parsing succeeded or not. Each row holds an
 * id, a type and twelve integer parameters, and GetItem and the GetX accessors only read from
 * m_kItems.
 */
using System;
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class CSVGiftPackageCondition
{
	public const string UAB_NAME    = "CSV";
	public const string ASSET_NAME  = "CSVGiftPackageCondition";

	/// <summary>
	/// Set by the first Instance() call and reused afterwards, so parsing happens once per process
	/// unless this field is reset.
	/// </summary>
	private static CSVGiftPackageCondition ms_kInstance;
	/// <summary>
	/// Read only by InitCSV, and set to null in its finally block, so it must be assigned before
	/// the first Instance() call; a later construction would find it null and leave the table
	/// empty.
	/// </summary>
	public static TextAsset _asset = null;
	/// <summary>
	/// Must be true when InitCSV runs, otherwise InitCSV logs an error and the table stays empty.
	/// </summary>
	public static bool IsLoaded = false;
	/// <summary>
	/// Holds only rows where all fourteen columns were parsed and whose id was not already present.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	/// <summary>
	/// The constructor has default private access, so Instance() is the only way to build the
	/// table, and building it triggers the whole parse.
	/// </summary>
	CSVGiftPackageCondition(){
		 InitCSV();
	}

	public static CSVGiftPackageCondition Instance()
	{
		if(ms_kInstance == null)
		{
			ms_kInstance = new CSVGiftPackageCondition();
		}
		return ms_kInstance;
	}
	
	/// <summary>
	/// Returns null for an id that is not in the table; every GetX accessor below relies on that
	/// null check.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item kItem;
		if(m_kItems.TryGetValue(nIndex,out kItem))
		{
			return kItem;
		}
		return null;
	}

	/// <summary>
	/// Fields are filled in column order: column 1 is id, column 2 is nType, and columns 3 to 14
	/// are nParam1 to nParam12.
	/// </summary>
	public class Item
    {
        public int id;//ID;
        public int nType;//条件类型;
        public int nParam1;//参数1;
        public int nParam2;//参数2;
        public int nParam3;//参数3;
        public int nParam4;//参数4;
        public int nParam5;//参数5;
        public int nParam6;//参数6;
        public int nParam7;//参数7;
        public int nParam8;//参数8;
        public int nParam9;//参数9;
        public int nParam10;//参数10;
        public int nParam11;//参数11;
        public int nParam12;//参数12
	};
	
	/// <summary>
	/// Decodes the asset text, skips the first two lines, takes the column count from the third
	/// line, then parses each following line into an Item.
	/// </summary>
	void InitCSV()
	{
		// A null asset is logged and the table is left empty.
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVGiftPackageCondition");
			return;
		}
		// Reached only with a non-null asset; the finally block below is not entered on these
		// early returns, so the asset stays loaded.
		if (IsLoaded == false)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string kTextAsset = null;

		// If TryDecrypt reports failure, the raw text is decoded by the XOR loop below instead,
		// and its result is parsed the same way.
		if(false == AESEncryptor.TryDecrypt(_asset.bytes, out kTextAsset))
        {
		    //解密文件
            char[] chars = _asset.text.ToCharArray();
			for(int n = 0; n < chars.Length; n++)
			{
				// Characters 0 and 255 are left unchanged; every other character has its low eight
				// bits flipped, for example 'A' (65) becomes 190 and 190 becomes 65 again.
				if(chars[n] == 255 || chars[n] == 0)
				{
					continue;
				}
				chars[n] = (char)(chars[n]^255);
			}
			kTextAsset = new string(chars);
		}		
		// The text is re-encoded as UTF-8 so that StreamReader can split it into lines.
		byte[]		kBuffer 		= Encoding.UTF8.GetBytes(kTextAsset);
		MemoryStream kMemoryStream 	= new MemoryStream(kBuffer);
		StreamReader kST 			= null;
	
		int   nLine 				= 4;
		int   nColumn 				= 0;
		try
		{
			kST = new StreamReader(kMemoryStream,Encoding.UTF8);
			kST.ReadLine();
			kST.ReadLine();
			string strLine= kST.ReadLine();
			// The third line serves as the header; its field count is only used for the mismatch
			// warning and does not limit how many fields are read.
			string[] fields = CSVReader.SplitCsvLine(strLine);
			int nColumnCount = fields.Length;
			strLine	= kST.ReadLine();

			while(strLine != null)
            {
				fields = CSVReader.SplitCsvLine( strLine );
				// A column count mismatch is only logged. The row is still parsed, and a short row
				// is skipped at its first missing field.
				if(fields.Length != nColumnCount)
                {
					Debug.LogError(string.Format( "ColumnNum is not equal in line {0} of CSVGiftPackageCondition: {1} != {2}", nLine, fields.Length, nColumnCount ));
				}

                Item kItem = new Item();
                nColumn = 1;
                // Each "less than" check below logs a missing column and skips the row.
                if (0 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVGiftPackageCondition", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                // Convert.ToInt32 throws on an empty or non-numeric cell. That jumps to the catch
                // block, so later rows are not loaded, while rows already added stay in the table.
                kItem.id = Convert.ToInt32(fields[0]);
                nColumn = 2;
                if (1 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVGiftPackageCondition", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nType = Convert.ToInt32(fields[1]);
                nColumn = 3;
                if (2 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVGiftPackageCondition", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nParam1 = Convert.ToInt32(fields[2]);
                nColumn = 4;
                if (3 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVGiftPackageCondition", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nParam2 = Convert.ToInt32(fields[3]);
                nColumn = 5;
                if (4 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVGiftPackageCondition", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nParam3 = Convert.ToInt32(fields[4]);
                nColumn = 6;
                if (5 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVGiftPackageCondition", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nParam4 = Convert.ToInt32(fields[5]);
                nColumn = 7;
                if (6 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVGiftPackageCondition", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nParam5 = Convert.ToInt32(fields[6]);
                nColumn = 8;
                if (7 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVGiftPackageCondition", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nParam6 = Convert.ToInt32(fields[7]);
                nColumn = 9;
                if (8 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVGiftPackageCondition", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nParam7 = Convert.ToInt32(fields[8]);
                nColumn = 10;
                if (9 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVGiftPackageCondition", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nParam8 = Convert.ToInt32(fields[9]);
                nColumn = 11;
                if (10 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVGiftPackageCondition", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nParam9 = Convert.ToInt32(fields[10]);
                nColumn = 12;
                if (11 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVGiftPackageCondition", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nParam10 = Convert.ToInt32(fields[11]);
                nColumn = 13;
                if (12 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVGiftPackageCondition", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nParam11 = Convert.ToInt32(fields[12]);
                nColumn = 14;
                if (13 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVGiftPackageCondition", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                // A row reaches this point only with at least 14 fields; fields beyond the
                // fourteenth are ignored.
                kItem.nParam12 = Convert.ToInt32(fields[13]);
				
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(kItem.id))
                {
					Debug.LogError(string.Format("The id {0} is duplicated in CSVGiftPackageCondition, line {1}", kItem.id, nLine));
					strLine = kST.ReadLine();
					nLine ++;
					continue;
				}
				m_kItems.Add(kItem.id, kItem);
				strLine = kST.ReadLine();
				nLine ++;
			}
		
			// Reached only when every line was read without an exception.
			kST.Close();
			kST.Dispose();
		} 
		catch(System.Exception e) 
		{
			// Logs the message, then the row and column that were being parsed when the exception
			// was thrown.
			Debug.LogError(("CSVGiftPackageCondition load failed"));
			Debug.LogError((e.Message));
			Debug.LogError(string.Format("Error in CSVGiftPackageCondition row:{0} col:{1} ",nLine, nColumn));
			kST.Close();
			kST.Dispose();
		}
		finally
        {
            // Runs on success and on exception, releasing the asset; any later lookups depend only
            // on m_kItems.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }

    }

	/// <summary>
	/// Returns true and the stored id when the row exists; otherwise returns false with nValue set
	/// to 0.
	/// </summary>
	public bool GetId(int		csvid, out	int		nValue)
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
	/// <summary>
	/// Overloads object.GetType() by its parameter list, so the parameterless call still returns
	/// the runtime Type.
	/// </summary>
	public bool GetType(int		csvid, out	int		nValue)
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
	/// <summary>
	/// GetParam1 to GetParam12 share one pattern: on a missing id they return false with 0, which a
	/// caller cannot tell apart from a stored 0 unless it checks the result.
	/// </summary>
	public bool GetParam1(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nParam1;
		return true;
	}
	public bool GetParam2(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nParam2;
		return true;
	}
	public bool GetParam3(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nParam3;
		return true;
	}
	public bool GetParam4(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nParam4;
		return true;
	}
	public bool GetParam5(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nParam5;
		return true;
	}
	public bool GetParam6(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nParam6;
		return true;
	}
	public bool GetParam7(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nParam7;
		return true;
	}
	public bool GetParam8(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nParam8;
		return true;
	}
	public bool GetParam9(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nParam9;
		return true;
	}
	public bool GetParam10(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nParam10;
		return true;
	}
	public bool GetParam11(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nParam11;
		return true;
	}
	public bool GetParam12(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nParam12;
		return true;
	}
}
