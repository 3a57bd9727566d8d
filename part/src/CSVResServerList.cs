/*
 * Reads a table from a preloaded TextAsset and keeps only the first column of each row, as an
 * integer id. Instance() creates the single object, and its constructor runs InitCSV once. InitCSV
 * recovers the text, skips two lines, reads the width from the third, then adds one Item per data
 * line to m_kItems. GetId then only tells whether an id was loaded.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;
public class CSVResServerList
{
	/// <summary>
	/// Holds just the id; any other cells in a row are not read.
	/// </summary>
	public class Item
	{
		public int id;
		
	}
	/// <summary>
	/// Acts as a set of known ids, filled once by InitCSV.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVResServerList";
	private static CSVResServerList ms_kInstance;
	/// <summary>
	/// Must be assigned before the first Instance() call; InitCSV unloads it once parsing starts.
	/// </summary>
	public static TextAsset _asset;
	public static bool IsLoaded = false;
	private CSVResServerList ()
	{
		InitCSV ();
	}
	
	/// <summary>
	/// The first instance is kept even if loading failed.
	/// </summary>
	public static CSVResServerList Instance ()
	{
		if (null == ms_kInstance) {
			ms_kInstance = new CSVResServerList ();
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
			Debug.LogError ("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVResServerList");
			return;
		}
		if (false == IsLoaded) {
			Debug.LogError (" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
		string strText;
		
		// If TryDecrypt fails, each char except 0 and 0xff is XORed with 0xff, so 0x39 becomes
		// 0xC6.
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
			string[] arr = CSVReader.SplitCsvLine(str);
			int nColumnNum = arr.Length;
			
			str = streamReader.ReadLine ();
			while (str != null) {
				
				arr = CSVReader.SplitCsvLine(str);
				// Rows of any width are still read here, because only the first cell is used.
				if (arr.Length != nColumnNum) {
					Debug.LogError (string.Format ("ColumnNum is not equal in line {0} of CSVResServerList: {1} != {2}", nLineNum, arr.Length, nColumnNum));
				}
				Item kItem = new Item ();
				
				n = 1;
				if (0 >= arr.Length) {
					Debug.LogError (string.Format ("Column is less than 1 in Line {0} CSVResServerList", nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				// A non-integer first cell throws, which stops the load and keeps the ids added so
				// far.
				kItem.id = System.Convert.ToInt32 (arr [0]);
				if (m_kItems.ContainsKey (kItem.id)) {
					Debug.LogError (string.Format ("The id {0} is duplicated in CSVResServerList, line {1}", kItem.id, nLineNum));
					str = streamReader.ReadLine ();
					nLineNum++;
					continue;
				}
				// A duplicate id was logged and skipped above; the first row is kept.
				m_kItems.Add (kItem.id, kItem);
				
				str = streamReader.ReadLine ();
				nLineNum++;
			}
			streamReader.Close ();
			streamReader.Dispose ();
		} catch (Exception e) {
			Debug.LogError ("CSVResServerList load failed" );
			Debug.LogError (e.Message);
			Debug.LogError (string.Format ("Error in CSVResServerList row:{0} col:{1} ", nLineNum, n));
			streamReader.Close ();
			streamReader.Dispose ();
		}
		finally {
			// Runs after the try or catch, but not after the early returns before it.
			Resources.UnloadAsset (_asset);
			_asset = null;
		}
	}
	
	/// <summary>
	/// Returns true with nValue equal to csvid when that id was loaded, and otherwise false with 0.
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
}
