/*
 * Builds an id-keyed table of shop rows from the static _asset on the first Instance call and
 * answers lookups from it afterwards. Each row has 23 columns. Plain cells map to int, float or
 * trimmed string fields. Four cells are pipe-separated lists copied into fixed-size int arrays,
 * whose highest indexes are the Max_* constants. The private constructor runs InitCSV once; _asset
 * and IsLoaded must be set before that. InitCSV gets the text, skips the header, keeps only
 * complete rows with a new id and unloads the asset when done. The Get* accessors read scalar
 * fields only; array fields are read from the Item that GetItem returns.
 */
#define CHECK_ERROR_PIC

using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;

//行头第一列是id 
public class CSVSMarket
{
	/// <summary>
	/// Each Item gets its own arrays of 50, 50, 2 and 2 slots. Slots that a row's list does not
	/// reach stay 0.
	/// </summary>
	public class Item
	{
		public int id;               //Id编号,最小从1开始
		public string strRefreshTime;               //刷新时间
		public string strRefreshTimeDesc;               //刷新时间描述
		public int nSystemLimitId;               //商店系统限时ID
		public int activityIDTime;               //限时特卖活动ID
		public string strName;               //商店名称
		public int nShowClass;               //商品展示类型    0 npc导购 1 正常显示
		public int nShowType;               //商品展示顺序
		public int[] nDropBag = new int[50];               //商品展示掉落包
		public int[] nCanBuyCount = new int[50];               //商品展示数量
		public int[] attRefreshClass = new int[2];               //商城刷新消耗类型 1 钻石 2道具
		public int[] attPriceCount = new int[2];               //商城刷新消耗价格 1 第一次 2 以后的
		public int activityID;               //商店折扣活动ID
		public float fDiscount;               //商店折扣率 10000 不打折
		public int nShowItemList;               //商店该显示的物品列表，客户端写死， 0，全部显示
		public int nBuyAllCost;               //一键购买的总价 0 没有该商品 万分比
		public int nFreeRefreshCount;               //免费刷新的次数（仅第一次）
		public int nLockCost;               //锁定消耗大于0才显示
		public string strIcon;               //商店图标
		public string strNPC;               //NPC贴图
		public string strNormalContent;               //普通文本内容
		public string strPsContent;               //PS文本内容（有PS的才带PS）
		public int nSpecialFlag;               //特殊标识
	}
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVSMarket";
	static CSVSMarket ms_kInstance;
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	/// <summary>
	/// Highest writable index of each array, one less than its length, used as the inclusive bound
	/// of the fill loops. If an array is shrunk without lowering its constant, a long enough list
	/// writes past the end and throws.
	/// </summary>
	public readonly static int Max_nDropBagIndex = 49;
	public readonly static int Max_nCanBuyCountIndex = 49;
	public readonly static int Max_attRefreshClassIndex = 1;
	public readonly static int Max_attPriceCountIndex = 1;
	private CSVSMarket()
	{
		InitCSV();
	}
	/// <summary>
	/// The first call parses the asset through the constructor; later calls return that same
	/// object, even if the load stopped early and left the table empty.
	/// </summary>
	public static CSVSMarket Instance()
	{
		if (ms_kInstance == null)
			ms_kInstance = new CSVSMarket();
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
		// An early return leaves m_kItems empty and _asset untouched, since the try/finally below
		// is never entered.
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVSMarket");
			return;
		}
		if (IsLoaded == false) // we force load by CsvManager, So should not go here.
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
		
		string text = null;
		// When TryDecrypt reports failure, the asset text is used with each char XORed with 255,
		// leaving '\xff' and '\0' as they are.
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
			// The first two lines are discarded, and the third is split only to set nItemNum, the
			// expected column count.
			sr.ReadLine();
			sr.ReadLine();
			string strLine = sr.ReadLine();
			string[] items = CSVReader.SplitCsvLine(strLine);
			int nItemNum = items.Length;
			strLine = sr.ReadLine();
			while (strLine != null)
			{
				items = CSVReader.SplitCsvLine(strLine);
				// A column count mismatch is only logged; a short row is skipped below.
				if (items.Length != nItemNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVSMarket: {1} != {2}", nRow, items.Length, nItemNum));
				}
				Item pItem = new Item();
				nColumn = 1;
				if (0 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				// The id is parsed first, but duplicates are checked only after all 23 columns. A
				// duplicate row with a bad later cell therefore ends the load instead of being
				// skipped.
				pItem.id = Convert.ToInt32(items[0]);
				nColumn = 2;
				if (1 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				pItem.strRefreshTime = (items[1]).Trim();
				nColumn = 3;
				if (2 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				pItem.strRefreshTimeDesc = (items[2]).Trim();
				nColumn = 4;
				if (3 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				pItem.nSystemLimitId = Convert.ToInt32(items[3]);
				nColumn = 5;
				if (4 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				pItem.activityIDTime = Convert.ToInt32(items[4]);
				nColumn = 6;
				if (5 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				// A cell such as "101|102|103" fills slots 0 to 2. Values past index 49 are
				// silently dropped. An empty cell gives no entries.
				string[] attDropBagList = (items[5]).Trim().Length == 0 ? new string[0] : (items[5]).Trim().Split('|');
				// The loop stops at whichever comes first, index 49 or the end of the list. An
				// empty piece, as in "101||103", makes Convert.ToInt32 throw and ends the load.
				for (int i = 0; i <= Max_nDropBagIndex; ++i)
				{
					if (i >= attDropBagList.Length)
					{
						break;
					}
					pItem.nDropBag[i] = Convert.ToInt32(attDropBagList[i]);
				}
				nColumn = 7;
				if (6 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				// Column 7 follows the same list rule into nCanBuyCount: "5|10" sets slots 0 and 1
				// to 5 and 10, and the other 48 stay 0.
				string[] attBuyCount = (items[6]).Trim().Length == 0 ? new string[0] : (items[6]).Trim().Split('|');
				for (int i = 0; i <= Max_nCanBuyCountIndex; ++i)
				{
					if (i >= attBuyCount.Length)
					{
						break;
					}
					pItem.nCanBuyCount[i] = Convert.ToInt32(attBuyCount[i]);
				}
				nColumn = 8;
				if (7 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				pItem.strName = (items[7]).Trim();
				nColumn = 9;
				if (8 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				// Stored as parsed; values other than the 0 and 1 named in the field comment are
				// not rejected here.
				pItem.nShowClass = Convert.ToInt32(items[8]);
				nColumn = 10;
				if (9 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				pItem.nShowType = Convert.ToInt32(items[9]);
				nColumn = 11;
				if (10 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				// Only two slots are filled. "1|2" gives {1, 2}, "2" gives {2, 0}, a blank cell
				// leaves {0, 0}, and a third piece is ignored.
				string[] attRefreshClassList = (items[10]).Trim().Length == 0 ? new string[0] : (items[10]).Trim().Split('|');
				for (int i = 0; i <= Max_attRefreshClassIndex; ++i)
				{
					if (i >= attRefreshClassList.Length)
					{
						break;
					}
					pItem.attRefreshClass[i] = Convert.ToInt32(attRefreshClassList[i]);
				}
				nColumn = 12;
				if (11 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				// Column 12 goes into attPriceCount under the same two-slot rule. For "50|100",
				// slot 0 gets 50 and slot 1 gets 100.
				string[] attRefreshCostList = (items[11]).Trim().Length == 0 ? new string[0] : (items[11]).Trim().Split('|');
				for (int i = 0; i <= Max_attPriceCountIndex; ++i)
				{
					if (i >= attRefreshCostList.Length)
					{
						break;
					}
					pItem.attPriceCount[i] = Convert.ToInt32(attRefreshCostList[i]);
				}
				nColumn = 13;
				if (12 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				pItem.activityID = Convert.ToInt32(items[12]);
				nColumn = 14;
				if (13 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				// float.Parse uses the invariant culture. The value is stored as written, so 10000
				// means no discount, as the field comment says.
				pItem.fDiscount = float.Parse(items[13], System.Globalization.CultureInfo.InvariantCulture);
				nColumn = 15;
				if (14 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				pItem.nShowItemList = Convert.ToInt32(items[14]);
				nColumn = 16;
				if (15 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				// Stored as written in the cell; no scaling is applied when loading.
				pItem.nBuyAllCost = Convert.ToInt32(items[15]);
				nColumn = 17;
				if (16 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				pItem.nFreeRefreshCount = Convert.ToInt32(items[16]);
				nColumn = 18;
				if (17 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				pItem.nLockCost = Convert.ToInt32(items[17]);
				nColumn = 19;
				if (18 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 19 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				pItem.strIcon = (items[18]).Trim();
				nColumn = 20;
				if (19 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 20 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				// These string columns are trimmed, so a cell holding only spaces is stored as an
				// empty string.
				pItem.strNPC = (items[19]).Trim();
				nColumn = 21;
				if (20 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 21 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				pItem.strNormalContent = (items[20]).Trim();
				nColumn = 22;
				if (21 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 22 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				pItem.strPsContent = (items[21]).Trim();
				nColumn = 23;
				if (22 >= items.Length)
				{
					Debug.LogError(string.Format("Column is less than 23 in Line {0} CSVSMarket", nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				// Column 23 is the last one read. Any extra cells in a row are ignored, apart from
				// the column-count log at the top of the loop.
				pItem.nSpecialFlag = Convert.ToInt32(items[22]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(pItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVSMarket, line {1}", pItem.id, nRow));
					strLine = sr.ReadLine();
					nRow++;
					continue;
				}
				// Only rows that passed every column check and were not duplicates are added, so
				// each stored Item has all fields set.
				m_kItems.Add(pItem.id, pItem);
				strLine = sr.ReadLine();
				nRow++;
			}
			sr.Close();
			sr.Dispose();
		}
		catch (Exception e)
		{
            // Parsing stops at the failing row. Rows added before it stay in m_kItems, and nRow
            // and nColumn point at the cell that threw.
            Debug.LogError("CSVSMarket load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVSMarket row:{0} col:{1} ", nRow, nColumn));
			sr.Close();
			sr.Dispose();
		}
		finally
		{
			// 释放
			Resources.UnloadAsset(_asset);
			// Runs on both paths, so the asset is unloaded once and a later InitCSV would take the
			// null-asset branch.
			_asset = null;
		}
	}

	#region 实现结构体

	/// <summary>
	/// For a found row the stored id equals csvid, because the dictionary is keyed by each row's
	/// own id.
	/// </summary>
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
	/// The trimmed cell text is returned as stored. A blank cell and an unknown id both yield an
	/// empty string, so callers rely on the bool result.
	/// </summary>
	public bool GetRefreshTime(int csvid, out string strValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = data.strRefreshTime;
		return true;
	}
	public bool GetRefreshTimeDesc(int csvid, out string strValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = data.strRefreshTimeDesc;
		return true;
	}
	public bool GetSystemLimitId(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		nValue = data.nSystemLimitId;
		return true;
	}
	public bool GetActivityIDTime(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		nValue = data.activityIDTime;
		return true;
	}

	public bool GetName(int csvid, out string strValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = data.strName;
		return true;
	}
	public bool GetShowClass(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		nValue = data.nShowClass;
		return true;
	}
	public bool GetShowType(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		nValue = data.nShowType;
		return true;
	}

	public bool GetActivityID(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		nValue = data.activityID;
		return true;
	}
	/// <summary>
	/// Returns the raw parsed number, e.g. 10000 for an undiscounted shop, not a fraction. An
	/// unknown id gives false and 0f.
	/// </summary>
	public bool GetDiscount(int csvid, out float fValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			fValue = 0f;
			return false;
		}
		fValue = data.fDiscount;
		return true;
	}
	/// <summary>
	/// Returns the value as configured; nothing here acts on 0 meaning "show all".
	/// </summary>
	public bool GetShowItemList(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		nValue = data.nShowItemList;
		return true;
	}
	public bool GetBuyAllCost(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		nValue = data.nBuyAllCost;
		return true;
	}
	public bool GetFreeRefreshCount(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		nValue = data.nFreeRefreshCount;
		return true;
	}
	public bool GetLockCost(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		nValue = data.nLockCost;
		return true;
	}

	public bool GetIcon(int csvid, out string strValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = data.strIcon;
		return true;
	}
	public bool GetNPC(int csvid, out string strValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = data.strNPC;
		return true;
	}
	public bool GetNormalContent(int csvid, out string strValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = data.strNormalContent;
		return true;
	}
	public bool GetPsContent(int csvid, out string strValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = data.strPsContent;
		return true;
	}
	public bool GetSpecialFlag(int csvid, out int nValue)
	{
		Item data = GetItem(csvid);
		if (data == null)
		{
			nValue = 0;
			return false;
		}
		nValue = data.nSpecialFlag;
		return true;
	}

	#endregion

	/// <summary>
	/// Set from outside before the first Instance call; InitCSV unloads it and sets it to null when
	/// parsing ends.
	/// </summary>
	public static TextAsset _asset;
	/// <summary>
	/// If this is false when Instance is first called, InitCSV logs an error and the table stays
	/// empty.
	/// </summary>
	public static bool IsLoaded;
}
