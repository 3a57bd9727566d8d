/// <summary>
/// Reads a four-column table from a Unity text asset into m_kItems, keyed by pack id, and returns
/// fields by id. The first Instance() call constructs the object and runs InitCSV, which needs
/// _asset and IsLoaded set beforehand. After that, the cached instance never reloads. Lines are
/// decoded, split, checked for enough cells, converted and stored unless the id repeats; any
/// conversion error stops the load.
/// </summary>
public class CSVKungfuWarriorCard
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVKungfuWarriorCard";

    // singleton
    private CSVKungfuWarriorCard() 
    {
        InitCSV();
    }
    /// <summary>
    /// Set on the first Instance() call; stays null until then.
    /// </summary>
    private static CSVKungfuWarriorCard ms_kInstance = null;
    static CSVKungfuWarriorCard()
    {
    }
    public static CSVKungfuWarriorCard Instance()
    {
        if (ms_kInstance == null) 
        {
            ms_kInstance = new CSVKungfuWarriorCard();  
        }
        return ms_kInstance;
    }

	public class Item
	{
		public int id;					//卡包id
		public int iProb;
		public string strCards;
		public int iPool;					//武将卡池
	};

    public System.Collections.Generic.Dictionary<int, Item> m_kItems = new System.Collections.Generic.Dictionary<int, Item>();

    /// <summary>
    /// Null means the id is absent or the table was never filled.
    /// </summary>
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
	/// Consumed by InitCSV; unloaded and set to null once the try block finishes.
	/// </summary>
	public static UnityEngine.TextAsset _asset = null;
	public static bool IsLoaded = false;
	
	private void InitCSV()
	{
		if(_asset == null)
		{
			UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVKungfuWarriorCard");
			return;
		}
		
		if (!IsLoaded)
		{
			UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
		    return;
		}

        string encrypted = null;
        // When TryDecrypt fails the text itself is transformed: each char is XORed with 255 unless
        // it is 255 or 0, which stay as they are.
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
			// Every data row is compared against this count from the FIELD row.
			int iColumn = str1.Length;
			
			str = sr.ReadLine();
			while (str != null)
			{

                str1 = CSVReader.SplitCsvLine(str);
				// Only logged: a longer row is still parsed from its first four cells.
				if(str1.Length != iColumn)
				{
					UnityEngine.Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVKungfuWarriorCard: {1} != {2}"
						,i_rowIndex, str1.Length, iColumn));
				}	

                Item info = new Item();
				
					// we didn't check if the CSV field exist in anywhere when loading CSVs,
					// We don't plan to support this case.
					// please DO NOT change the CSV file MANUALLY(ADD/REMOVE COLUMN), even if the CSV file is not ready yet in the current version.
				i_name = 1;
				// These checks log and skip a short row. The catch block reports i_name as the
				// column.
				if(0 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVKungfuWarriorCard", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				// Convert.ToInt32 throws for a blank or non-integer cell; the catch block then
				// ends the whole load.
				info.id = System.Convert.ToInt32(str1[0]);
				 i_name = 2;
				if(1 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVKungfuWarriorCard", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				info.iProb = System.Convert.ToInt32(str1[1]);
				 i_name = 3;
				if(2 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVKungfuWarriorCard", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				// Stored as the trimmed cell text, with no further splitting here.
				info.strCards = str1[2].Trim();
				 i_name = 4;
				if(3 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVKungfuWarriorCard", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				info.iPool = System.Convert.ToInt32(str1[3]);
				// A repeated pack id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(info.id)) 
				{
					UnityEngine.Debug.LogError(string.Format("The id {0} is duplicated in CSVKungfuWarriorCard, line {1}", info.id, i_rowIndex)); 
					str = sr.ReadLine();
					i_rowIndex++;
					continue;
				}
			
        	    // Added only after all four cells parsed and the id was not yet present.
        	    m_kItems.Add(info.id, info);
					
                str = sr.ReadLine();
            	i_rowIndex++;
            }
            
            sr.Close();
            sr.Dispose();
		}
		
		catch(System.Exception e)
		{
			// A failure keeps rows already in m_kItems; the rows after it are not read.
			UnityEngine.Debug.LogError("CSVKungfuWarriorCard load failed");
			UnityEngine.Debug.LogError(e.Message);
			UnityEngine.Debug.LogError(string.Format("Error in CSVKungfuWarriorCard row:{0} col:{1} ", i_rowIndex, i_name));
			
			sr.Close();
            sr.Dispose();
			
            return;
		}
        finally
        {
            // Runs even after the catch block's return, but not for the early returns before the
            // try.
            UnityEngine.Resources.UnloadAsset(_asset);
            _asset = null;
        }
	}

    //get item by ID
	public  bool GetId(int csvid ,out int nValue)
    {   
		// Gives back the requested id when it is stored, else 0 and false.
		var item = GetItem(csvid);
        if(item == null)
        {
			nValue = 0;
			return false;
        }
		nValue = item.id;
		return true;
    }

	public  bool GetProb(int csvid ,out int nValue)
    {   
		var item = GetItem(csvid);
        if(item == null)
        {
			nValue = 0;
			return false;
        }
		nValue = item.iProb;
		return true;
    }

	public  bool GetCards(int csvid ,out string strValue)
    {   
		// string.Empty comes back for a missing id and also for a blank cell; the bool shows
		// which.
		var item = GetItem(csvid);
        if(item == null)
        {
			strValue = string.Empty;
			return false;
        }
		strValue = item.strCards;
		return true;
    }

	public  bool GetPool(int csvid ,out int nValue)
    {   
		// 0 can be a stored pool value as well as the missing-id default.
		var item = GetItem(csvid);
        if(item == null)
        {
			nValue = 0;
			return false;
        }
		nValue = item.iPool;
		return true;
    }
}
