/*
 * Loads a gift package UI type table from a text asset into a dictionary keyed by id, and serves
 * it through one lazily created instance. Rows mix integers with strings: name, countdown
 * description and two image names are trimmed of whitespace, and all other columns are parsed as
 * integers. The first Instance() call parses the asset once; _asset and IsLoaded must be set
 * before that call. The asset is unloaded afterwards. The accessors return false with 0, or with
 * string.Empty, for an id that is not present.
 */
using System;
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class CSVGiftPackageUIType
{
	public const string UAB_NAME    = "CSV";
	public const string ASSET_NAME  = "CSVGiftPackageUIType";

	/// <summary>
	/// Created on the first Instance() call, which also triggers the one parse of the asset.
	/// </summary>
	private static CSVGiftPackageUIType ms_kInstance;
	/// <summary>
	/// Must be assigned before the first Instance() call; InitCSV clears it once parsing ends.
	/// </summary>
	public static TextAsset _asset = null;
	public static bool IsLoaded = false;
	/// <summary>
	/// Holds only rows where all ten columns parsed and whose id was new.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	CSVGiftPackageUIType(){
		 InitCSV();
	}

	public static CSVGiftPackageUIType Instance()
	{
		if(ms_kInstance == null)
		{
			ms_kInstance = new CSVGiftPackageUIType();
		}
		return ms_kInstance;
	}
	
	/// <summary>
	/// Returns null for a missing id; the string accessors map that null to string.Empty.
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
	/// String fields hold trimmed text, so " icon " is stored as "icon"; an empty cell gives an
	/// empty string rather than an exception.
	/// </summary>
	public class Item
    {
        public int id;//ID;
        public string name;//类型名称;
        public int nItemType;//礼包类型;
        public int nRefreshID;//刷新时间ID;
        public int CountdownParam;//倒计时参数;
        public string strCountdownDesc;//倒计时描述;
        public string smallImg;//小图标;
        public string bigImg;//大图标;
        public int showPrompt;//是否显示提示;
        public int nQuailty;//品质;
	};
	
	/// <summary>
	/// Decodes the asset, skips two lines, reads the header field count, then parses ten columns
	/// per row, trimming string columns and converting the rest to integers.
	/// </summary>
	void InitCSV()
	{
		// A null asset is logged and the table is left empty.
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVGiftPackageUIType");
			return;
		}
		// Both early returns skip the finally block, so the asset stays loaded.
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
				// Characters 0 and 255 are left alone; others have their low eight bits flipped,
				// so 'A' (65) becomes 190.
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
				// Logged only. A row missing trailing fields is skipped below.
				if(fields.Length != nColumnCount)
                {
					Debug.LogError(string.Format( "ColumnNum is not equal in line {0} of CSVGiftPackageUIType: {1} != {2}", nLine, fields.Length, nColumnCount ));
				}

                Item kItem = new Item();
                nColumn = 1;
                // A missing column is logged and the row is skipped.
                if (0 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVGiftPackageUIType", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                // Only the integer columns can throw: an empty or non-numeric cell stops the load
                // through the catch block, and rows already added stay.
                kItem.id = Convert.ToInt32(fields[0]);
                nColumn = 2;
                if (1 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVGiftPackageUIType", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                // Trim only removes surrounding whitespace; inner spaces and separators that the
                // splitter left in place are kept.
                kItem.name = fields[1].Trim();
                nColumn = 3;
                if (2 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVGiftPackageUIType", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.nItemType = Convert.ToInt32(fields[2]);
                nColumn = 4;
                if (3 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVGiftPackageUIType", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                // nRefreshID is stored as read; this class does no lookup with it.
                kItem.nRefreshID = Convert.ToInt32(fields[3]);
                nColumn = 5;
                if (4 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVGiftPackageUIType", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.CountdownParam = Convert.ToInt32(fields[4]);
                nColumn = 6;
                if (5 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVGiftPackageUIType", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.strCountdownDesc = fields[5].Trim();
                nColumn = 7;
                if (6 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVGiftPackageUIType", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.smallImg = fields[6].Trim();
                nColumn = 8;
                if (7 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVGiftPackageUIType", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                kItem.bigImg = fields[7].Trim();
                nColumn = 9;
                if (8 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVGiftPackageUIType", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                // showPrompt is kept as an int, so any value, not only 0 or 1, is accepted.
                kItem.showPrompt = Convert.ToInt32(fields[8]);
                nColumn = 10;
                if(9 >= fields.Length)
                {
                    Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVGiftPackageUIType", nLine));
                    strLine = kST.ReadLine();
                    nLine ++;
                    continue;
                }
                // A row reaches this point only with at least ten fields; any extra fields are
                // ignored.
                kItem.nQuailty = Convert.ToInt32(fields[9]);				
				// A repeated id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(kItem.id))
                {
					Debug.LogError(string.Format("The id {0} is duplicated in CSVGiftPackageUIType, line {1}", kItem.id, nLine));
					strLine = kST.ReadLine();
					nLine ++;
					continue;
				}
				m_kItems.Add(kItem.id, kItem);
				strLine = kST.ReadLine();
				nLine ++;
			}
		
			// Reached only when every line parsed without an exception.
			kST.Close();
			kST.Dispose();
		} 
		catch(System.Exception e) 
		{
			Debug.LogError(("CSVGiftPackageUIType load failed"));
			Debug.LogError((e.Message));
			Debug.LogError(string.Format("Error in CSVGiftPackageUIType row:{0} col:{1} ",nLine, nColumn));
			kST.Close();
			kST.Dispose();
		}
		finally
        {
            // Runs whether or not parsing succeeded, releasing the asset.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }

    }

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
	/// On a missing id, strValue is string.Empty, which looks the same as an empty name cell, so
	/// callers should check the returned bool.
	/// </summary>
	public bool GetName(int		csvid, out	string		strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.name;
		return true;
	}
	/// <summary>
	/// The integer accessors return false with 0 for an unknown id.
	/// </summary>
	public bool GetItemType(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nItemType;
		return true;
	}
	public bool GetRefreshID(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nRefreshID;
		return true;
	}
	public bool GetCountdownParam(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.CountdownParam;
		return true;
	}
	public bool GetCountdownDesc(int		csvid, out	string		strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strCountdownDesc;
		return true;
	}
	/// <summary>
	/// GetSmallImg and GetBigImg return the trimmed cell text, which is only a stored name; nothing
	/// in this class loads an image from it.
	/// </summary>
	public bool GetSmallImg(int		csvid, out	string		strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.smallImg;
		return true;
	}
	public bool GetBigImg(int		csvid, out	string		strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.bigImg;
		return true;
	}
	public bool GetShowPrompt(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.showPrompt;
		return true;
	}
	public bool GetQuailty(int		csvid, out	int		nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nQuailty;
		return true;
	}
}
