/*
 * Reads a table of nine numeric columns from a text asset into a dictionary keyed by the first
 * column, and exposes each column through a lookup by id. The static _asset and IsLoaded must be
 * set by outside code before the first Instance() call, because the constructor that call runs is
 * the only place the table is filled. Loading tries AES decryption and otherwise XORs the text,
 * then splits lines, converts every cell to an int and unloads the asset. Each Get method calls
 * GetItem and returns false with 0 when the id is absent.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVKungfuRobot
{
    /// <summary>
    /// All nine fields are ints, filled from columns 1 to 9 in declaration order.
    /// </summary>
    public class Item
    {
        public int id;
        public int iWinCount;
        public int iRobot1;
        public int iRobot2;
        public int iRobot3;
        public int iRobot4;
        public int iRobot5;
        public int iStrength;
        public int iTheme;
    };


    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVKungfuRobot";

    /// <summary>
    /// Consumed once by InitCSV, then unloaded and set to null in its finally block. It must be
    /// assigned before the first Instance() call.
    /// </summary>
    public static UnityEngine.TextAsset _asset = null;
    public static bool IsLoaded = false;

    static CSVKungfuRobot ms_kInstance = null;
    /// <summary>
    /// The first call constructs and parses. Later calls return that same object, even if parsing
    /// produced no rows.
    /// </summary>
    public static CSVKungfuRobot Instance( )
    {
        if ( ms_kInstance == null )
        {
            ms_kInstance = new CSVKungfuRobot( );
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Entries are keyed by the first column. Rows that were short, failed conversion or repeated
    /// an id are missing from it.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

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
    CSVKungfuRobot()
    {
        InitCSV();
    }

    // initial all the items with CSVKungfuRobot
    void InitCSV()
    {
        // Returning here skips the try/finally, so the asset is not unloaded and the table stays
        // empty.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVKungfuRobot");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string tempstr = null;
        // If TryDecrypt fails, the text form of the asset is XORed with 255 character by
        // character, skipping 0 and 255 so they are not swapped. A value of 20 becomes 235, and
        // 235 becomes 20, so the step is its own inverse.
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

        byte[] tempbytes = Encoding.UTF8.GetBytes(tempstr);
        MemoryStream tempms = new MemoryStream(tempbytes);
        StreamReader sr = null;
        // nRow starts at 4 because two skipped lines and the header come before the first data
        // row; it is only used in log messages.
        int nRow = 4;
        int nCol = 0;
        try {
            sr = new StreamReader(tempms, System.Text.Encoding.UTF8);
            sr.ReadLine();  // description: useless
            sr.ReadLine();  // title: not useful currently

            string line = sr.ReadLine();   // real header
            string[] temp = CSVReader.SplitCsvLine(line);
            // Every data row is compared against this header's field count.
            int line_length = temp.Length;

            line = sr.ReadLine();
            while (line != null)
            {
                temp = CSVReader.SplitCsvLine(line);
                // Only logged. Extra fields beyond the ninth are ignored, and missing ones are
                // handled by the per-column checks.
                if (temp.Length != line_length)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVKungfuRobot: {1} != {2}", nRow, temp.Length, line_length));
                }

                Item newItem = new Item();
                
                // On each skip path, the next line is read and nRow advanced before continue,
                // since the loop's own advance is bypassed. A row with five fields, for example,
                // is dropped at the sixth-column check.
                nCol = 1;
                // A missing column is logged and the row is skipped.
                if ( 0 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 1 in Line {0} CSVKungfuRobot", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                // Every column in this table is converted with Convert.ToInt32, so any blank or
                // non-numeric cell throws and ends the load for all later rows.
                newItem.id = System.Convert.ToInt32( temp[0] );
				
                nCol = 2;
                if ( 1 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 2 in Line {0} CSVKungfuRobot", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iWinCount = System.Convert.ToInt32( temp[1] );
				
                nCol = 3;
                if ( 2 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 3 in Line {0} CSVKungfuRobot", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                // The five robot columns are read one by one. A row that stops after column 4
                // loses them all, because the row is dropped as a whole.
                newItem.iRobot1 = System.Convert.ToInt32( temp[2] );
				
                nCol = 4;
                if ( 3 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 4 in Line {0} CSVKungfuRobot", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iRobot2 = System.Convert.ToInt32( temp[3] );
				
                nCol = 5;
                if ( 4 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 5 in Line {0} CSVKungfuRobot", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iRobot3 = System.Convert.ToInt32( temp[4] );
				
                nCol = 6;
                if ( 5 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 6 in Line {0} CSVKungfuRobot", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iRobot4 = System.Convert.ToInt32( temp[5] );
				
                nCol = 7;
                if ( 6 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 7 in Line {0} CSVKungfuRobot", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iRobot5 = System.Convert.ToInt32( temp[6] );
				
                nCol = 8;
                if ( 7 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 8 in Line {0} CSVKungfuRobot", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iStrength = System.Convert.ToInt32( temp[7] );
				
                nCol = 9;
                if ( 8 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 9 in Line {0} CSVKungfuRobot", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iTheme = System.Convert.ToInt32( temp[8] );

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(newItem.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVKungfuRobot, line {1}", newItem.id, nRow));
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                // Reached only for complete rows with a new id; for a duplicate id, the first
                // row's values remain.
                m_kItems.Add(newItem.id, newItem);

                line = sr.ReadLine();
                nRow++;
            }
            sr.Close();
            sr.Dispose();
        }
        catch(Exception ex) {
            // Rows parsed before the failing one stay in m_kItems. nRow and nCol show where
            // conversion stopped.
            Debug.LogError("CSVKungfuRobot load failed");
            Debug.LogError(ex.Message);
            Debug.LogError(string.Format("Error in CSVKungfuRobot row:{0} col:{1} ", nRow, nCol));
            sr.Close();
            sr.Dispose();
        }
        finally {
            // Executes after success or exception and releases the asset, so later reparsing is
            // not possible through this instance.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }

    //ID
    public bool GetId(int csvid,out int nValue)
    {
        // A found row's id equals csvid, so this reports existence and echoes the key.
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.id;
        return true;
    }
    //连胜场次
    public bool GetWinCount(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.iWinCount;
        return true;
    }
    //1级机器人
    public bool GetRobot1(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        // Each robot column has its own getter; none of these methods chooses among them.
        nValue = temp.iRobot1;
        return true;
    }
    //2级机器人
    public bool GetRobot2(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.iRobot2;
        return true;
    }
    //3级机器人
    public bool GetRobot3(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.iRobot3;
        return true;
    }
    //4级机器人
    public bool GetRobot4(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.iRobot4;
        return true;
    }
    //5级机器人
    public bool GetRobot5(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.iRobot5;
        return true;
    }
    //战力（机器人和玩家匹配）
    public bool GetStrength(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        // Returns the stored int; no matching against a player's value happens here.
        nValue = temp.iStrength;
        return true;
    }
    //是否有小剧场
    public bool GetTheme(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        // Returns the cell as a plain int. It is not converted to bool, so callers decide what
        // nonzero means.
        nValue = temp.iTheme;
        return true;
    }
};
