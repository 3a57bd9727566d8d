/*
 * Builds a table of resource-source rows keyed by integer id from a preloaded text asset. Each row
 * holds a type, description, a system number, up to three integer UI entries and three UI strings.
 * The static _asset and IsLoaded must be set before the first Instance() call, which constructs
 * the singleton and parses the asset exactly once into m_kItems. Decoding tries AES, then falls
 * back to an XOR on each character. The lines after the three header lines are read column by
 * column with bounds checks, skipping short rows and duplicate ids. Once parsing is attempted the
 * asset is unloaded, and lookups go through GetItem and the Get... wrappers.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVCommonResSource
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVCommonResSource";
    public class Item
    {
        public int id;
		public int nResType;
		public string strResDesc;
		public int nGainSys;
		/// <summary>
		/// Always three slots because Max_nGainUIIndex is 2. Slots not filled by the cell stay 0.
		/// No Get... wrapper exposes this array; read it through GetItem(id).nGainUI.
		/// </summary>
		public int[] nGainUI = new int[Max_nGainUIIndex + 1];
		public string strGainUITitle;
		public string strGainUIDesc;
		public string strGainUIIcon;
    }

    static CSVCommonResSource ms_kInstance;
    /// <summary>
    /// Keyed by the first column; public, so it can also be enumerated directly.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
    /// <summary>
    /// Assigned by the loader before the first Instance() call, and nulled by InitCSV's finally
    /// block.
    /// </summary>
    public static TextAsset _asset = null;
    /// <summary>
    /// Must be true before the singleton is built, or InitCSV returns with an empty table.
    /// </summary>
    public static bool IsLoaded = false;
    private CSVCommonResSource() { InitCSV(); }
    /// <summary>
    /// The highest slot index of nGainUI. Both the array size and the parsing loop derive from it,
    /// so raising it widens the array and lets more '|' entries through.
    /// </summary>
    public static readonly int Max_nGainUIIndex = 2;
    /// <summary>
    /// The first call constructs and parses; every later call returns the same object, even one
    /// left empty by an early return.
    /// </summary>
    public static CSVCommonResSource Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVCommonResSource();
        }
        return ms_kInstance;
    }

	/// <summary>
	/// Null means no row with this id was stored; this includes rows skipped as too short or as a
	/// repeated id.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item v;
		if (m_kItems.TryGetValue (nIndex, out v))
			return v;
		else
			return null;
	}
    
    private void InitCSV()
    {
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain " + "CSVCommonResSource");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        
        string content = null;

        // Try normal decrypt first
        if(!AESEncryptor.TryDecrypt(_asset.bytes, out content))
        {
            // Then we try the old single-byte decrypt method.
            char[] textArray = _asset.text.ToCharArray();
            // Used only when AES decryption fails. Each character's low byte is inverted, e.g.
            // 0x7A becomes 0x85.
            for (int i = 0; i < textArray.Length; ++i)
            {
                // 0 and 255 are XOR-255 images of each other; this check keeps both as they are.
                if (textArray[i] == 255 || textArray[i] == 0)
                {
                    continue;
                }
                textArray[i] = (char)(textArray[i] ^ 255);
            }
            content = new string(textArray);
        }
        
        // The string is re-encoded to UTF-8 bytes so a StreamReader can hand it out line by line.
        byte[] dataAsBytes = System.Text.Encoding.UTF8.GetBytes(content);
        MemoryStream memS = new MemoryStream(dataAsBytes);
        StreamReader file = null;
        //文件第三行列定义不算
        int nRowIndex = 3 + 1;
        // 1-based index of the column being parsed; it sits outside the try so the catch can
        // report it.
        int nColumnIndex = 0;
        try
        {
            file = new StreamReader(memS, Encoding.UTF8);
            // Lines one and two are discarded. The third is split only to fix the column count
            // that later rows are checked against.
            file.ReadLine();
            file.ReadLine();
            string line = file.ReadLine();//列定义行
            string[] datas = CSVReader.SplitCsvLine(line);
            int nColumnCount = datas.Length;
            //真实数据行
            line = file.ReadLine();
            while (line != null)
            {
                //字段分割
                datas = CSVReader.SplitCsvLine(line);
                // Only logged: a row with more cells than the header is still parsed, and the
                // extras are ignored.
                if (datas.Length != nColumnCount)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in " + "line {0} of CSVCommonResSource: {1} != {2}", nRowIndex, datas.Length, nColumnCount));
                }
                Item kItem = new Item();

                // A row missing any of the eight columns is logged and dropped whole; nothing from
                // it enters the table.
                nColumnIndex = 1;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " + nColumnIndex + " in Line {0} " + "CSVCommonResSource", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                // Convert.ToInt32 throws on empty or non-numeric text. That ends the whole load in
                // the catch, and rows already added stay.
                kItem.id = Convert.ToInt32(datas[nColumnIndex - 1]);

                nColumnIndex = 2;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " + nColumnIndex + " in Line {0} " + "CSVCommonResSource", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                kItem.nResType = Convert.ToInt32(datas[nColumnIndex - 1]);

                nColumnIndex = 3;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " + nColumnIndex + " in Line {0} " + "CSVCommonResSource", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                // Trim drops whitespace around the text, so a cell of only spaces is stored as an
                // empty string.
                kItem.strResDesc = datas[nColumnIndex - 1].Trim();

                nColumnIndex = 4;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " +  nColumnIndex +  " in Line {0} CSVCommonResSource", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                // Parsed like the id, so an empty cell here also aborts the load.
                kItem.nGainSys = Convert.ToInt32(datas[nColumnIndex - 1]);

                nColumnIndex = 5;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " +  nColumnIndex +  " in Line {0} CSVCommonResSource", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                // Example: "3|7" fills nGainUI as {3, 7, 0}; extra entries past the third are
                // ignored and unfilled slots stay 0. An empty cell gives no entries.
                string[] nGainUIStr = datas[nColumnIndex - 1].Trim().Length == 0 ? new string[0] : datas[nColumnIndex - 1].Trim().Split('|');
                // Each piece goes through Convert.ToInt32, so an empty piece such as the middle
                // one in "3||7" throws and ends the load.
                for (int i = 0; i <= Max_nGainUIIndex && i < nGainUIStr.Length; ++i) 
                {
                    kItem.nGainUI[i] = Convert.ToInt32(nGainUIStr[i]);
                }

                nColumnIndex = 6;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " +  nColumnIndex +  " in Line {0} CSVCommonResSource", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                // The title, description and icon cells are stored as trimmed strings with no
                // further checks.
                kItem.strGainUITitle = datas[nColumnIndex - 1].Trim();

                nColumnIndex = 7;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " +  nColumnIndex +  " in Line {0} CSVCommonResSource", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                kItem.strGainUIDesc = datas[nColumnIndex - 1].Trim();

                nColumnIndex = 8;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " +  nColumnIndex +  " in Line {0} CSVCommonResSource", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                kItem.strGainUIIcon = datas[nColumnIndex - 1].Trim();

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(kItem.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in " + "CSVCommonResSource, line {1}", kItem.id, nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }

                // The duplicate check runs only after all eight cells parse. A repeated id with a
                // bad cell therefore still aborts the load instead of being skipped.
                m_kItems.Add(kItem.id, kItem);

                //下一行
                line = file.ReadLine();
                ++nRowIndex;
            }
            file.Close();
            file.Dispose();
        }
        catch (Exception e)
        {
            Debug.LogError("CSVCommonResSource load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVCommonResSource row:{0} col:{1} ", nRowIndex, nColumnIndex));
            file.Close();
            file.Dispose();
        }
        finally
        {
            // Runs after success or failure, so the asset is released once parsing is attempted.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }

    /// <summary>
    /// On success the value equals csvid, because rows are stored under their own id; false and 0
    /// on a miss.
    /// </summary>
    public bool GetId(int csvid, out int nValue)
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = item.id;
			return true;
		}
	}

	/// <summary>
	/// False with 0 for an unknown id; a stored type of 0 is distinguished only by the return
	/// value.
	/// </summary>
	public bool GetResType(int csvid, out int nValue)
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = item.nResType;
			return true;
		}
	}

	/// <summary>
	/// A miss yields string.Empty, the same as a blank trimmed cell, so rely on the return value.
	/// </summary>
	public bool GetResDesc(int csvid, out string strValue)
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = item.strResDesc;
			return true;
		}
	}

	/// <summary>
	/// Same pattern: false and 0 when no row has this id.
	/// </summary>
	public bool GetGainSys(int csvid, out int nValue)
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = item.nGainSys;
			return true;
		}
	}

	/// <summary>
	/// Returns the trimmed title cell; string.Empty and false when the id was not loaded.
	/// </summary>
	public bool GetGainUITitle(int csvid, out string strValue)
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = item.strGainUITitle;
			return true;
		}
	}

	/// <summary>
	/// Returns the trimmed description cell, or string.Empty and false for an unknown id.
	/// </summary>
	public bool GetGainUIDesc(int csvid, out string strValue)
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = item.strGainUIDesc;
			return true;
		}
	}

	/// <summary>
	/// Returns the trimmed icon cell, or string.Empty and false for an unknown id.
	/// </summary>
	public bool GetGainUIIcon(int csvid, out string strValue)
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = item.strGainUIIcon;
			return true;
		}
	}
}
