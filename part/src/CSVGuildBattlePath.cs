  /*
   * Loads a CSV table into a dictionary keyed by its first column and serves it through one lookup
   * per column. Each row has three integer columns followed by thirty-three text columns, 36 in
   * all. Instance() builds the single instance on first use, and its constructor calls InitCSV,
   * which needs the static _asset assigned and IsLoaded true beforehand. InitCSV takes its text
   * from AESEncryptor.TryDecrypt, or from an XOR pass over _asset.text, skips two lines, reads the
   * column count from the third and turns each later line into an Item. After that, GetItem and
   * the Get* accessors only read m_kItems.
   */
  using UnityEngine;
  using System;
  using System.IO;
  using System.Text;
  using System.Collections.Generic;
  using System.Security.Cryptography;
  
  public class CSVGuildBattlePath
  {
  public const string UAB_NAME = "CSV";
  public const string ASSET_NAME = "CSVGuildBattlePath";
  	/// <summary>
  	/// Holds one Item per data row, keyed by Item.id. A repeated id is logged and skipped; the
  	/// first is kept.
  	/// </summary>
  	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
  	/// <summary>
  	/// One parsed row. id, nSrcID and nDstID come from Convert.ToInt32, and every other field keeps
  	/// the trimmed cell text as it is, with no splitting or number checks in this class.
  	/// </summary>
  	public class Item
  	{ 
  		//正整数	【必填】
  		//序号
  		public int id;
  		//【必填】
  		//起始点
  		public int nSrcID;
  		//【必填】
  		//终点
  		public int nDstID;
  		//整数串	【中央的小点】
  		//坐标地点（X,Z,Y）
  		public string nCenterPoint1;
  		//整数串	【2号地图的小点】
  		//坐标地点（X,Z,Y）
  		public string nSubPoint1;
  		//整数串	【3号地图的小点】
  		//坐标地点（X,Z,Y）
  		public string nSubPoint2;
  		//整数串	【4号地图的小点】
  		//坐标地点（X,Z,Y）
  		public string nSubPoint3;
  		//整数串	【7号地图的小点】
  		//坐标地点（X,Z,Y）
  		public string nSubPoint4;
  		//整数串	【8号地图的小点】
  		//坐标地点（X,Z,Y）
  		public string nSubPoint5;
  		//整数串	【9号地图的小点】
  		//坐标地点（X,Z,Y）
  		public string nSubPoint6;
  		//整数串	【12号地图的小点】
  		//坐标地点（X,Z,Y）
  		public string nSubPoint7;
  		//整数串	【14号地图的小点】
  		//坐标地点（X,Z,Y）
  		public string nSubPoint8;
  		//整数串	【16号地图的小点】
  		//坐标地点（X,Z,Y）
  		public string nSubPoint9;
  		//整数串	【19号地图的小点】
  		//坐标地点（X,Z,Y）
  		public string nSubPoint10;
  		//整数串	【20号地图的小点】
  		//坐标地点（X,Z,Y）
  		public string nSubPoint11;
  		//整数串	【21号地图的小点】
  		//坐标地点（X,Z,Y）
  		public string nSubPoint12;
  		//整数串	【中央的战点】
  		//坐标地点（X,Z,Y）
  		public string nBattlePoint1;
  		//整数串	【2号地图的战点】
  		//坐标地点（X,Z,Y）
  		public string nBattlePoint2;
  		//整数串	【3号地图的战点】
  		//坐标地点（X,Z,Y）
  		public string nBattlePoint3;
  		//整数串	【4号地图的战点】
  		//坐标地点（X,Z,Y）
  		public string nBattlePoint4;
  		//整数串	【7号地图的战点】
  		//坐标地点（X,Z,Y）
  		public string nBattlePoint5;
  		//整数串	【8号地图的战点】
  		//坐标地点（X,Z,Y）
  		public string nBattlePoint6;
  		//整数串	【9号地图的战点】
  		//坐标地点（X,Z,Y）
  		public string nBattlePoint7;
  		//整数串	【12号地图的战点】
  		//坐标地点（X,Z,Y）
  		public string nBattlePoint8;
  		//整数串	【14号地图的战点】
  		//坐标地点（X,Z,Y）
  		public string nBattlePoint9;
  		//整数串	【16号地图的战点】
  		//坐标地点（X,Z,Y）
  		public string nBattlePoint10;
  		//整数串	【19号地图的战点】
  		//坐标地点（X,Z,Y）
  		public string nBattlePoint11;
  		//整数串	【20号地图的战点】
  		//坐标地点（X,Z,Y）
  		public string nBattlePoint12;
  		//整数串	【21号地图的战点】
  		//坐标地点（X,Z,Y）
  		public string nBattlePoint13;
  		//整数串	【5、6、10、11、17、18，的战点】
  		//阵型岛坐标地点（X,Z,Y）
  		public string nBattlePoint14;
  		//整数串	【4big的战点】
  		//阵型岛坐标地点（X,Z,Y）
  		public string nBattlePoint15;
  		//整数串	【4tk的战点】
  		//阵型岛坐标地点（X,Z,Y）
  		public string nBattlePoint16;
  		//整数串	【7big的战点】
  		//阵型岛坐标地点（X,Z,Y）
  		public string nBattlePoint17;
  		//整数串	【7tk的战点】
  		//阵型岛坐标地点（X,Z,Y）
  		public string nBattlePoint18;
  		//整数串	【9big的战点】
  		//阵型岛坐标地点（X,Z,Y）
  		public string nBattlePoint19;
  		//整数串	【9tk的战点】
  		//阵型岛坐标地点（X,Z,Y）
  		public string nBattlePoint20;
  	}
  	
  	/// <summary>
  	/// Set by the first Instance() call and never cleared in this class, so the table is built from
  	/// _asset only once.
  	/// </summary>
  	static CSVGuildBattlePath ms_kInstance = null;
  
  	
  	private CSVGuildBattlePath()
  	{			
  		InitCSV();
  	}
  	
  	/// <summary>
  	/// The constructor's InitCSV runs during the first call, so an asset missing at that moment
  	/// leaves every later lookup on this instance empty too.
  	/// </summary>
  	public static CSVGuildBattlePath Instance()
  	{
  		if (ms_kInstance == null)
  			ms_kInstance = new CSVGuildBattlePath();
  		return ms_kInstance;
  	}
  	
  	/// <summary>
  	/// Returns the Item stored under the key nIndex, or null when there is none; every Get*
  	/// accessor goes through here.
  	/// </summary>
  	public Item GetItem(int nIndex)
  	{
  		Item kItem;
  		if (m_kItems.TryGetValue(nIndex, out kItem))
  			return kItem;
  
  		return null;
  	}
  	
  	/// <summary>
  	/// Source TextAsset for InitCSV. It is released through Resources.UnloadAsset and set to null
  	/// once parsing starts, so InitCSV reads it at most once.
  	/// </summary>
  	public static TextAsset _asset=null;
  	/// <summary>
  	/// Must be true when InitCSV runs; otherwise InitCSV logs and returns before touching _asset,
  	/// which then stays assigned.
  	/// </summary>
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
  		// nLine is the 1-based file line of the row being parsed, starting at 4 after two skipped
  		// lines and the header. nCol stays 0 until a row's parse begins.
  		int nLine = 4;
  		int nCol = 0;
  
  		string text = null;
  		// When TryDecrypt returns false, the loop rebuilds the text from _asset.text: chars equal
  		// to 0 or 0xff are kept, and every other char is XORed with 0xff, so 0x31 becomes 0xCE.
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
  
  		// Re-encoding to UTF-8 and wrapping the bytes in a MemoryStream lets the StreamReader
  		// below return one line per ReadLine call.
  		Byte[] btBuffer = System.Text.Encoding.UTF8.GetBytes(text);
  		kStream = new MemoryStream(btBuffer);
  		
  		try
  		{
  			kReader = new StreamReader(kStream, System.Text.Encoding.UTF8);
  			// The first two lines are discarded unread; the third is split only to learn
  			// columnNum, which feeds the width warning and nothing else.
  			kReader.ReadLine();
  			kReader.ReadLine();
  			string strLine = kReader.ReadLine();
  			string[] sth = CSVReader.SplitCsvLine(strLine);
  			int columnNum = sth.Length;
  			
  			strLine = kReader.ReadLine();
  			// Each pass either adds one Item or skips the line, and every path reads the next line
  			// and increments nLine before looping, so nLine stays matched to the row being parsed.
  			while (strLine != null)
  			{
  				sth = CSVReader.SplitCsvLine(strLine);
  				// Rows of a different width are logged but still parsed. Extra columns are
  				// ignored, and a row missing a column is skipped.
  				if (sth.Length != columnNum)
  				{
  					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of {1}: {2} != {3}", nLine, ASSET_NAME, sth.Length, columnNum)); 
  				}
  				
  				Item kItem = new Item();
  				
  				nCol = 1;
  				if (0 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 1 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				// Columns 1 to 3 go through Convert.ToInt32, which throws on non-integer text or
  				// values outside int range; the catch below then stops the load, with nCol naming
  				// the column.
  				kItem.id = Convert.ToInt32(sth[0]);
  				nCol = 2;
  				if (1 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 2 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nSrcID = Convert.ToInt32(sth[1]);
  				nCol = 3;
  				if (2 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 3 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				// nDstID is the last integer column; from column 4 on, each cell is stored as
  				// trimmed text without conversion.
  				kItem.nDstID = Convert.ToInt32(sth[2]);
  				nCol = 4;
  				if (3 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 4 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				// Trim drops leading and trailing whitespace, so a cell of " 12 " is stored as
  				// "12".
  				kItem.nCenterPoint1 = sth[3].Trim();
  				nCol = 5;
  				if (4 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 5 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nSubPoint1 = sth[4].Trim();
  				nCol = 6;
  				// Each guard like this drops the row when it ends before the column about to be
  				// read. A row of 5 cells passes the column-5 check, is dropped here at column 6
  				// and adds nothing.
  				if (5 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 6 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nSubPoint2 = sth[5].Trim();
  				nCol = 7;
  				if (6 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 7 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nSubPoint3 = sth[6].Trim();
  				nCol = 8;
  				if (7 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 8 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nSubPoint4 = sth[7].Trim();
  				nCol = 9;
  				if (8 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 9 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nSubPoint5 = sth[8].Trim();
  				nCol = 10;
  				if (9 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 10 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nSubPoint6 = sth[9].Trim();
  				nCol = 11;
  				if (10 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 11 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nSubPoint7 = sth[10].Trim();
  				nCol = 12;
  				if (11 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 12 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nSubPoint8 = sth[11].Trim();
  				nCol = 13;
  				if (12 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 13 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nSubPoint9 = sth[12].Trim();
  				nCol = 14;
  				if (13 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 14 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nSubPoint10 = sth[13].Trim();
  				nCol = 15;
  				if (14 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 15 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nSubPoint11 = sth[14].Trim();
  				nCol = 16;
  				if (15 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 16 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nSubPoint12 = sth[15].Trim();
  				nCol = 17;
  				if (16 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 17 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				// nBattlePoint1 is column 17 (sth[16]); the twenty nBattlePoint columns run from
  				// here through column 36.
  				kItem.nBattlePoint1 = sth[16].Trim();
  				nCol = 18;
  				if (17 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 18 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nBattlePoint2 = sth[17].Trim();
  				nCol = 19;
  				if (18 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 19 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nBattlePoint3 = sth[18].Trim();
  				nCol = 20;
  				if (19 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 20 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nBattlePoint4 = sth[19].Trim();
  				nCol = 21;
  				if (20 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 21 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nBattlePoint5 = sth[20].Trim();
  				nCol = 22;
  				if (21 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 22 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nBattlePoint6 = sth[21].Trim();
  				nCol = 23;
  				if (22 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 23 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nBattlePoint7 = sth[22].Trim();
  				nCol = 24;
  				if (23 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 24 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nBattlePoint8 = sth[23].Trim();
  				nCol = 25;
  				if (24 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 25 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nBattlePoint9 = sth[24].Trim();
  				nCol = 26;
  				if (25 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 26 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nBattlePoint10 = sth[25].Trim();
  				nCol = 27;
  				if (26 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 27 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nBattlePoint11 = sth[26].Trim();
  				nCol = 28;
  				if (27 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 28 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nBattlePoint12 = sth[27].Trim();
  				nCol = 29;
  				if (28 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 29 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nBattlePoint13 = sth[28].Trim();
  				nCol = 30;
  				if (29 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 30 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				// A row of 29 cells is dropped at this check, after its first 29 fields were
  				// filled in an Item that is then discarded.
  				kItem.nBattlePoint14 = sth[29].Trim();
  				nCol = 31;
  				if (30 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 31 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nBattlePoint15 = sth[30].Trim();
  				nCol = 32;
  				if (31 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 32 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nBattlePoint16 = sth[31].Trim();
  				nCol = 33;
  				if (32 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 33 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nBattlePoint17 = sth[32].Trim();
  				nCol = 34;
  				if (33 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 34 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nBattlePoint18 = sth[33].Trim();
  				nCol = 35;
  				if (34 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 35 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				kItem.nBattlePoint19 = sth[34].Trim();
  				nCol = 36;
  				if (35 >= sth.Length)
  				{
  					Debug.LogError(string.Format("Column is less than 36 in Line {0} {1}", nLine, ASSET_NAME));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				// Reaching this line needs at least 36 cells; any cells past column 36 are not
  				// read.
  				kItem.nBattlePoint20 = sth[35].Trim();
  				
  				// A duplicate is logged with its line and skipped; the first one is kept.
  				if (m_kItems.ContainsKey(kItem.id))
  				{
  					Debug.LogError(string.Format("The id {0} is duplicated in {1}, line {2}", kItem.id, ASSET_NAME, nLine));
  					strLine = kReader.ReadLine();
  					nLine++;
  					continue;
  				}
  				
  				// The ContainsKey check just above guarantees the key is new, so Add cannot throw
  				// for a repeated id.
  				m_kItems.Add(kItem.id, kItem);
  				strLine = kReader.ReadLine();
  				nLine++;
  			}
  			// Close and Dispose here cover the success path; the catch repeats them when parsing
  			// fails.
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
  			// Runs on success and on failure, releasing the TextAsset and clearing _asset; the two
  			// early returns above bypass this block.
  			Resources.UnloadAsset(_asset);
  			_asset = null;
  		}
  	}
  	//正整数	【必填】
  	//序号
  	public bool GetId( int csvid,out int nValue )
  	{
  		// Rows are keyed by their own id, so a hit returns csvid itself; the bool is what tells a
  		// caller whether the row exists.
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			nValue = 0;
  			return false;
  		}
  		
  		nValue = cfgitem.id;
  		return true;
  	}
  	//【必填】
  	//起始点
  	public bool GetSrcID( int csvid,out int nValue )
  	{
  		// Column 2 (sth[1]). A miss yields 0 with false, so check the return value before trusting
  		// a 0.
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			nValue = 0;
  			return false;
  		}
  		
  		nValue = cfgitem.nSrcID;
  		return true;
  	}
  	//【必填】
  	//终点
  	public bool GetDstID( int csvid,out int nValue )
  	{
  		// Column 3 (sth[2]), the last integer column, with the same miss rule as GetSrcID.
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			nValue = 0;
  			return false;
  		}
  		
  		nValue = cfgitem.nDstID;
  		return true;
  	}
  	//整数串	【中央的小点】
  	//坐标地点（X,Z,Y）
  	public bool GetCenterPoint1( int csvid,out string strValue )
  	{
  		// Column 4 (sth[3]) text. A miss gives string.Empty, which an empty stored cell would also
  		// give, so the bool is the signal to rely on.
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nCenterPoint1;
  		return true;
  	}
  	//整数串	【2号地图的小点】
  	//坐标地点（X,Z,Y）
  	public bool GetSubPoint1( int csvid,out string strValue )
  	{
  		// Column 5 (sth[4]), the first of twelve nSubPoint columns, which run through column 16.
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nSubPoint1;
  		return true;
  	}
  	//整数串	【3号地图的小点】
  	//坐标地点（X,Z,Y）
  	public bool GetSubPoint2( int csvid,out string strValue )
  	{
  		// Column 6 (sth[5]), returned already trimmed.
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nSubPoint2;
  		return true;
  	}
  	//整数串	【4号地图的小点】
  	//坐标地点（X,Z,Y）
  	public bool GetSubPoint3( int csvid,out string strValue )
  	{
  		// Column 7 (sth[6]); the string is returned as stored, unparsed.
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nSubPoint3;
  		return true;
  	}
  	//整数串	【7号地图的小点】
  	//坐标地点（X,Z,Y）
  	public bool GetSubPoint4( int csvid,out string strValue )
  	{
  		// Column 8 (sth[7]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nSubPoint4;
  		return true;
  	}
  	//整数串	【8号地图的小点】
  	//坐标地点（X,Z,Y）
  	public bool GetSubPoint5( int csvid,out string strValue )
  	{
  		// Column 9 (sth[8]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nSubPoint5;
  		return true;
  	}
  	//整数串	【9号地图的小点】
  	//坐标地点（X,Z,Y）
  	public bool GetSubPoint6( int csvid,out string strValue )
  	{
  		// Column 10 (sth[9]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nSubPoint6;
  		return true;
  	}
  	//整数串	【12号地图的小点】
  	//坐标地点（X,Z,Y）
  	public bool GetSubPoint7( int csvid,out string strValue )
  	{
  		// Column 11 (sth[10]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nSubPoint7;
  		return true;
  	}
  	//整数串	【14号地图的小点】
  	//坐标地点（X,Z,Y）
  	public bool GetSubPoint8( int csvid,out string strValue )
  	{
  		// Column 12 (sth[11]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nSubPoint8;
  		return true;
  	}
  	//整数串	【16号地图的小点】
  	//坐标地点（X,Z,Y）
  	public bool GetSubPoint9( int csvid,out string strValue )
  	{
  		// Column 13 (sth[12]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nSubPoint9;
  		return true;
  	}
  	//整数串	【19号地图的小点】
  	//坐标地点（X,Z,Y）
  	public bool GetSubPoint10( int csvid,out string strValue )
  	{
  		// Column 14 (sth[13]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nSubPoint10;
  		return true;
  	}
  	//整数串	【20号地图的小点】
  	//坐标地点（X,Z,Y）
  	public bool GetSubPoint11( int csvid,out string strValue )
  	{
  		// Column 15 (sth[14]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nSubPoint11;
  		return true;
  	}
  	//整数串	【21号地图的小点】
  	//坐标地点（X,Z,Y）
  	public bool GetSubPoint12( int csvid,out string strValue )
  	{
  		// Column 16 (sth[15]), the last nSubPoint column; nSubPoint k sits in column 4 + k.
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nSubPoint12;
  		return true;
  	}
  	//整数串	【中央的战点】
  	//坐标地点（X,Z,Y）
  	public bool GetBattlePoint1( int csvid,out string strValue )
  	{
  		// Column 17 (sth[16]), the first nBattlePoint column; nBattlePoint k sits in column 16 +
  		// k.
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint1;
  		return true;
  	}
  	//整数串	【2号地图的战点】
  	//坐标地点（X,Z,Y）
  	public bool GetBattlePoint2( int csvid,out string strValue )
  	{
  		// Column 18 (sth[17]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint2;
  		return true;
  	}
  	//整数串	【3号地图的战点】
  	//坐标地点（X,Z,Y）
  	public bool GetBattlePoint3( int csvid,out string strValue )
  	{
  		// Column 19 (sth[18]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint3;
  		return true;
  	}
  	//整数串	【4号地图的战点】
  	//坐标地点（X,Z,Y）
  	public bool GetBattlePoint4( int csvid,out string strValue )
  	{
  		// Column 20 (sth[19]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint4;
  		return true;
  	}
  	//整数串	【7号地图的战点】
  	//坐标地点（X,Z,Y）
  	public bool GetBattlePoint5( int csvid,out string strValue )
  	{
  		// Column 21 (sth[20]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint5;
  		return true;
  	}
  	//整数串	【8号地图的战点】
  	//坐标地点（X,Z,Y）
  	public bool GetBattlePoint6( int csvid,out string strValue )
  	{
  		// Column 22 (sth[21]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint6;
  		return true;
  	}
  	//整数串	【9号地图的战点】
  	//坐标地点（X,Z,Y）
  	public bool GetBattlePoint7( int csvid,out string strValue )
  	{
  		// Column 23 (sth[22]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint7;
  		return true;
  	}
  	//整数串	【12号地图的战点】
  	//坐标地点（X,Z,Y）
  	public bool GetBattlePoint8( int csvid,out string strValue )
  	{
  		// Column 24 (sth[23]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint8;
  		return true;
  	}
  	//整数串	【14号地图的战点】
  	//坐标地点（X,Z,Y）
  	public bool GetBattlePoint9( int csvid,out string strValue )
  	{
  		// Column 25 (sth[24]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint9;
  		return true;
  	}
  	//整数串	【16号地图的战点】
  	//坐标地点（X,Z,Y）
  	public bool GetBattlePoint10( int csvid,out string strValue )
  	{
  		// Column 26 (sth[25]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint10;
  		return true;
  	}
  	//整数串	【19号地图的战点】
  	//坐标地点（X,Z,Y）
  	public bool GetBattlePoint11( int csvid,out string strValue )
  	{
  		// Column 27 (sth[26]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint11;
  		return true;
  	}
  	//整数串	【20号地图的战点】
  	//坐标地点（X,Z,Y）
  	public bool GetBattlePoint12( int csvid,out string strValue )
  	{
  		// Column 28 (sth[27]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint12;
  		return true;
  	}
  	//整数串	【21号地图的战点】
  	//坐标地点（X,Z,Y）
  	public bool GetBattlePoint13( int csvid,out string strValue )
  	{
  		// Column 29 (sth[28]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint13;
  		return true;
  	}
  	//整数串	【5、6、10、11、17、18，的战点】
  	//阵型岛坐标地点（X,Z,Y）
  	public bool GetBattlePoint14( int csvid,out string strValue )
  	{
  		// Column 30 (sth[29]); a row with exactly 29 cells never reaches storage, so no stored row
  		// lacks this value.
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint14;
  		return true;
  	}
  	//整数串	【4big的战点】
  	//阵型岛坐标地点（X,Z,Y）
  	public bool GetBattlePoint15( int csvid,out string strValue )
  	{
  		// Column 31 (sth[30]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint15;
  		return true;
  	}
  	//整数串	【4tk的战点】
  	//阵型岛坐标地点（X,Z,Y）
  	public bool GetBattlePoint16( int csvid,out string strValue )
  	{
  		// Column 32 (sth[31]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint16;
  		return true;
  	}
  	//整数串	【7big的战点】
  	//阵型岛坐标地点（X,Z,Y）
  	public bool GetBattlePoint17( int csvid,out string strValue )
  	{
  		// Column 33 (sth[32]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint17;
  		return true;
  	}
  	//整数串	【7tk的战点】
  	//阵型岛坐标地点（X,Z,Y）
  	public bool GetBattlePoint18( int csvid,out string strValue )
  	{
  		// Column 34 (sth[33]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint18;
  		return true;
  	}
  	//整数串	【9big的战点】
  	//阵型岛坐标地点（X,Z,Y）
  	public bool GetBattlePoint19( int csvid,out string strValue )
  	{
  		// Column 35 (sth[34]).
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint19;
  		return true;
  	}
  	//整数串	【9tk的战点】
  	//阵型岛坐标地点（X,Z,Y）
  	public bool GetBattlePoint20( int csvid,out string strValue )
  	{
  		// Column 36 (sth[35]), the last column InitCSV reads; every stored row had at least this
  		// many cells.
  		Item cfgitem = GetItem( csvid);
  		if ( null == cfgitem )
  		{
  			strValue = string.Empty;
  			return false;
  		}
  		
  		strValue = cfgitem.nBattlePoint20;
  		return true;
  	}
  }
