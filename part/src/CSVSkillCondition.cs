/*
 * Loads an eighteen-column condition table from a TextAsset into a dictionary keyed by the first
 * column, and answers per-field lookups through a lazily built singleton. The order of calls is
 * the same as in CSVSkillCastQuietly: outside code sets _asset and IsLoaded, and the first
 * Instance() call runs InitCSV through the private constructor. InitCSV skips two lines and a
 * header, then reads each remaining line cell by cell into an Item, with integer columns going
 * through Convert.ToInt32 and five float columns through float.Parse. The Get* methods only read
 * m_kItems.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
// 技能条件表
//当前规则
//1、时间节点：1是在某时间节点后触发一次，2是在某时间节点前每过N%时间节点触发一次
//2、魔施状态修改：
//			 无（完全独立）:210000
//			 技道:110000
//			 雾:120000
//			 雨:130000
//			 晴:140000
//			 火:150000
//			 灵:160000
//			 冰:170000
//			 剑:180000
//			 礼:190000
//			 乐:1A0000
//			 医:1B0000
//			 舞:1C0000
//			 剑+灵:180001
//			 冰+灵:170002
//			 灵+灵:160003
//			 星：200000
//			 修罗:230000
//			 时和:240000
//			 烟:220000
//			 舟:250000
//			 仙:280000
//3、几率需要小于N%
//4、持续时间
//前3个需要服务器实现
//（废弃）5、3个first64参数
//6、3个first32参数
//
//客户端则主要配置技能需要的施法提示信息
public class CSVSkillCondition
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVSkillCondition";

    /// <summary>
    /// One parsed row, filled by position: id, nType and nVanishTime from columns 1 to 3, the seven
    /// nImpact* values from columns 4 to 10, the five float fields from columns 11 to 15,
    /// nRepeatType and nTriggerRange from 16 and 17, and strDesc, trimmed, from column 18.
    /// </summary>
    public class Item
    {
        public int id;	//唯一ID
        public int nType;	//类型
        public int nVanishTime;	//持续时间
        public int nImpactWu;	//契合-武
        public int nImpactZhi;	//契合-智
        public int nImpactBing;	//契合-兵
        public int nImpactCure;	//契合-医
        public int nImpactSpeed;	//契合-统
        public int nImpactTime;	//契合-时
        public int nImpactDamage;	//契合-正
        /// <summary>
        /// These three floats are stored as read; this class does not check that fBegin is below
        /// fEnd or that fStepRange is above zero.
        /// </summary>
        public float fBegin;	//起始范围
        public float fEnd;	//结束范围
        public float fStepRange;	//间隔范围
        public float fBaseCeof;	//base系数
        public float fStepCeof;
        public int nRepeatType;	//刷新类型
        public int nTriggerRange;	//战力区间
        public string strDesc;	//提示
    }
    /// <summary>
    /// Created on the first Instance() call and never reset here, so rows are parsed at most once
    /// per process.
    /// </summary>
    private static CSVSkillCondition ms_kInstance = null;
    /// <summary>
    /// Filled only by InitCSV; it stays empty if a guard returned early or the first row failed to
    /// parse.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    /// <summary>
    /// Assigned from outside before the first Instance() call; once parsing reaches the try, the
    /// finally unloads it and sets it to null.
    /// </summary>
    public static TextAsset _asset = null;
    /// <summary>
    /// Only read here; when false, InitCSV logs and returns before the try, so _asset is neither
    /// parsed nor unloaded.
    /// </summary>
    public static bool IsLoaded = false;

    private CSVSkillCondition()
    {
        InitCSV();
    }

    /// <summary>
    /// The first call does the whole parse; later calls return the same instance, even one whose
    /// parse added no rows.
    /// </summary>
    public static CSVSkillCondition Instance()
    {
        if (ms_kInstance == null)
            ms_kInstance = new CSVSkillCondition();

        return ms_kInstance;
    }

    /// <summary>
    /// Returns null for an unknown id instead of throwing; each Get* method turns that null into a
    /// false result.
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

    /// <summary>
    /// Called once from the constructor; only a load that gets past both guards reaches the try and
    /// then the finally that unloads the asset.
    /// </summary>
    void InitCSV()
    {
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVSkillCondition");
            return;
        }

        // An early return here leaves m_kItems empty, as the one above does when _asset is null.
        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        string contentToRead = null;

        // If TryDecrypt returns false, the raw text is used with every char other than 0 and 0xff
        // XORed with 0xff; for example 0x41 becomes 0xBE, a second XOR gives 0x41 back, and 0 and
        // 0xff pass through unchanged.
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

        // Re-encoding to UTF-8 bytes just lets StreamReader split the text into lines.
        byte[] buffer = System.Text.Encoding.UTF8.GetBytes(contentToRead);

        MemoryStream ms = new MemoryStream(buffer);
        StreamReader sr = null;
        // line starts at 4 because two comment lines and the header come before the first data
        // row; col holds the 1-based column about to be read, so the catch can name the cell that
        // failed.
        int line = 4;
        int col = 0;
        try
        {
            sr = new StreamReader(ms, System.Text.Encoding.UTF8);

            // 注释行 跳过
            sr.ReadLine();

            // 注释行 跳过
            sr.ReadLine();

            // The header is split only to count its cells; its names are not used to find fields,
            // so every cell is read by position.
            string _header = sr.ReadLine();

            string[] headerSplit = CSVReader.SplitCsvLine(_header);

            // The column count is only compared and logged. A row with extra columns still parses,
            // and a short row is skipped at its first missing column.
            int colNum = headerSplit.Length;
            string _ctx = sr.ReadLine();
            while (_ctx != null)
            {
                string[] ctxSplit = CSVReader.SplitCsvLine(_ctx);
                if (ctxSplit.Length != colNum) Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVSkillCondition: {1} != {2}", line, ctxSplit.Length, colNum));

                Item _temp = new Item();

                // col is raised before each cell is read: if column 12 holds text float.Parse
                // rejects, col is 12 when the exception reaches the catch, which logs that row and
                // col.
                col = 1;
                if (0 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVSkillCondition", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                // Convert.ToInt32 throws on a non-integer cell, which ends the whole loop in the
                // catch and keeps the rows added before it.
                _temp.id = Convert.ToInt32(ctxSplit[0]);
                col = 2;
                if (1 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVSkillCondition", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.nType = Convert.ToInt32(ctxSplit[1]);
                col = 3;
                if (2 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVSkillCondition", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.nVanishTime = Convert.ToInt32(ctxSplit[2]);
                col = 4;
                if (3 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVSkillCondition", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                // Columns 4 to 10 fill the seven nImpact* fields in the order they are declared in
                // Item.
                _temp.nImpactWu = Convert.ToInt32(ctxSplit[3]);
                col = 5;
                if (4 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVSkillCondition", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.nImpactZhi = Convert.ToInt32(ctxSplit[4]);
                col = 6;
                if (5 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVSkillCondition", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.nImpactBing = Convert.ToInt32(ctxSplit[5]);
                col = 7;
                if (6 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVSkillCondition", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.nImpactCure = Convert.ToInt32(ctxSplit[6]);
                col = 8;
                if (7 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVSkillCondition", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.nImpactSpeed = Convert.ToInt32(ctxSplit[7]);
                col = 9;
                if (8 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVSkillCondition", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.nImpactTime = Convert.ToInt32(ctxSplit[8]);
                col = 10;
                if (9 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVSkillCondition", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.nImpactDamage = Convert.ToInt32(ctxSplit[9]);
                col = 11;
                // With a 10-cell row this test sees 10 >= 10, logs that column 11 is missing and
                // skips the row; the ten fields already set on _temp are discarded.
                if (10 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVSkillCondition", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                // float.Parse uses the invariant culture. Under a locale whose decimal separator is
                // a comma, a value such as "1.5" still reads as 1.5.
                _temp.fBegin = float.Parse(ctxSplit[10], System.Globalization.CultureInfo.InvariantCulture);
                col = 12;
                if (11 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVSkillCondition", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.fEnd = float.Parse(ctxSplit[11], System.Globalization.CultureInfo.InvariantCulture);
                col = 13;
                if (12 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVSkillCondition", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.fStepRange = float.Parse(ctxSplit[12], System.Globalization.CultureInfo.InvariantCulture);
                col = 14;
                if (13 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVSkillCondition", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.fBaseCeof = float.Parse(ctxSplit[13], System.Globalization.CultureInfo.InvariantCulture);
                col = 15;
                if (14 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVSkillCondition", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.fStepCeof = float.Parse(ctxSplit[14], System.Globalization.CultureInfo.InvariantCulture);
                col = 16;
                if (15 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVSkillCondition", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                // Column 16 is read as an integer, so a decimal such as 1.5 here throws, unlike
                // the float columns before it.
                _temp.nRepeatType = Convert.ToInt32(ctxSplit[15]);
                col = 17;
                if (16 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVSkillCondition", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.nTriggerRange = Convert.ToInt32(ctxSplit[16]);
                col = 18;
                if (17 >= ctxSplit.Length)
                {
                    Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVSkillCondition", line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }

                _temp.strDesc = ctxSplit[17].Trim();

                // The duplicate check runs only after the whole row is parsed, so a duplicate row
                // with a bad cell still throws and ends the load.
                if (m_kItems.ContainsKey(_temp.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVSkillCondition, line {1}", _temp.id, line));
                    _ctx = sr.ReadLine();
                    line++;
                    continue;
                }
                // A duplicate id was logged and skipped above; the first row is kept.
                m_kItems.Add(_temp.id, _temp);

                _ctx = sr.ReadLine();
                line++;
            }

            // Reached when ReadLine returns null at the end of the text; closing the reader is
            // separate from unloading the asset, which the finally does on both paths.
            sr.Close();
            sr.Dispose();
        }
        catch (Exception e)
        {
            Debug.LogError("CSVSkillCondition load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVSkillCondition row:{0} col:{1} ", line, col));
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
    /// Because m_kItems is keyed by each row's id, a hit returns csvid itself, so this works only
    /// as an existence test.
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
    /// This overload takes two arguments, so the parameterless object.GetType() is still available
    /// and still returns the runtime type.
    /// </summary>
    public bool GetType(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nType;
        return true;
    }

    /// <summary>
    /// Like every getter here, a miss writes 0 and returns false, so check the bool before treating
    /// 0 as a real value.
    /// </summary>
    public bool GetVanishTime(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nVanishTime;
        return true;
    }

    /// <summary>
    /// This getter and the six nImpact getters after it differ only in the field they copy.
    /// </summary>
    public bool GetImpactWu(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nImpactWu;
        return true;
    }

    public bool GetImpactZhi(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nImpactZhi;
        return true;
    }

    public bool GetImpactBing(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nImpactBing;
        return true;
    }

    public bool GetImpactCure(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nImpactCure;
        return true;
    }

    public bool GetImpactSpeed(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nImpactSpeed;
        return true;
    }

    public bool GetImpactTime(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nImpactTime;
        return true;
    }

    public bool GetImpactDamage(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nImpactDamage;
        return true;
    }

    /// <summary>
    /// Float getters write 0 on a miss, the same value a row may hold, so the bool is the only way
    /// to see a missing id.
    /// </summary>
    public bool GetBegin(int csvid, out float fValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0;
            return false;
        }

        fValue = item.fBegin;
        return true;
    }

    public bool GetEnd(int csvid, out float fValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0;
            return false;
        }

        fValue = item.fEnd;
        return true;
    }

    public bool GetStepRange(int csvid, out float fValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0;
            return false;
        }

        fValue = item.fStepRange;
        return true;
    }

    public bool GetBaseCeof(int csvid, out float fValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0;
            return false;
        }

        fValue = item.fBaseCeof;
        return true;
    }

    /// <summary>
    /// fStepCeof comes from column 15, the last of the five float columns.
    /// </summary>
    public bool GetStepCeof(int csvid, out float fValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0;
            return false;
        }

        fValue = item.fStepCeof;
        return true;
    }

    /// <summary>
    /// Returns the raw integer from column 16; no set of allowed values is enforced here.
    /// </summary>
    public bool GetRepeatType(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nRepeatType;
        return true;
    }

    /// <summary>
    /// Returns the raw integer from column 17 with no range check.
    /// </summary>
    public bool GetTriggerRange(int csvid, out int nValue)
    {
        var item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nTriggerRange;
        return true;
    }

    /// <summary>
    /// The text was trimmed when loaded; a miss gives String.Empty rather than null, so callers
    /// must check the bool to tell an absent row from a blank one.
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
