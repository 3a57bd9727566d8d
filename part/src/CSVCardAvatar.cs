/*
 * Loads a four-column text asset into a table of Item rows keyed by id on the first Instance()
 * call. Each row holds an integer id and three trimmed strings. Other code must set _asset and
 * IsLoaded before that call. InitCSV parses once, fills m_kItems and releases the asset. GetItem
 * does the lookup, and the Get accessors wrap it, returning false and string.Empty for an unknown
 * id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class CSVCardAvatar
{
    public const string UAB_NAME = @"CSV";
    public const string ASSET_NAME = @"CSVCardAvatar";
	/// <summary>
	/// One data row, stored only if all four columns are present and the id is new.
	/// </summary>
	public class Item
	{
		public int id;
		public string avatarId;
		public string bgId;
		public string strName;
	}

	private static CSVCardAvatar ms_kInstance;
	/// <summary>
	/// Unloaded and cleared when InitCSV ends, whether it succeeded or hit an exception.
	/// </summary>
	public static TextAsset _asset = null;

    public static bool IsLoaded = false;
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
	#region Create
	private CSVCardAvatar()
	{
		InitCSV();
	}
	/// <summary>
	/// Only the first call parses; afterwards the cached instance is returned even if its table is
	/// empty.
	/// </summary>
	public static CSVCardAvatar Instance()
	{
		if (ms_kInstance == null)
		{
		    ms_kInstance = new CSVCardAvatar();
		}
		return ms_kInstance;
	}
	#endregion
	
	/// <summary>
	/// Returns the stored Item itself, or null; changes to it show up in later lookups.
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
	void InitCSV()
	{
	    if (null == _asset)
	    {
	        Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCardAvatar");
	        return;
	    }
        if (!IsLoaded)
	    {
	        Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
	        return;
	    }
		string text;
		// When TryDecrypt returns false, every char of the asset's text other than 0xFF and 0 is
		// XOR-ed with 0xFF instead.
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
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCardAvatar: {1} != {2}",nLine,lines.Length,nColNum));
				}
				Item item = new Item();
                //id
                nColumn = 1;
                if(0 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCardAvatar",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }
                // An id cell that is not an int throws. The catch logs the row and column and
                // stops the load, keeping earlier rows.
                item.id = Convert.ToInt32(lines[0]);
				//m_strAvatarID
                nColumn = 2;
                if(1 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCardAvatar",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }

                item.avatarId = lines[1].Trim();
				//m_strBgID
                nColumn = 3;
                if(2 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCardAvatar",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }

                item.bgId = lines[2].Trim();
				//m_strName
                nColumn = 4;
                // Example: a three-cell row sets id, avatarId and bgId, then is dropped here with
                // a "less than 4" message.
                if(3 >= lines.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCardAvatar",nLine));
                    textLine = reader.ReadLine();
                    nLine++;
                    continue;
                }

                item.strName = lines[3].Trim();
				// A repeated id is logged and skipped, so the first row with that id wins.
				if(m_kItems.ContainsKey(item.id))
				{
				   	Debug.LogError(string.Format("The id {0} is duplicated in CSVCardAvatar, line {1}",item.id,nLine));
				   	textLine = reader.ReadLine();
				   	nLine++;
				   	continue;
				}
				
				m_kItems.Add(item.id, item);
				textLine = reader.ReadLine();
				nLine++;
			}
			
			reader.Close();
			reader.Dispose();
		}
		catch (Exception e)
		{
			Debug.LogError("CSVCardAvatar load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVCardAvatar row:{0} col:{1} ",nLine,nColumn));
			reader.Close();
			reader.Dispose();
		}
		finally
		{
            // Runs on both the normal and the exception path, leaving _asset null.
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
	/// <summary>
	/// On a miss, the out value is string.Empty, the same as a stored empty cell, so use the return
	/// value to tell the two apart.
	/// </summary>
	public bool GetAvatarId(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.avatarId;
		return true;
	}
	public bool GetBgId(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.bgId;
		return true;
	}
	public bool GetName(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strName;
		return true;
	}
	#endregion
}
