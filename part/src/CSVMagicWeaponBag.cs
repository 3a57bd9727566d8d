/*
 * Loads a table of four columns (id, nEntry, nItemID and fChance) from a text asset into m_kItems
 * keyed by id, behind a lazily created singleton. The first Instance() call runs InitCSV through
 * the private constructor, so _asset and IsLoaded must already be set; the instance is cached even
 * when loading fails. InitCSV gets the text, skips the header lines, parses each row in column
 * order and drops rows that are short or repeat an id. The getters then read single fields by id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;

public class CSVMagicWeaponBag
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVMagicWeaponBag";
	public class Item
	{
		public int   id;
		public int   nEntry; //int
		public int   nItemID; //表id
		public float   fChance; //float
	} 

	/// <summary>
	/// Holds the only instance once created; nothing here clears it, so InitCSV runs at most once
	/// per process.
	/// </summary>
	private static CSVMagicWeaponBag ms_kInstance;
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	/// <summary>
	/// Set before the first Instance() call; the finally in InitCSV unloads it and sets it to null
	/// after the parse.
	/// </summary>
	public static TextAsset _asset;
	public static bool IsLoaded = false;

	private CSVMagicWeaponBag()
	{
            InitCSV();
    }

	public static CSVMagicWeaponBag Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVMagicWeaponBag();
		}

		return ms_kInstance;
	}

	/// <summary>
	/// A missing id yields null rather than throwing.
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
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVMagicWeaponBag");
			return;
		}
		if (!IsLoaded)
		{
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        // 定义内存流，用于数据预处理
        // 将中文转换成任意尽量短一点的字符，以减少unity导入csv的时候，unity需要进行语言切换
        string csvText = null;
        // If the bytes do not decrypt, _asset.text is used with each char XORed with 0xFF, except
        // 0xFF and 0x00, which stay as they are.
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
			// Width taken from the third header line; a data row of another width is only logged.
			int nColTotal = csvRelate.Length;

            szLine = reader.ReadLine();

            while (szLine != null)
            {
                csvRelate = CSVReader.SplitCsvLine(szLine);

				if (csvRelate.Length != nColTotal)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVMagicWeaponBag: {1} != {2}",nRowNow, csvRelate.Length, nColTotal));
				}

                // A row that lacks a column exits through continue before m_kItems.Add, so a
                // partly filled Item never enters the table.
                Item kItem = new Item();
				nColNow = 1;
				if (0 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVMagicWeaponBag", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				kItem.id = Convert.ToInt32(csvRelate[0]);
				nColNow = 2;
				if (1 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVMagicWeaponBag", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				// A parse exception here or in any other column leaves the loop for the catch, so
				// rows after it are not loaded.
				kItem.nEntry = Convert.ToInt32(csvRelate[1]);
				nColNow = 3;
				if (2 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVMagicWeaponBag", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				kItem.nItemID = Convert.ToInt32(csvRelate[2]);
				nColNow = 4;
				if (3 >= csvRelate.Length )
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVMagicWeaponBag", nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				// float.Parse uses the invariant culture, so the decimal separator of the device
				// locale does not change how this column reads.
				kItem.fChance = float.Parse(csvRelate[3], System.Globalization.CultureInfo.InvariantCulture);
				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVMagicWeaponBag, line {1}",kItem.id, nRowNow));
					szLine = reader.ReadLine();
					nRowNow++;
					continue;
				}
				// A duplicate id was logged and skipped above; the first row is kept.
				m_kItems.Add(kItem.id, kItem);

				szLine = reader.ReadLine();
				nRowNow++;
			}

            reader.Close();
            reader.Dispose();
        }
        catch (System.Exception ex)
        {
            Debug.LogError("CSVMagicWeaponBag load failed");
			Debug.LogError(ex.Message);
			// Reports the row and column of the failing cell, e.g. row:5 col:4 for a bad fChance
			// on the second data row.
			Debug.LogError(string.Format("Error in CSVMagicWeaponBag row:{0} col:{1} ", nRowNow, nColNow));
			reader.Close();
			reader.Dispose();
		}
		finally
		{
			// Not reached by the two early returns at the top, which leave _asset set.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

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

	public bool GetEntry(int csvid,out int nValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			nValue = 0;
			return false;
		}
		nValue = config.nEntry;
		return true;
	}

	public bool GetItemID(int csvid,out int nValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			nValue = 0;
			return false;
		}
		nValue = config.nItemID;
		return true;
	}

	/// <summary>
	/// Like the other getters, this gives 0 and false for an unknown id.
	/// </summary>
	public bool GetChance(int csvid,out float fValue)
	{
		var config = GetItem(csvid);
		if (config == null)
		{
			fValue = 0;
			return false;
		}
		fValue = config.fChance;
		return true;
	}
}
