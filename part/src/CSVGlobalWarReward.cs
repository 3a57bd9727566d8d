  /*
   * Loads a four-column integer CSV table into a dictionary keyed by its first column and answers
   * lookups by that key. Instance() creates the single instance, whose constructor runs InitCSV,
   * so the static _asset must be assigned and IsLoaded set to true before that first call. InitCSV
   * gets its text from AESEncryptor.TryDecrypt, or from an XOR pass over _asset.text when that
   * returns false. It then skips two lines, takes the column count from the third and parses each
   * remaining line into an Item. GetItem and the Get* accessors only read the finished dictionary.
   */
  using UnityEngine;
  using System;
  using System.IO;
  using System.Text;
  using System.Collections.Generic;
  using System.Security.Cryptography;
  
  public class CSVGlobalWarReward
  {
  public const string UAB_NAME = "CSV";
  public const string ASSET_NAME = "CSVGlobalWarReward";
  	/// <summary>
  	/// Holds one Item per data row, keyed by Item.id. Later rows repeating an id are skipped.
  	/// </summary>
  	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
  	/// <summary>
  	/// One parsed row. Its four fields are filled in column order, and the Item reaches m_kItems
  	/// only after all four have parsed.
  	/// </summary>
  	public class Item
  	{ 
  		//正整数	【必填】
  		//序号
  		public int id;
  		//范围：0-1  标示：1pve，0pvp 	【必填】
  		//竞技场类型
  		public int nLevelType;
  		//【必填】
  		//排名，正数
  		public int nRanking;
  		//【必填】
  		//石头奖励
  		public int nStoneReward;
  	}
  	
  	static CSVGlobalWarReward ms_kInstance = null;
  
  	
  	private CSVGlobalWarReward()
  	{			
  		InitCSV();
  	}
  	
  	/// <summary>
  	/// The first call constructs the instance and so runs InitCSV; later calls reuse whatever that
  	/// load produced.
  	/// </summary>
  	public static CSVGlobalWarReward Instance()
  	{
  		if (ms_kInstance == null)
  			ms_kInstance = new CSVGlobalWarReward();
  		return ms_kInstance;
  	}
  	
  	public Item GetItem(int nIndex)
  	{
  		Item kItem;
  		if (m_kItems.TryGetValue(nIndex, out kItem))
  			return kItem;
  
  		return null;
  	}
  	
  	/// <summary>
  	/// Read by InitCSV, which unloads it and sets it to null once parsing begins, whether parsing
  	/// succeeds or not.
  	/// </summary>
  	public static TextAsset _asset=null;
  	public static bool IsLoaded=false;
  	
  	void InitCSV()
  	{
  		// A null asset is logged and the table is left empty.
  		if (_asset == null)
  		{
  			Debug.LogError(string.Format("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain {0}", ASSET_NAME));
  			return;
  		}
  		
  		if (!IsLoaded)
  		{
  			Debug.LogError(string.Format(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets."));
  			return;
  		}
  		
  		MemoryStream kStream = null;
  		StreamReader kReader = null;
  		int nLine = 4;
  		int nCol = 0;
  
  		string text = null;
  		// If TryDecrypt returns false, every char of _asset.text other than 0 and 0xff is XORed
  		// with 0xff; for example, 0x41 becomes 0xBE.
  		if (! AESEncryptor.TryDecrypt(_asset.bytes, out text))
  		{
  			var chs = _asset.text.ToCharArray();
  			for (int i = 0; i < chs.Length; ++i)
  			{
  				if (chs[i] == 0xff || chs[i] == 0)
  					continue;
  				chs[i] = (char)(chs[i] ^ 0xff);
  			}
  
  			text = new String(chs);
  		}
  
  		Byte[] btBuffer = System.Text.Encoding.UTF8.GetBytes(text);
  		kStream = new MemoryStream(btBuffer);
  		
  		try
  		{
  			kReader = new StreamReader(kStream, System.Text.Encoding.UTF8);
  			kReader.ReadLine();
  			kReader.ReadLine();
  			string strLine = kReader.ReadLine();
  			string[] sth = CSVReader.SplitCsvLine(strLine);
  			// columnNum only feeds the width warning below; parsing reads just the first four
  			// cells.
  			int columnNum = sth.Length;
  			
  			strLine = kReader.ReadLine();
  			while (strLine != null)
  			{
  				sth = CSVReader.SplitCsvLine(strLine);
  				// A width mismatch is only logged. A short row is skipped at a missing column.
  				if (sth.Length != columnNum)
  				{
  					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of {1}: {2} != {3}", nLine, ASSET_NAME, sth.Length, columnNum)); 
  				}
  				
  				Item kItem = new Item();
  				
  				// nCol records the 1-based column being parsed, so the catch block can report where
  				// a bad number stopped the load.
  				nCol = 1;
  				if (0 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 1 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				// Convert.ToInt32 throws on non-integer or out-of-range text, which ends the whole
  				// load in the catch while keeping the rows added before it.
  				kItem.id = Convert.ToInt32(sth[0]);
  				nCol = 2;
  				if (1 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 2 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nLevelType = Convert.ToInt32(sth[1]);
  				nCol = 3;
  				if (2 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 3 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nRanking = Convert.ToInt32(sth[2]);
  				nCol = 4;
  				if (3 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 4 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nStoneReward = Convert.ToInt32(sth[3]);
  				
  				// A duplicate id is logged and that row is skipped; the first one is kept.
  				if (m_kItems.ContainsKey(kItem.id))
  				{
  					Debug.LogError(string.Format("The id {0} is duplicated in {1}, line {2}", kItem.id, ASSET_NAME, nLine));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				
  				m_kItems.Add(kItem.id, kItem);
  				strLine = kReader.ReadLine();
  				nLine++;
  			}
  			kReader.Close();
  			kReader.Dispose();
  		}
  		catch (Exception e)
  		{
  			Debug.LogError(ASSET_NAME + " load failed");           
  			Debug.LogError(e.Message);
  			Debug.LogError(string.Format("Error in {2} row:{0} col:{1} ", nLine, nCol, ASSET_NAME));
  			kReader.Close();
  			kReader.Dispose();
  		}
  		finally
  		{ 
  			// Runs after a failure as well as after success; the early returns above never reach
  			// it.
  			Resources.UnloadAsset(_asset);
  			_asset = null;
  		}
  	}
  	//正整数	【必填】
  	//序号
  	public bool GetId( int csvid,out int nValue )
  	{
  		// On a miss each accessor sets 0 and returns false, so only the bool separates a stored 0
  		// from a missing id.
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			nValue = 0;
  			return false;
  		}
  		
  		// Rows are keyed by their own id, so a hit returns csvid itself.
  		nValue = cfgitem.id;
  		return true;
  	}
  	//范围：0-1  标示：1pve，0pvp 	【必填】
  	//竞技场类型
  	public bool GetLevelType( int csvid,out int nValue )
  	{
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			nValue = 0;
  			return false;
  		}
  		
  		nValue = cfgitem.nLevelType;
  		return true;
  	}
  	//【必填】
  	//排名，正数
  	public bool GetRanking( int csvid,out int nValue )
  	{
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			nValue = 0;
  			return false;
  		}
  		
  		nValue = cfgitem.nRanking;
  		return true;
  	}
  	//【必填】
  	//石头奖励
  	public bool GetStoneReward( int csvid,out int nValue )
  	{
  		// Column 4, the last cell InitCSV reads from each row.
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			nValue = 0;
  			return false;
  		}
  		
  		nValue = cfgitem.nStoneReward;
  		return true;
  	}
  }
