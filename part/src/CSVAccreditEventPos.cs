/*
 * Loads a table of rows, each with an integer id, an integer nMapID and three float positions,
 * from a Unity TextAsset into a dictionary keyed by id, then answers lookups by id. Outside code
 * must set the static _asset and IsLoaded before the first Instance() call, because the private
 * constructor parses at once and the instance is cached from then on. InitCSV gets the text from
 * AESEncryptor.TryDecrypt, or from a character transform when that fails. It skips three header
 * lines and builds one Item per data line. The Get* methods wrap GetItem and signal an unknown id
 * with false and a zero out value.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System;
using System.Globalization;

public class CSVAccreditEventPos
{
	// csv名.
	public const string UAB_NAME = "CSV";
	// 表格.
	public const string ASSET_NAME = "CSVAccreditEventPos";

	/// <summary>
	/// One parsed data row. Fields are filled in column order, so a row rejected partway is never
	/// added to m_kItems.
	/// </summary>
	public class Item
	{
		public int                     id;
		public int                     nMapID;
		public float                   fPosX;
		public float                   fPosY;
		public float                   fPosZ;
		public Item()
		{
		}
	}

	/// <summary>
	/// Keyed by Item.id and public. GetItem and every getter read this same dictionary, and nothing
	/// in this class removes entries.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	private static CSVAccreditEventPos ms_kInstance;
	/// <summary>
	/// Set by outside code before the first Instance() call. InitCSV's finally block unloads it and
	/// sets it back to null once parsing ends.
	/// </summary>
	public static TextAsset _asset = null;
	/// <summary>
	/// Must be true when InitCSV runs, or loading is refused even though _asset is set.
	/// </summary>
	public static bool IsLoaded = false;

	private CSVAccreditEventPos()
	{
		InitCSV();
	}

	/// <summary>
	/// Lazy singleton. The first call builds and parses, and later calls return the same object
	/// even if that parse failed, so a table that loaded empty stays empty.
	/// </summary>
	public static CSVAccreditEventPos Instance()
	{
		if (ms_kInstance == null) {
			ms_kInstance = new CSVAccreditEventPos();
		}
		return ms_kInstance;
	}

	/// <summary>
	/// Returns null rather than throwing for an id that is not in the table.
	/// </summary>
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
		// A null asset is logged and the table is left empty.
		if (_asset == null) {
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVAccreditEventPos");
			return;
		}
		// Like the null check, this return comes before the try block, so _asset is not unloaded
		// on this path.
		if (!IsLoaded) {
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string content;
		// When TryDecrypt returns false, the asset text is used instead. Each character except
		// 0xFF and 0x00 is XORed with 0xFF, so 'A' (0x41) becomes 0xBE and 0xBE becomes 'A' again.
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
		// The text is turned back into UTF-8 bytes so a StreamReader can pull it line by line.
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
			// Only the number of names in the third header line is used, as the width each data
			// row is compared against.
			string[] arrStrColumns = CSVReader.SplitCsvLine(strLine);
			int iColumnNumber = arrStrColumns.Length;

			strLine = streamReader.ReadLine();
			while (strLine != null ) {
				arrStrColumns = CSVReader.SplitCsvLine(strLine);
				// A width mismatch is only logged. Parsing continues, and a short row is skipped.
				if(arrStrColumns.Length != iColumnNumber )
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVAccreditEventPos: {1} != {2}", iLine, arrStrColumns.Length, iColumnNumber));
				}

				Item kInstance = new Item();
				iLastColumn = 1;
				// 编号
				if( 0 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVAccreditEventPos", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// Convert.ToInt32 throws on a blank or non-numeric field, and the catch below then
				// ends the whole load, keeping the rows already added.
				kInstance.id = Convert.ToInt32(arrStrColumns[0]);
				iLastColumn = 2;
				// nMapID
				if( 1 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVAccreditEventPos", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				kInstance.nMapID = Convert.ToInt32(arrStrColumns[1]);
				iLastColumn = 3;
				// fPosX
				if( 2 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVAccreditEventPos", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// float.Parse uses the invariant culture. A comma-decimal locale does not change how
				// these values are read.
				kInstance.fPosX = float.Parse(arrStrColumns[2], CultureInfo.InvariantCulture);
				iLastColumn = 4;
				// fPosY
				if( 3 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVAccreditEventPos", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				kInstance.fPosY = float.Parse(arrStrColumns[3], CultureInfo.InvariantCulture);
				iLastColumn = 5;
				// fPosZ
				if( 4 >= arrStrColumns.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVAccreditEventPos", iLine));
					strLine = streamReader.ReadLine();
					iLine++;
					continue;
				}
				// fPosZ is the fifth and last column read. A wider row still loads, and its extra
				// columns are ignored.
				kInstance.fPosZ = float.Parse(arrStrColumns[4], CultureInfo.InvariantCulture);

				// A duplicate id is logged and that row is skipped; the first one is kept.
				if( m_kItems.ContainsKey(kInstance.id) ) {
					Debug.LogError(string.Format("The id {0} is duplicated in CSVAccreditEventPos, line {1}", kInstance.id, iLine));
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
			Debug.LogError("CSVAccreditEventPos load failed");
			Debug.LogError( ex.Message );
			Debug.LogError( string.Format("Error in CSVAccreditEventPos row:{0} col:{1} ", iLine, iLastColumn));
			streamReader.Close();
			streamReader.Dispose();
		} finally {
			// Runs after both success and failure, releasing the asset and clearing the static
			// reference.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}

	/// <summary>
	/// Returns the id back for a present row, so a true result mainly confirms that the id exists.
	/// </summary>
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

	public bool GetMapID(int csvid , out int nValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			nValue = 0;
			return false;
		}
		nValue = item.nMapID;
		return true;
	}

	public bool GetPosX(int csvid , out float fValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			fValue = 0.0f;
			return false;
		}
		fValue = item.fPosX;
		return true;
	}

	public bool GetPosY(int csvid , out float fValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			fValue = 0.0f;
			return false;
		}
		fValue = item.fPosY;
		return true;
	}

	public bool GetPosZ(int csvid , out float fValue)
	{
		Item item = GetItem(csvid);
		if (null == item) {
			fValue = 0.0f;
			return false;
		}
		fValue = item.fPosZ;
		return true;
	}

}
