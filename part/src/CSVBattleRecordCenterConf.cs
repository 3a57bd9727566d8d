/*
 * Builds an in-memory table mapping an int id to an Item, parsed from a text asset with six fields
 * per row. Before Instance() is first called, _asset must hold the asset and IsLoaded must be
 * true. The private constructor runs InitCSV once. InitCSV gets the text through
 * AESEncryptor.TryDecrypt, or through an XOR fallback when that fails, then skips two lines and a
 * header before parsing the data lines. The asset is unloaded as soon as parsing ends. The
 * accessors delegate to GetItem and return false for an id with no row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CSVBattleRecordCenterConf
{
    /// <summary>
    /// One parsed row; cells 0 to 5 fill id, nTipCost, strTipReward1, strTipReward2, strTipReward3
    /// and iIsTest in that order.
    /// </summary>
    public class Item
    {
    public int id;
    public int nTipCost;
    public string strTipReward1;
    public string strTipReward2;
    public string strTipReward3;
    public int iIsTest;
    }

    public const string UAB_NAME = "CSV";            //表格所在UAB名
    public const string ASSET_NAME = "CSVBattleRecordCenterConf";//表格名
    private static CSVBattleRecordCenterConf ms_kInstance = null;
    /// <summary>
    /// Read only by InitCSV, which unloads it and sets it to null afterwards, so it must be
    /// assigned before Instance() is first called.
    /// </summary>
    public static TextAsset _asset = null;
    public static bool IsLoaded = false;           //是否已加载

    //每条表格  ID -> 对象
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();           

    private CSVBattleRecordCenterConf()
    {
        InitCSV();
    }
    /// <summary>
    /// The first call builds and caches the table; later calls return the cached object even if
    /// loading returned early and the table is empty.
    /// </summary>
    public static CSVBattleRecordCenterConf Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVBattleRecordCenterConf();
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
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVBattleRecordCenterConf");
            return;
        }

        // Leaving here skips the try and its finally, so the asset is neither parsed nor unloaded.
        if (IsLoaded == false)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        string str = null;
        // Fallback path: every char other than 0 and 0xFF is XORed with 0xFF, flipping its low
        // eight bits; for example 0x30 becomes 0xCF.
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
            // Rows whose cell count differs from the header are logged, yet parsing continues on
            // them, and cells beyond the sixth are dropped.
            int totalColumnNum = temp.Length;
            line = sr.ReadLine();
            while (line != null)
            {
                temp = CSVReader.SplitCsvLine(line);
                if (temp.Length != totalColumnNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVBattleRecordCenterConf: {1} != {2}", nIndex, temp.Length, totalColumnNum));
                }

                Item item = new Item();
                nColumn = 1;			// 列
                // A row shorter than six cells is logged and skipped.
                if (0 >= temp.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVBattleRecordCenterConf", nIndex));
                    line = sr.ReadLine();
                    nIndex++;
                    continue;
                }
                    // A blank, non-numeric or out-of-range cell makes Convert.ToInt32 throw; the
                    // load stops at this row and earlier rows stay in m_kItems.
                    item.id = Convert.ToInt32(temp[0]);

                nColumn = 2;			// 列
                if (1 >= temp.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVBattleRecordCenterConf", nIndex));
                    line = sr.ReadLine();
                    nIndex++;
                    continue;
                }
                    item.nTipCost = Convert.ToInt32(temp[1]);

                nColumn = 3;			// 列
                if (2 >= temp.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVBattleRecordCenterConf", nIndex));
                    line = sr.ReadLine();
                    nIndex++;
                    continue;
                }
                    item.strTipReward1 = temp[2].Trim();

                nColumn = 4;			// 列
                if (3 >= temp.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVBattleRecordCenterConf", nIndex));
                    line = sr.ReadLine();
                    nIndex++;
                    continue;
                }
                    item.strTipReward2 = temp[3].Trim();

                nColumn = 5;			// 列
                // Example: a four-cell row fills id, nTipCost, strTipReward1 and strTipReward2,
                // then fails this check at nColumn 5 (4 >= 4), so the partly filled Item is
                // discarded.
                if (4 >= temp.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVBattleRecordCenterConf", nIndex));
                    line = sr.ReadLine();
                    nIndex++;
                    continue;
                }
                    item.strTipReward3 = temp[4].Trim();

                nColumn = 6;			// 列
                if (5 >= temp.Length)
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVBattleRecordCenterConf", nIndex));
                    line = sr.ReadLine();
                    nIndex++;
                    continue;
                }
                    // Because this is the last check, a row with exactly five cells is still
                    // rejected; iIsTest must be present for a row to be kept.
                    item.iIsTest = Convert.ToInt32(temp[5]);

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVBattleRecordCenterConf, line {1}", item.id, nIndex));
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
            Debug.LogError("CSVBattleRecordCenterConf load failed");
            Debug.LogError(ex.Message);
            Debug.LogError(string.Format("Error in CSVBattleRecordCenterConf row:{0} col:{1} ", nIndex, nColumn));
            sr.Close();
            sr.Dispose();
        }
        finally
        {
            // Reached after a normal finish, a thrown exception, or any skipped row, so the asset
            // is always released once parsing starts.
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

        // Returns csvid itself when the row exists, because that id is also the dictionary key.
        nValue = kItem.id;
        return true;
    }
    // 根据配置ID，得到配置数据表中的字段int数据。找到配置项，返回true，否则返回false
    public bool GetTipCost(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(kItem == null)
        {
            // A missing id gives 0, so only the return value separates it from a stored 0.
            nValue = default(int);
            return false;
        }

        nValue = kItem.nTipCost;
        return true;
    }
    // 根据配置ID，得到配置数据表中的字段string数据。找到配置项，返回true，否则返回false
    public bool GetTipReward1(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if(kItem == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = kItem.strTipReward1;
        return true;
    }
    // 根据配置ID，得到配置数据表中的字段string数据。找到配置项，返回true，否则返回false
    public bool GetTipReward2(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if(kItem == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = kItem.strTipReward2;
        return true;
    }
    // 根据配置ID，得到配置数据表中的字段string数据。找到配置项，返回true，否则返回false
    public bool GetTipReward3(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if(kItem == null)
        {
            // An empty string comes back both for a missing id and for a row whose trimmed cell
            // was blank.
            strValue = string.Empty;
            return false;
        }

        strValue = kItem.strTipReward3;
        return true;
    }
    // 根据配置ID，得到配置数据表中的字段int数据。找到配置项，返回true，否则返回false
    public bool GetIsTest(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(kItem == null)
        {
            nValue = default(int);
            return false;
        }

        nValue = kItem.iIsTest;
        return true;
    }

}
