/*
 * Loads one table into an id-keyed dictionary the first time Instance() is called, then answers
 * lookups from it. Outside code must assign _asset and set IsLoaded before that first call. The
 * private constructor runs InitCSV, which decodes the asset text, skips three header lines, parses
 * each later line into an Item and finally unloads the asset. The instance is cached whatever
 * InitCSV did, so a failed or empty load is never retried and later lookups just miss. GetItem and
 * the Get* accessors read only m_kItems.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;

public class CSVActivityRichCard
{
    public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVActivityRichCard";
	private static CSVActivityRichCard ms_kInstance = null;
	/// <summary>
	/// _asset and IsLoaded are static and are filled from outside before the first Instance() call.
	/// Once the parse is reached, the finally block in InitCSV nulls _asset on success and on
	/// failure alike.
	/// </summary>
	public static TextAsset _asset = null;         // CsvManager用于存保持编辑器导出的资源引用
	public static bool IsLoaded = false;
	public class Item                              //导出表的行结构类型
	{
		public int      id;
		public int      nStart;
		public int      nEnd;
		public float      fExtra;
	};

	
	/// <summary>
	/// Holds only rows whose four columns all parsed and whose id was new, plus any rows added
	/// before an exception stopped the load.
	/// </summary>
	public Dictionary<int,Item> m_kItems = new Dictionary<int,Item>();  //行索引,可查到该行的字段信息

    	private CSVActivityRichCard()
	{
		InitCSV();
	}
	/// <summary>
	/// The first caller builds the instance and so triggers the parse. Nothing here resets
	/// ms_kInstance, so the table is read at most once.
	/// </summary>
	public static CSVActivityRichCard Instance()
	{

            if(ms_kInstance == null)
					{
						ms_kInstance = new CSVActivityRichCard();
					}

            return ms_kInstance;
	}

	/// <summary>
	/// Returns null for an unknown id rather than throwing; every Get* method below turns that null
	/// into a false result.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item pkValue;
		if(m_kItems.TryGetValue(nIndex, out pkValue))
		{
			return pkValue;
		}
		return null;
	}

	private void InitCSV()	//  读入配置表，存放在m_kItems中
	{
		// This logs and returns, leaving the singleton cached with no rows, since the _asset.bytes
		// read below would throw outside the try block.
		if(_asset == null)
		{
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVActivityRichCard");
			return;
		}
		// This early return comes before the try, so the finally block does not run and _asset
		// stays assigned and loaded.
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string strAsset = null;
		// When TryDecrypt returns false, the raw text is unmasked char by char: any char other
		// than 255 and '\0' is XORed with 255, so 0x41 becomes 0xBE, and the same XOR would turn
		// 0xBE back into 0x41.
		if (! AESEncryptor.TryDecrypt(_asset.bytes, out strAsset))
		{
			char[] charAsset = _asset.text.ToCharArray();
			for (int i = 0; i < charAsset.Length; ++ i)
			{
				if (            charAsset[i] == 255			// AES block padded
				    ||         charAsset [i] == '\0')		// UTF8 might include \0 tail
				{
					continue;
				}
				charAsset[i] = (char)(charAsset[i] ^ 255);
			}


			strAsset = new string(charAsset);
		}

		// The decoded string is turned back into UTF-8 bytes only so that StreamReader.ReadLine
		// can split it into lines.
		byte[] arryText = System.Text.Encoding.UTF8.GetBytes(strAsset);
		System.IO.MemoryStream sm = new System.IO.MemoryStream(arryText);
		System.IO.StreamReader sr = null;
		// nRowNum is the 1-based line number of the row being parsed, starting at 4 because three
		// header lines come first. nColNum is the 1-based column last reached, used by the catch
		// to report where parsing stopped.
		int nRowNum = 4;
		int nColNum = 0;
		try
		{
			sr = new System.IO.StreamReader(sm, System.Text.Encoding.UTF8);
			string strLineInfo = sr.ReadLine();	// 第一行注释列
			strLineInfo = sr.ReadLine();			// 第二行列英文描述
			strLineInfo = sr.ReadLine();			// 第三行数量
			string[] arrInfo = CSVReader.SplitCsvLine(strLineInfo);		// 分析第三行
			int nColumnNum = arrInfo.Length;												// 总列数
			strLineInfo = sr.ReadLine();			// 读取第4行，也就是从此行起的内容是需要导出的
			while (strLineInfo != null)
			{
				arrInfo = CSVReader.SplitCsvLine(strLineInfo);
				// A mismatch with the header count is only logged. Extra cells are ignored, and a
				// short row is dropped by the per-column checks below.
				if (arrInfo.Length != nColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVActivityRichCard: {1} != {2}",nRowNum,arrInfo.Length,nColumnNum));
				}
				Item pkItem = new Item();									// 新建对象用于存储一行
				
				
				nColNum = 1;
				// A missing column is logged and the row is skipped.
				if(0 >= arrInfo.Length)
				{
					Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVActivityRichCard",1,nRowNum));
					strLineInfo = sr.ReadLine();
					++nRowNum;
					continue;
				}
				// Convert.ToInt32 throws on an empty or non-integer cell such as "1.5". That
				// exception ends the whole load in the catch; rows already added stay and the rest
				// are never read.
				pkItem.id       = Convert.ToInt32(arrInfo[0]);
				
				
				nColNum = 2;
				if(1 >= arrInfo.Length)
				{
					Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVActivityRichCard",2,nRowNum));
					strLineInfo = sr.ReadLine();
					++nRowNum;
					continue;
				}
				pkItem.nStart       = Convert.ToInt32(arrInfo[1]);
				
				
				nColNum = 3;
				if(2 >= arrInfo.Length)
				{
					Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVActivityRichCard",3,nRowNum));
					strLineInfo = sr.ReadLine();
					++nRowNum;
					continue;
				}
				pkItem.nEnd       = Convert.ToInt32(arrInfo[2]);
				
				
				nColNum = 4;
				if(3 >= arrInfo.Length)
				{
					Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVActivityRichCard",4,nRowNum));
					strLineInfo = sr.ReadLine();
					++nRowNum;
					continue;
				}
				// float.Parse uses the invariant culture, so "1.5" reads the same in every
				// locale.
				pkItem.fExtra       = float.Parse(arrInfo[3], System.Globalization.CultureInfo.InvariantCulture);
				
				
				
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(pkItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVActivityRichCard, line {1}",pkItem.id,nRowNum));
					strLineInfo = sr.ReadLine();
					++nRowNum;
					continue;
				}
				// The duplicate test above runs only after all columns are parsed, so a repeated
				// id with an unparseable cell ends the load in the catch instead of being skipped.
				m_kItems.Add(pkItem.id, pkItem);
				strLineInfo = sr.ReadLine();
				++nRowNum;
			}
			sr.Close();
			sr.Dispose();
		}
		catch (Exception e)
		{
			Debug.LogError("CSVActivityRichCard load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVActivityRichCard row:{0} col:{1} ", nRowNum,nColNum));
			sr.Close();
			sr.Dispose();
		}

		finally
		{
			// Runs after both success and a caught exception, so the asset is released once the
			// table is built or abandoned.
			UnityEngine.Resources.UnloadAsset(_asset);
			_asset = null;
		}

	}

	/// <summary>
	/// Each accessor looks the row up through GetItem. On a miss it writes 0 and returns false;
	/// otherwise it copies one field and returns true. GetId gives back csvid itself on a hit,
	/// because rows are keyed by their id.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.id;
		return true;
	}
	public bool GetStart(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nStart;
		return true;
	}
	public bool GetEnd(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nEnd;
		return true;
	}
	public bool GetExtra(int csvid, out float fValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			fValue = 0f;
			return false;
		}
		fValue = kItem.fExtra;
		return true;
	}

}
