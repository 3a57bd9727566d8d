/*
 * Parses a three-column table of id, integer multiplier and float percent into m_kItems on the
 * first Instance() call, then serves lookups by id. InitCSV needs _asset and IsLoaded to be set
 * beforehand. It tries AES decryption, falls back to an XOR-255 unmask, skips three header lines,
 * builds one Item per later line and unloads the asset in a finally block. Short rows and repeated
 * ids are logged and skipped. A parse exception stops the load but keeps the rows already added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;

public class CSVActivityRichCardProbability
{
    public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVActivityRichCardProbability";
	private static CSVActivityRichCardProbability ms_kInstance = null;
	/// <summary>
	/// Filled from outside before the first Instance() call; InitCSV clears it in its finally block
	/// once parsing has been attempted.
	/// </summary>
	public static TextAsset _asset = null;         // CsvManager用于存保持编辑器导出的资源引用
	public static bool IsLoaded = false;
	public class Item                              //导出表的行结构类型
	{
		public int      id;
		public int      nMultiplier;
		public float      fPercent;
	};

	
	/// <summary>
	/// Only rows whose three columns all parsed and whose id was new end up here.
	/// </summary>
	public Dictionary<int,Item> m_kItems = new Dictionary<int,Item>();  //行索引,可查到该行的字段信息

    	private CSVActivityRichCardProbability()
	{
		InitCSV();
	}
	/// <summary>
	/// The constructor, and so the whole parse, runs only on the first call. A table that failed to
	/// load stays empty, because nothing here rebuilds ms_kInstance.
	/// </summary>
	public static CSVActivityRichCardProbability Instance()
	{

            if(ms_kInstance == null)
					{
						ms_kInstance = new CSVActivityRichCardProbability();
					}

            return ms_kInstance;
	}

	/// <summary>
	/// A miss yields null. GetMultiplier and GetPercent rely on that null to return false.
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
		// A null asset is logged and the table is left empty.
		if(_asset == null)
		{
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVActivityRichCardProbability");
            return;
		}
		// Returning here skips the try, so the finally block does not unload or clear _asset.
		if (!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string strAsset = null;
		// In the fallback, each char except 255 and '\0' is XORed with 255. For example, 0x30
		// becomes 0xCF.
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

		// The decoded string is re-encoded as UTF-8 so that a StreamReader can hand it back line
		// by line.
		byte[] arryText = System.Text.Encoding.UTF8.GetBytes(strAsset);
		System.IO.MemoryStream sm = new System.IO.MemoryStream(arryText);
		System.IO.StreamReader sr = null;
		// nRowNum starts at 4, the first data line after three headers. nColNum holds the 1-based
		// column being parsed so that the catch can name it.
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
				// A wrong cell count is only logged. With a three-cell header and a four-cell row,
				// the fourth cell is ignored.
				if (arrInfo.Length != nColumnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVActivityRichCardProbability: {1} != {2}",nRowNum,arrInfo.Length,nColumnNum));
				}
				Item pkItem = new Item();									// 新建对象用于存储一行
				
				
				nColNum = 1;
				// A missing column is logged and the row is skipped.
				if(0 >= arrInfo.Length)
				{
					Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVActivityRichCardProbability",1,nRowNum));
					strLineInfo = sr.ReadLine();
					++nRowNum;
					continue;
				}
				// A non-integer or empty cell makes Convert.ToInt32 throw. Control jumps to the
				// catch, so no later rows are read.
				pkItem.id       = Convert.ToInt32(arrInfo[0]);
				
				
				nColNum = 2;
				if(1 >= arrInfo.Length)
				{
					Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVActivityRichCardProbability",2,nRowNum));
					strLineInfo = sr.ReadLine();
					++nRowNum;
					continue;
				}
				pkItem.nMultiplier       = Convert.ToInt32(arrInfo[1]);
				
				
				// A two-cell row has id and multiplier parsed, then fails this check and is
				// dropped without adding a partial Item.
				nColNum = 3;
				if(2 >= arrInfo.Length)
				{
					Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVActivityRichCardProbability",3,nRowNum));
					strLineInfo = sr.ReadLine();
					++nRowNum;
					continue;
				}
				// The percent is parsed with the invariant culture. No check is made that the values
				// sum to any total.
				pkItem.fPercent       = float.Parse(arrInfo[2], System.Globalization.CultureInfo.InvariantCulture);
				
				
				
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(pkItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVActivityRichCardProbability, line {1}",pkItem.id,nRowNum));
					strLineInfo = sr.ReadLine();
					++nRowNum;
					continue;
				}
				// The duplicate check comes after every cell is parsed, so a repeated id with a
				// bad cell still throws before it can be skipped.
				m_kItems.Add(pkItem.id, pkItem);
				strLineInfo = sr.ReadLine();
				++nRowNum;
			}
			sr.Close();
			sr.Dispose();
		}
		catch (Exception e)
		{
			Debug.LogError("CSVActivityRichCardProbability load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVActivityRichCardProbability row:{0} col:{1} ", nRowNum,nColNum));
			sr.Close();
			sr.Dispose();
		}

		finally
		{
			// Runs whether the loop finished or the catch ran, releasing the asset and nulling the
			// static reference.
			UnityEngine.Resources.UnloadAsset(_asset);
			_asset = null;
		}

	}

	/// <summary>
	/// Each accessor looks the row up through GetItem. A miss writes 0 and returns false; a hit
	/// copies one field and returns true.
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
	public bool GetMultiplier(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nMultiplier;
		return true;
	}
	public bool GetPercent(int csvid, out float fValue)
	{
		Item kItem = GetItem(csvid);
		if (null == kItem)
		{
			fValue = 0f;
			return false;
		}
		fValue = kItem.fPercent;
		return true;
	}

}
