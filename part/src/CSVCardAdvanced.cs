/*
 * Loads a text asset into a table of Item rows keyed by id on the first Instance() call, then
 * serves lookups from that table. The static _asset must hold the asset and IsLoaded must be true
 * before that call. InitCSV reads the asset once into m_kItems and then releases it. Each row has
 * twelve columns: integers, three doubles read with Double.Parse, and a trimmed prefix string in
 * the last column. GetItem does the lookup, each Get accessor wraps it to return one field with a
 * found flag, and the instance stays cached even if loading stopped early.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class CSVCardAdvanced
{
    public const string UAB_NAME = @"CSV";
    public const string ASSET_NAME = @"CSVCardAdvanced";
	/// <summary>
	/// One data row. Only rows that reach the last column with a new id are stored.
	/// </summary>
	public class Item
	{
		public int id;
		/// <summary>
		/// Read with Convert.ToInt32 and returned as an int by GetDAbility.
		/// </summary>
		public int fDAbility;
		public int nOCardUpgSoul;
		public int nCardDecBlood;
		/// <summary>
		/// Columns 5, 7, 9 and 11 are read into the double fields; the other numeric columns are
		/// whole numbers.
		/// </summary>
		public double fOAbility;
		public int nVCardUpgSoul;
		public double fVAbility;
		public int nBCardUpgSoul;
		public double fBAbility;
		public int nGCardUpgSoul;
		public double fGAbility;
		/// <summary>
		/// Trimmed text of column 12, which may be an empty string.
		/// </summary>
		public string strPrefix;
	}

	private static CSVCardAdvanced ms_kInstance;
	/// <summary>
	/// Unloaded and set to null when InitCSV finishes, whether parsing succeeded or threw.
	/// </summary>
	public static TextAsset _asset = null;

    /// <summary>
    /// If false when InitCSV runs, the instance is built with an empty table.
    /// </summary>
    public static bool IsLoaded = false;
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	#region Create
	private CSVCardAdvanced()
	{
		InitCSV();
	}
	/// <summary>
	/// Only the first call parses; later calls return the cached instance as it is.
	/// </summary>
	public static CSVCardAdvanced Instance()
	{
		if (ms_kInstance == null)
		{
		    ms_kInstance = new CSVCardAdvanced();
		}
		return ms_kInstance;
	}
	#endregion
	
	/// <summary>
	/// Returns the stored Item itself, so edits to it are seen by later lookups. Returns null when
	/// the id is absent.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item item;
		if(m_kItems.TryGetValue(nIndex, out item))
		{
			return item;
		}
		return null;
	}

	#region Init
	/// <summary>
	/// Both early returns come before the try, so on those paths the asset is neither parsed nor
	/// unloaded.
	/// </summary>
	void InitCSV()
	{
	    if (null == _asset)
	    {
	        Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCardAdvanced");
	        return;
	    }
        if (!IsLoaded)
	    {
	        Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
	        return;
	    }
		string text;
		// When TryDecrypt returns false, the asset's text is used after every char other than 0xFF
		// and 0 is XOR-ed with 0xFF; for example, 0x30 becomes 0xCF.
		if(!AESEncryptor.TryDecrypt(_asset.bytes, out text))
		{
			char[] temparray = _asset.text.ToCharArray();
			for (int i = 0; i < temparray.Length; i++)
			{
			    if (temparray[i] != 0xFF && temparray[i] != 0x0)
			    {
			        temparray[i] = (char)(temparray[i] ^ 0xFF);
			    }
			}
			text = new string(temparray);
		}
		// Re-encoded only so StreamReader.ReadLine can split the text into lines.
		byte[] byteArray = Encoding.UTF8.GetBytes(text);
		MemoryStream stream = new MemoryStream(byteArray);
		StreamReader reader = null;
		int nLine = 4;
		// The 1-based column currently being parsed, which the catch reports together with nLine.
		int nColumn = 0;
		try
		{
			reader = new StreamReader(stream, Encoding.UTF8);
			reader.ReadLine();
			reader.ReadLine();
			string textLine = reader.ReadLine();
			var lines = CSVReader.SplitCsvLine(textLine);
			int nColNum = lines.Length;
			textLine = reader.ReadLine(); 
			// Each path through the body reads the next line before looping, so no row is read
			// twice.
			while(textLine != null)
			{
				lines = CSVReader.SplitCsvLine(textLine);
				// Only logged; a short row is skipped at the first index that is missing.
				if(lines.Length != nColNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCardAdvanced: {1} != {2}",nLine,lines.Length,nColNum));
				}
				Item item = new Item();
                //id
                nColumn = 1;
                if(0 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCardAdvanced",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                // A cell that Convert.ToInt32 cannot turn into an int throws. The catch then ends
                // the whole load, leaving earlier rows stored.
                item.id = Convert.ToInt32(lines[0]);
				//m_fDAbility
                nColumn = 2;
                if(1 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCardAdvanced",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.fDAbility = Convert.ToInt32(lines[1]);
				//m_nOCardUpgSoul
                nColumn = 3;
                if(2 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCardAdvanced",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nOCardUpgSoul = Convert.ToInt32(lines[2]);
				//m_nCardDecBlood
                nColumn = 4;
                if(3 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCardAdvanced",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nCardDecBlood = Convert.ToInt32(lines[3]);
				//m_fOAbility
                nColumn = 5;
                if(4 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVCardAdvanced",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                // Double.Parse uses the invariant culture, so the data's decimal separator is a point
                // whatever the device locale.
                item.fOAbility = Double.Parse(lines[4], System.Globalization.CultureInfo.InvariantCulture);
				//m_nVCardUpgSoul
                nColumn = 6;
                if(5 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVCardAdvanced",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nVCardUpgSoul = Convert.ToInt32(lines[5]);
				//m_fVAbility
                nColumn = 7;
                if(6 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVCardAdvanced",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                // An empty or malformed cell makes Double.Parse throw; for example, a bad
                // fVAbility cell is reported as col:7.
                item.fVAbility = Double.Parse(lines[6], System.Globalization.CultureInfo.InvariantCulture);
				//m_nBCardUpgSoul
                nColumn = 8;
                if(7 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVCardAdvanced",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nBCardUpgSoul = Convert.ToInt32(lines[7]);
				//m_fBAbility
                nColumn = 9;
                if(8 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVCardAdvanced",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.fBAbility = Double.Parse(lines[8], System.Globalization.CultureInfo.InvariantCulture);
				//m_nGCardUpgSoul
                nColumn = 10;
                if(9 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVCardAdvanced",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nGCardUpgSoul = Convert.ToInt32(lines[9]);
				//m_fGAbility
                nColumn = 11;
                if(10 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVCardAdvanced",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.fGAbility = Double.Parse(lines[10], System.Globalization.CultureInfo.InvariantCulture);
				//m_strPrefix
                nColumn = 12;
                // Example: an 11-cell row fills id through fGAbility, then fails here and is
                // dropped with a "less than 12" message, so every stored row has a prefix.
                if(11 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVCardAdvanced",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }

                // Trimmed so that surrounding spaces in the cell are not kept.
                item.strPrefix = lines[11].Trim();
				if(m_kItems.ContainsKey(item.id))
				{
				   	Debug.LogError(string.Format("The id {0} is duplicated in CSVCardAdvanced, line {1}",item.id,nLine));
				   	textLine = reader.ReadLine();
				   	nLine++;
				   	continue;
				}
				
				// A duplicate id was logged and skipped above; the first one is kept.
				m_kItems.Add(item.id, item);
				textLine = reader.ReadLine();
				nLine++;
			}
			
			reader.Close();
			reader.Dispose();
		}
		catch (Exception e)
		{
			// Any exception stops parsing: no later rows are read, and those already added remain.
			Debug.LogError("CSVCardAdvanced load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVCardAdvanced row:{0} col:{1} ",nLine,nColumn));
			reader.Close();
			reader.Dispose();
		}
		finally
		{
            // Runs on both the normal and the exception path, so _asset is null afterwards.
            Resources.UnloadAsset(_asset);
            _asset = null;
		}
	}
	#endregion
	
	#region Access
	/// <summary>
	/// Accessors return false with a zero value for an unknown id, otherwise true with the field.
	/// GetId hands back the key itself.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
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
	public bool GetDAbility(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.fDAbility;
		return true;
	}
	public bool GetOCardUpgSoul(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nOCardUpgSoul;
		return true;
	}
	public bool GetCardDecBlood(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nCardDecBlood;
		return true;
	}
	public bool GetOAbility(int csvid, out double fValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			fValue = 0;
			return false;
		}
		fValue = item.fOAbility;
		return true;
	}
	public bool GetVCardUpgSoul(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nVCardUpgSoul;
		return true;
	}
	public bool GetVAbility(int csvid, out double fValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			fValue = 0;
			return false;
		}
		fValue = item.fVAbility;
		return true;
	}
	public bool GetBCardUpgSoul(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nBCardUpgSoul;
		return true;
	}
	public bool GetBAbility(int csvid, out double fValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			fValue = 0;
			return false;
		}
		fValue = item.fBAbility;
		return true;
	}
	public bool GetGCardUpgSoul(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.nGCardUpgSoul;
		return true;
	}
	public bool GetGAbility(int csvid, out double fValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			fValue = 0;
			return false;
		}
		fValue = item.fGAbility;
		return true;
	}
	/// <summary>
	/// On a miss, strValue is string.Empty, which a stored row can also hold, so check the return
	/// value rather than the string.
	/// </summary>
	public bool GetPrefix(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strPrefix;
		return true;
	}
	#endregion
}
