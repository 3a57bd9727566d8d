/*
 * Builds an in-memory table mapping an int id to an Item, parsed from a text asset. The asset must
 * be assigned to _asset, and IsLoaded set, before Instance() is first called. The private
 * constructor runs InitCSV exactly once. InitCSV recovers the text either through
 * AESEncryptor.TryDecrypt or through a per-character XOR fallback, skips two lines and a header,
 * and turns each later line into five fields. It then unloads the asset. The Get* accessors all go
 * through GetItem and report a missing id by returning false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CSVBattleArrayTopList
{
    /// <summary>
    /// One parsed row; cells 0 to 4 fill id, nAttr, nBingli, nPrestige and sTitle in that order.
    /// </summary>
    public class Item
    {
    public int id;
    public int nAttr;
    public int nBingli;
    public int nPrestige;
    public string sTitle;
    }

    public const string UAB_NAME = "CSV";            //表格所在UAB名
    public const string ASSET_NAME = "CSVBattleArrayTopList";//表格名
    private static CSVBattleArrayTopList ms_kInstance = null;
    /// <summary>
    /// Assigned from outside before Instance() is first called; InitCSV reads it once, then unloads
    /// it and sets it back to null.
    /// </summary>
    public static TextAsset _asset = null;
    public static bool IsLoaded = false;           //是否已加载

    //每条表格  ID -> 对象
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();           

    private CSVBattleArrayTopList()
    {
        InitCSV();
    }
    /// <summary>
    /// Creates the object on the first call and returns that same object afterwards. If InitCSV
    /// returned early and left the table empty, the empty object is still cached and loading is not
    /// tried again.
    /// </summary>
    public static CSVBattleArrayTopList Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVBattleArrayTopList();
        } 
        return ms_kInstance;
    }
    //根据ID取记录
    public Item GetItem( int nIndex)
    {
        Item item;
        if (m_kItems.TryGetValue(nIndex, out item))
        {
            return item;
        }        
        else
        {
            return null;
        }          
    }

    //初始化，调用前需先加载CSV中数据
    void InitCSV()
    {
        // A null asset is logged and the table is left empty.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVBattleArrayTopList");
            return;
        }

        // This return comes before the try, so the finally block does not run and _asset stays
        // assigned.
        if (IsLoaded == false)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        string str = null;
        // When TryDecrypt returns false, each char of the asset text except 0 and 0xFF has its low
        // eight bits flipped by XOR with 0xFF; for example 0x41 becomes 0xBE.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out str))
        {
            char[] arr = _asset.text.ToCharArray();
            for (int i = 0; i < arr.Length; ++i)
            {
                if (arr[i] == (char)0xFF || arr[i] == (char)0)
                {
                    continue;
                }
                arr[i] ^= (char)0xFF;
            }
            str = new string(arr);
        }
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
        MemoryStream stream = new MemoryStream(bytes);
        StreamReader sr = null;
        int nIndex = 4;
        int nColumn = 0;
        try
        {
            sr = new StreamReader(stream, System.Text.Encoding.UTF8);
            string line = sr.ReadLine(); // 跳过第1行
            line = sr.ReadLine(); // 跳过第2行
            line = sr.ReadLine(); // 表头
            var temp = CSVReader.SplitCsvLine(line);
            // The header's cell count is the expected width; a row of another width is only
            // logged, still parsed, and any cells past the fifth are ignored.
            int totalColumnNum = temp.Length;
            line = sr.ReadLine();
            while (line != null)
            {
                temp = CSVReader.SplitCsvLine(line);
                if (temp.Length != totalColumnNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVBattleArrayTopList: {1} != {2}", nIndex, temp.Length, totalColumnNum));
                }

                Item item = new Item();
                nColumn = 1;			// 列
                // A missing column is logged and the row is skipped.
                if (0 >= temp.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVBattleArrayTopList", nIndex));
                    line = sr.ReadLine();
                    nIndex++;
                    continue;
                }
                    // Convert.ToInt32 throws on an empty or non-numeric cell, or on a value
                    // outside int range; the catch then ends the whole load, and rows added before
                    // it stay.
                    item.id = Convert.ToInt32(temp[0]);

                nColumn = 2;			// 列
                if (1 >= temp.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVBattleArrayTopList", nIndex));
                    line = sr.ReadLine();
                    nIndex++;
                    continue;
                }
                    item.nAttr = Convert.ToInt32(temp[1]);

                nColumn = 3;			// 列
                if (2 >= temp.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVBattleArrayTopList", nIndex));
                    line = sr.ReadLine();
                    nIndex++;
                    continue;
                }
                    item.nBingli = Convert.ToInt32(temp[2]);

                nColumn = 4;			// 列
                // A row with three cells sets id, nAttr and nBingli, then fails here at nColumn 4
                // (3 >= 3), so it is logged and never added.
                if (3 >= temp.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVBattleArrayTopList", nIndex));
                    line = sr.ReadLine();
                    nIndex++;
                    continue;
                }
                    item.nPrestige = Convert.ToInt32(temp[3]);

                nColumn = 5;			// 列
                if (4 >= temp.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVBattleArrayTopList", nIndex));
                    line = sr.ReadLine();
                    nIndex++;
                    continue;
                }
                    item.sTitle = temp[4].Trim();

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVBattleArrayTopList, line {1}", item.id, nIndex));
                    line = sr.ReadLine();
                    nIndex++;
                    continue;
                }
                m_kItems.Add(item.id, item);
                line = sr.ReadLine();
                nIndex++;
            }
            // 关闭流
            sr.Close();

            sr.Dispose();
        }
        catch (Exception ex)
        {
            Debug.LogError("CSVBattleArrayTopList load failed");
            Debug.LogError(ex.Message);
            Debug.LogError(string.Format("Error in CSVBattleArrayTopList row:{0} col:{1} ", nIndex, nColumn));
            sr.Close();
            sr.Dispose();
        }
        finally
        {
            // Runs after success, a thrown exception, or any early continue path, so the asset is
            // always released once parsing starts.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
    // 根据配置ID，得到配置数据表中的字段int数据。找到配置项，返回true，否则返回false
    public bool GetId(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(kItem == null)
        {
            nValue = default(int);
            return false;
        }

        // The dictionary key is the row's id, so this gives back csvid itself whenever the row
        // exists.
        nValue = kItem.id;
        return true;
    }
    // 根据配置ID，得到配置数据表中的字段int数据。找到配置项，返回true，否则返回false
    public bool GetAttr(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(kItem == null)
        {
            nValue = default(int);
            return false;
        }

        nValue = kItem.nAttr;
        return true;
    }
    // 根据配置ID，得到配置数据表中的字段int数据。找到配置项，返回true，否则返回false
    public bool GetBingli(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(kItem == null)
        {
            nValue = default(int);
            return false;
        }

        nValue = kItem.nBingli;
        return true;
    }
    // 根据配置ID，得到配置数据表中的字段int数据。找到配置项，返回true，否则返回false
    public bool GetPrestige(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(kItem == null)
        {
            nValue = default(int);
            return false;
        }

        nValue = kItem.nPrestige;
        return true;
    }
    // 根据配置ID，得到配置数据表中的字段string数据。找到配置项，返回true，否则返回false
    public bool GetTitle(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if(kItem == null)
        {
            // A found row whose title cell was blank also yields an empty string, so only the
            // return value tells the two cases apart.
            strValue = string.Empty;
            return false;
        }

        strValue = kItem.sTitle;
        return true;
    }

}
