/*
 * Loads a table of path rows from a text asset into a cached instance and answers lookups by id.
 * Each row holds an id, nScence, nCount, a speed and eight position strings. The static _asset and
 * IsLoaded must be set before the first Instance call, whose constructor runs InitCSV: it decrypts
 * the text, skips three header lines, parses each row by position and stores it in m_kItems under
 * its first cell. After the attempt the asset is unloaded and the reference cleared, so the table
 * is never rebuilt. GetItem and the per-column getters report a miss with false and 0 or an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CSVLnorPath
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVLnorPath";

    /// <summary>
    /// Singleton
    /// </summary>

    private static CSVLnorPath ms_kInstance = null;

    /// <summary>
    /// Must hold the table text before the first Instance call. It is unloaded and set to null once
    /// the parse in InitCSV has run, whether the parse succeeded or not.
    /// </summary>
    public static TextAsset _asset;

    /// <summary>
    /// If this is false on the first Instance call, the table stays empty for good, because the
    /// instance is cached and InitCSV never runs again.
    /// </summary>
    public static bool IsLoaded = false;

    /// <summary>
    /// Content of file
    /// </summary>
    public class Item
    {
        /// <summary>
        /// Filled from cells 0 to 11 in this order. The eight strPos cells are kept as trimmed text
        /// and are not parsed into numbers here.
        /// </summary>
        public int id;
        public int nScence;
        public int nCount;
        public float speed;
        public string strPos1;
        public string strPos2;
        public string strPos3;
        public string strPos4;
        public string strPos5;
        public string strPos6;
        public string strPos7;
        public string strPos8;
    }

    /// <summary>
    /// Keyed by each row's id; a later row with an id already present is logged and dropped, so the
    /// first one wins.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    private CSVLnorPath()
    {
        InitCSV();
    }

    /// <summary>
    /// Get CSV instance
    /// </summary>
    /// <returns></returns>
    public static CSVLnorPath Instance()
    {
        // Later calls return the same object, whether or not its load succeeded.
        if( ms_kInstance == null )
        {
            ms_kInstance = new CSVLnorPath();
        }

        return ms_kInstance;
    }
    
    /// <summary>
    /// Get specify by index
    /// </summary>
    /// <param name="nIndex"></param>
    /// <returns></returns>
    public Item GetItem( int nIndex )
    {
        Item kItem = null;
        if( m_kItems.TryGetValue( nIndex, out kItem ) )
        {
            return kItem;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Init CSV
    /// </summary>
    private void InitCSV()
    {
        // These early returns come before the try, so the finally block does not run and _asset is
        // not unloaded on these paths.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVLnorPath");
            return;
        }
        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        string strDecrptedText = null;
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out strDecrptedText))
        {
            // Fallback when TryDecrypt fails: each character except 0 and 255 is XORed with 255,
            // so 0x30 becomes 0xCF, and applying the same step twice gives back the input.
            var stuff = _asset.text.ToCharArray();
            for (var i = 0; i < stuff.Length; i++)
            {
                if (stuff[i] != 255 && stuff[i] != 0)
                {
                    stuff[i] ^= (char)255;// decrypt it
                }
            }
            strDecrptedText = new String(stuff);
        }

        byte[] Bytes_Decrpted = System.Text.Encoding.UTF8.GetBytes(strDecrptedText);
        MemoryStream memStream = new MemoryStream(Bytes_Decrpted);

        StreamReader kStreamReader = null;
        int nLine = 4;
        int nCol = 0;
        try
        {
            kStreamReader = new StreamReader( memStream, System.Text.Encoding.UTF8 );

            kStreamReader.ReadLine();   //Type
            kStreamReader.ReadLine();   //Server or Client
            string line = kStreamReader.ReadLine();//Column Name
            string[] strColName = CSVReader.SplitCsvLine( line );
            // Expected width, taken from the header; columns are matched by position, never by
            // name.
            int num = strColName.Length;
            line = kStreamReader.ReadLine();
            while( line != null )
            {
                strColName = CSVReader.SplitCsvLine( line );

                // A width mismatch is only logged. A short row is then skipped at its first missing
                // cell.
                if (strColName.Length != num)
                {
                    Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVLnorPath: {1} != {2}", nLine, strColName.Length, num));
                }

                Item kItem = new Item();

                // nCol holds the cell number, counted from 1, for the catch message; for example,
                // col:4 points at a bad speed cell.
                nCol = 1;
                // A missing column is logged and the row is skipped.
                if( 0 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 1 in Line {0} CSVLnorPath", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.id = Convert.ToInt32( strColName[0] );
                
                nCol = 2;
                // With a 12-cell header, a 6-cell row logs 6 != 12, fills id through strPos2, then
                // stops at the check for cell 7 and is skipped without being stored.
                if( 1 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 2 in Line {0} CSVLnorPath", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                // Int cells go through Convert.ToInt32 with the current culture; empty,
                // non-numeric or out-of-range values throw and end the load.
                kItem.nScence = Convert.ToInt32( strColName[1] );
                
                nCol = 3;
                if( 2 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 3 in Line {0} CSVLnorPath", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.nCount = Convert.ToInt32( strColName[2] );
                
                nCol = 4;
                if( 3 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 4 in Line {0} CSVLnorPath", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                // Uses the invariant culture's number format. An empty or non-numeric cell throws
                // and ends the load.
                kItem.speed = float.Parse( strColName[3], System.Globalization.CultureInfo.InvariantCulture );
                
                nCol = 5;
                if( 4 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 5 in Line {0} CSVLnorPath", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                // Trim removes only surrounding whitespace; the content of the position string is
                // passed on unchanged for callers to interpret.
                kItem.strPos1 = strColName[4].Trim();
                
                nCol = 6;
                if( 5 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 6 in Line {0} CSVLnorPath", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.strPos2 = strColName[5].Trim();
                
                nCol = 7;
                if( 6 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 7 in Line {0} CSVLnorPath", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.strPos3 = strColName[6].Trim();
                
                nCol = 8;
                if( 7 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 8 in Line {0} CSVLnorPath", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.strPos4 = strColName[7].Trim();
                
                nCol = 9;
                if( 8 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 9 in Line {0} CSVLnorPath", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.strPos5 = strColName[8].Trim();
                
                nCol = 10;
                if( 9 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 10 in Line {0} CSVLnorPath", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.strPos6 = strColName[9].Trim();
                
                nCol = 11;
                if( 10 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 11 in Line {0} CSVLnorPath", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.strPos7 = strColName[10].Trim();
                
                nCol = 12;
                if( 11 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 12 in Line {0} CSVLnorPath", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.strPos8 = strColName[11].Trim();

                // A repeated id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(kItem.id))
                {
                    Debug.LogError(String.Format("The id {0} is duplicated in CSVLnorPath, line {1}", kItem.id, nLine));
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }

                // Because of the check above, Add is never handed an existing key.
                m_kItems.Add( kItem.id, kItem );
                line = kStreamReader.ReadLine();
                nLine++;
            }

            // Closing the reader also closes the MemoryStream beneath it.
            kStreamReader.Close();
            kStreamReader.Dispose();
        }
        catch( Exception ex )
        {
            // One bad cell ends the whole load: rows stored before it remain, and the rest of the
            // file is not read.
            Debug.LogError( "CSVLnorPath load failed" );
            Debug.LogError( ex.Message );
            Debug.LogError( String.Format( "Error in CSVLnorPath row:{0} col:{1} ", nLine, nCol ) );
            kStreamReader.Close();
            kStreamReader.Dispose();
        }
        finally
        {
            // Runs after both a finished and a failed parse; since the instance is cached, the
            // load is never attempted again.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }

    //Get the id column in the row which is specified by csvid
    public bool GetId(int csvid, out int nValue)
    {
        // Every getter looks the row up; on a miss it sets 0 or string.Empty and returns false. On
        // a hit, GetId returns csvid itself, since rows are stored under their own id.
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.id;
        return true;
    }

    //Get the nScence column in the row which is specified by csvid
    public bool GetScence(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nScence;
        return true;
    }

    //Get the nCount column in the row which is specified by csvid
    public bool GetCount(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nCount;
        return true;
    }

    //Get the speed column in the row which is specified by csvid
    public bool GetSpeed(int csvid, out float fValue)
    {
        // A found row can hold a speed of 0, so only the bool separates a miss from a zero speed.
        Item item = GetItem(csvid);

        if (item == null)
        {
            fValue = 0;
            return false;
        }

        fValue = item.speed;
        return true;
    }

    //Get the strPos1 column in the row which is specified by csvid
    public bool GetPos1(int csvid, out string strValue)
    {
        // An empty string can also come from a found row with a blank cell, so the bool is the
        // signal to check.
        Item item = GetItem(csvid);

        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = item.strPos1;
        return true;
    } 

    //Get the strPos2 column in the row which is specified by csvid
    public bool GetPos2(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = item.strPos2;
        return true;
    } 

    //Get the strPos3 column in the row which is specified by csvid
    public bool GetPos3(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = item.strPos3;
        return true;
    } 

    //Get the strPos4 column in the row which is specified by csvid
    public bool GetPos4(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = item.strPos4;
        return true;
    } 

    //Get the strPos5 column in the row which is specified by csvid
    public bool GetPos5(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = item.strPos5;
        return true;
    } 

    //Get the strPos6 column in the row which is specified by csvid
    public bool GetPos6(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = item.strPos6;
        return true;
    } 

    //Get the strPos7 column in the row which is specified by csvid
    public bool GetPos7(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = item.strPos7;
        return true;
    } 

    //Get the strPos8 column in the row which is specified by csvid
    public bool GetPos8(int csvid, out string strValue)
    {
        // Last of the eight position getters, reading the value taken from cell 11.
        Item item = GetItem(csvid);

        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = item.strPos8;
        return true;
    } 

}
