/*
 * Loads a four-column skill table from a TextAsset into a dictionary keyed by its first column,
 * and serves lookups through a lazily created singleton. Outside code must set _asset and IsLoaded
 * before the first Instance() call, because the private constructor runs InitCSV once and no other
 * code here reads rows. InitCSV turns the asset into text, skips two lines and a header, and
 * parses each later line into an Item. Once it passes its two guards, it unloads the asset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
// 悄咪咪放大招（指咏唱时无语音和文字）

public class CSVSkillCastQuietly
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVSkillCastQuietly";

    /// <summary>
    /// One parsed row: id and nSkillID come from columns 1 and 2 through Convert.ToInt32, and the
    /// two icon strings come from columns 3 and 4 with white space trimmed.
    /// </summary>
    public class Item
    {
        public int id;	//id
        public int nSkillID;	//技能ID
        public string strTopIcon;	//立绘资源
        public string strRightIcon;	//右上角资源
    }
    /// <summary>
    /// Built on the first Instance() call and never reset here, so changing _asset or IsLoaded
    /// afterwards has no effect on the loaded rows.
    /// </summary>
    private static CSVSkillCastQuietly ms_kInstance = null;
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    /// <summary>
    /// Must be assigned before the first Instance() call; once parsing reaches the try, the finally
    /// block unloads it and sets it to null, whether or not the parse succeeded.
    /// </summary>
    public static TextAsset _asset = null;
    public static bool IsLoaded = false;

    private CSVSkillCastQuietly()
    {
        InitCSV();
    }

    public static CSVSkillCastQuietly Instance()
    {
        if (ms_kInstance == null)
            ms_kInstance = new CSVSkillCastQuietly();

        return ms_kInstance;
    }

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
        // Both guards return before the try, so returning here skips the finally and leaves _asset
        // loaded.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVSkillCastQuietly");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        string contentToRead = null;

        // When TryDecrypt returns false, the raw text is used instead, with every char other than
        // 0 and 0xff XORed with 0xff; for example 0x41 becomes 0xBE, and a second XOR restores
        // 0x41.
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
                if (ctxSplit.Length != colNum) Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVSkillCastQuietly: {1} != {2}", line, ctxSplit.Length, colNum));

                Item _temp = new Item();

                col = 1;
                // A missing column is logged and the row is skipped.
                if (0 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVSkillCastQuietly", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                // A cell that is not an integer makes Convert.ToInt32 throw, which ends the whole
                // load in the catch; rows already added stay in m_kItems.
                _temp.id = Convert.ToInt32(ctxSplit[0]);
                col = 2;
                if (1 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVSkillCastQuietly", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.nSkillID = Convert.ToInt32(ctxSplit[1]);
                col = 3;
                if (2 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVSkillCastQuietly", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.strTopIcon = ctxSplit[2].Trim();
                col = 4;
                if (3 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVSkillCastQuietly", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.strRightIcon = ctxSplit[3].Trim();

                // The first row with a given id wins; a later duplicate is logged and dropped
                // after being fully parsed.
                if (m_kItems.ContainsKey(_temp.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVSkillCastQuietly, line {1}", _temp.id, line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }
                m_kItems.Add(_temp.id, _temp);

                _ctx = sr.ReadLine();
                line++;
            }

            sr.Close();
            sr.Dispose();
        }
        catch (Exception e)
        {
            Debug.LogError("CSVSkillCastQuietly load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVSkillCastQuietly row:{0} col:{1} ", line, col));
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
    /// Every Get* method looks up the row by id and copies one field out; on a miss it writes 0 or
    /// String.Empty and returns false, so only the bool tells a missing row from a stored 0 or
    /// empty value.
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

    public bool GetSkillID(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nSkillID;
        return true;
    }

    /// <summary>
    /// A found row returns true even when its trimmed icon text is empty, so true alone does not
    /// promise a usable resource name.
    /// </summary>
    public bool GetTopIcon(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = String.Empty;
            return false;
        }

        strValue = item.strTopIcon;
        return true;
    }

    public bool GetRightIcon(int csvid, out string strValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            strValue = String.Empty;
            return false;
        }

        strValue = item.strRightIcon;
        return true;
    }
}
