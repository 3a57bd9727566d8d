/*
 * Loads a gift package refresh table from a text asset into a dictionary keyed by id, and serves
 * it through one lazily created instance. Each row holds an id, a year, month, day, hour, minute
 * and second, and two counts in seconds. The first Instance() call parses the asset once; _asset
 * and IsLoaded must be set before that call. The asset is unloaded afterwards, and the GetX
 * accessors read only from m_kItems.
 */
using System;
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class CSVGiftPackageRefresh
{
	public const string UAB_NAME    = "CSV";
	public const string ASSET_NAME  = "CSVGiftPackageRefresh";

	/// <summary>
	/// Created on the first Instance() call and reused afterwards, so the table is parsed once.
	/// </summary>
	private static CSVGiftPackageRefresh ms_kInstance;
	/// <summary>
	/// Assigned outside this class before the first Instance() call; InitCSV sets it back to null
	/// once parsing ends.
	/// </summary>
	public static TextAsset _asset = null;
	public static bool IsLoaded = false;
	/// <summary>
	/// Contains only rows where all nine columns parsed and whose id was not seen before.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	CSVGiftPackageRefresh(){
		 InitCSV();
	}

	public static CSVGiftPackageRefresh Instance()
	{
		if(ms_kInstance == null)
		{
			ms_kInstance = new CSVGiftPackageRefresh();
		}
		return ms_kInstance;
	}
	
	/// <summary>
	/// Returns null for an unknown id; the GetX accessors turn that null into false with 0.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item kItem;
		if(m_kItems.TryGetValue(nIndex,out kItem))
		{
			return kItem;
		}
		return null;
	}

	/// <summary>
	/// Values are stored exactly as read, and no date or time ranges are checked, so a month of 13
	/// or a negative second count is kept unchanged.
	/// </summary>
	public class Item
    {
        public int id;//ID;
        public int nYear;//年;
        public int nMonth;//月;
        public int nDay;//日;
        public int nHour;//小时;
        public int nMinute;//分钟;
        public int nSecond;//秒;
        public int nCycleSecond;//周期刷新时间秒;
        public int nActiveSecond;//有效时间秒
	};
	
	/// <summary>
	/// Uses the same steps as the other tables: decode, skip two lines, take the header field
	/// count, then parse nine columns per row.
	/// </summary>
	void InitCSV()
	{
		// A null asset is logged and the table is left empty.
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVGiftPackageRefresh");
			return;
		}
		// Both early returns skip the finally block, so the asset is not unloaded in these cases.
		if (IsLoaded == false)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string kTextAsset = null;

		// When TryDecrypt reports failure, the XOR loop below decodes the raw text instead.
		if(false == AESEncryptor.TryDecrypt(_asset.bytes, out kTextAsset))
        {
		    //解密文件
            char[] chars = _asset.text.ToCharArray();
			for(int n = 0; n < chars.Length; n++)
			{
				// Characters 0 and 255 are kept as they are; others have their low eight bits
				// flipped, so 65 becomes 190.
				if(chars[n] == 255 || chars[n] == 0)
				{
					continue;
				}
				chars[n] = (char)(chars[n]^255);
			}
			kTextAsset = new string(chars);
		}		
		byte[]		kBuffer 		= Encoding.UTF8.GetBytes(kTextAsset);
		MemoryStream kMemoryStream 	= new MemoryStream(kBuffer);
		StreamReader kST 			= null;
	
		int   nLine 				= 4;
		int   nColumn 				= 0;
		try
		{
			kST = new StreamReader(kMemoryStream,Encoding.UTF8);
			kST.ReadLine();
			kST.ReadLine();
			string strLine= kST.ReadLine();
			string[] fields = CSVReader.SplitCsvLine(strLine);
			int nColumnCount = fields.Length;
			strLine	= kST.ReadLine();

			while(strLine != null)
            {
				fields = CSVReader.SplitCsvLine( strLine );
				// Logged only. The row is still parsed, so a short row is skipped at its first
				// missing field.
				if(fields.Length != nColumnCount)
                {
					Debug.LogError(string.Format( "ColumnNum is not equal in line {0} of CSVGiftPackageRefresh: {1} != {2}", nLine, fields.Length, nColumnCount ));
				}

                Item kItem = new Item();
                nColumn = 1;
                // These checks log and skip a short row. The catch block reports nLine and the
                // 1-based nColumn.
                if (0 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVGiftPackageRefresh", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                // A non-numeric or empty cell makes Convert.ToInt32 throw; the catch block then
                // stops the whole load, and rows already added remain.
                kItem.id = Convert.ToInt32(fields[0]);
                nColumn = 2;
                if (1 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVGiftPackageRefresh", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nYear = Convert.ToInt32(fields[1]);
                nColumn = 3;
                if (2 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVGiftPackageRefresh", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nMonth = Convert.ToInt32(fields[2]);
                nColumn = 4;
                if (3 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVGiftPackageRefresh", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nDay = Convert.ToInt32(fields[3]);
                nColumn = 5;
                if (4 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVGiftPackageRefresh", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nHour = Convert.ToInt32(fields[4]);
                nColumn = 6;
                if (5 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVGiftPackageRefresh", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nMinute = Convert.ToInt32(fields[5]);
                nColumn = 7;
                if (6 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVGiftPackageRefresh", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nSecond = Convert.ToInt32(fields[6]);
                nColumn = 8;
                if (7 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVGiftPackageRefresh", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                // nCycleSecond and nActiveSecond are plain integers; nothing here turns them into
                // time spans.
                kItem.nCycleSecond = Convert.ToInt32(fields[7]);
                nColumn = 9;
                if(8 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVGiftPackageRefresh", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                // A row needs at least nine fields to get here; any extra fields are ignored.
                kItem.nActiveSecond = Convert.ToInt32(fields[8]);				
				if(m_kItems.ContainsKey(kItem.id))
                {
					Debug.LogError(string.Format("The id {0} is duplicated in CSVGiftPackageRefresh, line {1}", kItem.id, nLine));
					strLine = kST.ReadLine();
					nLine ++;
					continue;
				}
				// A duplicate id was logged and skipped above; the first one is kept.
				m_kItems.Add(kItem.id, kItem);
				strLine = kST.ReadLine();
				nLine ++;
			}
		
			// Runs only after the last line has been read without an exception.
			kST.Close();
			kST.Dispose();
		} 
		catch(System.Exception e) 
		{
			Debug.LogError(("CSVGiftPackageRefresh load failed"));
			Debug.LogError((e.Message));
			Debug.LogError(string.Format("Error in CSVGiftPackageRefresh row:{0} col:{1} ",nLine, nColumn));
			kST.Close();
			kST.Dispose();
		}
		finally
        {
            // Runs on both success and failure, so the table can never be parsed a second time
            // from this asset.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }

    }

	/// <summary>
	/// Returns false with 0 for an unknown id, and otherwise the id that was looked up.
	/// </summary>
	public bool GetId(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.id;
		return true;
	}
	/// <summary>
	/// GetYear to GetActiveSecond each return false with 0 when the id is absent, so a stored 0 can
	/// only be told apart by the returned bool.
	/// </summary>
	public bool GetYear(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nYear;
		return true;
	}
	public bool GetMonth(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nMonth;
		return true;
	}
	public bool GetDay(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nDay;
		return true;
	}
	public bool GetHour(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nHour;
		return true;
	}
	public bool GetMinute(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nMinute;
		return true;
	}
	public bool GetSecond(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nSecond;
		return true;
	}
	public bool GetCycleSecond(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nCycleSecond;
		return true;
	}
	public bool GetActiveSecond(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nActiveSecond;
		return true;
	}
}
