/*
 * Builds a table of text rows keyed by integer id, each with an integer type, an integer parameter
 * and a string, from a preloaded text asset. The static _asset and IsLoaded must be set before the
 * first Instance() call, which constructs the singleton and parses the asset once into m_kItems.
 * Decoding tries AES and falls back to a per-character XOR. After three header lines, each line is
 * split into cells and checked column by column; short rows and repeated ids are skipped. The
 * asset is unloaded after parsing is attempted, and reads go through GetItem and its Get...
 * wrappers.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVCompetitorTextInfo
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVCompetitorTextInfo";
    public class Item
    {
        public int id;
		public int nType;
		public int nParam;
		public string strText;
    }

    /// <summary>
    /// Stays set after the first Instance() call even when nothing was loaded, so later calls do
    /// not reparse.
    /// </summary>
    static CSVCompetitorTextInfo ms_kInstance;
    /// <summary>
    /// Keyed by the first column; public, so it can be enumerated directly.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
    /// <summary>
    /// Assigned before the first Instance() call; InitCSV's finally block sets it back to null.
    /// </summary>
    public static TextAsset _asset = null;
    /// <summary>
    /// Must be true when the singleton is built, otherwise the table stays empty.
    /// </summary>
    public static bool IsLoaded = false;
    private CSVCompetitorTextInfo() { InitCSV(); }
    
    public static CSVCompetitorTextInfo Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVCompetitorTextInfo();
        }
        return ms_kInstance;
    }

	/// <summary>
	/// Null signals that no row with this id was kept; the Get... methods turn that into a false
	/// return.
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
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain " + "CSVCompetitorTextInfo");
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
            // Used only when AES decryption fails: each character is XORed with 255, e.g. 0x20
            // becomes 0xDF.
            for (int i = 0; i < textArray.Length; ++i)
            {
                // 0 and 255 would swap under the XOR; this check keeps them fixed.
                if (textArray[i] == 255 || textArray[i] == 0)
                {
                    continue;
                }
                textArray[i] = (char)(textArray[i] ^ 255);
            }
            content = new string(textArray);
        }
        
        // The text becomes UTF-8 bytes again so a StreamReader can return it one line at a time.
        byte[] dataAsBytes = System.Text.Encoding.UTF8.GetBytes(content);
        MemoryStream memS = new MemoryStream(dataAsBytes);
        StreamReader file = null;
        //文件第三行列定义不算
        int nRowIndex = 3 + 1;
        // The 1-based column being parsed; the catch block reports it.
        int nColumnIndex = 0;
        try
        {
            file = new StreamReader(memS, Encoding.UTF8);
            // Two header lines are skipped; the third only fixes the expected cell count.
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
                // Only logged; the row is still parsed, and cells past the fourth are ignored.
                if (datas.Length != nColumnCount)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in " + "line {0} of CSVCompetitorTextInfo: {1} != {2}", nRowIndex, datas.Length, nColumnCount));
                }
                Item kItem = new Item();

                // A row lacking a needed column is logged and skipped with nothing stored.
                nColumnIndex = 1;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " + nColumnIndex + " in Line {0} " + "CSVCompetitorTextInfo", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                // The id, type and parameter cells are parsed with Convert.ToInt32. Empty or
                // non-numeric text in any of them throws and ends the load, and earlier rows stay.
                kItem.id = Convert.ToInt32(datas[nColumnIndex - 1]);

                nColumnIndex = 2;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " + nColumnIndex + " in Line {0} " + "CSVCompetitorTextInfo", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                kItem.nType = Convert.ToInt32(datas[nColumnIndex - 1]);

                nColumnIndex = 3;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " + nColumnIndex + " in Line {0} " + "CSVCompetitorTextInfo", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                kItem.nParam = Convert.ToInt32(datas[nColumnIndex - 1]);

                nColumnIndex = 4;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " +  nColumnIndex +  " in Line {0} CSVCompetitorTextInfo", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                // The text cell is stored trimmed; an empty cell becomes an empty string rather
                // than an error.
                kItem.strText = datas[nColumnIndex - 1].Trim();

                // Logged, then the duplicated row is skipped and the first one is kept.
                if (m_kItems.ContainsKey(kItem.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in " + "CSVCompetitorTextInfo, line {1}", kItem.id, nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                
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
            // Row is the file line, with data starting at 4; col is 1-based and names which of the
            // three integer cells failed.
            Debug.LogError("CSVCompetitorTextInfo load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVCompetitorTextInfo row:{0} col:{1} ", nRowIndex, nColumnIndex));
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
    /// Returns csvid itself on a hit, since rows are keyed by id; false and 0 on a miss.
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
	/// An overload next to object.GetType(), told apart by its parameters; calling GetType() with
	/// no arguments still returns the runtime type. It returns false and 0 for an unknown id.
	/// </summary>
	public bool GetType(int csvid, out int nValue)
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = item.nType;
			return true;
		}
	}

	/// <summary>
	/// False and 0 for an unknown id; a stored parameter of 0 is told apart only by the return
	/// value.
	/// </summary>
	public bool GetParam(int csvid, out int nValue)
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = item.nParam;
			return true;
		}
	}

	/// <summary>
	/// A miss gives string.Empty, the same as a blank trimmed cell, so rely on the return value.
	/// </summary>
	public bool GetText(int csvid, out string strValue)
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = item.strText;
			return true;
		}
	}
}
