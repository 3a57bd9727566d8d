/*
 * Loads a two-column table from a text asset into a dictionary that maps an integer id to a
 * trimmed string, then answers lookups from it. The static _asset and IsLoaded must be set before
 * the first Instance() call, whose constructor runs InitCSV once. InitCSV decodes the asset, skips
 * three header lines, adds one Item per data line and releases the asset. The instance stays
 * cached, so a failed load leaves the table empty for good.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVRuneSecondAttrNum
{
    /// <summary>
    /// Cached instance; null until Instance() is first called.
    /// </summary>
    static private CSVRuneSecondAttrNum ms_kInstance = null;

    /// <summary>
    /// One row: an integer id and the raw trimmed text of the second cell, which this class never
    /// parses.
    /// </summary>
    public class Item
    {
        /// <summary>
        /// id
        /// </summary>
        public int id;
        /// <summary>
        /// 属性丢失概率
        /// </summary>
        public string strDropRate;
    }

    /// <summary>
    /// Rows by id, public and mutable; for a repeated id only the first row is kept.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    public const string UAB_NAME   = "CSV" ;
    public const string ASSET_NAME = "CSVRuneSecondAttrNum" ;
    /// <summary>
    /// Must be assigned before the first Instance() call. InitCSV unloads it and clears it once
    /// parsing has begun.
    /// </summary>
    public static TextAsset _asset;
    public static bool IsLoaded = false;

    private CSVRuneSecondAttrNum()
    {
        InitCSV();
    }

    /// <summary>
    /// 获取类的唯一实例
    /// </summary>
    /// <returns>类的唯一实例</returns>
    static public CSVRuneSecondAttrNum Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVRuneSecondAttrNum();
        }
        return ms_kInstance;
    }

    public Item GetItem(int nIndex)
    {
        Item ret;
        if (m_kItems.TryGetValue(nIndex, out ret))
        {
            return ret;
        }
        return null;
    }

    /// <summary>
    /// Parses _asset into m_kItems. A null asset or a false IsLoaded logs and returns before the
    /// try, so nothing is unloaded. A parse exception logs the row and column and keeps the rows
    /// already added.
    /// </summary>
    void InitCSV()
    {
        if (_asset == null)
        {
            Debug.LogError ("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVRuneSecondAttrNum");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        // 解密

        string stringData = null;
        // On AES failure the text is XOR-ed char by char with 0xff, skipping chars equal to 0xff
        // or NUL.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out stringData))
        {
            var data = _asset.text.ToCharArray();

            // 解密
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] == 0xff || data[i] == '\x00')
                {
                    continue;
                }
                data[i] ^= (char)0xff;
            }

            stringData = new string (data);
        }

        var dataBytes = Encoding.UTF8.GetBytes(stringData);
        var stream = new MemoryStream(dataBytes);
        StreamReader reader = null;
        // The first data line is row 4, after the three header lines. col is the 1-based column
        // being parsed.
        int row = 4, col = 0;

        try
        {
            reader = new StreamReader(stream, Encoding.UTF8);

            reader.ReadLine();//中文注释行
            reader.ReadLine();//变量名
            string lineStr = reader.ReadLine();//变量类型行
            string[] splitStr = CSVReader.SplitCsvLine(lineStr);
            int numCol = splitStr.Length;


            lineStr = reader.ReadLine();//数据行
            while (lineStr != null)
            {
                splitStr = CSVReader.SplitCsvLine(lineStr);
                // A width mismatch is only logged: extra cells are ignored, and a one-cell line is
                // dropped at the column-2 check.
                if (splitStr.Length != numCol)
                {
                    Debug.LogError ("ColumnNum is not equal in line " + row 
                       + " of CSVRuneSecondAttrNum" + ": " + splitStr.Length + " != " + numCol);
                }
                Item tmp = new Item();
                col = 1;
                if (0 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 1 in " + "Line " + row + " CSVRuneSecondAttrNum");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                // A non-numeric or empty id throws and ends the whole load, not only this line.
                tmp.id = System.Convert.ToInt32(splitStr[0]);
                col = 2;
                if (1 >= splitStr.Length)
                {
                    Debug.LogError ("Column is less than 2 in " + "Line " + row + " CSVRuneSecondAttrNum");
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                tmp.strDropRate = splitStr[1].Trim();

                // A repeated id keeps the first row; later lines are logged and skipped.
                if (m_kItems.ContainsKey(tmp.id))
                {
                    Debug.LogError("The id " + tmp.id + " is duplicated in CSVRuneSecondAttrNum, line " + row);
                    lineStr = reader.ReadLine();
                    row++;
                    continue;
                }
                m_kItems.Add(tmp.id,tmp);

                lineStr = reader.ReadLine();
                row++;
            }
            reader.Close();
            reader.Dispose();
        }
        catch (Exception ex)
        {
            Debug.LogError ("CSVRuneSecondAttrNum load failed");
            Debug.LogError (ex.Message);
            Debug.LogError ("Error in CSVRuneSecondAttrNum row:" + row + " col:" + col + " ");
            reader.Close();
            reader.Dispose();
        }
        finally
        {
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
    
    
    public bool GetId(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        
        nValue = item.id;
        return true;
    }
    
    /// <summary>
    /// Returns the stored trimmed text with true, or string.Empty with false when the id is absent.
    /// </summary>
    public bool GetDropRate(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        
        strValue = item.strDropRate;
        return true;
    }
}
