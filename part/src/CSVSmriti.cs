/*
 * Loads a seven-column integer table from a preloaded text asset into a dictionary keyed by the
 * first column, and answers lookups from it. The first Instance call builds the single object, and
 * its constructor runs InitCSV once, so the static _asset and IsLoaded must already be set by then
 * or the table stays empty for good. InitCSV decrypts or unmasks the bytes, skips the preamble and
 * header, parses each row, then releases the asset. GetItem and the typed getters only read
 * m_kItems afterwards, and report an unknown id through a false return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class CSVSmriti
{
    /// <summary>
    /// One parsed row, filled from columns 0 to 6 in declaration order; a row missing any column is
    /// never stored.
    /// </summary>
    public class Item
    {
        public int id;
        public int nQuality;
        public int nAdvLevel;
        public int nNeedDiamond;
        public int nSuperNeedDiamond;
        public int nWeaponNeedDiamond;
        public int nJueXingNeedDiamond;
    }

    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVSmriti";

    private static CSVSmriti ms_kInstance;

    /// <summary>
    /// Assigned from outside before the first Instance call; InitCSV unloads it and sets it back to
    /// null once parsing has been attempted.
    /// </summary>
    public static TextAsset _asset = null;

    /// <summary>
    /// If this is false at the first Instance call, InitCSV logs and returns without reading the
    /// asset.
    /// </summary>
    public static bool IsLoaded = false;

    /// <summary>
    /// Keyed by column 0; holds only complete rows, and only the first row seen for each id.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    private CSVSmriti()
            {
                InitCSV();
            }

    static CSVSmriti()
        {
        }

    /// <summary>
    /// The table is filled inside the constructor, so the state of _asset and IsLoaded at this
    /// first call decides the contents for as long as the instance lives.
    /// </summary>
    public static CSVSmriti Instance()
        {
            if (ms_kInstance == null)
            {
                ms_kInstance = new CSVSmriti();
            }

            return ms_kInstance;
        }

    public Item GetItem(int nIndex)
        {
            Item item = null;
            if (m_kItems.TryGetValue(nIndex, out item))
            {
                return item;
            }

            return null;
        }

    /// <summary>
    /// Both guard checks return before the try block, so in those cases the asset is neither parsed
    /// nor unloaded.
    /// </summary>
    void InitCSV()
        {
            if (_asset == null)
            {
                Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVSmriti");
                return;
            }

            if (!IsLoaded)
            {
                Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
                return;
            }

            string text;
            // When the bytes do not decrypt, the asset's text is treated as masked and unmasked
            // character by character.
            if (!AESEncryptor.TryDecrypt(_asset.bytes, out text))
            {
                char[] charArray = _asset.text.ToCharArray();
                for (int i = 0; i < charArray.Length; i++)
                {
                    char c = charArray[i];
                    // 0 and 0xFF pass through unchanged; any other character is XORed with 0xFF,
                    // which is its own inverse. Example: 0x41 becomes 0xBE, and 0xBE becomes 0x41
                    // again.
                    if (c == 0xFF || c == 0)
                    {
                        continue;
                    }

                    charArray[i] = (char)(c ^ 0xFF);
                }
                text = new string(charArray);
            }

            var byteArray = System.Text.Encoding.UTF8.GetBytes(text);
            MemoryStream ms = new MemoryStream(byteArray);



            StreamReader sr = null;
            int i3 = 4; //回避前面几行
            int i4 = 0;
            try
            {
                sr = new StreamReader(ms, System.Text.Encoding.UTF8);
                // The first two lines are discarded unread; the third is the header, used only for
                // its field count.
                sr.ReadLine();
                sr.ReadLine();
                string strLine;
                strLine = sr.ReadLine();
                string[] values = CSVReader.SplitCsvLine(strLine);
                int num = values.Length;
                strLine = sr.ReadLine();
                // Every branch that moves on reads the next line and increments i3 itself; a new
                // continue branch that skips either would repeat the same line forever or
                // misnumber later errors.
                while (strLine != null)
                {
                    values = CSVReader.SplitCsvLine(strLine);
                    // A row longer than the header is only logged; its extra columns are ignored.
                    if (values.Length != num)
                    {
                        Debug.LogError("ColumnNum is not equal in line " + i3 + " of CSVSmriti: " + values.Length + " != " + num);
                    }
                    Item item = new Item();
                    i4 = 1;
                    // A missing column is logged and the row is skipped.
                    if (0 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVSmriti", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    // Convert.ToInt32 throws on an empty or non-numeric cell such as "" or "1.5",
                    // and that exception ends the whole load in the catch block, not just this
                    // row.
                    item.id = Convert.ToInt32(values[0]);
                    i4 = 2;
                    if (1 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVSmriti", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    item.nQuality = Convert.ToInt32(values[1]);
                    i4 = 3;
                    if (2 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVSmriti", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    item.nAdvLevel = Convert.ToInt32(values[2]);
                    i4 = 4;
                    if (3 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVSmriti", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    item.nNeedDiamond = Convert.ToInt32(values[3]);
                    i4 = 5;
                    if (4 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVSmriti", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    item.nSuperNeedDiamond = Convert.ToInt32(values[4]);
                    i4 = 6;
                    if (5 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVSmriti", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    item.nWeaponNeedDiamond = Convert.ToInt32(values[5]);
                    i4 = 7;
                    if (6 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVSmriti", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    item.nJueXingNeedDiamond = Convert.ToInt32(values[6]);
                    // A duplicate id is logged and that row is skipped, so the first one wins.
                    if (m_kItems.ContainsKey(item.id))
                    {
                        Debug.LogError("The id " + item.id + " is duplicated in CSVSmriti, line " + i3);
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    m_kItems.Add(item.id, item);

                    strLine = sr.ReadLine();
                    i3++;
                }
                sr.Close();
                sr.Dispose();
            }
            catch (Exception ex)
            {
                // Rows stored before the failing line stay in m_kItems; that line and every later
                // one are not loaded.
                Debug.LogError("CSVSmriti load failed");
                Debug.LogError(ex.Message);
                Debug.LogError(string.Format("Error in CSVSmriti row:{0} col:{1} ", i3, i4));
                sr.Close();
                sr.Dispose();
            }
            finally
            {
                Resources.UnloadAsset(_asset);
                _asset = null;
            }
        }

    public bool GetId(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                nValue = 0;
                return false;
            }

            nValue = item.id;
            return true;
        }

    /// <summary>
    /// Each getter does its own lookup through GetItem, writes 0 and returns false for an unknown
    /// id, otherwise copies the field and returns true. A stored 0 and a missing row differ only in
    /// the return value.
    /// </summary>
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

    public bool GetAdvLevel(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                nValue = 0;
                return false;
            }

            nValue = item.nAdvLevel;
            return true;
        }

    public bool GetNeedDiamond(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                nValue = 0;
                return false;
            }

            nValue = item.nNeedDiamond;
            return true;
        }

    public bool GetSuperNeedDiamond(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                nValue = 0;
                return false;
            }

            nValue = item.nSuperNeedDiamond;
            return true;
        }

    public bool GetWeaponNeedDiamond(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                nValue = 0;
                return false;
            }

            nValue = item.nWeaponNeedDiamond;
            return true;
        }

    public bool GetJueXingNeedDiamond(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                nValue = 0;
                return false;
            }

            nValue = item.nJueXingNeedDiamond;
            return true;
        }



}
