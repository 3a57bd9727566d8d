/*
 * Builds an id-keyed table of rune upgrade rows (level plus three text columns) from the static
 * _asset the first time Instance is called. The asset must be assigned and IsLoaded set
 * beforehand, because the private constructor runs InitCSV exactly once. InitCSV gets the text
 * either from TryDecrypt or by XOR-flipping the asset text. It drops the header lines, fills one
 * Item per complete row and unloads the asset in its finally block. Every accessor then reads
 * m_kItems only and reports an unknown id as false with 0 or an empty string.
 */
#define CHECK_ERROR_PIC

using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;

//行头第一列是id 
public class CSVRuneUpgrade
{
	public class Item
	{
		public int id;               //id
		public int nLevel;               //配置等级
		public string strStone;               //符石配置
		public string strCardSoul;               //卡牌之魂
		public string strDesc;               //技能描述
	}
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVRuneUpgrade";
	/// <summary>
	/// The single cached instance; a load that stopped early is not retried, since later calls
	/// reuse this object.
	/// </summary>
	static CSVRuneUpgrade ms_kInstance;
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	private CSVRuneUpgrade()
	{
		InitCSV();
	}
	public static CSVRuneUpgrade Instance()
	{
		if (ms_kInstance == null)
			ms_kInstance = new CSVRuneUpgrade();
		return ms_kInstance;
	}
	public Item GetItem(int nIndex)
	{
		Item item;
		if (m_kItems.TryGetValue(nIndex, out item))
			return item;
		return null;
	}
	void InitCSV()
	{
		// An early return here leaves the table empty and keeps _asset, because the finally block
		// below is not reached.
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVRuneUpgrade");
			return;
		}
		if (IsLoaded == false) // we force load by CsvManager, So should not go here.
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string text = null;
		// On failure of TryDecrypt, the text is rebuilt by XORing each char with 255. '\xff' and
		// '\0' are kept as they are, since flipping would swap them.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out text))
		{
			char[] data = _asset.text.ToCharArray();
			for (int i = 0; i < data.Length; i++)
			{
				if (data[i] == '\xff' || data[i] == '\0')
					continue;
				data[i] ^= (char)255;
			}
			text = new string(data);
		}
		byte[] bytes = Encoding.UTF8.GetBytes(text);
		MemoryStream s = new MemoryStream(bytes);
		StreamReader sr = null;
		int nRow = 4;
		int nColumn = 0;

		try
		{
			sr = new StreamReader(s, Encoding.UTF8);
			// Two lines are skipped outright; the third is split only to count columns into
			// nItemNum.
			sr.ReadLine();
			sr.ReadLine();
			string strLine = sr.ReadLine();
			string[] items = CSVReader.SplitCsvLine(strLine);
			int nItemNum = items.Length;
			strLine = sr.ReadLine();
			while (strLine != null)
			{
				items = CSVReader.SplitCsvLine(strLine);
				// A column count mismatch is only logged. A missing column is logged and the row
				// is skipped.
				if (items.Length != nItemNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVRuneUpgrade: {1} != {2}", nRow, items.Length, nItemNum));
				}
				Item pItem = new Item();
				nColumn = 1;
				if (0 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVRuneUpgrade", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				// id and nLevel are the integer columns. Non-numeric or out-of-range text makes
				// Convert.ToInt32 throw, which ends parsing in the catch block.
				pItem.id = Convert.ToInt32(items[0]);
				nColumn = 2;
				if (1 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVRuneUpgrade", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				pItem.nLevel = Convert.ToInt32(items[1]);
				nColumn = 3;
				if (2 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVRuneUpgrade", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				// The three text columns are trimmed, so a blank cell is stored as an empty string
				// rather than skipped.
				pItem.strStone = (items[2]).Trim();
				nColumn = 4;
				if (3 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVRuneUpgrade", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				pItem.strCardSoul = (items[3]).Trim();
				nColumn = 5;
				if (4 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVRuneUpgrade", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				pItem.strDesc = (items[4]).Trim();
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(pItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVRuneUpgrade, line {1}", pItem.id, nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				// Reached only after all five columns were read, so each stored Item is complete.
				m_kItems.Add(pItem.id, pItem);
				strLine = sr.ReadLine();
				nRow++;
			}
			sr.Close();
			sr.Dispose();
		}
		catch (Exception e)
		{
            // Rows added before the failure remain usable; the failing row and all rows after it
            // are lost.
            Debug.LogError("CSVRuneUpgrade load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVRuneUpgrade row:{0} col:{1} ", nRow, nColumn));
			sr.Close();
			sr.Dispose();
		}
		finally
		{
			// 释放
			Resources.UnloadAsset(_asset);
			// Cleared on both paths, so the asset is unloaded once, whether parsing finished or
			// threw.
			_asset = null;
		}
	}

	#region 实现结构体

	public bool GetId(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		nValue = data.id;
		return true;
	}
	/// <summary>
	/// A found row gives its parsed nLevel. An unknown id gives false and 0, so check the return
	/// value before treating 0 as a real level.
	/// </summary>
	public bool GetLevel(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		nValue = data.nLevel;
		return true;
	}
	/// <summary>
	/// Returns the trimmed text as stored. A blank cell and an unknown id both give an empty
	/// string, and only the return value tells them apart.
	/// </summary>
	public bool GetStone(int csvid, out string strValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = data.strStone;
		return true;
	}
	public bool GetCardSoul(int csvid, out string strValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = data.strCardSoul;
		return true;
	}
	public bool GetDesc(int csvid, out string strValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = data.strDesc;
		return true;
	}

	#endregion

	/// <summary>
	/// Filled in from outside before the first Instance call; InitCSV consumes it and sets it to
	/// null.
	/// </summary>
	public static TextAsset _asset;
	public static bool IsLoaded;
}
