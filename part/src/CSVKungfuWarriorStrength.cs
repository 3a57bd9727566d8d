/// <summary>
/// Loads a six-column table of integer values from a Unity text asset into m_kItems, keyed by id,
/// and serves each column through a Get method. The private constructor calls InitCSV, so _asset
/// and IsLoaded have to be set before the first Instance() call. The result is cached, and a load
/// that did not run is never repeated. InitCSV decodes the text, skips the NAME and TYPE lines,
/// uses the FIELD line for the column count, and converts every cell of each data row with
/// Convert.ToInt32.
/// </summary>
public class CSVKungfuWarriorStrength
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVKungfuWarriorStrength";

    // singleton
    private CSVKungfuWarriorStrength() 
    {
        InitCSV();
    }
    /// <summary>
    /// Created lazily by Instance() and kept from then on.
    /// </summary>
    private static CSVKungfuWarriorStrength ms_kInstance = null;
    static CSVKungfuWarriorStrength()
    {
    }
    public static CSVKungfuWarriorStrength Instance()
    {
        if (ms_kInstance == null) 
        {
            ms_kInstance = new CSVKungfuWarriorStrength();  
        }
        return ms_kInstance;
    }

	public class Item
	{
		public int id;					//编号
		public int iQuality;					//品质
		public int iLevel;					//等级
		public int iAdvance;					//幻化
		public int iTech;					//潜力
		public int iStone;					//武功
	};

    /// <summary>
    /// One Item per distinct id; filled only during InitCSV.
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
	/// Must hold the asset when the instance is first built; InitCSV unloads it and nulls the field
	/// once parsing ends.
	/// </summary>
	public static UnityEngine.TextAsset _asset = null;
	public static bool IsLoaded = false;
	
	private void InitCSV()
	{
		if(_asset == null)
		{
			UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVKungfuWarriorStrength");
			return;
		}
		
		// Both early returns leave m_kItems empty and skip the finally block, so _asset stays
		// loaded; since the instance is cached, no later call retries.
		if (!IsLoaded)
		{
			UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
		    return;
		}

        string encrypted = null;
        // Fallback decoding: chars other than 255 and 0 are XORed with 255; those two are kept
        // because XOR would swap them.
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
			// Column count from the FIELD row that each data row is checked against.
			int iColumn = str1.Length;
			
			str = sr.ReadLine();
			while (str != null)
			{

                str1 = CSVReader.SplitCsvLine(str);
				// A mismatched column count is only logged here. A row with fewer than six cells is
				// then skipped at its first missing column.
				if(str1.Length != iColumn)
				{
					UnityEngine.Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVKungfuWarriorStrength: {1} != {2}"
						,i_rowIndex, str1.Length, iColumn));
				}	

                Item info = new Item();
				
					// we didn't check if the CSV field exist in anywhere when loading CSVs,
					// We don't plan to support this case.
					// please DO NOT change the CSV file MANUALLY(ADD/REMOVE COLUMN), even if the CSV file is not ready yet in the current version.
				i_name = 1;
				if(0 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVKungfuWarriorStrength", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				// Every cell here is an integer; a blank or non-numeric one throws and ends the
				// load, keeping rows already added.
				info.id = System.Convert.ToInt32(str1[0]);
				 i_name = 2;
				if(1 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVKungfuWarriorStrength", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				info.iQuality = System.Convert.ToInt32(str1[1]);
				 i_name = 3;
				if(2 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVKungfuWarriorStrength", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				info.iLevel = System.Convert.ToInt32(str1[2]);
				 i_name = 4;
				if(3 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVKungfuWarriorStrength", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				info.iAdvance = System.Convert.ToInt32(str1[3]);
				 i_name = 5;
				if(4 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVKungfuWarriorStrength", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				info.iTech = System.Convert.ToInt32(str1[4]);
				 i_name = 6;
				if(5 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVKungfuWarriorStrength", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				// Reaching this point means all six cells parsed; a row longer than the FIELD
				// count is stored from its first six.
				info.iStone = System.Convert.ToInt32(str1[5]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(info.id)) 
				{
					UnityEngine.Debug.LogError(string.Format("The id {0} is duplicated in CSVKungfuWarriorStrength, line {1}", info.id, i_rowIndex)); 
					str = sr.ReadLine();
					i_rowIndex++;
					continue;
				}
			
        	    // The stored Item is the same object later returned by GetItem.
        	    m_kItems.Add(info.id, info);
					
                // Each continue path repeats these two steps, so i_rowIndex stays in step with the
                // line read.
                str = sr.ReadLine();
            	i_rowIndex++;
            }
            
            sr.Close();
            sr.Dispose();
		}
		
		catch(System.Exception e)
		{
			// Row and column in the message come from i_rowIndex and i_name at the moment of the
			// throw.
			UnityEngine.Debug.LogError("CSVKungfuWarriorStrength load failed");
			UnityEngine.Debug.LogError(e.Message);
			UnityEngine.Debug.LogError(string.Format("Error in CSVKungfuWarriorStrength row:{0} col:{1} ", i_rowIndex, i_name));
			
			sr.Close();
            sr.Dispose();
			
            return;
		}
        finally
        {
            // Also runs after the catch block returns, so a failed parse still releases the asset.
            UnityEngine.Resources.UnloadAsset(_asset);
            _asset = null;
        }
	}

    //get item by ID
	public  bool GetId(int csvid ,out int nValue)
    {   
		// Echoes the id when its row exists, otherwise 0 and false.
		var item = GetItem(csvid);
        if(item == null)
        {
			nValue = 0;
			return false;
        }
		nValue = item.id;
		return true;
    }

	public  bool GetQuality(int csvid ,out int nValue)
    {   
		// 0 is both the missing-id default and a possible stored quality; rely on the bool.
		var item = GetItem(csvid);
        if(item == null)
        {
			nValue = 0;
			return false;
        }
		nValue = item.iQuality;
		return true;
    }

	public  bool GetLevel(int csvid ,out int nValue)
    {   
		var item = GetItem(csvid);
        if(item == null)
        {
			nValue = 0;
			return false;
        }
		nValue = item.iLevel;
		return true;
    }

	public  bool GetAdvance(int csvid ,out int nValue)
    {   
		var item = GetItem(csvid);
        if(item == null)
        {
			nValue = 0;
			return false;
        }
		nValue = item.iAdvance;
		return true;
    }

	public  bool GetTech(int csvid ,out int nValue)
    {   
		var item = GetItem(csvid);
        if(item == null)
        {
			nValue = 0;
			return false;
        }
		nValue = item.iTech;
		return true;
    }

	public  bool GetStone(int csvid ,out int nValue)
    {   
		var item = GetItem(csvid);
        if(item == null)
        {
			nValue = 0;
			return false;
        }
		// Same pattern as the other getters: false with 0 when GetItem returns null.
		nValue = item.iStone;
		return true;
    }
}
