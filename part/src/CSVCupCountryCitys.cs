/*
 * Loads city rows from a text asset into a lazily built singleton keyed by id, with eleven columns
 * per row. Two of the columns are '|'-separated integer lists stored in fixed-size arrays. _asset
 * and IsLoaded must be set before the first Instance() call, because the private constructor
 * parses the asset once and then unloads it. GetItem, GetName and GetQixieType all read the
 * resulting dictionary, and the two Get methods report a missing id through their bool result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class CSVCupCountryCitys
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVCupCountryCitys";
	/// <summary>
	/// These are the highest array indices, not lengths. Item arrays get Max + 1 slots, so arrResZc
	/// has 6 and nResRate has 3.
	/// </summary>
	public static readonly int Max_arrResZcIndex = 5;
	public static readonly int Max_nResRateIndex = 2;
	
	private static CSVCupCountryCitys ms_kInstance = null;

	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>(); 

	public static TextAsset _asset = null;
	public static bool IsLoaded = false;

	private CSVCupCountryCitys()
	{
		InitCSV();
	}

	public static CSVCupCountryCitys Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVCupCountryCitys();
		}
		return ms_kInstance;
	}
	
	public Item GetItem(int nIndex)
	{
		Item kItem = null;
		if (m_kItems.TryGetValue(nIndex, out kItem))
		{
			return kItem;
		}
		return null;
	}

	void InitCSV()
	{
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCupCountryCitys");
			return;
		}

		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string dataString;
		// If decryption fails, the text is decoded by XOR-ing each char with 0xff, leaving 0xff
		// and '\0' chars as they are.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out dataString))
		{
			char[] chars = _asset.text.ToCharArray();
			for (int i = 0; i < chars.Length; ++i) 
			{
				if (chars[i] == 0xff || chars[i] == '\0') continue;
				chars[i] ^= (char)0xff;
			}
			dataString = new String(chars);
		}

		var bytes = System.Text.Encoding.UTF8.GetBytes(dataString);
		MemoryStream stream=new MemoryStream(bytes);

		StreamReader streamReader = null;
		int iRowNumber = 0 + 4;
		int iColumn = 0;
		try
		{
			streamReader = new StreamReader(stream, System.Text.Encoding.UTF8);

			streamReader.ReadLine();
			streamReader.ReadLine();
	
			string szLineString = streamReader.ReadLine();
            string[] rows = CSVReader.SplitCsvLine(szLineString);
			int iColumnNum = rows.Length;

			szLineString = streamReader.ReadLine();
			while (szLineString != null)
			{
                rows = CSVReader.SplitCsvLine(szLineString);
				// A mismatch is only a warning. Rows with extra columns still load, while rows
				// with too few columns fail at the first missing column below.
				if (rows.Length != iColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCupCountryCitys: {1} != {2}", iRowNumber, rows.Length, iColumnNum));
				}

				Item kItem = new Item();
				iColumn = 1;
				if (0 >= rows.Length) { Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCupCountryCitys", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.id = Convert.ToInt32(rows[0]);
				iColumn = 2;
				// Each column check uses continue, so a row missing any of the eleven columns is
				// dropped whole rather than added half-filled.
				if (1 >= rows.Length) { Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCupCountryCitys", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				{
					// A blank cell leaves all six slots at 0. For example "3|7" gives arrResZc =
					// {3,7,0,0,0,0}, and entries past the sixth are ignored. A non-numeric entry
					// throws and ends the load.
					string[] subs = rows[1].Trim().Length == 0 ? new string[0] : rows[1].Trim().Split('|');
					for (int i = 0; i <= Max_arrResZcIndex && i < subs.Length; i++)
						kItem.arrResZc[i] = Convert.ToInt32(subs[i]);
				}
				iColumn = 3;
				if (2 >= rows.Length) { Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCupCountryCitys", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				// Parsed with the invariant culture, so "1.5" reads as 1.5 on any device locale.
				kItem.dRewardCoeff = double.Parse(rows[2], System.Globalization.CultureInfo.InvariantCulture);
				iColumn = 4;
				if (3 >= rows.Length) { Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCupCountryCitys", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nAttackZengyiMax = Convert.ToInt32(rows[3]);
				iColumn = 5;
				if (4 >= rows.Length) { Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVCupCountryCitys", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nCfMax = Convert.ToInt32(rows[4]);
				iColumn = 6;
				if (5 >= rows.Length) { Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVCupCountryCitys", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nDefenceZengyiMax = Convert.ToInt32(rows[5]);
				iColumn = 7;
				if (6 >= rows.Length) { Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVCupCountryCitys", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nFaction = Convert.ToInt32(rows[6]);
				iColumn = 8;
				if (7 >= rows.Length) { Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVCupCountryCitys", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				{
					string[] subs = rows[7].Trim().Length == 0 ? new string[0] : rows[7].Trim().Split('|');
					// The loop stops at index 2. For example "5|10|15|20" stores {5,10,15}, and
					// "5" stores {5,0,0}.
					for (int i = 0; i <= Max_nResRateIndex && i < subs.Length; i++)
						kItem.nResRate[i] = Convert.ToInt32(subs[i]);
				}
				iColumn = 9;
				if (8 >= rows.Length) { Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVCupCountryCitys", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nZhuchengRecoverSpeed = Convert.ToInt32(rows[8]);
				iColumn = 10;
				if (9 >= rows.Length) { Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVCupCountryCitys", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				// Trimmed, so spaces around the name in the cell are not kept.
				kItem.strName = rows[9].Trim();
				iColumn = 11;
				if (10 >= rows.Length) { Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVCupCountryCitys", iRowNumber)); szLineString = streamReader.ReadLine(); iRowNumber++; continue; }
				kItem.nQixieType = Convert.ToInt32(rows[10]);

				// The duplicate check comes after every column is parsed, so the first row with an
				// id wins. A later duplicate that has a bad value still aborts the load.
				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVCupCountryCitys, line {1}", kItem.id, iRowNumber));
					szLineString = streamReader.ReadLine();
					iRowNumber++;
					continue;
				}

				m_kItems.Add(kItem.id, kItem);

				szLineString = streamReader.ReadLine();
				iRowNumber++;
			}

			streamReader.Close();
			streamReader.Dispose();
		}
		catch (Exception ex)
		{
			Debug.LogError("CSVCupCountryCitys load failed");
			Debug.LogError(ex.Message);
			Debug.LogError(string.Format("Error in CSVCupCountryCitys row:{0} col:{1} ", iRowNumber, iColumn));
			streamReader.Close();
			streamReader.Dispose();
		}
		finally
		{
			// Runs on every path through the try block, so the asset is released once and cannot
			// be parsed again.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// Returns false with an empty string when the id is not loaded; otherwise returns the trimmed
	/// name from column 10.
	/// </summary>
	public bool GetName(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strName;
		return true;
	}

	/// <summary>
	/// Returns false with 0 when the id is not loaded, so callers must check the result to tell a
	/// stored 0 apart from a missing row.
	/// </summary>
	public bool GetQixieType(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nQixieType;
		return true;
	}

	public class Item
	{
		public int id;
		/// <summary>
		/// Each Item gets its own arrays through these initializers, so rows never share storage,
		/// and unfilled slots stay 0.
		/// </summary>
		public int[] arrResZc = new int[Max_arrResZcIndex + 1];
		public double dRewardCoeff;
		public int nAttackZengyiMax;
		public int nCfMax;
		public int nDefenceZengyiMax;
		public int nFaction;
		public int[] nResRate = new int[Max_nResRateIndex + 1];
		public int nZhuchengRecoverSpeed;
		public string strName;
		public int nQixieType;
	}
}
