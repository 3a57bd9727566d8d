/*
 * Loads a text asset into a table of Item rows keyed by id on the first Instance() call, then
 * serves lookups from that table. Other code must set _asset and IsLoaded before that call.
 * InitCSV parses once, fills m_kItems and releases the asset. The third column holds up to six
 * "|"-separated integers stored in costOthers, which no accessor returns, so callers read it
 * through GetItem.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class CSVCardJuexingConf
{
    public const string UAB_NAME = @"CSV";
    public const string ASSET_NAME = @"CSVCardJuexingConf";
	/// <summary>
	/// One data row, stored only if all four columns are present and the id is new.
	/// </summary>
	public class Item
	{
		public int id;
		public int needStoneLight;
		/// <summary>
		/// Each row gets its own six-slot array, so unfilled slots stay 0.
		/// </summary>
		public int[] costOthers = new int[6];
		public string strBaseSkillID;
	}

	private static CSVCardJuexingConf ms_kInstance;
	public static TextAsset _asset = null;

    public static bool IsLoaded = false;
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	#region Create
	private CSVCardJuexingConf()
	{
		InitCSV();
	}
	/// <summary>
	/// Only the first call parses; later calls return the cached instance.
	/// </summary>
	public static CSVCardJuexingConf Instance()
	{
		if (ms_kInstance == null)
		{
		    ms_kInstance = new CSVCardJuexingConf();
		}
		return ms_kInstance;
	}
	#endregion
	
	/// <summary>
	/// Returns the stored Item, or null when the id is absent. The Item's costOthers array is the
	/// one held in the table.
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
	/// The last index filled in costOthers. With an array length of 6, entries past the sixth are
	/// ignored.
	/// </summary>
	public static readonly int Max_costOthersIndex = 5;		
	void InitCSV()
	{
	    if (null == _asset)
	    {
	        Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCardJuexingConf");
	        return;
	    }
        if (!IsLoaded)
	    {
	        Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
	        return;
	    }
		string text;
		// When TryDecrypt returns false, the asset's text is used after every char except 0xFF and
		// 0 is XOR-ed with 0xFF.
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
		byte[] byteArray = Encoding.UTF8.GetBytes(text);
		MemoryStream stream = new MemoryStream(byteArray);
		StreamReader reader = null;
		// Starts at 4 because two lines are skipped and a third sets the column count before the
		// loop.
		int nLine = 4;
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
			while(textLine != null)
			{
				lines = CSVReader.SplitCsvLine(textLine);
				if(lines.Length != nColNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCardJuexingConf: {1} != {2}",nLine,lines.Length,nColNum));
				}
				Item item = new Item();
                //id
                nColumn = 1;
                if(0 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCardJuexingConf",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.id = Convert.ToInt32(lines[0]);
				//m_needStoneLight
                nColumn = 2;
                if(1 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCardJuexingConf",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.needStoneLight = Convert.ToInt32(lines[1]);
				//m_costOthers
                nColumn = 3;
                if(2 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCardJuexingConf",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
				// An empty cell becomes no entries, because splitting an empty string would give
				// one empty entry that Convert.ToInt32 rejects. Example: "4|9" yields costOthers
				// {4, 9, 0, 0, 0, 0}, and "1|2|3|4|5|6|7" keeps only the first six values.
				var tempm_costOthers = lines[2].Trim().Length == 0 ? new string[0] : lines[2].Trim().Split('|');
				for(int i = 0; i <= Max_costOthersIndex && i < tempm_costOthers.Length; ++i)
				{
                    // An empty entry inside a non-empty cell makes Convert.ToInt32
                    // throw; the catch then reports column 3.
                    item.costOthers[i] = Convert.ToInt32(tempm_costOthers[i]);
				}
				//m_strBaseSkillID
                nColumn = 4;
                if(3 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCardJuexingConf",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }

                item.strBaseSkillID = lines[3].Trim();
				if(m_kItems.ContainsKey(item.id))
				{
				   	Debug.LogError(string.Format("The id {0} is duplicated in CSVCardJuexingConf, line {1}",item.id,nLine));
				   	textLine = reader.ReadLine();
				   	nLine++;
				   	continue;
				}
				
				// A duplicate id was logged and skipped above; the first row is kept.
				m_kItems.Add(item.id, item);
				textLine = reader.ReadLine();
				nLine++;
			}
			
			reader.Close();
			reader.Dispose();
		}
		catch (Exception e)
		{
			// Any exception ends the load; rows added before it stay in m_kItems.
			Debug.LogError("CSVCardJuexingConf load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVCardJuexingConf row:{0} col:{1} ",nLine,nColumn));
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
	public bool GetNeedStoneLight(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.needStoneLight;
		return true;
	}
	/// <summary>
	/// On a miss, the out value is string.Empty, as a stored empty cell would be, so rely on the
	/// return value.
	/// </summary>
	public bool GetBaseSkillID(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strBaseSkillID;
		return true;
	}
	#endregion
}
