/*
 * Loads a four-column integer table (id, path, method, formation) from a TextAsset into a
 * dictionary keyed by id, and answers lookups by id. Before the first Instance() call, other code
 * must assign _asset and set IsLoaded. Instance() creates the single object, and its constructor
 * runs InitCSV exactly once. InitCSV decodes the asset, skips three header lines and parses each
 * later line into an Item, then unloads the asset. The GetId, GetPath, GetMethod and GetFormatioin
 * accessors each go through GetItem. They report a missing id with false and an out value of 0.
 */
using System;
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class CSVOperation
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVOperation";

	/// <summary>
	/// All four fields are parsed with Convert.ToInt32, from columns 1 to 4 of a data row in that
	/// order.
	/// </summary>
	public class Item
	{	
		public int id;// ID
		public int nPath;// 轨迹
		public int nMethod;// 运动方式
		public int nFormatioin;// 阵型
	}

    /// <summary>
    /// Never cleared. A failed or empty first load is therefore what every later Instance() call
    /// returns.
    /// </summary>
    private static CSVOperation ms_kInstance = null;

    /// <summary>
    /// Consumed by InitCSV, which unloads it and sets it to null once parsing has been attempted.
    /// </summary>
    public static TextAsset _asset = null;

	/// <summary>
	/// Checked only after _asset is known to be non-null. When it is false, InitCSV logs an error
	/// and returns with the table empty.
	/// </summary>
	public static bool IsLoaded = false;
	

    /// <summary>
    /// Each Item in this table has all four fields parsed; rows with too few columns never reach
    /// Add.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	private CSVOperation()
	{
        InitCSV();
	}
	
	/// <summary>
	/// Construction and loading happen inside this first call, so any load errors are logged from
	/// here.
	/// </summary>
	public static CSVOperation Instance()
	{
		if( null == ms_kInstance ) {
			ms_kInstance = new CSVOperation();
		}
		return ms_kInstance;
	}
	
	/// <summary>
	/// Returns null when the id is absent, so callers must check before reading fields.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item kItem = null;
		if( m_kItems.TryGetValue(nIndex, out kItem) ) {
			return kItem;
		}
        
        return null;
    }

    void InitCSV()
    {
            if (_asset == null)
            {
                Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVOperation");
                return;
            }

        // This early return and the one above skip the finally block, so the asset stays loaded
        // and the instance remains empty.
        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string content = null;

        // If TryDecrypt does not accept the bytes, the fallback XORs each char of the asset text
        // with 0xff. Chars 0x00 and 0xff are skipped, so they survive as is. Example: 0xCE becomes
        // 0x31, which is '1'.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out content))
        {
            // 如果不是Python格式的CSV，则进行其他格式的解密
            char[] tmp = _asset.text.ToCharArray();
            for (int i = 0; i < tmp.Length; ++i)
            {
                if (tmp[i] == (char)0xff || tmp[i] == (char)0x00)
                {
                    continue;
                }
                tmp[i] = (char)(tmp[i] ^ 0xff);
            }
            content = new String(tmp);
        }

        // Re-encoding to UTF-8 gives a stream so that StreamReader can hand out one line per
        // ReadLine call.
        byte[] bytes = Encoding.UTF8.GetBytes(content);
        MemoryStream ms = new MemoryStream(bytes);
        StreamReader reader = null;
        // Starts at 4 because three header lines come first. It is incremented on every path that
        // moves to the next line, so log messages name the file's own line.
        int iLine = 4;
        int col = 0;  // 当前问题列
        try
        {
            reader = new StreamReader(ms, Encoding.UTF8);
            {
                reader.ReadLine();	//表头
                reader.ReadLine();

                //主表都不根据类型读取
                String sourceline = reader.ReadLine(); //类型行

                String[] source = CSVReader.SplitCsvLine(sourceline);
                // Taken from the third header line and used only to log rows whose width differs.
                // Extra columns in a row are ignored.
                int columns = source.Length;	//总列数

                //Read content
                String str = reader.ReadLine();
                while (str != null)
                {

                    String[] kData = CSVReader.SplitCsvLine(str);
                    // A mismatch is only logged. A row with too few columns is skipped below.
                    if (kData.Length != columns)
                    {
                        Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVOperation: {1} != {2}", iLine, kData.Length, columns));
                    }

                    // A row is dropped at its first missing column. For example, a three-field row
                    // logs both the width mismatch (3 != 4) and "Column is less than 4", then is
                    // skipped.
                    Item kItem = new Item();
                    col = 1;
                    if (0 >= kData.Length)
                    {
                        Debug.LogError(String.Format("Column is less than 1 in Line {0} CSVOperation", iLine));
                        str = reader.ReadLine();
                        ++iLine;
                        continue;
                    }
                    // Convert.ToInt32 throws FormatException on "" or "1.5" and OverflowException
                    // on "2147483648". Either one ends the whole load in the catch block, and rows
                    // already added stay.
                    kItem.id = Convert.ToInt32(kData[0]);

                    col = 2;
                    if (1 >= kData.Length)
                    {
                        Debug.LogError(String.Format("Column is less than 2 in Line {0} CSVOperation", iLine));
                        str = reader.ReadLine();
                        ++iLine;
                        continue;
                    }
                    kItem.nPath = Convert.ToInt32(kData[1]);

                    col = 3;
                    if (2 >= kData.Length)
                    {
                        Debug.LogError(String.Format("Column is less than 3 in Line {0} CSVOperation", iLine));
                        str = reader.ReadLine();
                        ++iLine;
                        continue;
                    }
                    kItem.nMethod = Convert.ToInt32(kData[2]);

                    col = 4;
                    if (3 >= kData.Length)
                    {
                        Debug.LogError(String.Format("Column is less than 4 in Line {0} CSVOperation", iLine));
                        str = reader.ReadLine();
                        ++iLine;
                        continue;
                    }
                    kItem.nFormatioin = Convert.ToInt32(kData[3]);

                    // A duplicate is logged and that row is skipped; the first one is kept.
                    if (m_kItems.ContainsKey(kItem.id))
                    {
                        Debug.LogError(String.Format("The id {0} is duplicated in CSVOperation, line {1}", kItem.id, iLine));
                        str = reader.ReadLine();
                        ++iLine;
                        continue;
                    }

                    // Add cannot hit an existing key here, because ContainsKey was checked just
                    // above.
                    m_kItems.Add(kItem.id, kItem);

                    //读取下一行数据
                    str = reader.ReadLine();	//读取数据
                    ++iLine;
                }
                // Reached only when every line was read without an exception. The catch block
                // closes the reader on the failing path.
                reader.Close();
                reader.Dispose();
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("CSVOperation load failed");
            Debug.LogError(ex.Message);
            // col is the 1-based column being parsed when the exception was thrown. For example,
            // "row:5 col:3" means the method value of the second data row was unreadable.
            Debug.LogError(String.Format("Error in CSVOperation row:{0} col:{1} ", iLine, col));
            reader.Close();
            reader.Dispose();
        }
        finally
        {
            // Runs after both success and failure, so the asset is released once whichever way
            // parsing ends.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
            
    /// <summary>
    /// nValue equals csvid when the id is present, so this acts as an existence test.
    /// </summary>
    public bool GetId(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        nValue = 0;
        if (kItem != null)
        {
            nValue = kItem.id;
            return true;
        }
        else
        {
            return false;
        }
            
    }
            
    /// <summary>
    /// Returns false with nValue 0 for an unknown id. A caller cannot tell a stored 0 from a
    /// missing row without using the return value.
    /// </summary>
    public bool GetPath(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        nValue = 0;
        if (kItem != null)
        {
            nValue = kItem.nPath;
            return true;
        }
        else
        {
            return false;
        }
            
    }
            
    /// <summary>
    /// Same lookup as GetPath, reading column 3.
    /// </summary>
    public bool GetMethod(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        nValue = 0;
        if (kItem != null)
        {
            nValue = kItem.nMethod;
            return true;
        }
        else
        {
            return false;
        }
            
    }
            
    /// <summary>
    /// Same lookup as GetPath, reading column 4.
    /// </summary>
    public bool GetFormatioin(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        nValue = 0;
        if (kItem != null)
        {
            nValue = kItem.nFormatioin;
            return true;
        }
        else
        {
            return false;
        }
            
    }
            
}
