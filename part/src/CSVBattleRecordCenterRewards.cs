/*
 * Builds an in-memory table mapping an int id to an Item, read from a text asset with five fields
 * per row. _asset must be assigned and IsLoaded set to true before the first call to Instance().
 * That first call runs InitCSV through the private constructor. InitCSV recovers the text by
 * AESEncryptor.TryDecrypt or an XOR fallback, skips two lines and a header, parses each data line,
 * and then unloads the asset. Every getter looks the id up through GetItem and reports a missing
 * id with a false return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CSVBattleRecordCenterRewards
{
    /// <summary>
    /// One parsed row; cells 0 to 4 fill id, nRequiredTips, strReward1, strReward2 and strReward3
    /// in that order.
    /// </summary>
    public class Item
    {
    public int id;
    public int nRequiredTips;
    public string strReward1;
    public string strReward2;
    public string strReward3;
    }

    public const string UAB_NAME = "CSV";            //表格所在UAB名
    public const string ASSET_NAME = "CSVBattleRecordCenterRewards";//表格名
    private static CSVBattleRecordCenterRewards ms_kInstance = null;
    /// <summary>
    /// Consumed once by InitCSV, then unloaded and set to null.
    /// </summary>
    public static TextAsset _asset = null;
    public static bool IsLoaded = false;           //是否已加载

    //每条表格  ID -> 对象
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();           

    private CSVBattleRecordCenterRewards()
    {
        InitCSV();
    }
    /// <summary>
    /// Builds the table on the first call and returns the cached object after that; an empty table
    /// from an early return is cached too and never reloaded.
    /// </summary>
    public static CSVBattleRecordCenterRewards Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVBattleRecordCenterRewards();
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
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVBattleRecordCenterRewards");
            return;
        }

        // Returning before the try means the finally does not run and _asset is left assigned.
        if (IsLoaded == false)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        string str = null;
        // If TryDecrypt returns false, each char except 0 and 0xFF is XORed with 0xFF; for example
        // 0x7A becomes 0x85.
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
            // A row whose width differs from the header is only logged and still parsed; cells
            // past the fifth are ignored.
            int totalColumnNum = temp.Length;
            line = sr.ReadLine();
            while (line != null)
            {
                temp = CSVReader.SplitCsvLine(line);
                if (temp.Length != totalColumnNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVBattleRecordCenterRewards: {1} != {2}", nIndex, temp.Length, totalColumnNum));
                }

                Item item = new Item();
                nColumn = 1;			// 列
                if (0 >= temp.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVBattleRecordCenterRewards", nIndex));
                    line = sr.ReadLine();
                    nIndex++;
                    continue;
                }
                    // A non-numeric id or tip count throws and stops the load at this row; earlier
                    // rows stay.
                    item.id = Convert.ToInt32(temp[0]);

                nColumn = 2;			// 列
                if (1 >= temp.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVBattleRecordCenterRewards", nIndex));
                    line = sr.ReadLine();
                    nIndex++;
                    continue;
                }
                    item.nRequiredTips = Convert.ToInt32(temp[1]);

                nColumn = 3;			// 列
                if (2 >= temp.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVBattleRecordCenterRewards", nIndex));
                    line = sr.ReadLine();
                    nIndex++;
                    continue;
                }
                    item.strReward1 = temp[2].Trim();

                nColumn = 4;			// 列
                // Example: a three-cell row sets id, nRequiredTips and strReward1, then fails here
                // at nColumn 4 (3 >= 3) and is logged and dropped.
                if (3 >= temp.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVBattleRecordCenterRewards", nIndex));
                    line = sr.ReadLine();
                    nIndex++;
                    continue;
                }
                    item.strReward2 = temp[3].Trim();

                nColumn = 5;			// 列
                if (4 >= temp.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVBattleRecordCenterRewards", nIndex));
                    line = sr.ReadLine();
                    nIndex++;
                    continue;
                }
                    // Only the reward strings are trimmed; Convert.ToInt32 already allows
                    // whitespace around a number.
                    item.strReward3 = temp[4].Trim();

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVBattleRecordCenterRewards, line {1}", item.id, nIndex));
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
            Debug.LogError("CSVBattleRecordCenterRewards load failed");
            Debug.LogError(ex.Message);
            Debug.LogError(string.Format("Error in CSVBattleRecordCenterRewards row:{0} col:{1} ", nIndex, nColumn));
            sr.Close();
            sr.Dispose();
        }
        finally
        {
            // Runs whether the loop finished or threw, so the asset is released in both cases.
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

        nValue = kItem.id;
        return true;
    }
    // 根据配置ID，得到配置数据表中的字段int数据。找到配置项，返回true，否则返回false
    public bool GetRequiredTips(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(kItem == null)
        {
            // A missing id gives 0, so only the return value separates it from a stored 0.
            nValue = default(int);
            return false;
        }

        nValue = kItem.nRequiredTips;
        return true;
    }
    // 根据配置ID，得到配置数据表中的字段string数据。找到配置项，返回true，否则返回false
    public bool GetReward1(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if(kItem == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = kItem.strReward1;
        return true;
    }
    // 根据配置ID，得到配置数据表中的字段string数据。找到配置项，返回true，否则返回false
    public bool GetReward2(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if(kItem == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = kItem.strReward2;
        return true;
    }
    // 根据配置ID，得到配置数据表中的字段string数据。找到配置项，返回true，否则返回false
    public bool GetReward3(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if(kItem == null)
        {
            // A missing id and a row with a blank third reward cell both yield an empty string;
            // check the return value to tell them apart.
            strValue = string.Empty;
            return false;
        }

        strValue = kItem.strReward3;
        return true;
    }

}
