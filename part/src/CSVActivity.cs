/*
 * Loads the activity table from a text asset into a dictionary keyed by its first column, and
 * answers per-field lookups by id. The static _asset and IsLoaded must be set before the first
 * Instance() call, since the private constructor runs InitCSV once. InitCSV turns the asset into
 * text, discards two lines, takes the width of the header, then parses each later line into an
 * Item of 36 columns. A row is stored only if all 36 columns are present and its id is new. A
 * conversion error stops the load and is logged with its row and column. The asset is then
 * unloaded and _asset cleared. Every accessor goes through GetItem and signals a missing id with
 * false plus a default value.
 */
using UnityEngine;
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;

public class CSVActivity
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVActivity";
	
	/// <summary>
	/// Built lazily by Instance() and never replaced. If the first build happens before _asset is
	/// set, the table stays empty for the rest of the run.
	/// </summary>
	private static CSVActivity ms_kInstance = null;
	
	/// <summary>
	/// Filled from outside before the first Instance() call. InitCSV releases it with
	/// Resources.UnloadAsset and nulls it in its finally block, whatever the outcome.
	/// </summary>
	public static TextAsset _asset = null;
	
	/// <summary>
	/// Only read in this class and never set here, so whatever assigns _asset must also set this to
	/// true before Instance() is first called.
	/// </summary>
	public static bool IsLoaded = false;
	
	/// <summary>
	/// One parsed row, with fields filled in column order from column 1 to column 36. The Item is
	/// added to the table only after the last column converts.
	/// </summary>
	public class Item
	{
		public Int32 id;
		public Int32 nType;
		public Int32 nSortID;
		/// <summary>
		/// Time columns are kept as trimmed text. This class does not parse or check them.
		/// </summary>
		public string strOpenTime;
		public Int32 iHoldTime;
		public string strCloseTime;
		public string strDefaultTimeDes;
		public string strDefaultTitle;
		public string strBtnText;
		public string strUIIndex;
		/// <summary>
		/// Filled from column 11, which is true only for "1" or "true" in any letter case.
		/// </summary>
		public bool bCacheData;
		public string strServerID;
		public string strMiniPic;
		public string strGBBasePic;
		public Int32 nZhanLiLimited;
		public Int32 nAFKDays;
		public Int32 nTotalRecharge;
		/// <summary>
		/// The eleven numeric parameters come from columns 18 to 28, in the same order as their
		/// numbers.
		/// </summary>
		public Int32 nParam1;
		public Int32 nParam2;
		public Int32 nParam3;
		public Int32 nParam4;
		public Int32 nParam5;
		public Int32 nParam6;
		public Int32 nParam7;
		public Int32 nParam8;
		public Int32 nParam9;
		public Int32 nParam10;
		public Int32 nParam11;
		/// <summary>
		/// The six text parameters come from columns 29 to 34. Their accessors share names with the
		/// numeric ones and are told apart by the out parameter's type.
		/// </summary>
		public string strParam1;
		public string strParam2;
		public string strParam3;
		public string strParam4;
		public string strParam5;
		public string strParam6;
		public string strTip;
		public Int32 nAutoMailID;
	}
	
	/// <summary>
	/// Keyed by the id column. It holds only complete rows, and the first row wins when an id
	/// repeats.
	/// </summary>
	public Dictionary<Int32, Item> m_kItems = new Dictionary<Int32, Item>();

	private CSVActivity()
	{
		InitCSV();
	}
	
	public static CSVActivity Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVActivity();
		}
		return ms_kInstance;
	}

	/// <summary>
	/// Returns null for an absent id instead of throwing. Each accessor converts that into a false
	/// return.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item ret;
		if (m_kItems.TryGetValue(nIndex, out ret))
		{
			return ret;
		}
		return null;
	}
	
	private void InitCSV()
	{
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVActivity");
			return;
		}
		
		// When IsLoaded is false, this returns with an empty table, and every later lookup fails;
		// a null _asset returns the same way above.
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
		string decryptString = null;
		// When TryDecrypt fails, the text form of the asset is used instead. Each character other
		// than 0 and 0xff is XORed with 0xff, so 0x41 becomes 0xBE, while 0x00 and 0xFF pass
		// through unchanged.
		if(!AESEncryptor.TryDecrypt(_asset.bytes, out decryptString))
		{
			char[] c = _asset.text.ToCharArray();
			for (int i=0;i<c.Length;++i)
			{
				if (c[i] == 0xff || c[i] == 0) {
					continue;
				}
				c[i] ^= (char)0xff;
			}
			decryptString = new string(c);
		}
	
		// The string is encoded back to UTF-8 bytes so that a StreamReader can read it one line at
		// a time.
		byte[] byteArray = Encoding.UTF8.GetBytes(decryptString);
		MemoryStream stream = new MemoryStream(byteArray);
		StreamReader sr = null;

		int nRow = 4;
		int nCol = 0;
		
		try
		{
			// The first two lines are read and thrown away without being split. Only the third
			// line, the header, sets the expected width.
			sr = new StreamReader(stream, Encoding.UTF8);
			sr.ReadLine();
			sr.ReadLine();
			
			string line = sr.ReadLine();
			string[] arr = CSVReader.SplitCsvLine(line);
			// The width of the header row is the expected width of every data row. A mismatch is
			// only logged; a shorter row is skipped at its first missing column.
			int ColumnNum = arr.Length;
			line = sr.ReadLine();

			// The loop ends when ReadLine returns null at the end of the text. Each path through
			// the body reads the next line and advances nRow before looping.
			while (line != null)
			{
				arr = CSVReader.SplitCsvLine(line);
				if(arr.Length != ColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVActivity: {1} != {2}", nRow, arr.Length, ColumnNum));
				}

				// A fresh Item is built for each row and is stored only at the end. A row skipped
				// partway through therefore leaves nothing in the table.
				Item item = new Item();
				nCol = 1;

				// Each of these checks logs a missing column and skips the row.
				if (0 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				// Convert.ToInt32 throws on non-numeric text, including an empty cell. That aborts
				// the whole load at this row, and rows already added remain.
				item.id = Convert.ToInt32(arr[0]);
				nCol = 2;

				if (1 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.nType = Convert.ToInt32(arr[1]);
				nCol = 3;

				if (2 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.nSortID = Convert.ToInt32(arr[2]);
				nCol = 4;

				if (3 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				// Text columns are trimmed of surrounding whitespace. Numeric columns go to
				// Convert.ToInt32 untrimmed, which already accepts leading and trailing spaces, so
				// " 5 " reads as 5.
				item.strOpenTime = arr[3].Trim();
				nCol = 5;

				if (4 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.iHoldTime = Convert.ToInt32(arr[4]);
				nCol = 6;

				if (5 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.strCloseTime = arr[5].Trim();
				nCol = 7;

				if (6 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.strDefaultTimeDes = arr[6].Trim();
				nCol = 8;

				if (7 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.strDefaultTitle = arr[7].Trim();
				nCol = 9;

				if (8 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.strBtnText = arr[8].Trim();
				nCol = 10;

				if (9 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.strUIIndex = arr[9].Trim();
				nCol = 11;

				if (10 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				// Any other value gives false. For example "1", "TRUE" and " true " give true,
				// while "0", "yes" and an empty cell give false.
				item.bCacheData = arr[10].Trim() == "1" || arr[10].Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
				nCol = 12;

				if (11 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.strServerID = arr[11].Trim();
				nCol = 13;

				if (12 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.strMiniPic = arr[12].Trim();
				nCol = 14;

				if (13 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.strGBBasePic = arr[13].Trim();
				nCol = 15;

				if (14 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.nZhanLiLimited = Convert.ToInt32(arr[14]);
				nCol = 16;

				if (15 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.nAFKDays = Convert.ToInt32(arr[15]);
				nCol = 17;

				if (16 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.nTotalRecharge = Convert.ToInt32(arr[16]);
				nCol = 18;

				if (17 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				// Column 18 (arr[17]) starts the run of numeric parameters, which ends at column
				// 28 with nParam11.
				item.nParam1 = Convert.ToInt32(arr[17]);
				nCol = 19;

				if (18 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 19 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.nParam2 = Convert.ToInt32(arr[18]);
				nCol = 20;

				if (19 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 20 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.nParam3 = Convert.ToInt32(arr[19]);
				nCol = 21;

				if (20 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 21 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.nParam4 = Convert.ToInt32(arr[20]);
				nCol = 22;

				if (21 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 22 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.nParam5 = Convert.ToInt32(arr[21]);
				nCol = 23;

				if (22 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 23 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.nParam6 = Convert.ToInt32(arr[22]);
				nCol = 24;

				if (23 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 24 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.nParam7 = Convert.ToInt32(arr[23]);
				nCol = 25;

				if (24 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 25 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.nParam8 = Convert.ToInt32(arr[24]);
				nCol = 26;

				if (25 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 26 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.nParam9 = Convert.ToInt32(arr[25]);
				nCol = 27;

				if (26 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 27 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.nParam10 = Convert.ToInt32(arr[26]);
				nCol = 28;

				if (27 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 28 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.nParam11 = Convert.ToInt32(arr[27]);
				nCol = 29;

				if (28 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 29 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				// Column 29 (arr[28]) starts the run of text parameters, which ends at column 34
				// with strParam6.
				item.strParam1 = arr[28].Trim();
				nCol = 30;

				if (29 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 30 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.strParam2 = arr[29].Trim();
				nCol = 31;

				if (30 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 31 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.strParam3 = arr[30].Trim();
				nCol = 32;

				if (31 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 32 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.strParam4 = arr[31].Trim();
				nCol = 33;

				if (32 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 33 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.strParam5 = arr[32].Trim();
				nCol = 34;

				if (33 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 34 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.strParam6 = arr[33].Trim();
				nCol = 35;

				if (34 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 35 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				item.strTip = arr[34].Trim();
				nCol = 36;

				if (35 >= arr.Length)
				{
					Debug.LogError(string.Format("Column is less than 36 in Line {0} CSVActivity", nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				// This is the last column read. A row with more than 36 cells has only its width
				// mismatch logged above, and its extra cells are ignored.
				item.nAutoMailID = Convert.ToInt32(arr[35]);
				// A repeated id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(item.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVActivity, line {1}", item.id, nRow));
					line = sr.ReadLine();
					++nRow;
					continue;
				}
				// Reached only when every column converted and the id is new. The row becomes
				// visible to all accessors from here on.
				m_kItems.Add(item.id, item);
				line = sr.ReadLine();
				++nRow;
			}
			// On the success path the reader is closed here, and the catch block closes it when an
			// exception is raised.
			sr.Close();
			sr.Dispose();
		}
		catch (Exception e)
		{
			// Logs the exception message and the row and column reached. Loading does not resume
			// after the failing row.
			Debug.LogError("CSVActivity load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVActivity row:{0} col:{1} ", nRow, nCol));
			sr.Close();
			sr.Dispose();
		}
		finally
		{
			// Runs after success or failure alike, so the asset is released once. A later InitCSV
			// call would stop at the null-_asset check.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	//==============================
	// GetByID 
	//==============================
	public bool GetId(int csvid, out Int32 nValue)
	{
		// Copies one field of the row found by id into the out parameter, and returns false with a
		// default on a missing id. A found row always gives back csvid itself, since GetId(7, out
		// v) can only find the row stored under key 7.
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.id;
		return true;
	}
	/// <summary>
	/// Takes an int and an out parameter, so it overloads object.GetType() instead of replacing it.
	/// A call with no arguments still returns the runtime type.
	/// </summary>
	public bool GetType(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nType;
		return true;
	}
	public bool GetSortID(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nSortID;
		return true;
	}
	/// <summary>
	/// Returns the trimmed cell text as stored, with no date or time parsing.
	/// </summary>
	public bool GetOpenTime(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strOpenTime;
		return true;
	}
	public bool GetHoldTime(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.iHoldTime;
		return true;
	}
	public bool GetCloseTime(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strCloseTime;
		return true;
	}
	public bool GetDefaultTimeDes(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strDefaultTimeDes;
		return true;
	}
	public bool GetDefaultTitle(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strDefaultTitle;
		return true;
	}
	public bool GetBtnText(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strBtnText;
		return true;
	}
	public bool GetUIIndex(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strUIIndex;
		return true;
	}
	public bool GetServerID(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strServerID;
		return true;
	}
	public bool GetMiniPic(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strMiniPic;
		return true;
	}
	public bool GetGBBasePic(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strGBBasePic;
		return true;
	}
	public bool GetZhanLiLimited(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nZhanLiLimited;
		return true;
	}
	public bool GetAFKDays(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nAFKDays;
		return true;
	}
	public bool GetTotalRecharge(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nTotalRecharge;
		return true;
	}
	/// <summary>
	/// Shares its name with the string overload further down. The compiler picks this one when the
	/// out argument is an Int32, reading column 18.
	/// </summary>
	public bool GetParam1(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nParam1;
		return true;
	}
	public bool GetParam2(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nParam2;
		return true;
	}
	public bool GetParam3(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nParam3;
		return true;
	}
	public bool GetParam4(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nParam4;
		return true;
	}
	public bool GetParam5(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nParam5;
		return true;
	}
	public bool GetParam6(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nParam6;
		return true;
	}
	public bool GetParam7(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nParam7;
		return true;
	}
	public bool GetParam8(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nParam8;
		return true;
	}
	public bool GetParam9(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nParam9;
		return true;
	}
	public bool GetParam10(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nParam10;
		return true;
	}
	public bool GetParam11(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nParam11;
		return true;
	}
	/// <summary>
	/// Chosen over the Int32 overload when the out argument is a string. GetParam1(id, out string
	/// s) reads column 29, while GetParam1(id, out int n) reads column 18.
	/// </summary>
	public bool GetParam1(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strParam1;
		return true;
	}
	public bool GetParam2(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strParam2;
		return true;
	}
	public bool GetParam3(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strParam3;
		return true;
	}
	public bool GetParam4(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strParam4;
		return true;
	}
	public bool GetParam5(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strParam5;
		return true;
	}
	public bool GetParam6(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strParam6;
		return true;
	}
	/// <summary>
	/// A missing id gives string.Empty, the same as a cell holding only spaces after Trim. Callers
	/// must check the return value to tell a missing row from a blank tip.
	/// </summary>
	public bool GetTip(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strTip;
		return true;
	}
	/// <summary>
	/// A missing id yields 0, the same as a cell holding 0, so the bool result is the only way to
	/// tell them apart.
	/// </summary>
	public bool GetAutoMailID(int csvid, out Int32 nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = default(Int32);
			return false;
		}
		nValue = item.nAutoMailID;
		return true;
	}
}
