/*
 * Loads a table of chest entries from a text asset into a dictionary keyed by id, then answers
 * per-field lookups from it. Outside code must first assign the static _asset and set IsLoaded.
 * The first Instance() call then builds the single object, and its constructor decodes the asset
 * text, parses it line by line and unloads the asset. Every Get method goes through GetItem and
 * returns false with a default value when the id is absent. Parsing runs once, so an asset that is
 * missing or not flagged at that moment leaves the table empty for the life of the instance.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVKungfuChest
{
    /// <summary>
    /// One parsed row, filled in column order. Strings are trimmed and numbers go through
    /// Convert.ToInt32.
    /// </summary>
    public class Item
    {
        public int id;
        public int iTitle;
        public string strTitle;
        public int iRewardMail;
        public string strBoxIcon;
        public string strBoxIconTop;
        public string strBoxIconBottom;
    };


    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVKungfuChest";

    /// <summary>
    /// Must be set before the first Instance() call. After a parse attempt InitCSV unloads it and
    /// sets it to null, whether parsing succeeded or failed.
    /// </summary>
    public static UnityEngine.TextAsset _asset = null;
    /// <summary>
    /// Checked only after _asset is known to be non-null. If it is false, the asset is left in
    /// place and no rows load.
    /// </summary>
    public static bool IsLoaded = false;

    static CSVKungfuChest ms_kInstance = null;
    /// <summary>
    /// The object is created on the first call, so the parse runs then with whatever _asset and
    /// IsLoaded hold. Later calls return the same object even if its table stayed empty.
    /// </summary>
    public static CSVKungfuChest Instance( )
    {
        if ( ms_kInstance == null )
        {
            ms_kInstance = new CSVKungfuChest( );
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Keyed by the first column of each row. It is public, so outside code can read or change
    /// entries directly.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    /// <summary>
    /// An unknown id gives null instead of an exception, and each Get method below relies on that
    /// null check.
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
    CSVKungfuChest()
    {
        InitCSV();
    }

    // initial all the items with CSVKungfuChest
    void InitCSV()
    {
        // Both guards return before the try block, so the finally that unloads the asset does not
        // run on these paths.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVKungfuChest");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string tempstr = null;
        // When TryDecrypt reports failure, the asset's text is used instead, with the low 8 bits
        // of each character flipped. Characters 0 and 255 are left alone, since flipping would
        // swap them with each other. For example, 65 becomes 190 and 190 becomes 65, so applying
        // the step twice returns the input.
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

        // The text is turned back into UTF-8 bytes only so that StreamReader can hand it out line
        // by line.
        byte[] tempbytes = Encoding.UTF8.GetBytes(tempstr);
        MemoryStream tempms = new MemoryStream(tempbytes);
        StreamReader sr = null;
        int nRow = 4;
        int nCol = 0;
        try {
            sr = new StreamReader(tempms, System.Text.Encoding.UTF8);
            sr.ReadLine();  // description: useless
            sr.ReadLine();  // title: not useful currently

            // The header's field count becomes the reference width that each data row is compared
            // against.
            string line = sr.ReadLine();   // real header
            string[] temp = CSVReader.SplitCsvLine(line);
            int line_length = temp.Length;

            line = sr.ReadLine();
            while (line != null)
            {
                temp = CSVReader.SplitCsvLine(line);
                // A width mismatch is only logged and the row is still parsed. Fields past the
                // seventh are ignored, and short rows are caught by the checks below.
                if (temp.Length != line_length)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVKungfuChest: {1} != {2}", nRow, temp.Length, line_length));
                }

                Item newItem = new Item();
                
                // Each skip path reads the next line and increments nRow itself, because continue
                // bypasses the advance at the loop's end. For example, a row with three fields
                // sets id, iTitle and strTitle, then hits the 3 == temp.Length check and is
                // dropped without being added.
                nCol = 1;
                // The short-row checks log a missing column and skip the row.
                if ( 0 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 1 in Line {0} CSVKungfuChest", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                // Convert.ToInt32 throws on a blank cell, non-numeric text or a value outside the
                // int range. That exception ends the whole parse, and rows already added are kept.
                newItem.id = System.Convert.ToInt32( temp[0] );
				
                nCol = 2;
                if ( 1 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 2 in Line {0} CSVKungfuChest", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iTitle = System.Convert.ToInt32( temp[1] );
				
                nCol = 3;
                if ( 2 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 3 in Line {0} CSVKungfuChest", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.strTitle = temp[2].Trim();
				
                nCol = 4;
                if ( 3 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 4 in Line {0} CSVKungfuChest", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.iRewardMail = System.Convert.ToInt32( temp[3] );
				
                nCol = 5;
                if ( 4 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 5 in Line {0} CSVKungfuChest", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.strBoxIcon = temp[4].Trim();
				
                nCol = 6;
                if ( 5 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 6 in Line {0} CSVKungfuChest", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.strBoxIconTop = temp[5].Trim();
				
                nCol = 7;
                if ( 6 == temp.Length )
                {
                    Debug.LogError( string.Format( "Column is less than 7 in Line {0} CSVKungfuChest", nRow ) );
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                newItem.strBoxIconBottom = temp[6].Trim();

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(newItem.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVKungfuChest, line {1}", newItem.id, nRow));
                    line = sr.ReadLine();
                    nRow++;
                    continue;
                }
                // Only rows with all seven columns and an id not seen before reach this point.
                m_kItems.Add(newItem.id, newItem);

                line = sr.ReadLine();
                nRow++;
            }
            sr.Close();
            sr.Dispose();
        }
        catch(Exception ex) {
            // A failure in any row stops reading the rest of the file. The logged row and column
            // are the values nRow and nCol held when the exception was thrown.
            Debug.LogError("CSVKungfuChest load failed");
            Debug.LogError(ex.Message);
            Debug.LogError(string.Format("Error in CSVKungfuChest row:{0} col:{1} ", nRow, nCol));
            sr.Close();
            sr.Dispose();
        }
        finally {
            // Runs after success or failure, so the asset is released once parsing has been
            // attempted. Setting _asset to null means a second InitCSV would stop at the null
            // check.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }

    //ID
    public bool GetId(int csvid,out int nValue)
    {
        // Items are keyed by id, so a hit returns csvid itself. The call mainly reports whether
        // the id exists.
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.id;
        return true;
    }
    //标题id
    public bool GetTitle(int csvid,out int nValue)
    {
        // This overload is chosen when the out argument is an int and yields iTitle; the string
        // overload below yields strTitle.
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.iTitle;
        return true;
    }
    //标题desc
    public bool GetTitle(int csvid,out string strValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            // An absent id yields string.Empty, the same value a blank cell gives after Trim, so
            // only the return value tells the two cases apart.
            strValue = string.Empty;
            return false;
        }

        strValue = temp.strTitle;
        return true;
    }
    //奖励邮件id
    public bool GetRewardMail(int csvid,out int nValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            nValue = 0;
            return false;
        }

        nValue = temp.iRewardMail;
        return true;
    }
    //开箱中间图片名称
    public bool GetBoxIcon(int csvid,out string strValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            strValue = string.Empty;
            return false;
        }

        strValue = temp.strBoxIcon;
        return true;
    }
    //开箱上方图片名称
    public bool GetBoxIconTop(int csvid,out string strValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            strValue = string.Empty;
            return false;
        }

        strValue = temp.strBoxIconTop;
        return true;
    }
    //开箱下方图片名称
    public bool GetBoxIconBottom(int csvid,out string strValue)
    {
        Item temp = GetItem( csvid );
        if ( temp == null )
        {
            strValue = string.Empty;
            return false;
        }

        strValue = temp.strBoxIconBottom;
        return true;
    }
};
