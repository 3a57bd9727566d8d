/*
 * Builds an in-memory table of integer morale bonuses keyed by id from a preloaded text asset, and
 * answers lookups by id. The static _asset and IsLoaded must be set before the first Instance()
 * call, because that call runs the private constructor, which parses once into m_kItems. Later
 * calls reuse the same object and never parse again. Parsing tries AES decryption first and falls
 * back to a per-character XOR. It then skips three header lines and turns each remaining line into
 * one Item. After a parse attempt the asset is unloaded and _asset cleared, so m_kItems is the
 * only copy of the data.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVCommanderShinvBonus
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVCommanderShinvBonus";
    public class Item
    {
        public int id;
		public int nMoraleBonus;
    }

    /// <summary>
    /// Set on the first Instance() call and kept even when InitCSV returned early, so a load
    /// skipped for a missing asset is not retried by later calls.
    /// </summary>
    static CSVCommanderShinvBonus ms_kInstance;
    /// <summary>
    /// Keyed by the first column of each row. The dictionary is public, so callers can also
    /// enumerate it without going through GetItem.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
    /// <summary>
    /// Must be assigned by the loader before Instance() is first called; the finally block in
    /// InitCSV sets it back to null.
    /// </summary>
    public static TextAsset _asset = null;
    /// <summary>
    /// Must also be true before the first Instance() call; if it is false while _asset is set, the
    /// table stays empty.
    /// </summary>
    public static bool IsLoaded = false;
    private CSVCommanderShinvBonus() { InitCSV(); }
    
    /// <summary>
    /// Lazily creates the single instance; the constructor is private, so this is the only way to
    /// trigger parsing.
    /// </summary>
    public static CSVCommanderShinvBonus Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVCommanderShinvBonus();
        }
        return ms_kInstance;
    }

	/// <summary>
	/// Returns null for an id with no loaded row; every Get... method below relies on this null to
	/// report a miss.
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
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain " + "CSVCommanderShinvBonus");
            return;
        }

        // A null _asset has returned above, leaving the table empty.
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
            // Fallback path: each character's low eight bits are flipped, e.g. 0x41 becomes 0xBE,
            // and a wider character such as 0x4E2D becomes 0x4ED2.
            for (int i = 0; i < textArray.Length; ++i)
            {
                // Under XOR with 255, 0 and 255 map onto each other, and this check leaves both
                // unchanged.
                if (textArray[i] == 255 || textArray[i] == 0)
                {
                    continue;
                }
                textArray[i] = (char)(textArray[i] ^ 255);
            }
            content = new string(textArray);
        }
        
        byte[] dataAsBytes = System.Text.Encoding.UTF8.GetBytes(content);
        MemoryStream memS = new MemoryStream(dataAsBytes);
        StreamReader file = null;
        //文件第三行列定义不算
        int nRowIndex = 3 + 1;
        // 1-based column being parsed. It is declared outside the try so the catch block can
        // report where a row failed.
        int nColumnIndex = 0;
        try
        {
            file = new StreamReader(memS, Encoding.UTF8);
            // The first two lines are dropped unread; only the third is split, to fix the column
            // count that the mismatch check compares against.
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
                // A count mismatch is only logged: the row is still parsed, and any cells past the
                // second are ignored.
                if (datas.Length != nColumnCount)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in " + "line {0} of CSVCommanderShinvBonus: {1} != {2}", nRowIndex, datas.Length, nColumnCount));
                }
                Item kItem = new Item();

                // A row too short for a column is logged and skipped whole, and none of its cells
                // are stored.
                nColumnIndex = 1;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " + nColumnIndex + " in Line {0} " + "CSVCommanderShinvBonus", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                // Convert.ToInt32 throws on empty or non-numeric text, which jumps to the catch
                // and ends the whole load; rows added before that stay in the table.
                kItem.id = Convert.ToInt32(datas[nColumnIndex - 1]);

                nColumnIndex = 2;
                // Check array boundary before accessing element
                if (nColumnIndex - 1 >= datas.Length)
                {
                    Debug.LogError(string.Format("Column is less than " + nColumnIndex + " in Line {0} " + "CSVCommanderShinvBonus", nRowIndex));
                    line = file.ReadLine();
                    ++nRowIndex;
                    continue;
                }
                kItem.nMoraleBonus = Convert.ToInt32(datas[nColumnIndex - 1]);

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(kItem.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in " + "CSVCommanderShinvBonus, line {1}", kItem.id, nRowIndex));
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
            // The row is the file line number, counting from 4 for the first data line, and the
            // column is 1-based. For example, row:6 col:2 is the second cell of the sixth line.
            Debug.LogError("CSVCommanderShinvBonus load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVCommanderShinvBonus row:{0} col:{1} ", nRowIndex, nColumnIndex));
            file.Close();
            file.Dispose();
        }
        finally
        {
            // Runs on both success and failure, releasing the asset once parsing has been
            // attempted.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }

    /// <summary>
    /// Returns false with 0 for an unknown id. On success the value equals csvid, since rows are
    /// stored under their own id.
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
	/// A stored bonus of 0 and a missing row both yield 0, and only the return value tells them
	/// apart.
	/// </summary>
	public bool GetMoraleBonus(int csvid, out int nValue)
	{
		var item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = item.nMoraleBonus;
			return true;
		}
	}
}
