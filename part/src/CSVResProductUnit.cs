/*
 * Parses a table of rows from a preloaded TextAsset into a dictionary keyed by integer id. Each
 * row holds an id, an index, a level, a name, a required level and three more integer columns.
 * Instance() builds the object once, and its constructor runs InitCSV. InitCSV turns the asset
 * into text, uses the third line as the expected width and parses every later line into an Item.
 * _asset and IsLoaded have to be set before the first Instance() call. Lookups go through GetItem,
 * and each getter returns false for an unknown id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;
public class CSVResProductUnit
{
	/// <summary>
	/// One row of eight cells; only strName is text, the other seven are integers.
	/// </summary>
	public class Item
	{
		public int id;
		
		
		
		public int nIndex;
		public int nLevel;
		public string strName;
		public int nNeedLevel;
		public int nCardSoul;
		public int nMoney;
		public int nRate;
	}
	/// <summary>
	/// Populated once by InitCSV; a duplicate id keeps the earlier row and logs the later line.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVResProductUnit";
	private static CSVResProductUnit ms_kInstance;
	/// <summary>
	/// Consumed by InitCSV, which unloads it and sets it to null after its parse attempt.
	/// </summary>
	public static TextAsset _asset;
	public static bool IsLoaded = false;
	private CSVResProductUnit ()
	{
		InitCSV ();
	}
	
	/// <summary>
	/// Once created, the instance is reused even if loading failed, so callers get the same
	/// possibly empty table.
	/// </summary>
	public static CSVResProductUnit Instance ()
	{
		if (null == ms_kInstance) {
			ms_kInstance = new CSVResProductUnit ();
		}
		return ms_kInstance;
	}
	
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
			Debug.LogError ("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVResProductUnit");
			return;
		}
		if (false == IsLoaded) {
			Debug.LogError (" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
		string strText;
		
		// On a failed TryDecrypt, every char except 0 and 0xff is XORed with 0xff. For example,
		// 0x31 becomes 0xCE. Chars equal to 0 or 0xff are kept as they are.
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
		// The string is encoded back to UTF-8 so StreamReader.ReadLine can split it on line
		// breaks.
		byte[] byteArray = Encoding.UTF8.GetBytes (strText);
		MemoryStream stream = new MemoryStream (byteArray);
		StreamReader streamReader = null;
		// The first data line is the fourth, because three lines are read first; n records the
		// 1-based column for the error message in the catch.
		int nLineNum = 4;
		int n = 0;
		try {
			streamReader = new StreamReader (stream, System.Text.Encoding.UTF8);
			streamReader.ReadLine ();
			streamReader.ReadLine ();
			
			string str = streamReader.ReadLine ();
			// The third line sets the expected column count.
			string[] arr = CSVReader.SplitCsvLine(str);
			int nColumnNum = arr.Length;
			
			str = streamReader.ReadLine ();
			while (str != null) {
				
				arr = CSVReader.SplitCsvLine(str);
				// A width mismatch is only logged. A row missing a column is then skipped.
				if (arr.Length != nColumnNum) {
					Debug.LogError (string.Format ("ColumnNum is not equal in line {0} of CSVResProductUnit: {1} != {2}", nLineNum, arr.Length, nColumnNum));
				}
				Item kItem = new Item ();
				
				// Each column is guarded before it is read. A 5-cell row, for example, stores id
				// through strName and nNeedLevel into a throwaway Item. It then fails the 5 >= 5
				// test and is dropped with a log.
				n = 1;
				if (0 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 1 in Line {0} CSVResProductUnit", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				// Convert.ToInt32 throws on a non-numeric or empty cell, which ends the whole load
				// in the catch block.
				kItem.id = System.Convert.ToInt32 (arr [0]);
				n = 2;
				if (1 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 2 in Line {0} CSVResProductUnit", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				kItem.nIndex = System.Convert.ToInt32 (arr [1]);
				n = 3;
				if (2 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 3 in Line {0} CSVResProductUnit", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				kItem.nLevel = System.Convert.ToInt32 (arr [2]);
				n = 4;
				if (3 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 4 in Line {0} CSVResProductUnit", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				// The name is trimmed; integer cells are passed to Convert.ToInt32 untrimmed.
				kItem.strName = arr [3].Trim ();
				n = 5;
				if (4 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 5 in Line {0} CSVResProductUnit", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				kItem.nNeedLevel = System.Convert.ToInt32 (arr [4]);
				n = 6;
				if (5 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 6 in Line {0} CSVResProductUnit", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				kItem.nCardSoul = System.Convert.ToInt32 (arr [5]);
				n = 7;
				if (6 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 7 in Line {0} CSVResProductUnit", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				kItem.nMoney = System.Convert.ToInt32 (arr [6]);
				n = 8;
				if (7 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 8 in Line {0} CSVResProductUnit", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				kItem.nRate = System.Convert.ToInt32 (arr [7]);
				// The check runs only after all eight cells parsed, so a short row never reaches
				// it.
				if (m_kItems.ContainsKey (kItem.id)) {
					Debug.LogError (string.Format ("The id {0} is duplicated in CSVResProductUnit, line {1}", kItem.id, nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				m_kItems.Add (kItem.id, kItem);
				
				str = streamReader.ReadLine ();
				nLineNum++;
			}
			streamReader.Close ();
			streamReader.Dispose ();
		} catch (Exception e) {
			// Rows added before the failing cell stay in m_kItems.
			Debug.LogError ("CSVResProductUnit load failed" );
			Debug.LogError (e.Message);
			Debug.LogError (string.Format ("Error in CSVResProductUnit row:{0} col:{1} ", nLineNum, n));
			streamReader.Close ();
			streamReader.Dispose ();
		}
		finally {
			// Not reached by the early returns at the top of InitCSV, which happen before the try.
			Resources.UnloadAsset (_asset);
			_asset = null;
		}
	}
	
	/// <summary>
	/// A found row returns its own key, so nValue equals csvid.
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
	/// The integer getters return 0 with false for a missing id, and a stored 0 also reads as 0, so
	/// test the result.
	/// </summary>
	public bool GetIndex (int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			nValue = 0;
			return false;
		}
		nValue = kItem.nIndex;
		return true;
	}
	
	public bool GetLevel (int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			nValue = 0;
			return false;
		}
		nValue = kItem.nLevel;
		return true;
	}
	
	/// <summary>
	/// The name comes back trimmed, or as string.Empty with false when the id is absent.
	/// </summary>
	public bool GetName (int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strName;
		return true;
	}
	
	public bool GetNeedLevel (int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			nValue = 0;
			return false;
		}
		nValue = kItem.nNeedLevel;
		return true;
	}
	
	public bool GetCardSoul (int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			nValue = 0;
			return false;
		}
		nValue = kItem.nCardSoul;
		return true;
	}
	
	public bool GetMoney (int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			nValue = 0;
			return false;
		}
		nValue = kItem.nMoney;
		return true;
	}
	
	public bool GetRate (int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			nValue = 0;
			return false;
		}
		nValue = kItem.nRate;
		return true;
	}
}
