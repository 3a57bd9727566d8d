/*
 * Builds a table of rows keyed by integer id from one text asset and hands it out through a lazily
 * created singleton. Callers set the static _asset and IsLoaded before the first Instance() call,
 * because the private constructor parses at once and the object is cached even if parsing fails.
 * InitCSV gets the text and skips three header lines, using the third only to count columns. It
 * turns each further line into an Item in m_kItems, and the Get* methods then read one field by
 * id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;

public class CSVMagicWeaponAttr
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVMagicWeaponAttr";
	public class Item
	{
		public int   id;
		public string	strBaseAttr;
		public int   nUltraAttrBag; //表id
		public int   nUltraCount; //int
		public int   nInitAttrExp;
		public int   nInitSkillExp;
	} 

	/// <summary>
	/// Set once by the first Instance() call and never reset here, so a load that failed keeps
	/// returning an empty table.
	/// </summary>
	private static CSVMagicWeaponAttr ms_kInstance;
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	/// <summary>
	/// Consumed by one load: InitCSV unloads the asset and sets this to null once its parse has
	/// run.
	/// </summary>
	public static TextAsset _asset;
	public static bool IsLoaded = false;

	private CSVMagicWeaponAttr()
	{
            InitCSV();
    }

	public static CSVMagicWeaponAttr Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVMagicWeaponAttr();
		}

		return ms_kInstance;
	}

	/// <summary>
	/// Returns null for an unknown id, and for every id when the guards in InitCSV stopped the
	/// load.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item info = null;
		if (m_kItems.TryGetValue(nIndex, out info))
		{
			return info;
		}
		return null;
	}

	private void InitCSV()
	{
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVMagicWeaponAttr");
			return;
		}
		// This guard and the one above return before the try, so _asset is neither unloaded nor
		// cleared on these paths.
		if (!IsLoaded)
		{
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        // 定义内存流，用于数据预处理
        // 将中文转换成任意尽量短一点的字符，以减少unity导入csv的时候，unity需要进行语言切换
        string csvText = null;
        // When decryption fails, the text comes from _asset.text instead, with every char except
        // 0xFF and 0x00 XORed with 0xFF; 0x41, for example, becomes 0xBE.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out csvText))
        {
            char[] octetArray = _asset.text.ToCharArray();
            for (int i = 0; i < octetArray.Length; ++i)
            {
                if (octetArray[i] != 0xFF && octetArray[i] != 0x00)
                    octetArray[i] ^= (char)0xFF;
            }
            csvText = new string(octetArray);
        }
        byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(csvText);
        MemoryStream ms = new MemoryStream(byteArray);

        // 初始化回车取值控制变量
        StreamReader reader = null;
		// Starts at 4 because three header lines are read before the first data line, so logged
		// rows match file lines; nColNow is the 1-based column being parsed.
		int nRowNow = 4;
		int nColNow = 0;

		try
		{
            reader = new StreamReader(ms, Encoding.UTF8);

            //第一行，读掉
            reader.ReadLine();
            //第二行，读掉
            reader.ReadLine();
            //第三行有用
            string szLine;
			string[] csvRelate;

            szLine = reader.ReadLine();
            csvRelate = CSVReader.SplitCsvLine(szLine);
			int nColTotal = csvRelate.Length;

            szLine = reader.ReadLine();

            while (szLine != null)
            {
                csvRelate = CSVReader.SplitCsvLine(szLine);

				// A mismatched row is only logged; parsing continues, and a short row is then
				// skipped at its first missing column.
				if (csvRelate.Length != nColTotal)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVMagicWeaponAttr: {1} != {2}",nRowNow, csvRelate.Length, nColTotal));
				}

                // Each column is checked before it is read, and a short row leaves through
                // continue before m_kItems.Add, so its partly filled Item is dropped.
                Item kItem = new Item();
				nColNow = 1;
				if (0 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVMagicWeaponAttr", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				// Convert.ToInt32 throws on non-numeric or empty text; the catch then ends the
				// whole load, keeping only the rows added before.
				kItem.id = Convert.ToInt32(csvRelate[0]);
				nColNow = 2;
				if (1 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVMagicWeaponAttr", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				kItem.strBaseAttr = csvRelate[1].Trim();
				nColNow = 3;
				if (2 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVMagicWeaponAttr", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				kItem.nUltraAttrBag = Convert.ToInt32(csvRelate[2]);
				nColNow = 4;
				if (3 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVMagicWeaponAttr", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				kItem.nUltraCount = Convert.ToInt32(csvRelate[3]);
				nColNow = 5;
				if (4 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVMagicWeaponAttr", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				kItem.nInitAttrExp = Convert.ToInt32(csvRelate[4]);
				nColNow = 6;
				if (5 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVMagicWeaponAttr", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				kItem.nInitSkillExp = Convert.ToInt32(csvRelate[5]);
				// A repeated id is logged and its row dropped, so the first row with that id wins.
				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVMagicWeaponAttr, line {1}",kItem.id, nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				m_kItems.Add(kItem.id, kItem);

				szLine = reader.ReadLine();
				nRowNow++;
			}

            reader.Close();
            reader.Dispose();
        }
        catch (System.Exception ex)
        {
            Debug.LogError("CSVMagicWeaponAttr load failed");
			Debug.LogError(ex.Message);
			// For a bad value in column 3 of the first data row, this reports row:4 col:3.
			Debug.LogError(string.Format("Error in CSVMagicWeaponAttr row:{0} col:{1} ", nRowNow, nColNow));
			reader.Close();
			reader.Dispose();
		}
		finally
		{
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// Like each getter below, this sets the out value to 0 or an empty string and returns false
	/// when no row has csvid; on a hit it just returns csvid back.
	/// </summary>
	public bool GetId(int csvid,out int nValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			nValue = 0;
			return false;
		}
		nValue = config.id;
		return true;
	}

	public bool GetBaseAttr(int csvid,out string strValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = config.strBaseAttr;
		return true;
	}

	public bool GetUltraAttrBag(int csvid,out int nValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			nValue = 0;
			return false;
		}
		nValue = config.nUltraAttrBag;
		return true;
	}

	public bool GetUltraCount(int csvid,out int nValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			nValue = 0;
			return false;
		}
		nValue = config.nUltraCount;
		return true;
	}

	public bool GetInitAttrExp(int csvid,out int nValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			nValue = 0;
			return false;
		}
		nValue = config.nInitAttrExp;
		return true;
	}

	public bool GetInitSkillExp(int csvid,out int nValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			nValue = 0;
			return false;
		}
		nValue = config.nInitSkillExp;
		return true;
	}
}
