/*
 * Builds a table of floating-point bonuses keyed by integer id from a preloaded text asset and
 * serves them through id lookups. The static _asset and IsLoaded must be set before the first
 * Instance() call; that call constructs the singleton, whose constructor parses the asset once
 * into m_kItems. Decoding tries AES first and otherwise XORs each character's low byte. The first
 * three lines are treated as headers, and every later line becomes one Item of an int id and a
 * float bonus. The asset is unloaded and _asset nulled after parsing is attempted, so the table
 * cannot be rebuilt from it.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVCommanderSuicongBonus
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVCommanderSuicongBonus";
    public class Item
    {
        public int id;
		public float fBonus;
    }

    /// <summary>
    /// Assigned once; even when InitCSV bailed out early the instance stays, holding an empty
    /// table.
    /// </summary>
    static CSVCommanderSuicongBonus ms_kInstance;
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
    /// <summary>
    /// Set externally before the first Instance() call; cleared in InitCSV's finally block.
    /// </summary>
    public static TextAsset _asset = null;
    /// <summary>
    /// If this is false when the singleton is built, no rows are read even though _asset exists.
    /// </summary>
    public static bool IsLoaded = false;
    private CSVCommanderSuicongBonus() { InitCSV(); }
    
    public static CSVCommanderSuicongBonus Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVCommanderSuicongBonus();
        }
        return ms_kInstance;
    }

	/// <summary>
	/// Returns null for ids that were never loaded, including ids from rows skipped as short or
	/// duplicated.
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
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain " + "CSVCommanderSuicongBonus");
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
            // Fallback decoding used only when TryDecrypt reports failure: each character is XORed
            // with 255, e.g. 0x30 becomes 0xCF.
            for (int i = 0; i < textArray.Length; ++i)
            {
                // Characters 0 and 255 are left alone; XOR with 255 would otherwise swap them.
                if (textArray[i] == 255 || textArray[i] == 0)
                {
                    continue;
                }
                textArray[i] = (char)(textArray[i] ^ 255);
            }
            content = new string(textArray);
        }
        
        // The decoded string is turned back into UTF-8 bytes so a StreamReader can split it into
        // lines.
        byte[] dataAsBytes = System.Text.Encoding.UTF8.GetBytes(content);
        MemoryStream memS = new MemoryStream(dataAsBytes);
        StreamReader file = null;
        //文件第三行列定义不算
        int nRowIndex = 3 + 1;
        // Tracks the 1-based column being parsed, so the catch block can say which cell failed.
        int nColumnIndex = 0;
        try
        {
            file = new StreamReader(memS, Encoding.UTF8);
            // Two header lines are discarded. The third is split only to learn the expected number
            // of columns.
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
                // A differing cell count is reported but not fatal; parsing continues with
                // whatever cells are there.
                if (datas.Length != nColumnCount)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in " + "line {0} of CSVCommanderSuicongBonus: {1} != {2}", nRowIndex, datas.Length, nColumnCount));
                }
                Item kItem = new Item();

                // If the row lacks a needed column, it is logged and skipped without adding
                // anything.
                nColumnIndex = 1;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " + nColumnIndex + " in Line {0} " + "CSVCommanderSuicongBonus", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                // A non-numeric id throws here, which stops the load in the catch; earlier rows
                // remain.
                kItem.id = Convert.ToInt32(datas[nColumnIndex - 1]);

                // A cell such as "1.5" gives 1.5f, while an empty cell makes float.Parse throw and
                // ends the load like a bad id does.
                nColumnIndex = 2;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " + nColumnIndex + " in Line {0} " + "CSVCommanderSuicongBonus", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                // float.Parse uses the invariant culture, so the data's decimal separator is a point on
                // every device.
                kItem.fBonus = float.Parse(datas[nColumnIndex - 1], System.Globalization.CultureInfo.InvariantCulture);

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(kItem.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in " + "CSVCommanderSuicongBonus, line {1}", kItem.id, nRowIndex));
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
            Debug.LogError("CSVCommanderSuicongBonus load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVCommanderSuicongBonus row:{0} col:{1} ", nRowIndex, nColumnIndex));
            file.Close();
            file.Dispose();
        }
        finally
        {
            // Executed whether the loop finished or threw, so the asset is freed after any parse
            // attempt.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }

    /// <summary>
    /// Returns csvid itself on success, since rows are stored under their id; false and 0
    /// otherwise.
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
	/// Both a missing row and a stored bonus of 0 give 0f; check the return value to tell them
	/// apart.
	/// </summary>
	public bool GetBonus(int csvid, out float fValue)
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			fValue = 0f;
			return false;
		}
		else
		{
			fValue = item.fBonus;
			return true;
		}
	}
}
