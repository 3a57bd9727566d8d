/*
 * Loads a soldier table from a text asset into a dictionary keyed by integer id, then serves each
 * column through lookup methods. A caller sets the static _asset and IsLoaded before the first
 * Instance() call, and Instance() builds the single object whose constructor runs InitCSV once.
 * InitCSV takes the text from AESEncryptor.TryDecrypt or, when that reports failure, from the
 * asset's characters XORed with 0xff. It skips two lines, reads a header for the column count, and
 * turns each later line into an Item of 18 columns. The asset is then unloaded, so later reads go
 * only through m_kItems, GetItem and the per-column getters.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.IO;
using System.Text;
using System;

using UnityEngine;

public class CSVSoldireTech
{
    /// <summary>
    /// Every stored Item has all 18 fields set, because a row short of any column is skipped before
    /// it reaches m_kItems. String fields are trimmed and int fields come from Convert.ToInt32.
    /// </summary>
    public class Item
    {
        public int id;  //ID
        public int nType;  //士兵类型
        public int bIsAdvType;  //进阶类型
        public int nBaseType;  //基础类型
        public string strName;  //名称
        public int nLevel;  //等级
        /// <summary>
        /// Kept apart from nLevel: the two are separate cells, values[5] and values[6], and are
        /// returned by the two GetLevel overloads.
        /// </summary>
        public string strLevel;  //等级(头像显示)
        public string strTexName;  //图标名称
        public string strLimit;  //解锁
        public string strLimitDesc;  //解锁要求描述
        public string strWarriorDesc;  //战士描述
        public string strWarriroSkillDesc;  //战士技能描述
        public int nWuli;  //武力
        public int nBing;  //兵法
        public int nZhili;  //智力
        public int nPassivitySkill;  //战士被动技能
        public string strZhanFa;  //战法解锁
        public int nDefaultZhanfa;  //战士携带初始战法
    }
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVSoldireTech";

    /// <summary>
    /// Holds the one instance built by Instance(). It is set only when null, so a load that ends
    /// early leaves an empty table cached, and later calls do not try again.
    /// </summary>
    private static CSVSoldireTech ms_kInstance = null;
    /// <summary>
    /// Must be assigned before the first Instance() call. Once InitCSV enters its try block, the
    /// finally unloads the asset and sets this back to null, whether parsing succeeded or not.
    /// </summary>
    public static UnityEngine.TextAsset _asset = null;

    /// <summary>
    /// Must be true when InitCSV runs. If it is false, InitCSV logs and returns without parsing and
    /// without unloading _asset.
    /// </summary>
    public static bool IsLoaded = false;

    /// <summary>
    /// Parsed rows keyed by Item.id, filled by InitCSV during construction. Every getter reads from
    /// it through GetItem.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    /// <summary>
    /// Private, so Instance() is the only way to create the table, and the whole load happens
    /// inside this construction.
    /// </summary>
    CSVSoldireTech()
    {
        InitCSV();
    }

    /// <summary>
    /// An explicit static constructor stops the type from being marked beforefieldinit, so static
    /// field initializers run only when the type is first used.
    /// </summary>
    static CSVSoldireTech()
    {

    }

    /// <summary>
    /// Creates the table on the first call and returns the same object afterwards. The first call
    /// is where parsing happens, so its cost and any load errors appear there.
    /// </summary>
    public static CSVSoldireTech Instance()
    {
        if (null == ms_kInstance)
        {
            ms_kInstance = new CSVSoldireTech();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Returns the stored row for an id, or null when no row with that id was stored, for example
    /// when its row was too short or the load stopped before reaching it.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item kInfo;
        if (m_kItems.TryGetValue(nIndex, out kInfo))
        {
            return kInfo;
        }
        return null;
    }

    /// <summary>
    /// Parses _asset into m_kItems. Both checks come before the try, so an early return skips the
    /// finally and leaves _asset as it was.
    /// </summary>
    void InitCSV()
    {
        #region

        // A null asset is logged and the table is left empty.
        if (_asset == null)
        {
            UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVSoldireTech");  
            return;
        }
        // Even a non-null asset is not read unless IsLoaded is true; otherwise the table stays
        // empty.
        if(!IsLoaded)
        {
            UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        #endregion
        string csvStr = null;
        // TryDecrypt is tried on the raw bytes first; only when it returns false is the asset's
        // text used instead.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out csvStr))
        {
            char[] chArray = _asset.text.ToCharArray();
            for (int i = 0; i < chArray.Length; i++)
            {
                // Each char other than 0 and 0xff is XORed with 0xff, which flips its low eight
                // bits, so 0x0F becomes 0xF0. Applying it twice gives back the input. Leaving 0
                // and 0xff alone stops them from turning into each other.
                if ((chArray[i] != 0xff) && (chArray[i] != 0))
                {
                    chArray[i] = (char)(chArray[i] ^ 0xff);
                }
            }
            csvStr = new string(chArray);
        }

        // The string goes back to UTF-8 bytes only so that a StreamReader can hand it out one line
        // at a time with ReadLine.
        byte[] byteArray = Encoding.UTF8.GetBytes(csvStr);
        MemoryStream stream = new MemoryStream(byteArray);

        
        StreamReader kReader = null;
        int iRow = 4;
        // iCol is the 1-based column being read. It is set before each read so that the catch
        // block can report where an exception came from, and it stays 0 if the failure comes
        // before any data row.
        int iCol = 0;
        try
        {
            kReader = new StreamReader(stream, Encoding.UTF8);

            // The first two lines are read and thrown away; their content is never examined.
            kReader.ReadLine();
            kReader.ReadLine();
            // 读取表名
            string strLine = kReader.ReadLine();
            string[] strNames = CSVReader.SplitCsvLine(strLine);
            // Only the header's cell count is kept: iNum is the expected number of cells for each
            // data row.
            int iNum = strNames.Length;
            strLine = kReader.ReadLine();
            // Loops until ReadLine returns null at the end of the text. Every branch that
            // continues reads the next line first; without that, the loop would parse the same
            // line forever.
            while (strLine != null)
            {
                string[] values = CSVReader.SplitCsvLine(strLine);

                // A mismatched column count is only logged; the row is still parsed, and a short
                // row is skipped at the first missing column.
                if (values.Length != iNum)
                {
                    UnityEngine.Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVSoldireTech: {1} != {2}", iRow, values.Length, iNum));
                }

                // A new Item is made for each row. It is added only after all 18 cells parse, so a
                // row that stops partway leaves nothing in the table.
                Item kItem = new Item();

                iCol = 1;
                // A missing column is logged and the row is skipped.
                if (0 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVSoldireTech", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                // Convert.ToInt32 throws on a cell that is not an integer, an empty cell included.
                // That ends the whole load in the catch block: rows already added stay, and later
                // lines are never read.
                kItem.id = System.Convert.ToInt32(values[0]);
        
                // Every column follows the same pattern: set iCol to its 1-based number, check
                // that index iCol-1 exists, then read it. For a row of 5 cells, columns 1 to 5 are
                // read, and at iCol = 6 the check 5 >= 5 logs and skips the row.
                iCol = 2;
                if (1 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVSoldireTech", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                kItem.nType = System.Convert.ToInt32(values[1]);
        
                iCol = 3;
                if (2 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVSoldireTech", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                kItem.bIsAdvType = System.Convert.ToInt32(values[2]);
        
                iCol = 4;
                if (3 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVSoldireTech", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                kItem.nBaseType = System.Convert.ToInt32(values[3]);
        
                iCol = 5;
                if (4 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVSoldireTech", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                // String cells are trimmed of surrounding whitespace before they are stored; int
                // cells go straight to Convert.ToInt32.
                kItem.strName = values[4].Trim();
        
                iCol = 6;
                if (5 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVSoldireTech", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                kItem.nLevel = System.Convert.ToInt32(values[5]);
        
                iCol = 7;
                if (6 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVSoldireTech", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                // Read as text even though it sits beside a numeric level, so any wording in the
                // cell is kept as is.
                kItem.strLevel = values[6].Trim();
        
                iCol = 8;
                if (7 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVSoldireTech", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                kItem.strTexName = values[7].Trim();
        
                iCol = 9;
                if (8 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVSoldireTech", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                kItem.strLimit = values[8].Trim();
        
                iCol = 10;
                if (9 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVSoldireTech", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                kItem.strLimitDesc = values[9].Trim();
        
                iCol = 11;
                if (10 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVSoldireTech", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                kItem.strWarriorDesc = values[10].Trim();
        
                iCol = 12;
                if (11 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVSoldireTech", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                kItem.strWarriroSkillDesc = values[11].Trim();
        
                iCol = 13;
                if (12 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVSoldireTech", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                // values[12] to values[15] are ints again, so a decimal such as 1.5 in any of them
                // throws and ends the load.
                kItem.nWuli = System.Convert.ToInt32(values[12]);
        
                iCol = 14;
                if (13 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVSoldireTech", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                kItem.nBing = System.Convert.ToInt32(values[13]);
        
                iCol = 15;
                if (14 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVSoldireTech", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                kItem.nZhili = System.Convert.ToInt32(values[14]);
        
                iCol = 16;
                if (15 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVSoldireTech", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                kItem.nPassivitySkill = System.Convert.ToInt32(values[15]);
        
                iCol = 17;
                if (16 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVSoldireTech", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                // The unlock cell is kept as a trimmed string, with no parsing of what it
                // contains.
                kItem.strZhanFa = values[16].Trim();
        
                iCol = 18;
                if (17 >= values.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVSoldireTech", iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }

                // values[17] is the last cell read; cells after it are never looked at.
                kItem.nDefaultZhanfa = System.Convert.ToInt32(values[17]);
        
                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(kItem.id))
                {
                    UnityEngine.Debug.LogError(string.Format("The id {0} is duplicated in CSVSoldireTech, line {1}", kItem.id, iRow));
                    strLine = kReader.ReadLine();
                    iRow++;
                    continue;
                }
                // Only rows that reach this point are stored.
                m_kItems.Add(kItem.id, kItem);

                // Reading the next line and advancing iRow together keeps the row number in step
                // with the text.
                strLine = kReader.ReadLine();
                iRow++;
            }

            // On normal completion the reader is closed, which also closes the MemoryStream it
            // wraps.
            kReader.Close();
            kReader.Dispose();
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.LogError("CSVSoldireTech load failed");
            UnityEngine.Debug.LogError(ex.Message);
            UnityEngine.Debug.LogError(string.Format("Error in CSVSoldireTech row:{0} col:{1} ", iRow, iCol));
            kReader.Close();
            kReader.Dispose();
        }
        finally
        {
            // Runs after success or failure once the try was entered, releasing the TextAsset.
            // After this the data lives only in m_kItems.
            UnityEngine.Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
    
    /// <summary>
    /// Gets the d.
    /// ID
    /// </summary>
    /// <returns>The d.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="nValue">Int value</param>
    public bool GetId(int csvid, out int nValue)
    {
        // Every getter below has the same shape: look up the id through GetItem, return false with
        // a default when it is absent, otherwise copy the field out and return true. Here a
        // successful call yields csvid itself, since rows are keyed by their id.
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }

        nValue = kItem.id;
        return true;
    }

    /// <summary>
    /// Gets the type.
    /// 士兵类型
    /// </summary>
    /// <returns>The type.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="nValue">Int value</param>
    public bool GetType(int csvid, out int nValue)
    {
        // It takes an id and an out parameter, so it overloads the parameterless object.GetType()
        // rather than hiding it.
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }

        nValue = kItem.nType;
        return true;
    }

    /// <summary>
    /// Gets the is adv type.
    /// 进阶类型
    /// </summary>
    /// <returns>The is adv type.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="nValue">Int value</param>
    public bool GetIsAdvType(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }

        // The int is returned as stored, with no conversion to bool.
        nValue = kItem.bIsAdvType;
        return true;
    }

    /// <summary>
    /// Gets the base type.
    /// 基础类型
    /// </summary>
    /// <returns>The base type.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="nValue">Int value</param>
    public bool GetBaseType(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }

        nValue = kItem.nBaseType;
        return true;
    }

    /// <summary>
    /// Gets the name.
    /// 名称
    /// </summary>
    /// <returns>The name.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="strValue">String value</param>
    public bool GetName(int csvid, out string strValue)
    {
        // A missing id gives string.Empty rather than null, so an empty cell and a missing row
        // look the same by value; only the returned bool tells them apart.
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = kItem.strName;
        return true;
    }

    /// <summary>
    /// Gets the level.
    /// 等级
    /// </summary>
    /// <returns>The level.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="nValue">Int value</param>
    public bool GetLevel(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }

        nValue = kItem.nLevel;
        return true;
    }

    /// <summary>
    /// Gets the level.
    /// 等级(头像显示)
    /// </summary>
    /// <returns>The level.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="strValue">String value</param>
    public bool GetLevel(int csvid, out string strValue)
    {
        // The two GetLevel overloads differ only in the out type: an int out returns nLevel and a
        // string out returns strLevel.
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = kItem.strLevel;
        return true;
    }

    /// <summary>
    /// Gets the tex name.
    /// 图标名称
    /// </summary>
    /// <returns>The tex name.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="strValue">String value</param>
    public bool GetTexName(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = kItem.strTexName;
        return true;
    }

    /// <summary>
    /// Gets the limit.
    /// 解锁
    /// </summary>
    /// <returns>The limit.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="strValue">String value</param>
    public bool GetLimit(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = kItem.strLimit;
        return true;
    }

    /// <summary>
    /// Gets the limit desc.
    /// 解锁要求描述
    /// </summary>
    /// <returns>The limit desc.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="strValue">String value</param>
    public bool GetLimitDesc(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = kItem.strLimitDesc;
        return true;
    }

    /// <summary>
    /// Gets the warrior desc.
    /// 战士描述
    /// </summary>
    /// <returns>The warrior desc.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="strValue">String value</param>
    public bool GetWarriorDesc(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = kItem.strWarriorDesc;
        return true;
    }

    /// <summary>
    /// Gets the warriro skill desc.
    /// 战士技能描述
    /// </summary>
    /// <returns>The warriro skill desc.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="strValue">String value</param>
    public bool GetWarriroSkillDesc(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = kItem.strWarriroSkillDesc;
        return true;
    }

    /// <summary>
    /// Gets the wuli.
    /// 武力
    /// </summary>
    /// <returns>The wuli.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="nValue">Int value</param>
    public bool GetWuli(int csvid, out int nValue)
    {
        // The values from GetWuli, GetBing and GetZhili are returned as stored, with no scaling or
        // range check.
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }

        nValue = kItem.nWuli;
        return true;
    }

    /// <summary>
    /// Gets the bing.
    /// 兵法
    /// </summary>
    /// <returns>The bing.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="nValue">Int value</param>
    public bool GetBing(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }

        nValue = kItem.nBing;
        return true;
    }

    /// <summary>
    /// Gets the zhili.
    /// 智力
    /// </summary>
    /// <returns>The zhili.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="nValue">Int value</param>
    public bool GetZhili(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }

        nValue = kItem.nZhili;
        return true;
    }

    /// <summary>
    /// Gets the passivity skill.
    /// 战士被动技能
    /// </summary>
    /// <returns>The passivity skill.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="nValue">Int value</param>
    public bool GetPassivitySkill(int csvid, out int nValue)
    {
        // Returns the stored int from the passive skill column as is.
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }

        nValue = kItem.nPassivitySkill;
        return true;
    }

    /// <summary>
    /// Gets the zhan fa.
    /// 战法解锁
    /// </summary>
    /// <returns>The zhan fa.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="strValue">String value</param>
    public bool GetZhanFa(int csvid, out string strValue)
    {
        // Returns the trimmed unlock text as stored; any structure inside it is left to the
        // caller.
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = kItem.strZhanFa;
        return true;
    }

    /// <summary>
    /// Gets the default zhanfa.
    /// 战士携带初始战法
    /// </summary>
    /// <returns>The default zhanfa.</returns>
    /// <param name="csvid">Int value</param>
    /// <param name="nValue">Int value</param>
    public bool GetDefaultZhanfa(int csvid, out int nValue)
    {
        // Like every int getter here, it reports 0 and false for an unknown id, so a 0 result
        // means a stored 0 only when the call returns true.
        Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }

        nValue = kItem.nDefaultZhanfa;
        return true;
    }
}
#pragma warning restore 1591
