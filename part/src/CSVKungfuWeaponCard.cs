/*
 * Loads a weapon card table from a text asset into a dictionary keyed by id, once, and then
 * answers lookups for each field by id. The static _asset and IsLoaded must be set before the
 * first Instance() call, because the private constructor parses at once. The instance is cached
 * even when parsing stops early, which leaves an empty table. InitCSV turns the asset bytes into
 * text, skips two lines, uses the third line's cell count as the expected width, and reads each
 * later line into an Item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;

public class CSVKungfuWeaponCard
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVKungfuWeaponCard";
    /// <summary>
    /// Created lazily by Instance() and never reset, so the outcome of the first load lasts for the
    /// rest of the run.
    /// </summary>
    private static CSVKungfuWeaponCard ms_kInstance = null;
    /// <summary>
    /// Must be assigned before the first Instance() call. It is set back to null when a parse
    /// attempt inside the try finishes, whatever its outcome.
    /// </summary>
    public static TextAsset _asset = null;
    /// <summary>
    /// Unless this is true as well as _asset being non-null, InitCSV logs an error and returns
    /// without reading anything.
    /// </summary>
    public static bool IsLoaded = false;

    /* Content Part */
    public class Item
    {
        /// <summary>
        /// Column 0 and the dictionary key. The fields below take columns 1 to 7 in declaration
        /// order, from iWu through strSprite.
        /// </summary>
        public int id;                                                    
        public int iWu;                                                   
        public int iZhi;                                                  
        public int iBing;                                                 
        public int iPassive;                                              
        public int iType;                                                 
        public string strName;                                            
        public string strSprite;                                          
    }
    /// <summary>
    /// Holds only rows that had all eight cells and an id not seen on an earlier row.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
    /* Content Part End */

    private CSVKungfuWeaponCard()
    {
        InitCSV();
    }

    /// <summary>
    /// Singleton without locking: the first call parses the asset, and later calls return the same
    /// object.
    /// </summary>
    public static CSVKungfuWeaponCard Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVKungfuWeaponCard();
        }
        return ms_kInstance;
    }


    public Item GetItem(int nIndex)
    {
        Item iValue;
        if (m_kItems.TryGetValue(nIndex, out iValue))
        {
            return iValue;
        }
        else
        {
            return null;
        }
    }


    /// <summary>
    /// Parses the asset into m_kItems. Exceptions are caught, so a bad cell stops the load but
    /// keeps every row already added.
    /// </summary>
    private void InitCSV()
    {
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVKungfuWeaponCard");
            return;
        }

        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        int col = 0;
        int row = 4;
        string tmp;
        // If TryDecrypt fails, the asset's text is used instead, with each character other than
        // '\0' and '\xff' XORed with 0xFF. XOR is its own inverse, so applying it twice restores
        // the input.
        bool decryptSuccess = AESEncryptor.TryDecrypt(_asset.bytes, out tmp);
        //解密密文
        if (!decryptSuccess)
        {
            char[] chars = _asset.text.ToCharArray();
            for (int i = 0; i < chars.Length; ++i)
            {
                if (chars[i] == '\0' || chars[i] == '\xff')
                {
                    continue;
                }
                chars[i] = (char)(chars[i] ^ '\xff');
            }
            tmp = new string(chars);
        }
        byte[] arr = Encoding.UTF8.GetBytes(tmp);
        MemoryStream stream = new MemoryStream(arr);
        StreamReader reader = null;
        try
        {
            reader = new StreamReader(stream, Encoding.UTF8);
            reader.ReadLine();
            reader.ReadLine();
            // The third line sets colCount, the width that every data line is checked against.
            string line = reader.ReadLine();
            string[] sdata = CSVReader.SplitCsvLine(line);
            int colCount = sdata.Length;
            line = reader.ReadLine();
            // ReadLine returns null at the end of input, which ends the loop. Each skip path reads
            // the next line and increments row itself before continuing.
            while (line != null)
            {
                sdata = CSVReader.SplitCsvLine(line);
                // A width mismatch is only logged. Parsing continues, and a short row is skipped
                // at its first missing cell.
                if (sdata.Length != colCount)
                {
                    Debug.LogError($"ColumnNum is not equal in line {row} of CSVKungfuWeaponCard: {sdata.Length} != {colCount}");
                }
                Item item = new Item();
                col = 1;
                if (0 >= sdata.Length)
                {
                    Debug.LogError($"Column is less than 1 in Line {row} CSVKungfuWeaponCard");
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                // Convert.ToInt32 throws on a non-numeric or empty cell, which jumps to the catch
                // and ends the whole load at this row.
                item.id = Convert.ToInt32(sdata[0]);

                col = 2;
                if (1 >= sdata.Length)
                {
                    Debug.LogError($"Column is less than 2 in Line {row} CSVKungfuWeaponCard");
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                item.iWu = Convert.ToInt32(sdata[1]);

                col = 3;
                if (2 >= sdata.Length)
                {
                    Debug.LogError($"Column is less than 3 in Line {row} CSVKungfuWeaponCard");
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                item.iZhi = Convert.ToInt32(sdata[2]);

                col = 4;
                if (3 >= sdata.Length)
                {
                    Debug.LogError($"Column is less than 4 in Line {row} CSVKungfuWeaponCard");
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                item.iBing = Convert.ToInt32(sdata[3]);

                col = 5;
                if (4 >= sdata.Length)
                {
                    Debug.LogError($"Column is less than 5 in Line {row} CSVKungfuWeaponCard");
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                item.iPassive = Convert.ToInt32(sdata[4]);

                col = 6;
                if (5 >= sdata.Length)
                {
                    Debug.LogError($"Column is less than 6 in Line {row} CSVKungfuWeaponCard");
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                item.iType = Convert.ToInt32(sdata[5]);

                col = 7;
                if (6 >= sdata.Length)
                {
                    Debug.LogError($"Column is less than 7 in Line {row} CSVKungfuWeaponCard");
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                // String cells are trimmed of surrounding whitespace, while numeric cells go to
                // Convert unchanged.
                item.strName = sdata[6].Trim();

                col = 8;
                if (7 >= sdata.Length)
                {
                    Debug.LogError($"Column is less than 8 in Line {row} CSVKungfuWeaponCard");
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                item.strSprite = sdata[7].Trim();


                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError($"The id {item.id} is duplicated in CSVKungfuWeaponCard, line {row}");
                    line = reader.ReadLine();
                    row++;
                    continue;
                }
                m_kItems.Add(item.id, item);
                line = reader.ReadLine();
                row++;
            }
            reader.Close();
            reader.Dispose();
        }
        catch (Exception ex)
        {
            // Rows added before the failing line stay in m_kItems. The rest of the file is not
            // read.
            Debug.LogError("CSVKungfuWeaponCard load failed");
            Debug.LogError(ex.Message);
            Debug.LogError($"Error in CSVKungfuWeaponCard row:{row} col:{col} ");
            reader.Close();
            reader.Dispose();
        }
        finally
        {
            // Releases the asset and clears _asset after success or exception alike. The two early
            // returns above come before the try, so in those cases _asset is left as it was.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }


    /* Getter Function */

    public bool GetId(int csvid, out int nValue)
    {
        // Every getter follows this pattern. A missing id writes the type's default (0, or
        // string.Empty for strings) and returns false; otherwise the field is copied and true is
        // returned. GetId therefore only tests presence, since the value it returns equals csvid.
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = default(int);
            return false;
        }
        nValue = item.id;
        return true;
    }

    public bool GetWu(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = default(int);
            return false;
        }
        nValue = item.iWu;
        return true;
    }

    public bool GetZhi(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = default(int);
            return false;
        }
        nValue = item.iZhi;
        return true;
    }

    public bool GetBing(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = default(int);
            return false;
        }
        nValue = item.iBing;
        return true;
    }

    public bool GetPassive(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = default(int);
            return false;
        }
        nValue = item.iPassive;
        return true;
    }

    public bool GetType(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = default(int);
            return false;
        }
        nValue = item.iType;
        return true;
    }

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

}
