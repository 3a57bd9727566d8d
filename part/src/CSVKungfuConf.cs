/*
 * Parses a configuration table of 18 columns per row from a text asset into a dictionary keyed by
 * the first column, then answers single-field queries for a given id. Outside code supplies the
 * asset through the static _asset and IsLoaded before Instance() is first called. That call
 * constructs the only object, and its constructor decodes, splits and converts every row in one
 * pass before unloading the asset. All later reads go through GetItem, and each Get method pairs a
 * found flag with the value, returning false with 0 or string.Empty for an unknown id. Parsing
 * never repeats, so a failed or skipped load leaves the table empty or partial.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVKungfuConf
{
    /// <summary>
    /// One row of the table, with fields mapped to columns 1 to 18 in declaration order. The three
    /// string fields hold trimmed text exactly as written in the asset; nothing here parses them as
    /// times.
    /// </summary>
    public class Item
    {
        public int id;
        public int iWarriorNum;
        public int iWeaponNum;
        public int iLookCardTime;
        public int iSetTroopTime;
        public int iMaxWin;
        public int iMaxFail;
        public int iNormalChoose;
        public int iVipChoose;
        public int iNormalLook;
        public int iVipLook;
        public string strResetTime;
        public int iWinRange;
        public int iSearchTime;
        public string strStartTime;
        public string strEndTime;
        public int intBroadcastTime;
        public int iRewardMail;
    };


    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVKungfuConf";

    /// <summary>
    /// Read once, inside InitCSV during construction. Assigning it after the first Instance() call
    /// does not change the loaded table.
    /// </summary>
    public static UnityEngine.TextAsset _asset = null;
    /// <summary>
    /// Parsing needs this flag and a non-null _asset. With the flag false, InitCSV logs and
    /// returns, and the asset stays loaded.
    /// </summary>
    public static bool IsLoaded = false;

    static CSVKungfuConf ms_kInstance = null;
    /// <summary>
    /// Because creation is lazy, the single parse happens on the first call, not when the class
    /// loads. The same instance is returned afterwards whether or not the parse filled the table.
    /// </summary>
    public static CSVKungfuConf Instance( )
    {
        if ( ms_kInstance == null )
        {
            ms_kInstance = new CSVKungfuConf( );
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Holds one entry per distinct first-column value. Rows that were short, failed conversion or
    /// repeated an earlier id are absent.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    /// <summary>
    /// A missing id gives null, which each Get method turns into a false return.
    /// </summary>
    public Item GetItem( int nIndex )
    {
        Item temp;
        if ( m_kItems.TryGetValue( nIndex, out temp ) )
        {
            return temp;
        }
        return null;
    }

    // constructor
    CSVKungfuConf()
    {
        InitCSV();
    }

    // initial all the items with CSVKungfuConf
    void InitCSV()
    {
        // These guards sit outside the try block, so on these early returns the asset is neither
        // parsed nor unloaded.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVKungfuConf");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string tempstr = null;
        // The AES attempt comes first. When it reports failure, the asset's text is used instead,
        // with every character except 0 and 255 XORed with 255. This flips only the lowest 8 bits:
        // 100 becomes 155, and 155 becomes 100 again, so one pass both encodes and decodes.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out tempstr))
        {
            // 简单异或解密
            char[] temparray = _asset.text.ToCharArray(); 
            for (int i = 0; i < temparray.Length; i++)
            {
                if (temparray[i] == 255 || temparray[i] == 0)
                {
                    continue;
                }
                temparray[i] = (char)(temparray[i] ^ 255);
            }
            tempstr = new string(temparray);
        }

        // Encoding to UTF-8 and reading back through StreamReader only serves to split the text
        // into lines; the content is unchanged.
        byte[] tempbytes = Encoding.UTF8.GetBytes(tempstr);
        MemoryStream tempms = new MemoryStream(tempbytes);
        StreamReader sr = null;
        int nRow = 4;
        int nCol = 0;
        try {
            sr = new StreamReader(tempms, System.Text.Encoding.UTF8);
            sr.ReadLine();  // description: useless
            sr.ReadLine();  // title: not useful currently

            string line = sr.ReadLine();   // real header
            string[] temp = CSVReader.SplitCsvLine(line);
            // Data rows are expected to have as many fields as this header line.
            int line_length = temp.Length;

            line = sr.ReadLine();
            while (line != null)
            {
                temp = CSVReader.SplitCsvLine(line);
                // A mismatch is only logged. A row with 20 fields is still parsed from its first
                // 18, while a row with 10 fields is dropped at the check for an eleventh column.
                if (temp.Length != line_length)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVKungfuConf: {1} != {2}", nRow, temp.Length, line_length));
                }

                Item newItem = new Item();
                
                // Each skip path advances the reader and nRow itself, because continue bypasses
                // the advance at the loop's end. Fields already set on newItem are discarded with
                // it.
                nCol = 1;
                // A missing column is logged and the row is skipped.
                if ( 0 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 1 in Line {0} CSVKungfuConf", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                // Convert.ToInt32 throws on a blank cell, non-numeric text or a value outside the
                // int range. That exception aborts the remaining rows through the catch below.
                newItem.id = System.Convert.ToInt32( temp[0] );
				
                nCol = 2;
                if ( 1 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 2 in Line {0} CSVKungfuConf", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iWarriorNum = System.Convert.ToInt32( temp[1] );
				
                nCol = 3;
                if ( 2 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 3 in Line {0} CSVKungfuConf", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                // Numeric columns here, as in the rest of the row, accept any int, including zero
                // and negative values; no range is checked.
                newItem.iWeaponNum = System.Convert.ToInt32( temp[2] );
				
                nCol = 4;
                if ( 3 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 4 in Line {0} CSVKungfuConf", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iLookCardTime = System.Convert.ToInt32( temp[3] );
				
                nCol = 5;
                if ( 4 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 5 in Line {0} CSVKungfuConf", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iSetTroopTime = System.Convert.ToInt32( temp[4] );
				
                nCol = 6;
                if ( 5 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 6 in Line {0} CSVKungfuConf", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iMaxWin = System.Convert.ToInt32( temp[5] );
				
                nCol = 7;
                if ( 6 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 7 in Line {0} CSVKungfuConf", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iMaxFail = System.Convert.ToInt32( temp[6] );
				
                nCol = 8;
                if ( 7 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 8 in Line {0} CSVKungfuConf", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iNormalChoose = System.Convert.ToInt32( temp[7] );
				
                nCol = 9;
                if ( 8 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 9 in Line {0} CSVKungfuConf", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iVipChoose = System.Convert.ToInt32( temp[8] );
				
                nCol = 10;
                if ( 9 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 10 in Line {0} CSVKungfuConf", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iNormalLook = System.Convert.ToInt32( temp[9] );
				
                nCol = 11;
                if ( 10 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 11 in Line {0} CSVKungfuConf", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iVipLook = System.Convert.ToInt32( temp[10] );
				
                nCol = 12;
                if ( 11 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 12 in Line {0} CSVKungfuConf", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                // Kept as trimmed text. No format is checked, so any string, including an empty
                // one, is accepted.
                newItem.strResetTime = temp[11].Trim();
				
                nCol = 13;
                if ( 12 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 13 in Line {0} CSVKungfuConf", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iWinRange = System.Convert.ToInt32( temp[12] );
				
                nCol = 14;
                if ( 13 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 14 in Line {0} CSVKungfuConf", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iSearchTime = System.Convert.ToInt32( temp[13] );
				
                nCol = 15;
                if ( 14 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 15 in Line {0} CSVKungfuConf", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                // Start and end times are stored independently, and nothing here checks that one
                // comes before the other.
                newItem.strStartTime = temp[14].Trim();
				
                nCol = 16;
                if ( 15 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 16 in Line {0} CSVKungfuConf", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.strEndTime = temp[15].Trim();
				
                nCol = 17;
                if ( 16 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 17 in Line {0} CSVKungfuConf", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                // The last two columns are numeric again, so a blank cell in either makes
                // Convert.ToInt32 throw and stops the load.
                newItem.intBroadcastTime = System.Convert.ToInt32( temp[16] );
				
                nCol = 18;
                if ( 17 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 18 in Line {0} CSVKungfuConf", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iRewardMail = System.Convert.ToInt32( temp[17] );

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(newItem.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVKungfuConf, line {1}", newItem.id, nRow));
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                // Reached only when all 18 columns converted and the id was not seen before; for a
                // duplicate, the first row's values stay in the table.
                m_kItems.Add(newItem.id, newItem);

                line = sr.ReadLine();
                nRow++;
            }
            sr.Close();
            sr.Dispose();
        }
        catch(Exception ex) {
            // Any exception from a row ends the loop. Rows added before it remain in m_kItems, so
            // the table can be partially filled.
            Debug.LogError("CSVKungfuConf load failed");
            Debug.LogError(ex.Message);
            Debug.LogError(string.Format("Error in CSVKungfuConf row:{0} col:{1} ", nRow, nCol));
            sr.Close();
            sr.Dispose();
        }
        finally {
            // Runs whether parsing succeeded or threw, releasing the asset and nulling the field
            // so a second parse cannot reuse it.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }

    //ID
    public bool GetId(int csvid,out int nValue)
    {
        // Since the dictionary key is the id, a found row returns csvid unchanged, so this call
        // works as an existence check.
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.id;
        return true;
    }
    //战士上限
    public bool GetWarriorNum(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.iWarriorNum;
        return true;
    }
    //武器上限
    public bool GetWeaponNum(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.iWeaponNum;
        return true;
    }
    //查看时间（秒）
    public bool GetLookCardTime(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.iLookCardTime;
        return true;
    }
    //部署时间（秒）
    public bool GetSetTroopTime(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.iSetTroopTime;
        return true;
    }
    //最大连胜次数
    public bool GetMaxWin(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.iMaxWin;
        return true;
    }
    //最大连败次数
    public bool GetMaxFail(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.iMaxFail;
        return true;
    }
    //当天自由挑战次数
    public bool GetNormalChoose(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        // Normal and VIP counts come from separate columns. This method returns only the normal
        // value and applies no VIP logic.
        nValue = temp.iNormalChoose;
        return true;
    }
    //vip玩家当天自由挑战次数
    public bool GetVipChoose(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        // Returns the VIP column as stored; it is not combined with or compared to the normal
        // count.
        nValue = temp.iVipChoose;
        return true;
    }
    //查看敌人次数
    public bool GetNormalLook(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.iNormalLook;
        return true;
    }
    //vip查看敌人次数
    public bool GetVipLook(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.iVipLook;
        return true;
    }
    //通知玩家当日自由挑战次数重置
    public bool GetResetTime(int csvid,out string strValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            // An unknown id gives string.Empty with false. A row whose reset-time cell is blank
            // gives the same string with true, so callers must check the return value.
            strValue = string.Empty;
            return false;
        }

        strValue = temp.strResetTime;
        return true;
    }
    //化神化境界差距
    public bool GetWinRange(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.iWinRange;
        return true;
    }
    //自由搜寻CD（秒）
    public bool GetSearchTime(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.iSearchTime;
        return true;
    }
    //活动开始时间
    public bool GetStartTime(int csvid,out string strValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            strValue = string.Empty;
            return false;
        }

        // Returns the raw trimmed cell text; callers must parse it themselves.
        strValue = temp.strStartTime;
        return true;
    }
    //活动结束时间
    public bool GetEndTime(int csvid,out string strValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            strValue = string.Empty;
            return false;
        }

        strValue = temp.strEndTime;
        return true;
    }
    //查看广播的提示时间
    public bool GetIntBroadcastTime(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        // Returns the int read from column 17, with 0 for an unknown id just as for a cell that
        // held 0, so the return value separates the two.
        nValue = temp.intBroadcastTime;
        return true;
    }
    //邮件id
    public bool GetRewardMail(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        // Column 18 is the last one parsed, so a row must have at least 18 fields for this value
        // to exist.
        nValue = temp.iRewardMail;
        return true;
    }
};
