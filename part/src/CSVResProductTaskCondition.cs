/*
 * Builds an in-memory table of rows keyed by integer id from a preloaded TextAsset and answers
 * field lookups by id. The first call to Instance() creates the single object, and its constructor
 * runs InitCSV. InitCSV turns the asset into text, skips two lines and reads the third for the
 * column count. It then parses each later line into an Item stored in m_kItems. _asset and
 * IsLoaded must be set before that first call. The Get methods each read one field through
 * GetItem.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;
public class CSVResProductTaskCondition
{
	/// <summary>
	/// One parsed row; id is read from the first column and is also its key in m_kItems.
	/// </summary>
	public class Item
	{
		public int id;
		
		
		public int nType;
		public string strValue;
		public string StrDesc;
	}
	/// <summary>
	/// Filled only by InitCSV, once, when the instance is built; it stays empty if InitCSV returns
	/// early.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVResProductTaskCondition";
	private static CSVResProductTaskCondition ms_kInstance;
	/// <summary>
	/// Must be assigned before the first Instance() call; once parsing starts, InitCSV unloads it
	/// and sets it back to null.
	/// </summary>
	public static TextAsset _asset;
	public static bool IsLoaded = false;
	private CSVResProductTaskCondition ()
	{
		InitCSV ();
	}
	
	/// <summary>
	/// The new instance is cached even when InitCSV returned early or threw, so an empty or partial
	/// table is never reloaded by later calls.
	/// </summary>
	public static CSVResProductTaskCondition Instance ()
	{
		if (null == ms_kInstance) {
			ms_kInstance = new CSVResProductTaskCondition ();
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
			Debug.LogError ("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVResProductTaskCondition");
			return;
		}
		if (false == IsLoaded) {
			Debug.LogError (" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
		string strText;
		
		// When TryDecrypt fails, each char except 0 and 0xff is XORed with 0xff, flipping its low
		// eight bits; for example 0x41 becomes 0xBE, while 0 and 0xff pass through unchanged.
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
		// The text is turned back into UTF-8 bytes so a StreamReader can split it into lines.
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
			// The third line only sets the expected width for the per-row check below.
			string[] arr = CSVReader.SplitCsvLine(str);
			int nColumnNum = arr.Length;
			
			str = streamReader.ReadLine ();
			while (str != null) {
				
				arr = CSVReader.SplitCsvLine(str);
				// A mismatch is only logged; a wider row still loads and its extra cells are
				// ignored.
				if (arr.Length != nColumnNum) {
					Debug.LogError (string.Format ("ColumnNum is not equal in line {0} of CSVResProductTaskCondition: {1} != {2}", nLineNum, arr.Length, nColumnNum));
				}
				Item kItem = new Item ();
				
				n = 1;
				// A missing column is logged and the row is skipped.
				if (0 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 1 in Line {0} CSVResProductTaskCondition", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				// Convert.ToInt32 throws on a cell that is not an integer, such as an empty one,
				// and the catch then ends the whole load, keeping the rows added so far.
				kItem.id = System.Convert.ToInt32 (arr [0]);
				n = 2;
				if (1 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 2 in Line {0} CSVResProductTaskCondition", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				kItem.nType = System.Convert.ToInt32 (arr [1]);
				n = 3;
				if (2 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 3 in Line {0} CSVResProductTaskCondition", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				// Text cells are trimmed; integer cells go to Convert.ToInt32 as read.
				kItem.strValue = arr [2].Trim ();
				n = 4;
				if (3 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 4 in Line {0} CSVResProductTaskCondition", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				kItem.StrDesc = arr [3].Trim ();
				if (m_kItems.ContainsKey (kItem.id)) {
					Debug.LogError (string.Format ("The id {0} is duplicated in CSVResProductTaskCondition, line {1}", kItem.id, nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				// A duplicate id is logged and skipped above; the first row is kept.
				m_kItems.Add (kItem.id, kItem);
				
				str = streamReader.ReadLine ();
				nLineNum++;
			}
			streamReader.Close ();
			streamReader.Dispose ();
		} catch (Exception e) {
			Debug.LogError ("CSVResProductTaskCondition load failed" );
			Debug.LogError (e.Message);
			Debug.LogError (string.Format ("Error in CSVResProductTaskCondition row:{0} col:{1} ", nLineNum, n));
			streamReader.Close ();
			streamReader.Dispose ();
		}
		finally {
			// Runs whether the loop finishes or throws; the early returns above happen before the
			// try, so they leave _asset untouched.
			Resources.UnloadAsset (_asset);
			_asset = null;
		}
	}
	
	/// <summary>
	/// On success nValue equals csvid, because rows are keyed by their id; a missing row gives 0
	/// and false.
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
	/// An absent row and a stored 0 both yield 0, so callers must check the return value.
	/// </summary>
	public bool GetType (int csvid, out int nValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			nValue = 0;
			return false;
		}
		nValue = kItem.nType;
		return true;
	}
	
	/// <summary>
	/// A missing row yields string.Empty and false; a found row yields its trimmed third cell.
	/// </summary>
	public bool GetValue (int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strValue;
		return true;
	}
	
	public bool GetStrDesc (int csvid, out string strValue)
	{
		Item kItem = GetItem (csvid);
		if (null == kItem) {
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.StrDesc;
		return true;
	}
}
