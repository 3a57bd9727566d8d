/// <summary>
/// Parses a six-column table from a Unity text asset into m_kItems, keyed by the first column, and
/// answers lookups by that id. The private constructor runs InitCSV once, so _asset and IsLoaded
/// must be set before the first Instance() call. The instance is then cached, and a load that
/// failed or was skipped is not retried. InitCSV decodes the asset text, skips two header lines,
/// takes the column count from the third, and turns each later line into an Item. The Get methods
/// wrap GetItem and signal a missing id with a false return.
/// </summary>
public class CSVKungfuTheme
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVKungfuTheme";

    // singleton
    private CSVKungfuTheme() 
    {
        InitCSV();
    }
    /// <summary>
    /// Null until the first Instance() call builds and loads the table; every later call returns
    /// this same object.
    /// </summary>
    private static CSVKungfuTheme ms_kInstance = null;
    static CSVKungfuTheme()
    {
    }
    public static CSVKungfuTheme Instance()
    {
        if (ms_kInstance == null) 
        {
            ms_kInstance = new CSVKungfuTheme();  
        }
        return ms_kInstance;
    }

	public class Item
	{
		public int id;
		public int iPool;					//池子id
		public string strIcon;					//图片资源
		public string strTitle;					//主题名称
		public string strContent;					//主题说明
		public int iBonusType;					//武将属性加成类型
	};

    /// <summary>
    /// Filled only by InitCSV, one entry per distinct id; it stays empty if the load returned early
    /// or failed on the first data row.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, Item> m_kItems = new System.Collections.Generic.Dictionary<int, Item>();

    public Item GetItem(int nIndex)
    {
        Item item;
        if (m_kItems.TryGetValue(nIndex, out item))
        {
            return item;
        }
		return null;
    }

	/// <summary>
	/// Read once, by InitCSV; when parsing ends, successfully or not, the asset is unloaded and
	/// this field is reset to null.
	/// </summary>
	public static UnityEngine.TextAsset _asset = null;
	public static bool IsLoaded = false;
	
	private void InitCSV()
	{
		// A null asset is logged and the table is left empty.
		if(_asset == null)
		{
			UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVKungfuTheme");
			return;
		}
		
		if (!IsLoaded)
		{
			UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
		    return;
		}

        string encrypted = null;
        // If TryDecrypt fails, the text is decoded instead by XORing each char with 255; chars
        // equal to 255 or 0 are left alone, since XOR would turn each into the other.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out encrypted))
        {
            char[] charArray = _asset.text.ToCharArray();
            for (int i = 0; i < charArray.Length; i++)
            {
                if (charArray[i] != 255 && charArray[i] != 0)
                {
                    charArray[i] ^= (char)255;
                }
            }

            encrypted = new string(charArray);
        }
        // The decoded string goes back to UTF-8 bytes so a StreamReader can read it line by line
        // from memory.
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(encrypted);
        System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes);

        System.IO.StreamReader sr = null;
        int i_rowIndex = 4;
        int i_name = 0;
		try
		{
			sr = new System.IO.StreamReader(ms, System.Text.Encoding.UTF8);

			sr.ReadLine();	//skip first 2 line, NAME and TYPE
			sr.ReadLine();
            string str;
            string [] str1;
			str = sr.ReadLine(); // the row is FIELD
			str1 = CSVReader.SplitCsvLine(str);
			int iColumn = str1.Length;
			
			str = sr.ReadLine();
			while (str != null)
			{

                str1 = CSVReader.SplitCsvLine(str);
				// A count that differs from the FIELD row is only logged and the row is still
				// parsed; cells beyond the sixth are ignored.
				if(str1.Length != iColumn)
				{
					UnityEngine.Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVKungfuTheme: {1} != {2}"
						,i_rowIndex, str1.Length, iColumn));
				}	

                Item info = new Item();
				
					// we didn't check if the CSV field exist in anywhere when loading CSVs,
					// We don't plan to support this case.
					// please DO NOT change the CSV file MANUALLY(ADD/REMOVE COLUMN), even if the CSV file is not ready yet in the current version.
				i_name = 1;
				// A missing column is logged and the row is skipped.
				if(0 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVKungfuTheme", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				// Convert.ToInt32 throws on a blank or non-numeric cell, which ends the whole load
				// in the catch block rather than skipping one row.
				info.id = System.Convert.ToInt32(str1[0]);
				 i_name = 2;
				if(1 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVKungfuTheme", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				info.iPool = System.Convert.ToInt32(str1[1]);
				 i_name = 3;
				if(2 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVKungfuTheme", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				info.strIcon = str1[2].Trim();
				 i_name = 4;
				if(3 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVKungfuTheme", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				info.strTitle = str1[3].Trim();
				 i_name = 5;
				if(4 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVKungfuTheme", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				info.strContent = str1[4].Trim();
				 i_name = 6;
				if(5 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVKungfuTheme", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				info.iBonusType = System.Convert.ToInt32(str1[5]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(info.id)) 
				{
					UnityEngine.Debug.LogError(string.Format("The id {0} is duplicated in CSVKungfuTheme, line {1}", info.id, i_rowIndex)); 
					str = sr.ReadLine();
					i_rowIndex++;
					continue;
				}
			
        	    m_kItems.Add(info.id, info);
					
                // Every continue above also reads the next line and bumps i_rowIndex, so no path
                // re-parses a line.
                str = sr.ReadLine();
            	i_rowIndex++;
            }
            
            sr.Close();
            sr.Dispose();
		}
		
		catch(System.Exception e)
		{
			// Rows added before the failure stay in m_kItems; the log names the line and column
			// from i_rowIndex and i_name.
			UnityEngine.Debug.LogError("CSVKungfuTheme load failed");
			UnityEngine.Debug.LogError(e.Message);
			UnityEngine.Debug.LogError(string.Format("Error in CSVKungfuTheme row:{0} col:{1} ", i_rowIndex, i_name));
			
			sr.Close();
            sr.Dispose();
			
            return;
		}
        finally
        {
            // Runs on success and after the catch block's return, but not for the two early
            // returns before the try.
            UnityEngine.Resources.UnloadAsset(_asset);
            _asset = null;
        }
	}

    //get item by ID
	public  bool GetId(int csvid ,out int nValue)
    {   
		// Hands back the id it was given when that row exists, so it serves as an existence check.
		var item = GetItem(csvid);
        if(item == null)
        {
			nValue = 0;
			return false;
        }
		nValue = item.id;
		return true;
    }

	public  bool GetPool(int csvid ,out int nValue)
    {   
		var item = GetItem(csvid);
        if(item == null)
        {
			nValue = 0;
			return false;
        }
		nValue = item.iPool;
		return true;
    }

	public  bool GetIcon(int csvid ,out string strValue)
    {   
		// A missing id gives string.Empty and false; a stored icon can also be empty when its cell
		// was blank, so test the return value.
		var item = GetItem(csvid);
        if(item == null)
        {
			strValue = string.Empty;
			return false;
        }
		strValue = item.strIcon;
		return true;
    }

	public  bool GetTitle(int csvid ,out string strValue)
    {   
		var item = GetItem(csvid);
        if(item == null)
        {
			strValue = string.Empty;
			return false;
        }
		strValue = item.strTitle;
		return true;
    }

	public  bool GetContent(int csvid ,out string strValue)
    {   
		var item = GetItem(csvid);
        if(item == null)
        {
			strValue = string.Empty;
			return false;
        }
		strValue = item.strContent;
		return true;
    }

	public  bool GetBonusType(int csvid ,out int nValue)
    {   
		// 0 is returned both for a missing id and for a row whose bonus type is 0; only the bool
		// tells them apart.
		var item = GetItem(csvid);
        if(item == null)
        {
			nValue = 0;
			return false;
        }
		nValue = item.iBonusType;
		return true;
    }
}
