/*
 * Loads a table of reward rows from a preloaded TextAsset into a dictionary keyed by integer id,
 * then serves single-field lookups. Each row holds an id followed by five pairs of an integer
 * condition and a reward string, read in the order cond1, reward1, through cond5, reward5.
 * Instance() creates the object on first use, and its constructor parses the asset through
 * InitCSV. For that to work, _asset and IsLoaded must be set beforehand. Every getter goes through
 * GetItem and reports a missing id by returning false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;
public class CSVResProductTaskReward
{
	/// <summary>
	/// One row: eleven cells, the id then alternating condition and reward columns.
	/// </summary>
	public class Item
	{
		public int id;
		
		
		
		
		public int nRewardCond1;
		public string strReward1;
		public int nRewardCond2;
		public string strReward2;
		public int nRewardCond3;
		public string strReward3;
		public int nRewardCond4;
		public string strReward4;
		public int nRewardCond5;
		public string strReward5;
	}
	/// <summary>
	/// Written only by InitCSV; rows rejected for width, bad numbers or duplicate ids never appear
	/// here.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVResProductTaskReward";
	private static CSVResProductTaskReward ms_kInstance;
	/// <summary>
	/// Must be set before the first Instance() call; InitCSV unloads it and nulls it once its try
	/// block has been entered.
	/// </summary>
	public static TextAsset _asset;
	public static bool IsLoaded = false;
	private CSVResProductTaskReward ()
	{
		InitCSV ();
	}
	
	/// <summary>
	/// The cached instance is kept even if loading failed, so a failed load stays failed for the
	/// rest of the run.
	/// </summary>
	public static CSVResProductTaskReward Instance ()
	{
		if (null == ms_kInstance) {
			ms_kInstance = new CSVResProductTaskReward ();
		}
		return ms_kInstance;
	}
	
	/// <summary>
	/// Returns null for an unknown id; every Get method below turns that into a false result.
	/// </summary>
	public Item GetItem (int nIndex)
	{
		Item kItem;
		if (m_kItems.TryGetValue (nIndex, out kItem)) {
			return kItem;
		}
		
		return null;
	}
	private void InitCSV ()
	{
		if (null == _asset) {
			Debug.LogError ("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVResProductTaskReward");
			return;
		}
		if (false == IsLoaded) {
			Debug.LogError (" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
		string strText;
		
		// If TryDecrypt reports failure, the text is rebuilt by XORing every char other than 0 and
		// 0xff with 0xff. For example, 0x20 becomes 0xDF, and applying the step twice restores the
		// char.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out strText))
		{
			char[] cStrText = _asset.text.ToCharArray ();
			for (int i = 0; i < cStrText.Length; ++i) {
				if (cStrText [i] == 0xff || cStrText [i] == 0) {
					continue;
				}
				cStrText [i] ^= (char)0xff;
			}
			strText = new string (cStrText);
		}
		// Re-encoding to UTF-8 lets the text be read line by line through a StreamReader over a
		// MemoryStream.
		byte[] byteArray = Encoding.UTF8.GetBytes (strText);
		MemoryStream stream = new MemoryStream (byteArray);
		StreamReader streamReader = null;
		int nLineNum = 4;
		int n = 0;
		try {
			streamReader = new StreamReader (stream, System.Text.Encoding.UTF8);
			streamReader.ReadLine ();
			streamReader.ReadLine ();
			
			string str = streamReader.ReadLine ();
			// The third line fixes the width against which each data row is compared.
			string[] arr = CSVReader.SplitCsvLine(str);
			int nColumnNum = arr.Length;
			
			str = streamReader.ReadLine ();
			while (str != null) {
				
				arr = CSVReader.SplitCsvLine(str);
				// Only a log; the row still goes through the per-column checks below.
				if (arr.Length != nColumnNum) {
					Debug.LogError (string.Format ("ColumnNum is not equal in line {0} of CSVResProductTaskReward: {1} != {2}", nLineNum, arr.Length, nColumnNum));
				}
				Item kItem = new Item ();
				
				// A row is kept only if it has all eleven cells. For example, a row with 7 cells
				// fills id through strReward3, then fails the 7 >= 7 test below, logs less than 8
				// and is dropped, with nothing added.
				n = 1;
				// These checks log and skip a short row.
				if (0 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 1 in Line {0} CSVResProductTaskReward", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				// A non-integer cell makes Convert.ToInt32 throw; control jumps to the catch and
				// no later rows are read.
				kItem.id = System.Convert.ToInt32 (arr [0]);
				n = 2;
				if (1 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 2 in Line {0} CSVResProductTaskReward", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				kItem.nRewardCond1 = System.Convert.ToInt32 (arr [1]);
				n = 3;
				if (2 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 3 in Line {0} CSVResProductTaskReward", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				// Reward strings are trimmed before storing; the condition cells are parsed as
				// they stand.
				kItem.strReward1 = arr [2].Trim ();
				n = 4;
				if (3 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 4 in Line {0} CSVResProductTaskReward", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				kItem.nRewardCond2 = System.Convert.ToInt32 (arr [3]);
				n = 5;
				if (4 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 5 in Line {0} CSVResProductTaskReward", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				kItem.strReward2 = arr [4].Trim ();
				n = 6;
				if (5 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 6 in Line {0} CSVResProductTaskReward", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				kItem.nRewardCond3 = System.Convert.ToInt32 (arr [5]);
				n = 7;
				if (6 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 7 in Line {0} CSVResProductTaskReward", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				kItem.strReward3 = arr [6].Trim ();
				n = 8;
				if (7 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 8 in Line {0} CSVResProductTaskReward", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				kItem.nRewardCond4 = System.Convert.ToInt32 (arr [7]);
				n = 9;
				if (8 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 9 in Line {0} CSVResProductTaskReward", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				kItem.strReward4 = arr [8].Trim ();
				n = 10;
				if (9 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 10 in Line {0} CSVResProductTaskReward", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				kItem.nRewardCond5 = System.Convert.ToInt32 (arr [9]);
				n = 11;
				if (10 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 11 in Line {0} CSVResProductTaskReward", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				kItem.strReward5 = arr [10].Trim ();
				if (m_kItems.ContainsKey (kItem.id)) {
					Debug.LogError (string.Format ("The id {0} is duplicated in CSVResProductTaskReward, line {1}", kItem.id, nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				// A duplicate id was logged and skipped above; the first one is kept.
				m_kItems.Add (kItem.id, kItem);
				
				str = streamReader.ReadLine ();
				nLineNum++;
			}
			streamReader.Close ();
			streamReader.Dispose ();
		} catch (Exception e) {
			Debug.LogError ("CSVResProductTaskReward load failed" );
			Debug.LogError (e.Message);
			Debug.LogError (string.Format ("Error in CSVResProductTaskReward row:{0} col:{1} ", nLineNum, n));
			streamReader.Close ();
			streamReader.Dispose ();
		}
		finally {
			// Runs after success or an exception but not after the early returns before the try.
			Resources.UnloadAsset (_asset);
			_asset = null;
		}
	}
	
	/// <summary>
	/// nValue is csvid itself when found, since each row is stored under its own id.
	/// </summary>
	public bool GetId (int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			nValue = 0;
			return false;
		}
		nValue = kItem.id;
		return true;
	}
	
	/// <summary>
	/// Condition and reward getters share one rule: false with 0 or string.Empty when the id is
	/// absent, otherwise the stored cell.
	/// </summary>
	public bool GetRewardCond1 (int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			nValue = 0;
			return false;
		}
		nValue = kItem.nRewardCond1;
		return true;
	}
	
	/// <summary>
	/// The returned string is the trimmed third cell of the row.
	/// </summary>
	public bool GetReward1 (int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strReward1;
		return true;
	}
	
	/// <summary>
	/// A stored 0 and a missing row both give 0, so only the return value tells them apart.
	/// </summary>
	public bool GetRewardCond2 (int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			nValue = 0;
			return false;
		}
		nValue = kItem.nRewardCond2;
		return true;
	}
	
	public bool GetReward2 (int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strReward2;
		return true;
	}
	
	public bool GetRewardCond3 (int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			nValue = 0;
			return false;
		}
		nValue = kItem.nRewardCond3;
		return true;
	}
	
	public bool GetReward3 (int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strReward3;
		return true;
	}
	
	public bool GetRewardCond4 (int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			nValue = 0;
			return false;
		}
		nValue = kItem.nRewardCond4;
		return true;
	}
	
	public bool GetReward4 (int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strReward4;
		return true;
	}
	
	/// <summary>
	/// Reads the tenth cell of the row.
	/// </summary>
	public bool GetRewardCond5 (int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			nValue = 0;
			return false;
		}
		nValue = kItem.nRewardCond5;
		return true;
	}
	
	/// <summary>
	/// Reads the eleventh and last cell; rows shorter than that were never stored.
	/// </summary>
	public bool GetReward5 (int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strReward5;
		return true;
	}
}
