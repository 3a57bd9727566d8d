/*
 * Loads a mail table into a dictionary keyed by the first column and serves it through a lazily
 * created singleton. The first Instance() call runs InitCSV once; _asset and IsLoaded must be set
 * before that, and InitCSV clears _asset when finished. Each data row gives eight fields: id,
 * type, text id, title, body, sender name, attachment type and attachment count, the count
 * stripped of leading L characters. Rows that are short or repeat an id are logged and skipped, a
 * conversion error ends the load, and the Get accessors read one field by id with false and a
 * default when it is missing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;


//说明：
//邮件生成表
//    每行一封邮件的生成内容
//    明文存储 存在循环吗？
//描述：
//邮件资源表
public class CSVMail
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVMail";
	private static CSVMail ms_kInstance = null; 
	public static TextAsset _asset = null;
	public static bool IsLoaded = false;

	/// <summary>
	/// One mail row; every field, including the text fields, is filled for each stored row whatever
	/// nTextID holds.
	/// </summary>
	public class Item
	{
		public int id; // 资源ID
		public int nType; // 邮件类型 1系统邮件 2GM邮件 3其他玩家邮件（战斗回放等
		public int nTextID; // 对应的正文表ID 如果是0 则使用该结构内字段
		public string strTitle; // 标题
		public string strText; // 正文
		public string strSendName; // 发信人昵称
		public int nAttachmentType; // 附件type 值与CSVItemType.xml对应
		/// <summary>
		/// A bullet count written with its L prefix keeps the number after the prefix.
		/// </summary>
		public int nAttachmentCount; // 附件数量 如果值为L100000 表示是子弹 取子弹表填充82xx类型的物品 数量为填充物品数量
	}
	/// <summary>
	/// Keyed by the first column; the first row for an id wins and later duplicates are dropped.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();


	private CSVMail()
	{
		InitCSV();
	}

	//Begin construct static singleton
	public static CSVMail Instance()
	{
		if(ms_kInstance == null)
		{
			ms_kInstance = new CSVMail();
		}
		return ms_kInstance;
	}


	/// <summary>
	/// Returns null for ids that are not loaded; accessors map that to false.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item item = null;
		if (m_kItems.TryGetValue(nIndex, out item))
		{
			return item;
		}
		return null;
	}

	void InitCSV()
	{
		if (null == _asset)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain "+ASSET_NAME);
			return;
		}

		if(!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string strs;
		// When TryDecrypt fails, each char other than 0xff and 0x0 is XOR-ed with 0xff and the
		// result is parsed as plain text.
		if(!AESEncryptor.TryDecrypt(_asset.bytes, out strs))
		{
			char[] chars = _asset.text.ToCharArray();
			for(int i = 0; i < chars.Length; i++)
			{
				if(chars[i] == 0xff || chars[i] == 0x0)
				{
					continue;
				}
				chars[i] ^= (char)0xff;
			}
			strs = new string(chars);
		}
		byte[] b = System.Text.Encoding.UTF8.GetBytes(strs);

		MemoryStream temp = new MemoryStream(b);

		StreamReader apSr = null;

		// Three header lines precede the data, so the first data row is reported as row 4.
		int nRow = 4;
		int nCol = 0;
		try
		{
			using(StreamReader sr = new StreamReader(temp, Encoding.UTF8))
			{
				//注释行
				apSr = sr;
				sr.ReadLine();
				//列名行
				sr.ReadLine();
				//默认行
				string strLine = sr.ReadLine();
				string [] chars = CSVReader.SplitCsvLine(strLine);
				
				int ColumnNum = chars.Length;
				strLine = sr.ReadLine();
				
				while (strLine != null) 
				{
					chars = CSVReader.SplitCsvLine(strLine);
					// Logged only; a row with fewer than eight fields is logged and skipped at its
					// first missing index.
					if (chars.Length != ColumnNum)
					{
						Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVMail: {1} != {2}", nRow, chars.Length, ColumnNum));
					}
					Item item = new Item();
					nCol = 1;
					if(0 >= chars.Length){ Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVMail", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						item.id = System.Convert.ToInt32(chars[0]);
					nCol = 2;
					if(1 >= chars.Length){ Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVMail", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						item.nType = System.Convert.ToInt32(chars[1]);
					nCol = 3;
					if(2 >= chars.Length){ Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVMail", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						// Stored as read; this loader does not look up any other table for a
						// nonzero text id.
						item.nTextID = System.Convert.ToInt32(chars[2]);
					nCol = 4;
					if(3 >= chars.Length){ Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVMail", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						item.strTitle = chars[3].Trim();
					nCol = 5;
					if(4 >= chars.Length){ Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVMail", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						item.strText = chars[4].Trim();
					nCol = 6;
					if(5 >= chars.Length){ Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVMail", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						item.strSendName = chars[5].Trim();
					nCol = 7;
					if(6 >= chars.Length){ Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVMail", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						item.nAttachmentType = System.Convert.ToInt32(chars[6]);
					nCol = 8;
					if(7 >= chars.Length){ Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVMail", nRow)); strLine = sr.ReadLine(); nRow++; continue; } 
						// TrimStart removes every leading 'L', so "L100000" becomes 100000 and
						// "LL5" becomes 5; a lowercase 'l' is not removed and makes
						// Convert.ToInt32 throw, ending the load.
						item.nAttachmentCount = System.Convert.ToInt32(chars[7].TrimStart('L'));
					// A duplicate id is logged and that row is skipped; the first one is kept.
					if(m_kItems.ContainsKey(item.id))
					{
						Debug.LogError(string.Format("The id {0} is duplicated in CSVMail, line {1}", item.id, nRow));
						strLine = sr.ReadLine();
						nRow++;
						continue;
					}
					m_kItems.Add(item.id, item);
					
					strLine = sr.ReadLine();
					nRow++;
					
				}	
				
				sr.Close();
				sr.Dispose();
			}
			
		} 
		catch (System.Exception e) 
		{
			Debug.LogError("CSVMail load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVMail row:{0} col:{1} ", nRow, nCol));

			apSr.Close();
			apSr.Dispose();
		}
		finally
		{
			// Always runs, so the asset is unloaded and _asset cleared even after an error.
			Resources.UnloadAsset(_asset); 
			_asset = null;
		}
	}

	public bool GetId(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.id;
		return true;
	}
	
	/// <summary>
	/// An overload taking an id and an out value, separate from object.GetType().
	/// </summary>
	public bool GetType(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nType;
		return true;
	}
	
	public bool GetTextID(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nTextID;
		return true;
	}
	
	public bool GetTitle(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
		{
			strValue = string.Empty;
			return false;
		}
		
		strValue = item.strTitle;
		return true;
	}
	
	public bool GetText(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
		{
			strValue = string.Empty;
			return false;
		}
		
		strValue = item.strText;
		return true;
	}
	
	public bool GetSendName(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
		{
			strValue = string.Empty;
			return false;
		}
		
		strValue = item.strSendName;
		return true;
	}
	
	public bool GetAttachmentType(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nAttachmentType;
		return true;
	}
	
	/// <summary>
	/// Returns the count with its L prefix already removed, so a caller cannot tell from this value
	/// whether the cell was written with the prefix.
	/// </summary>
	public bool GetAttachmentCount(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(null == item)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nAttachmentCount;
		return true;
	}
}
