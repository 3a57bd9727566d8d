/*
 * Parses a thirteen-column table from a text asset into Items keyed by id and serves it through a
 * lazily built singleton. Columns 2 and 3 are '|'-separated lists filled into fixed six-slot int
 * arrays. Columns 4 to 6 and 8 are parsed as invariant-culture numbers, column 13 is kept as raw
 * text, and the rest are integers. The first Instance() call parses via the private constructor,
 * so _asset and IsLoaded must be set before it. The getters read scalar fields by id, while the
 * two arrays are reached only through GetItem.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;

public class CSVMagicWeaponConf
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVMagicWeaponConf";
	public class Item
	{
		public int   id;
		/// <summary>
		/// Preallocated to six slots, so a cell with fewer values leaves the rest at 0.
		/// </summary>
		public int[]	nQualityExp = new int[6]; //int
		public int[]	nQualityCostSoul = new int[6]; //int
		public double   fDecompseBloodRate;
		public double   fDecomposeMaterialRate;
		public double   fUpgradeCardsoulExpRate;
		public int   nEnhancemaxLev; //int
		public float   fQdtgRate; //float
		public int   nQdtgBaodiCount; //int
		public int   nSmeltResetCost; //int
		public int   nSmeltUnlockCost; //int
		public int   nSmeltRefreshCost; //int
		/// <summary>
		/// Holds the trimmed cell text as is; unlike columns 2 and 3, it is not split here.
		/// </summary>
		public string	arrSmeltRate;
	} 

	/// <summary>
	/// Built on the first Instance() call and never replaced, so a failed load stays in effect for
	/// later calls.
	/// </summary>
	private static CSVMagicWeaponConf ms_kInstance;
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	/// <summary>
	/// Must be set before the first Instance() call; the finally in InitCSV unloads it and clears
	/// it, so it serves one parse.
	/// </summary>
	public static TextAsset _asset;
	public static bool IsLoaded = false;

	private CSVMagicWeaponConf()
	{
            InitCSV();
    }
	/// <summary>
	/// Highest index the list loops may write; they test j &lt;= these values, so each must stay
	/// one below the array size of 6 or a long list would write past the end.
	/// </summary>
	public static readonly int Max_nQualityExpIndex = 5;public static readonly int Max_nQualityCostSoulIndex = 5;

	public static CSVMagicWeaponConf Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVMagicWeaponConf();
		}

		return ms_kInstance;
	}

	/// <summary>
	/// Null for an unknown id, and for every id if the guards in InitCSV returned before parsing.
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
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVMagicWeaponConf");
			return;
		}
		// These two guards return before the try, so _asset is left loaded and m_kItems empty.
		if (!IsLoaded)
		{
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        // 定义内存流，用于数据预处理
        // 将中文转换成任意尽量短一点的字符，以减少unity导入csv的时候，unity需要进行语言切换
        string csvText = null;
        // On failed decryption, the text is rebuilt from _asset.text by XORing each char with
        // 0xFF, leaving 0xFF and 0x00 unchanged; for example, 0x20 becomes 0xDF.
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
			// Header width from the third line, used only for the comparison below.
			int nColTotal = csvRelate.Length;

            szLine = reader.ReadLine();

            while (szLine != null)
            {
                csvRelate = CSVReader.SplitCsvLine(szLine);

				// A mismatch is only logged; a missing column is logged and the row is skipped.
				if (csvRelate.Length != nColTotal)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVMagicWeaponConf: {1} != {2}",nRowNow, csvRelate.Length, nColTotal));
				}

                // Fields are filled left to right; a short row exits through continue before
                // m_kItems.Add, so the partly filled Item is dropped.
                Item kItem = new Item();
				nColNow = 1;
				if (0 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVMagicWeaponConf", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				kItem.id = Convert.ToInt32(csvRelate[0]);
				nColNow = 2;
				if (1 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVMagicWeaponConf", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				// For example "10|20|30" fills nQualityExp[0..2] with 10, 20 and 30 and leaves
				// [3..5] at 0; values past the sixth are ignored. An empty cell gives no entries.
				string[] array1 = csvRelate[1].Trim().Length == 0 ? new string[0] : csvRelate[1].Trim().Split(new char[] { '|' });
                // Each piece goes to Convert.ToInt32, which tolerates surrounding spaces but
                // throws on an empty piece, so a trailing '|' as in "10|" makes the catch end the
                // load.
                for (int j = 0; j <= Max_nQualityExpIndex && j < array1.Length; ++j)
                {
                    kItem.nQualityExp[j] = Convert.ToInt32(array1[j]);
                }
                nColNow = 3;
				if (2 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVMagicWeaponConf", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				// Same scheme as column 2, filling nQualityCostSoul with up to six values.
				string[] array2 = csvRelate[2].Trim().Length == 0 ? new string[0] : csvRelate[2].Trim().Split(new char[] { '|' });
                for (int j = 0; j <= Max_nQualityCostSoulIndex && j < array2.Length; ++j)
                {
                    kItem.nQualityCostSoul[j] = Convert.ToInt32(array2[j]);
                }
                nColNow = 4;
				if (3 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVMagicWeaponConf", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				// double.Parse and float.Parse use the invariant culture for the decimal
				// separator.
				kItem.fDecompseBloodRate = double.Parse(csvRelate[3], System.Globalization.CultureInfo.InvariantCulture);
				nColNow = 5;
				if (4 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVMagicWeaponConf", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				kItem.fDecomposeMaterialRate = double.Parse(csvRelate[4], System.Globalization.CultureInfo.InvariantCulture);
				nColNow = 6;
				if (5 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVMagicWeaponConf", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				kItem.fUpgradeCardsoulExpRate = double.Parse(csvRelate[5], System.Globalization.CultureInfo.InvariantCulture);
				nColNow = 7;
				if (6 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVMagicWeaponConf", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				// An int column: text such as "2.5" makes Convert.ToInt32 throw and ends the whole
				// load at this row.
				kItem.nEnhancemaxLev = Convert.ToInt32(csvRelate[6]);
				nColNow = 8;
				if (7 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVMagicWeaponConf", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				// Stored as float, unlike the double rate columns 4 to 6.
				kItem.fQdtgRate = float.Parse(csvRelate[7], System.Globalization.CultureInfo.InvariantCulture);
				nColNow = 9;
				if (8 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVMagicWeaponConf", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				kItem.nQdtgBaodiCount = Convert.ToInt32(csvRelate[8]);
				nColNow = 10;
				if (9 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVMagicWeaponConf", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				kItem.nSmeltResetCost = Convert.ToInt32(csvRelate[9]);
				nColNow = 11;
				if (10 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVMagicWeaponConf", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				kItem.nSmeltUnlockCost = Convert.ToInt32(csvRelate[10]);
				nColNow = 12;
				if (11 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVMagicWeaponConf", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				kItem.nSmeltRefreshCost = Convert.ToInt32(csvRelate[11]);
				nColNow = 13;
				if (12 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVMagicWeaponConf", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				// Last column read; a row needs all 13 cells to reach the duplicate check and be
				// added.
				kItem.arrSmeltRate = csvRelate[12].Trim();
				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVMagicWeaponConf, line {1}",kItem.id, nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				// A duplicate id is logged and skipped above; the first one is kept.
				m_kItems.Add(kItem.id, kItem);

				szLine = reader.ReadLine();
				nRowNow++;
			}

            reader.Close();
            reader.Dispose();
        }
        catch (System.Exception ex)
        {
            Debug.LogError("CSVMagicWeaponConf load failed");
			Debug.LogError(ex.Message);
			// Reports where parsing stopped, e.g. row:6 col:2 for a bad list piece on the third
			// data row; rows before it stay in m_kItems.
			Debug.LogError(string.Format("Error in CSVMagicWeaponConf row:{0} col:{1} ", nRowNow, nColNow));
			reader.Close();
			reader.Dispose();
		}
		finally
		{
			// Runs after success or exception, so the asset is released whatever the parse result.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// Like every getter below, this writes 0 or an empty string and returns false when csvid has
	/// no row.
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

	public bool GetDecompseBloodRate(int csvid,out double fValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			fValue = 0;
			return false;
		}
		fValue = config.fDecompseBloodRate;
		return true;
	}

	public bool GetDecomposeMaterialRate(int csvid,out double fValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			fValue = 0;
			return false;
		}
		fValue = config.fDecomposeMaterialRate;
		return true;
	}

	public bool GetUpgradeCardsoulExpRate(int csvid,out double fValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			fValue = 0;
			return false;
		}
		fValue = config.fUpgradeCardsoulExpRate;
		return true;
	}

	public bool GetEnhancemaxLev(int csvid,out int nValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			nValue = 0;
			return false;
		}
		nValue = config.nEnhancemaxLev;
		return true;
	}

	public bool GetQdtgRate(int csvid,out float fValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			fValue = 0;
			return false;
		}
		fValue = config.fQdtgRate;
		return true;
	}

	public bool GetQdtgBaodiCount(int csvid,out int nValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			nValue = 0;
			return false;
		}
		nValue = config.nQdtgBaodiCount;
		return true;
	}

	public bool GetSmeltResetCost(int csvid,out int nValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			nValue = 0;
			return false;
		}
		nValue = config.nSmeltResetCost;
		return true;
	}

	public bool GetSmeltUnlockCost(int csvid,out int nValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			nValue = 0;
			return false;
		}
		nValue = config.nSmeltUnlockCost;
		return true;
	}

	public bool GetSmeltRefreshCost(int csvid,out int nValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			nValue = 0;
			return false;
		}
		nValue = config.nSmeltRefreshCost;
		return true;
	}

	public bool GetSmeltRate(int csvid,out string strValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			strValue = string.Empty;
			return false;
		}
		// Returns the raw text of column 13; any splitting is left to the caller.
		strValue = config.arrSmeltRate;
		return true;
	}
}
