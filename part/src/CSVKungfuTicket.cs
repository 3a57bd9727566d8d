/// <summary>
/// Loads a three-column table of entrance counts from a Unity text asset into m_kItems, keyed by
/// id, and serves lookups. InitCSV runs once from the private constructor on the first Instance()
/// call, so _asset and IsLoaded must already be set. A load that returned early or failed is not
/// retried for the cached instance. Each data line is split, checked cell by cell, converted and
/// added unless its id already exists.
/// </summary>
public class CSVKungfuTicket
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVKungfuTicket";

    // singleton
    private CSVKungfuTicket() 
    {
        InitCSV();
    }
    private static CSVKungfuTicket ms_kInstance = null;
    static CSVKungfuTicket()
    {
    }
    public static CSVKungfuTicket Instance()
    {
        if (ms_kInstance == null) 
        {
            ms_kInstance = new CSVKungfuTicket();  
        }
        return ms_kInstance;
    }

	public class Item
	{
		public int id;
		public int iNormalEntrance;					//普通入口次数
		public int iVipEntrance;					//VIP入口次数加成
	};

    /// <summary>
    /// Holds one Item per distinct id; written only during InitCSV.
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

	public static UnityEngine.TextAsset _asset = null;
	/// <summary>
	/// Checked after _asset; if it is false the asset is left loaded and the table stays empty.
	/// </summary>
	public static bool IsLoaded = false;
	
	private void InitCSV()
	{
		if(_asset == null)
		{
			UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVKungfuTicket");
			return;
		}
		
		if (!IsLoaded)
		{
			UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
		    return;
		}

        string encrypted = null;
        // Fallback when TryDecrypt fails: every char except 255 and 0 is XORed with 255 to produce
        // the text that is parsed.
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
        // Starts at 4 because the NAME, TYPE and FIELD rows come first; used only in log messages.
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
			// Expected cell count for each data row, taken from the FIELD row.
			int iColumn = str1.Length;
			
			str = sr.ReadLine();
			while (str != null)
			{

                str1 = CSVReader.SplitCsvLine(str);
				// A wrong column count is only logged. A row missing trailing columns is then
				// skipped below.
				if(str1.Length != iColumn)
				{
					UnityEngine.Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVKungfuTicket: {1} != {2}"
						,i_rowIndex, str1.Length, iColumn));
				}	

                Item info = new Item();
				
					// we didn't check if the CSV field exist in anywhere when loading CSVs,
					// We don't plan to support this case.
					// please DO NOT change the CSV file MANUALLY(ADD/REMOVE COLUMN), even if the CSV file is not ready yet in the current version.
				i_name = 1;
				// Each guard drops a row with too few cells before a read past its end: a two-cell
				// row sets id and iNormalEntrance, then is skipped at the third guard and never
				// added.
				if(0 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVKungfuTicket", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				// A cell that is not a whole number in int range makes Convert.ToInt32 throw,
				// ending the load in the catch block.
				info.id = System.Convert.ToInt32(str1[0]);
				 i_name = 2;
				if(1 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVKungfuTicket", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				info.iNormalEntrance = System.Convert.ToInt32(str1[1]);
				 i_name = 3;
				if(2 >= str1.Length)
				{
					 UnityEngine.Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVKungfuTicket", i_rowIndex));
					 str = sr.ReadLine();
					 i_rowIndex++;
					 continue;
				}
				info.iVipEntrance = System.Convert.ToInt32(str1[2]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(info.id)) 
				{
					UnityEngine.Debug.LogError(string.Format("The id {0} is duplicated in CSVKungfuTicket, line {1}", info.id, i_rowIndex)); 
					str = sr.ReadLine();
					i_rowIndex++;
					continue;
				}
			
        	    m_kItems.Add(info.id, info);
					
                // Advancing here and in each continue path keeps i_rowIndex equal to the line
                // being read.
                str = sr.ReadLine();
            	i_rowIndex++;
            }
            
            sr.Close();
            sr.Dispose();
		}
		
		catch(System.Exception e)
		{
			// Entries already added stay in m_kItems; i_name gives the 1-based column that was
			// being read.
			UnityEngine.Debug.LogError("CSVKungfuTicket load failed");
			UnityEngine.Debug.LogError(e.Message);
			UnityEngine.Debug.LogError(string.Format("Error in CSVKungfuTicket row:{0} col:{1} ", i_rowIndex, i_name));
			
			sr.Close();
            sr.Dispose();
			
            return;
		}
        finally
        {
            // The asset is released once parsing has begun, even after a failure, and _asset is
            // cleared so it is not used again.
            UnityEngine.Resources.UnloadAsset(_asset);
            _asset = null;
        }
	}

    //get item by ID
	public  bool GetId(int csvid ,out int nValue)
    {   
		// Returns the same id when it exists, otherwise 0 and false.
		var item = GetItem(csvid);
        if(item == null)
        {
			nValue = 0;
			return false;
        }
		nValue = item.id;
		return true;
    }

	public  bool GetNormalEntrance(int csvid ,out int nValue)
    {   
		var item = GetItem(csvid);
        if(item == null)
        {
			nValue = 0;
			return false;
        }
		nValue = item.iNormalEntrance;
		return true;
    }

	public  bool GetVipEntrance(int csvid ,out int nValue)
    {   
		// A missing id and a stored count of 0 both give 0; the bool return separates them.
		var item = GetItem(csvid);
        if(item == null)
        {
			nValue = 0;
			return false;
        }
		nValue = item.iVipEntrance;
		return true;
    }
}
