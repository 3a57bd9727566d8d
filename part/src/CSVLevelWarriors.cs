/*
 * Loads a table of warrior rows from a text asset into memory once and answers lookups by row id.
 * The static _asset and IsLoaded must be set before the first call to Instance, which builds the
 * single instance. Its constructor runs InitCSV, which decrypts the asset text, skips three header
 * lines, turns each later line into an Item through CSVReader.SplitCsvLine and stores it in
 * m_kItems keyed by its first cell. After a load attempt the asset is unloaded and the static
 * reference cleared, so the table is never rebuilt. GetItem and the typed getters read only from
 * that dictionary, returning false with 0 or an empty string when the id is absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CSVLevelWarriors
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVLevelWarriors";

    /// <summary>
    /// Singleton
    /// </summary>

    private static CSVLevelWarriors ms_kInstance = null;

    /// <summary>
    /// Raw table text, set from outside before the first Instance call. InitCSV reads both its
    /// bytes and its text view, and the finally block unloads it and sets it to null once the parse
    /// has been attempted. The early returns in InitCSV come before that try, so on those paths it
    /// stays in place.
    /// </summary>
    public static TextAsset _asset;

    /// <summary>
    /// Must be true when the instance is first built; otherwise InitCSV logs and returns, and
    /// because the instance is cached the table stays empty for the rest of the run.
    /// </summary>
    public static bool IsLoaded = false;

    /// <summary>
    /// Content of file
    /// </summary>
    public class Item
    {
        /// <summary>
        /// Fields are filled in declaration order, field k from cell k-1 of the row: for example
        /// fPosX comes from cell index 24 and strDeathVoice from index 31. String fields are
        /// trimmed; numeric ones are converted from the cell text.
        /// </summary>
        public int id;
        public int nType;
        public int nStyle;
        public string strTypeName;
        public string strName;
        public int nCountry;
        public int nQuality;
        public int nCardLevel;
        public int nLevel;
        public float fForce;
        public float fIntelligence;
        public float fTroops;
        public float fMoral;
        public int nSkill;
        public int nPassiveSkill1;
        public int nPassiveSkill2;
        public int nPassiveSkill3;
        public string strPassiveSkills;
        public int nSoldireTechLevel;
        public string strSmeltAttr;
        public int nGender;
        public int nLifeRound;
        public int nBoss;
        public int nTroopId;
        public float fPosX;
        public float fPosY;
        public int nZhanfa;
        public string strAtlas;
        public string strSprite;
        public string strCard;
        public string strSkillVoice;
        public string strDeathVoice;
    }

    /// <summary>
    /// Maps row id to row. A row whose id was already present is logged and skipped.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    /// <summary>
    /// Private so that construction, and with it the one-time load, only happens through Instance.
    /// </summary>
    private CSVLevelWarriors()
    {
        InitCSV();
    }

    /// <summary>
    /// Get CSV instance
    /// </summary>
    /// <returns></returns>
    public static CSVLevelWarriors Instance()
    {
        // The first call constructs and loads; every later call returns that same object, even if
        // its load failed or produced no rows, because ms_kInstance is never reset here.
        if( ms_kInstance == null )
        {
            ms_kInstance = new CSVLevelWarriors();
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
        // On a miss TryGetValue already leaves kItem as null, so both branches give the caller
        // null for an unknown id.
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
        // A null asset is logged and the table is left empty.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVLevelWarriors");
            return;
        }
        // Checked after the null test, so a missing asset reports the earlier message rather than
        // this one.
        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        string strDecrptedText = null;
        // Two input forms are accepted: when TryDecrypt reports failure, the text view of the
        // asset is unscrambled character by character instead.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out strDecrptedText))
        {
            var stuff = _asset.text.ToCharArray();
            for (var i = 0; i < stuff.Length; i++)
            {
                // Each character other than 0 and 255 has its low eight bits flipped, so 0x41
                // becomes 0xBE; since char is 16 bits, higher bits are kept, so 0x0141 becomes
                // 0x01BE. Characters 0 and 255 pass through unchanged, which keeps them from
                // turning into each other.
                if (stuff[i] != 255 && stuff[i] != 0)
                {
                    stuff[i] ^= (char)255;// decrypt it
                }
            }
            strDecrptedText = new String(stuff);
        }

        // The decrypted string is re-encoded as UTF-8 and wrapped in a stream so that StreamReader
        // can hand it back one line at a time.
        byte[] Bytes_Decrpted = System.Text.Encoding.UTF8.GetBytes(strDecrptedText);
        MemoryStream memStream = new MemoryStream(Bytes_Decrpted);

        StreamReader kStreamReader = null;
        int nLine = 4;
        // Number, counted from 1, of the cell being parsed; the catch block reports it when a
        // conversion throws.
        int nCol = 0;
        try
        {
            kStreamReader = new StreamReader( memStream, System.Text.Encoding.UTF8 );

            kStreamReader.ReadLine();   //Type
            kStreamReader.ReadLine();   //Server or Client
            string line = kStreamReader.ReadLine();//Column Name
            // The header row is split only to learn the expected cell count num. Its names are
            // never matched to fields, so columns are bound purely by position.
            string[] strColName = CSVReader.SplitCsvLine( line );
            int num = strColName.Length;
            line = kStreamReader.ReadLine();
            // Ends when ReadLine returns null at the end of the text. Every continue below first
            // reads the next line and increments nLine; a branch that left those out would loop on
            // the same row forever.
            while( line != null )
            {
                strColName = CSVReader.SplitCsvLine( line );

                // A mismatch is only logged. A short row is skipped later at its first missing
                // index, while a long row parses, with its extra cells ignored.
                if (strColName.Length != num)
                {
                    Debug.LogError(String.Format("ColumnNum is not equal in line {0} of CSVLevelWarriors: {1} != {2}", nLine, strColName.Length, num));
                }

                // A fresh Item for each row. A row skipped partway is dropped together with its
                // partly filled Item and is never stored.
                Item kItem = new Item();

                // nCol is set before each bounds check and conversion so that an exception reports
                // the column that was being read.
                nCol = 1;
                // Each of these checks logs and skips a row that is too short.
                if( 0 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 1 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                // The Convert.ToInt32 and float.Parse calls throw on empty or non-numeric cells.
                // The float.Parse calls use the invariant culture's decimal separator, a point.
                kItem.id = Convert.ToInt32( strColName[0] );
                
                nCol = 2;
                if( 1 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 2 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.nType = Convert.ToInt32( strColName[1] );
                
                // Each test k >= Length asks whether index k lies past the end of the row. Worked
                // case: a 12-cell row first logs 12 != num, fills cells 0 to 11, then at nCol 13
                // the test 12 >= 12 holds, so it logs "Column is less than 13" and moves to the
                // next line.
                nCol = 3;
                if( 2 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 3 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.nStyle = Convert.ToInt32( strColName[2] );
                
                nCol = 4;
                if( 3 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 4 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                // Surrounding whitespace is trimmed from text cells; a blank cell gives an empty
                // string.
                kItem.strTypeName = strColName[3].Trim();
                
                nCol = 5;
                if( 4 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 5 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.strName = strColName[4].Trim();
                
                nCol = 6;
                if( 5 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 6 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                // Convert.ToInt32 on a string parses with the current culture, unlike the float
                // cells, which pin the invariant culture. A value outside the int range throws
                // OverflowException and ends the load.
                kItem.nCountry = Convert.ToInt32( strColName[5] );
                
                nCol = 7;
                if( 6 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 7 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.nQuality = Convert.ToInt32( strColName[6] );
                
                nCol = 8;
                if( 7 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 8 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.nCardLevel = Convert.ToInt32( strColName[7] );
                
                nCol = 9;
                if( 8 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 9 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.nLevel = Convert.ToInt32( strColName[8] );
                
                nCol = 10;
                if( 9 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 10 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                // A cell such as "1.5" gives 1.5 whatever the system locale is, because the
                // invariant culture is passed explicitly.
                kItem.fForce = float.Parse( strColName[9], System.Globalization.CultureInfo.InvariantCulture );
                
                nCol = 11;
                if( 10 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 11 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.fIntelligence = float.Parse( strColName[10], System.Globalization.CultureInfo.InvariantCulture );
                
                nCol = 12;
                if( 11 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 12 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.fTroops = float.Parse( strColName[11], System.Globalization.CultureInfo.InvariantCulture );
                
                nCol = 13;
                if( 12 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 13 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.fMoral = float.Parse( strColName[12], System.Globalization.CultureInfo.InvariantCulture );
                
                nCol = 14;
                if( 13 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 14 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                // nSkill and the three numeric passive skill fields come from four consecutive int
                // cells, indexes 13 to 16.
                kItem.nSkill = Convert.ToInt32( strColName[13] );
                
                nCol = 15;
                if( 14 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 15 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.nPassiveSkill1 = Convert.ToInt32( strColName[14] );
                
                nCol = 16;
                if( 15 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 16 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.nPassiveSkill2 = Convert.ToInt32( strColName[15] );
                
                nCol = 17;
                if( 16 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 17 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.nPassiveSkill3 = Convert.ToInt32( strColName[16] );
                
                nCol = 18;
                if( 17 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 18 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                // Kept as the raw trimmed text of cell 17; this loader neither splits nor checks
                // it.
                kItem.strPassiveSkills = strColName[17].Trim();
                
                nCol = 19;
                if( 18 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 19 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.nSoldireTechLevel = Convert.ToInt32( strColName[18] );
                
                nCol = 20;
                if( 19 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 20 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.strSmeltAttr = strColName[19].Trim();
                
                nCol = 21;
                if( 20 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 21 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.nGender = Convert.ToInt32( strColName[20] );
                
                nCol = 22;
                if( 21 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 22 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.nLifeRound = Convert.ToInt32( strColName[21] );
                
                nCol = 23;
                if( 22 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 23 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                // nBoss is stored as the plain int from cell 22; nothing in this class gives its
                // values any meaning.
                kItem.nBoss = Convert.ToInt32( strColName[22] );
                
                nCol = 24;
                if( 23 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 24 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.nTroopId = Convert.ToInt32( strColName[23] );
                
                nCol = 25;
                if( 24 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 25 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                // fPosX and fPosY, cells 24 and 25, are parsed under the same invariant-culture
                // rules as the four stat cells.
                kItem.fPosX = float.Parse( strColName[24], System.Globalization.CultureInfo.InvariantCulture );
                
                nCol = 26;
                if( 25 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 26 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.fPosY = float.Parse( strColName[25], System.Globalization.CultureInfo.InvariantCulture );
                
                nCol = 27;
                if( 26 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 27 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.nZhanfa = Convert.ToInt32( strColName[26] );
                
                nCol = 28;
                if( 27 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 28 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.strAtlas = strColName[27].Trim();
                
                nCol = 29;
                if( 28 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 29 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                // strAtlas, strSprite and strCard are plain trimmed strings; nothing here checks
                // that they name existing resources.
                kItem.strSprite = strColName[28].Trim();
                
                nCol = 30;
                if( 29 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 30 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.strCard = strColName[29].Trim();
                
                nCol = 31;
                if( 30 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 31 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                kItem.strSkillVoice = strColName[30].Trim();
                
                nCol = 32;
                if( 31 >= strColName.Length )
                {
                    Debug.LogError( String.Format( "Column is less than 32 in Line {0} CSVLevelWarriors", nLine ) );
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }
                // Cell 31 is the last one read, so a row reaching this point had at least 32 cells
                // and has every field set; any further cells are ignored.
                kItem.strDeathVoice = strColName[31].Trim();

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(kItem.id))
                {
                    Debug.LogError(String.Format("The id {0} is duplicated in CSVLevelWarriors, line {1}", kItem.id, nLine));
                    line = kStreamReader.ReadLine();
                    nLine++;
                    continue;
                }

                // The duplicate check just above means Add is never handed a key that is already
                // present.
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
            Debug.LogError( "CSVLevelWarriors load failed" );
            Debug.LogError( ex.Message );
            Debug.LogError( String.Format( "Error in CSVLevelWarriors row:{0} col:{1} ", nLine, nCol ) );
            kStreamReader.Close();
            kStreamReader.Dispose();
        }
        finally
        {
            // Runs whether the parse finished or threw, releasing the TextAsset through Unity and
            // clearing the static field. Because Instance caches this object, no later call
            // retries the load.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }

    //Get the id column in the row which is specified by csvid
    public bool GetId(int csvid, out int nValue)
    {
        // Every getter below has this shape: look up the row, and on a miss set the out value to
        // 0, or string.Empty for text, and return false. Since each row is stored under its own
        // id, a hit here always returns csvid itself.
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.id;
        return true;
    }

    //Get the nType column in the row which is specified by csvid
    public bool GetType(int csvid, out int nValue)
    {
        // Overloads the parameterless GetType inherited from object: calls passing an int and an
        // out int reach this method, and a call with no arguments still returns the runtime type.
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nType;
        return true;
    }

    //Get the nStyle column in the row which is specified by csvid
    public bool GetStyle(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nStyle;
        return true;
    }

    //Get the strTypeName column in the row which is specified by csvid
    public bool GetTypeName(int csvid, out string strValue)
    {
        // A found row can still give an empty string if its cell was blank, so the return value,
        // not the string, tells a hit from a miss.
        Item item = GetItem(csvid);

        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = item.strTypeName;
        return true;
    }

    //Get the strName column in the row which is specified by csvid
    public bool GetName(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = item.strName;
        return true;
    }

    //Get the nCountry column in the row which is specified by csvid
    public bool GetCountry(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nCountry;
        return true;
    }

    //Get the nQuality column in the row which is specified by csvid
    public bool GetQuality(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nQuality;
        return true;
    }

    //Get the nCardLevel column in the row which is specified by csvid
    public bool GetCardLevel(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nCardLevel;
        return true;
    }

    //Get the nLevel column in the row which is specified by csvid
    public bool GetLevel(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nLevel;
        return true;
    }

    //Get the fForce column in the row which is specified by csvid
    public bool GetForce(int csvid, out float fValue)
    {
        // A miss also yields 0, which is a legal parsed value, so callers must check the bool to
        // tell the two apart.
        Item item = GetItem(csvid);

        if (item == null)
        {
            fValue = 0;
            return false;
        }

        fValue = item.fForce;
        return true;
    }

    //Get the fIntelligence column in the row which is specified by csvid
    public bool GetIntelligence(int csvid, out float fValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            fValue = 0;
            return false;
        }

        fValue = item.fIntelligence;
        return true;
    }

    //Get the fTroops column in the row which is specified by csvid
    public bool GetTroops(int csvid, out float fValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            fValue = 0;
            return false;
        }

        fValue = item.fTroops;
        return true;
    }

    //Get the fMoral column in the row which is specified by csvid
    public bool GetMoral(int csvid, out float fValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            fValue = 0;
            return false;
        }

        fValue = item.fMoral;
        return true;
    }

    //Get the nSkill column in the row which is specified by csvid
    public bool GetSkill(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nSkill;
        return true;
    }

        //Get the nPassiveSkill1 column in the row which is specified by csvid
    public bool GetPassiveSkill1(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nPassiveSkill1;
        return true;
    }

        //Get the nPassiveSkill2 column in the row which is specified by csvid
    public bool GetPassiveSkill2(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nPassiveSkill2;
        return true;
    }

        //Get the nPassiveSkill3 column in the row which is specified by csvid
    public bool GetPassiveSkill3(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nPassiveSkill3;
        return true;
    }

        //Get the strPassiveSkills column in the row which is specified by csvid
    public bool GetPassiveSkills(int csvid, out string strValue)
    {
        // Returns the trimmed raw text of cell 17 as stored, separate from the three numeric
        // passive skill cells.
        Item item = GetItem(csvid);

        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = item.strPassiveSkills;
        return true;
    }

    //Get the nSoldireTechLevel column in the row which is specified by csvid
    public bool GetSoldireTechLevel(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nSoldireTechLevel;
        return true;
    }

    //Get the strSmeltAttr column in the row which is specified by csvid
    public bool GetSmeltAttr(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = item.strSmeltAttr;
        return true;
    } 

    //Get the nGender column in the row which is specified by csvid
    public bool GetGender(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nGender;
        return true;
    }

    //Get the nLifeRound column in the row which is specified by csvid
    public bool GetLifeRound(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nLifeRound;
        return true;
    }

    //Get the nBoss column in the row which is specified by csvid
    public bool GetBoss(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nBoss;
        return true;
    }

    //Get the nTroopId column in the row which is specified by csvid
    public bool GetTroopId(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nTroopId;
        return true;
    }

    //Get the fPosX column in the row which is specified by csvid
    public bool GetPosX(int csvid, out float fValue)
    {
        // GetPosX and GetPosY only fail when the whole row is absent, so for a given id both
        // succeed or both fail.
        Item item = GetItem(csvid);

        if (item == null)
        {
            fValue = 0;
            return false;
        }

        fValue = item.fPosX;
        return true;
    }

    //Get the fPosY column in the row which is specified by csvid
    public bool GetPosY(int csvid, out float fValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            fValue = 0;
            return false;
        }

        fValue = item.fPosY;
        return true;
    }

    //Get the nZhanfa column in the row which is specified by csvid
    public bool GetZhanfa(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            nValue = 0;
            return false;
        }

        nValue = item.nZhanfa;
        return true;
    }

    //Get the strAtlas column in the row which is specified by csvid
    public bool GetAtlas(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = item.strAtlas;
        return true;
    } 

    //Get the strSprite column in the row which is specified by csvid
    public bool GetSprite(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = item.strSprite;
        return true;
    } 

    //Get the strCard column in the row which is specified by csvid
    public bool GetCard(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = item.strCard;
        return true;
    } 

    //Get the strSkillVoice column in the row which is specified by csvid
    public bool GetSkillVoice(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);

        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = item.strSkillVoice;
        return true;
    } 

    //Get the strDeathVoice column in the row which is specified by csvid
    public bool GetDeathVoice(int csvid, out string strValue)
    {
        // Last getter, for cell 31; like the others it only reads the dictionary and never
        // triggers a reload.
        Item item = GetItem(csvid);

        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }

        strValue = item.strDeathVoice;
        return true;
    } 

}
