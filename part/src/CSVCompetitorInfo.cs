/*
 * Builds a table of rows keyed by integer id, each holding four time strings, from a preloaded
 * text asset, and answers lookups by id. The static _asset and IsLoaded must be set before the
 * first Instance() call, which constructs the singleton and parses once into m_kItems. Decoding
 * tries AES and otherwise XORs each character's low byte with 255. After three header lines, each
 * line gives one Item. The four time cells are stored only trimmed, not parsed or checked, so
 * their format is whatever the data holds. The asset is unloaded once parsing is attempted.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVCompetitorInfo
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVCompetitorInfo";
    public class Item
    {
        public int id;
		/// <summary>
		/// All four time fields keep the raw trimmed cell text; converting them to times is left to
		/// callers.
		/// </summary>
		public string strPrimaryTime;
		public string strAdvancedTime;
		public string strStartTime;
		public string strEndTime;
    }

    /// <summary>
    /// Created on first use and kept even if InitCSV returned early, so a skipped load is never
    /// retried.
    /// </summary>
    static CSVCompetitorInfo ms_kInstance;
    /// <summary>
    /// Keyed by the first column; public, so callers may enumerate it directly.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
    /// <summary>
    /// Has to be assigned before Instance() is first called; InitCSV nulls it in its finally block.
    /// </summary>
    public static TextAsset _asset = null;
    /// <summary>
    /// Also required true before the first Instance() call, or the table stays empty.
    /// </summary>
    public static bool IsLoaded = false;
    private CSVCompetitorInfo() { InitCSV(); }
    
    public static CSVCompetitorInfo Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVCompetitorInfo();
        }
        return ms_kInstance;
    }

	/// <summary>
	/// Null means the id has no row, either because it is absent or because its row was skipped.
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
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain " + "CSVCompetitorInfo");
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
            // The fallback runs only when TryDecrypt fails. Each character's low eight bits are
            // flipped, e.g. 0x31 becomes 0xCE.
            for (int i = 0; i < textArray.Length; ++i)
            {
                // Leaves 0 and 255 unchanged, the pair that XOR with 255 would swap.
                if (textArray[i] == 255 || textArray[i] == 0)
                {
                    continue;
                }
                textArray[i] = (char)(textArray[i] ^ 255);
            }
            content = new string(textArray);
        }
        
        // Round-trips the text through UTF-8 bytes so a StreamReader can split it into lines.
        byte[] dataAsBytes = System.Text.Encoding.UTF8.GetBytes(content);
        MemoryStream memS = new MemoryStream(dataAsBytes);
        StreamReader file = null;
        //文件第三行列定义不算
        int nRowIndex = 3 + 1;
        // The 1-based column currently being parsed, reported by the catch block if a cell throws.
        int nColumnIndex = 0;
        try
        {
            file = new StreamReader(memS, Encoding.UTF8);
            // Two header lines are dropped; the third only sets the expected column count.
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
                // A mismatch is logged but the row is still used; cells beyond the fifth are
                // ignored.
                if (datas.Length != nColumnCount)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in " + "line {0} of CSVCompetitorInfo: {1} != {2}", nRowIndex, datas.Length, nColumnCount));
                }
                Item kItem = new Item();

                // A row shorter than a needed column is logged and skipped, so none of its cells
                // are stored.
                nColumnIndex = 1;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " + nColumnIndex + " in Line {0} " + "CSVCompetitorInfo", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                // The id is the only numeric column here: an empty or non-numeric cell throws and
                // stops the load, while earlier rows remain.
                kItem.id = Convert.ToInt32(datas[nColumnIndex - 1]);

                nColumnIndex = 2;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " + nColumnIndex + " in Line {0} " + "CSVCompetitorInfo", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                // Trim strips surrounding whitespace; an empty cell is stored as an empty string
                // without error.
                kItem.strPrimaryTime = datas[nColumnIndex - 1].Trim();

                nColumnIndex = 3;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " + nColumnIndex + " in Line {0} " + "CSVCompetitorInfo", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                kItem.strAdvancedTime = datas[nColumnIndex - 1].Trim();

                nColumnIndex = 4;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " +  nColumnIndex +  " in Line {0} CSVCompetitorInfo", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                kItem.strStartTime = datas[nColumnIndex - 1].Trim();

                nColumnIndex = 5;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " +  nColumnIndex +  " in Line {0} CSVCompetitorInfo", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                kItem.strEndTime = datas[nColumnIndex - 1].Trim();

                // Logged, then the row is skipped; the first row with this id is kept.
                if (m_kItems.ContainsKey(kItem.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in " + "CSVCompetitorInfo, line {1}", kItem.id, nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                
                // Reached only for a new id whose five cells were all present.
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
            // Row counts file lines, starting at 4 for the first data line; col is 1-based. In
            // this table only an id cell can make parsing throw.
            Debug.LogError("CSVCompetitorInfo load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVCompetitorInfo row:{0} col:{1} ", nRowIndex, nColumnIndex));
            file.Close();
            file.Dispose();
        }
        finally
        {
            // Runs after any parse attempt, releasing the asset; after this only m_kItems holds
            // the data.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }

    /// <summary>
    /// Returns csvid itself when the row exists, since rows are keyed by id; false and 0 otherwise.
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
	/// A miss returns string.Empty, which matches a blank cell; check the return value to tell them
	/// apart.
	/// </summary>
	public bool GetPrimaryTime(int csvid, out string strValue)
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = item.strPrimaryTime;
			return true;
		}
	}

	/// <summary>
	/// Returns the trimmed advanced-time cell, or string.Empty and false for an unknown id.
	/// </summary>
	public bool GetAdvancedTime(int csvid, out string strValue)
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = item.strAdvancedTime;
			return true;
		}
	}

	/// <summary>
	/// Returns the trimmed start-time cell, or string.Empty and false for an unknown id.
	/// </summary>
	public bool GetStartTime(int csvid, out string strValue)
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = item.strStartTime;
			return true;
		}
	}

	/// <summary>
	/// Returns the trimmed end-time cell, or string.Empty and false for an unknown id.
	/// </summary>
	public bool GetEndTime(int csvid, out string strValue)
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = item.strEndTime;
			return true;
		}
	}
}
