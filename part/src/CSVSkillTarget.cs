/*
 * Loads a six-column targeting table from a TextAsset into a dictionary keyed by the first column,
 * with the same singleton and load order as the other two tables: set _asset and IsLoaded first,
 * and the first Instance() call parses everything once. String columns are trimmed and integer
 * columns go through Convert.ToInt32; a conversion error stops the load but keeps the rows read so
 * far. The Get* methods return one field of the matching row or, on a miss, false with 0 or
 * String.Empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
//技能可指向规则总控表 规则
//1.策略队指策略卡队的所有目标
//2.若selectx为0，则targetx没有意义
//3.同时存在多条规则时，后者完全覆盖前者
//4.不区分敌我的单指向型限制（类似于需要选取友军时仍能显示仅敌方的处理）将在单独一类里面配置，不在此类中配置

public class CSVSkillTarget
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVSkillTarget";

    /// <summary>
    /// One parsed row by column position: id (1), strTarget1 (2), nSelect1 (3), strTarget2 (4),
    /// nSelect2 (5) and strDesc (6); the three strings are trimmed and the three integers go
    /// through Convert.ToInt32.
    /// </summary>
    public class Item
    {
        public int id;	//id
        public string strTarget1;	//指向设置1
        public int nSelect1;	//选取数
        public string strTarget2;	//指向设置2
        public int nSelect2;	//选取数
        public string strDesc;	//技能描述
    }
    /// <summary>
    /// Created on the first Instance() call and never reset here, so rows are parsed at most once.
    /// </summary>
    private static CSVSkillTarget ms_kInstance = null;
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    /// <summary>
    /// Must be set before the first Instance() call; once parsing starts, the finally in InitCSV
    /// unloads it and sets it to null.
    /// </summary>
    public static TextAsset _asset = null;
    public static bool IsLoaded = false;

    private CSVSkillTarget()
    {
        InitCSV();
    }

    public static CSVSkillTarget Instance()
    {
        if (ms_kInstance == null)
            ms_kInstance = new CSVSkillTarget();

        return ms_kInstance;
    }

    /// <summary>
    /// Returns null on an unknown id; every Get* method below maps that to false.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item val;
        if (m_kItems.TryGetValue(nIndex, out val))
        {
            return val;
        }

        return null;
    }

    void InitCSV()
    {
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVSkillTarget");
            return;
        }

        // Like the null check above, this returns before the try, so the asset is left loaded.
        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        string contentToRead = null;

        // On a false result from TryDecrypt, chars other than 0 and 0xff are XORed with 0xff, so
        // 0x41 becomes 0xBE.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out contentToRead))
        {
            char[] chArray2 = _asset.text.ToCharArray();
            for (int index = 0; index < chArray2.Length; index++)
            {
                if (chArray2[index] != 0xff && chArray2[index] != 0)
                    chArray2[index] = (char)(chArray2[index] ^ 0xff);
            }
            contentToRead = new string(chArray2);

        }

        byte[] buffer = System.Text.Encoding.UTF8.GetBytes(contentToRead);

        MemoryStream ms = new MemoryStream(buffer);
        StreamReader sr = null;
        int line = 4;
        int col = 0;
        try
        {
            sr = new StreamReader(ms, System.Text.Encoding.UTF8);

            // 注释行 跳过
            sr.ReadLine();

            // 注释行 跳过
            sr.ReadLine();

            string _header = sr.ReadLine();

            string[] headerSplit = CSVReader.SplitCsvLine(_header);

            int colNum = headerSplit.Length;
            string _ctx = sr.ReadLine();
            while (_ctx != null)
            {
                string[] ctxSplit = CSVReader.SplitCsvLine(_ctx);
                if (ctxSplit.Length != colNum) Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVSkillTarget: {1} != {2}", line, ctxSplit.Length, colNum));

                Item _temp = new Item();

                col = 1;
                // A missing column is logged and the row is skipped.
                if (0 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVSkillTarget", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.id = Convert.ToInt32(ctxSplit[0]);
                col = 2;
                if (1 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVSkillTarget", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.strTarget1 = ctxSplit[1].Trim();
                col = 3;
                if (2 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVSkillTarget", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                // A non-numeric count makes Convert.ToInt32 throw and ends the load here, with
                // earlier rows kept.
                _temp.nSelect1 = Convert.ToInt32(ctxSplit[2]);
                col = 4;
                if (3 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVSkillTarget", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.strTarget2 = ctxSplit[3].Trim();
                col = 5;
                if (4 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVSkillTarget", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.nSelect2 = Convert.ToInt32(ctxSplit[4]);
                col = 6;
                // A five-cell row stops here: 5 >= 5 logs that column 6 is missing, and the row is
                // dropped even though its id and both targets were read.
                if (5 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVSkillTarget", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.strDesc = ctxSplit[5].Trim();

                if (m_kItems.ContainsKey(_temp.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVSkillTarget, line {1}", _temp.id, line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }
                // A duplicate id is logged and skipped above; the first one is kept.
                m_kItems.Add(_temp.id, _temp);

                _ctx = sr.ReadLine();
                line++;
            }

            // Reached when ReadLine returns null at the end of the text; the finally then unloads
            // the asset.
            sr.Close();
            sr.Dispose();
        }
        catch (Exception e)
        {
            Debug.LogError("CSVSkillTarget load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVSkillTarget row:{0} col:{1} ", line, col));
            sr.Close();
            sr.Dispose();
        }
        finally
        {
            // 释放Asset
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }

    /// <summary>
    /// Returns csvid itself on a hit because rows are keyed by their id, so it only tells whether
    /// the row exists.
    /// </summary>
    public bool GetId(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.id;
        return true;
    }

    /// <summary>
    /// Returns the trimmed string from column 2; a miss gives String.Empty and false.
    /// </summary>
    public bool GetTarget1(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = String.Empty;
            return false;
        }

        strValue = item.strTarget1;
        return true;
    }

    public bool GetSelect1(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nSelect1;
        return true;
    }

    public bool GetTarget2(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = String.Empty;
            return false;
        }

        strValue = item.strTarget2;
        return true;
    }

    /// <summary>
    /// A miss writes 0, which a row may also hold, so the bool is the only miss signal.
    /// </summary>
    public bool GetSelect2(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nSelect2;
        return true;
    }

    /// <summary>
    /// Returns the trimmed text from column 6 or, on a miss, String.Empty and false.
    /// </summary>
    public bool GetDesc(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = String.Empty;
            return false;
        }

        strValue = item.strDesc;
        return true;
    }
}
