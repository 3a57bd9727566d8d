/*
 * Parses a table of rows, each with an integer id, a trimmed strName and an integer nFightingMin,
 * into a dictionary keyed by id, and serves lookups by id. Outside code sets the static _asset and
 * IsLoaded, and the first Instance() call parses. The cached instance keeps whatever was loaded.
 * The text comes from AESEncryptor.TryDecrypt or, when that fails, from the asset text with each
 * character XORed with 0xFF, except 0xFF and 0x00. Getters return false for ids not in the table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System;

public class CSVAccreditMap
{
	// csv名.
	public const string UAB_NAME = "CSV";
	// 表格.
	public const string ASSET_NAME = "CSVAccreditMap";

	public class Item
	{
		public int                     id;
		public string                  strName;
		public int                     nFightingMin;
		public Item()
		{
		}
	}

	/// <summary>
	/// Keyed by Item.id. Only the first row carrying a given id is stored.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	private static CSVAccreditMap ms_kInstance;
	public static TextAsset _asset = null;
	/// <summary>
	/// Checked by InitCSV after the asset. While it is false the table is left empty.
	/// </summary>
	public static bool IsLoaded = false;

	private CSVAccreditMap()
	{
		InitCSV();
	}

	/// <summary>
	/// The constructor parses, so the first call must come after _asset and IsLoaded are set. Later
	/// calls never parse again.
	/// </summary>
	public static CSVAccreditMap Instance()
	{
		if (ms_kInstance == null) {
			ms_kInstance = new CSVAccreditMap();
		}
		return ms_kInstance;
	}

	public Item GetItem( int nIndex)
	{
		Item kItem;
		if( m_kItems.TryGetValue( nIndex, out kItem ) ) {
			return kItem;
		}
		return null;
	}

	private void InitCSV()
	{
		// Both early returns happen before the try block, so the finally block that unloads _asset
		// does not run for them.
		if (_asset == null) {
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVAccreditMap");
			return;
		}
		if (!IsLoaded) {
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string content;
		if(!AESEncryptor.TryDecrypt(_asset.bytes, out content))
		{
            char[] buffer = _asset.text.ToCharArray();
            for (int i = 0; i < buffer.Length; i++)
            {
                if (buffer[i] == '\xff' || buffer[i] == '\x0')
                {
                    continue;
                }
                buffer[i] ^= '\xff';
            }
			content = new string(buffer);
		}
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(content);

        MemoryStream stream = new MemoryStream(bytes);
        StreamReader streamReader = null;
		int iLine = 4;
		int iLastColumn = 0;

		try {
			streamReader = new StreamReader(stream, Encoding.UTF8);
			// 注释
			streamReader.ReadLine();
			// 强制类型
			streamReader.ReadLine();
			// 名字
			string strLine = streamReader.ReadLine();
			// The field count of the third header line sets the width each data row is compared
			// against.
			string[] arrStrColumns = CSVReader.SplitCsvLine(strLine);
			int iColumnNumber = arrStrColumns.Length;

			strLine = streamReader.ReadLine();
			while (strLine != null ) {
				arrStrColumns = CSVReader.SplitCsvLine(strLine);
				// A mismatch is only logged. A short row is skipped at its first missing column.
				if(arrStrColumns.Length != iColumnNumber )
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVAccreditMap: {1} != {2}", iLine, arrStrColumns.Length, iColumnNumber));
				}

				Item kInstance = new Item();
				iLastColumn = 1;
				// 编号
				if( 0 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVAccreditMap", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// A blank or non-numeric id throws. The catch then ends parsing, and the rows read
				// so far are kept.
				kInstance.id = Convert.ToInt32(arrStrColumns[0]);
				iLastColumn = 2;
				// strName
				if( 1 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVAccreditMap", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// Only the string column is trimmed. Number columns go straight to
				// Convert.ToInt32, which accepts leading and trailing whitespace.
				kInstance.strName = arrStrColumns[1].Trim();
				iLastColumn = 3;
				// nFightingMin
				if( 2 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVAccreditMap", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// nFightingMin is the third and last column read, so any extra fields in a wide
				// row are ignored.
				kInstance.nFightingMin = Convert.ToInt32(arrStrColumns[2]);

				// A repeated id is logged and that row is skipped; the first one is kept.
				if( m_kItems.ContainsKey(kInstance.id) ) {
					Debug.LogError(string.Format("The id {0} is duplicated in CSVAccreditMap, line {1}", kInstance.id, iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				m_kItems.Add(kInstance.id,kInstance);
				
				strLine = streamReader.ReadLine();
				iLine++;
			}
			
			streamReader.Close();
			streamReader.Dispose();
		} catch (Exception ex) {
			Debug.LogError("CSVAccreditMap load failed");
			Debug.LogError( ex.Message );
			Debug.LogError( string.Format("Error in CSVAccreditMap row:{0} col:{1} ", iLine, iLastColumn));
			streamReader.Close();
			streamReader.Dispose();
		} finally {
			// Runs on success and failure alike, releasing the TextAsset and clearing the static
			// field.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	public bool GetId(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.id;
		return true;
	}

	/// <summary>
	/// An unknown id gives string.Empty, not null. A known row whose name field was blank also
	/// yields an empty string, but with true.
	/// </summary>
	public bool GetName(int csvid , out string strValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			strValue = string.Empty;
			return false;
		}
		strValue = item.strName;
		return true;
	}

	public bool GetFightingMin(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.nFightingMin;
		return true;
	}

}
