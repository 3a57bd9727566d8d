/*
 * Loads a boss-battle level table from a text asset into a dictionary keyed by each row's first
 * column, then serves lookups by that key. Instance() builds the single object on its first call.
 * Its constructor runs InitCSV, which needs the static _asset assigned and IsLoaded set to true
 * beforehand. InitCSV decodes the text, splits each line with CSVReader.SplitCsvLine and fills
 * m_kItems. The asset is unloaded once parsing begins, and the instance is cached whatever the
 * outcome, so the table is parsed only when the instance is first built. Each Get method looks up
 * an Item by id and copies one of its fields to an out value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public class CSVLevelBossBattle
{
    /// <summary>
    /// One parsed row, with fields in column order: id is column 1 and nBossIcon is column 17.
    /// nBossIcon is the only text field and is trimmed.
    /// </summary>
    public class Item
    {
        public int id;
        public int nSubLevel1;
        public int nSubLevel2;
        public int nSubLevel3;
        public int nSubLevel4;
        public int nSubLevel5;
        public int nSubCard1;
        public int nSubCard2;
        public int nSubCard3;
        public int nSubCard4;
        public int nSubCard5;
        public int nGetCardID1;
        public int nGetCardID2;
        public int nGetCardID3;
        public int nGetCardID4;
        public int nGetCardID5;
        public string nBossIcon;
    }

    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVLevelBossBattle";

    private static CSVLevelBossBattle ms_kInstance = null;

    /// <summary>
    /// Must be assigned, with IsLoaded set to true, before the first Instance() call. InitCSV reads
    /// it once, then unloads it and sets it back to null, whether parsing succeeds or fails.
    /// </summary>
    public static TextAsset _asset = null;

    /// <summary>
    /// Only InitCSV reads this. If it is false when the instance is built, the table stays empty,
    /// and because the instance is cached, setting it to true later does not reload anything.
    /// </summary>
    public static bool IsLoaded = false;

    /// <summary>
    /// The constructor is private, so Instance() is the only way to create the table. Loading
    /// happens here, so the first Instance() call does all the parsing.
    /// </summary>
    private CSVLevelBossBattle()
    {
        InitCSV();
    }

    /// <summary>
    /// Returns the cached instance and builds and loads it on the first call only. An instance
    /// whose load found no asset or failed partway is cached too, so later calls return it with
    /// whatever rows were read before the stop.
    /// </summary>
    public static CSVLevelBossBattle Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVLevelBossBattle();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Returns the row with this id, or null when no row has it. Every Get method below relies on
    /// that null to report a miss.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item kItem;
        if (m_kItems.TryGetValue(nIndex, out kItem))
        {
            return kItem;
        }
        return null;
    }

    /// <summary>
    /// Only InitCSV fills this, keyed by each row's first column. It is public and mutable, so code
    /// outside the class can read or change the rows after loading.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    /// <summary>
    /// Decodes the asset text and parses it line by line. Two lines are skipped, the third sets the
    /// expected column count, and then each following line becomes one row until the end of the
    /// text.
    /// </summary>
    private void InitCSV()
    {
        // A null asset is logged and the table is left empty.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVLevelBossBattle");
            return;
        }
        // This check is reached only with a non-null asset. Both early returns come before the
        // try, so on these paths the finally block does not run and the asset is neither unloaded
        // nor cleared.
        if (!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        //attempting to decrypt bytes
        string resultString = null;
        // TryDecrypt is tried on the raw bytes first. Only when it returns false is the text
        // decoded char by char below, and that result is used instead.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out resultString))
        {
            //Legacy swap encription
            char[] chars = _asset.text.ToCharArray();
            for (int charIndex = 0; charIndex < chars.Length; charIndex++)
            {
                // Chars equal to 0 or 0xFF pass through unchanged; every other char has its low
                // eight bits flipped by XOR with 0xFF. For example, 0x41 becomes 0xBE, and
                // flipping 0xBE gives 0x41 again.
                if(chars[charIndex] == 0xFF || chars[charIndex] == 0){
                    continue;
                }
                chars[charIndex] = (char)(chars[charIndex] ^ 0xFF);
            }
            resultString = new string(chars);
        }

        // The decoded string is turned back into UTF-8 bytes so that a StreamReader can split it
        // into lines.
        byte[] bytes = Encoding.UTF8.GetBytes(resultString);
        MemoryStream memStream = new MemoryStream(bytes);


        StreamReader reader = null;

        int nLine = 4;
        int nColumn = 0;

        try
        {

            reader = new StreamReader(memStream, Encoding.UTF8);

            //skip the headers
            reader.ReadLine();
            reader.ReadLine();


            // Only the length of this line's split result is kept. It becomes the count that every
            // data row is compared against.
            string strLineInfo = reader.ReadLine();
            string[] columns = CSVReader.SplitCsvLine(strLineInfo);

            int nColumnNum = columns.Length;

            strLineInfo = reader.ReadLine();
            // ReadLine returns null at the end of the text, which ends the loop. Every branch that
            // skips a row reads the next line and increments nLine before continuing; otherwise
            // the loop would parse the same line again.
            while (strLineInfo != null)
            {
                columns = CSVReader.SplitCsvLine(strLineInfo);
                // A row with the wrong count is only logged. Parsing goes on, and a short row is
                // then skipped at its first missing column.
                if (columns.Length != nColumnNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVLevelBossBattle: {1} != {2}", nLine, columns.Length, nColumnNum));
                }

                Item item = new Item();

                nColumn = 1;
                // A missing column is logged and the row is skipped. nColumn is set first so the
                // error message names the column that failed, counted from 1.
                if (0 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVLevelBossBattle", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                // Convert.ToInt32 throws on empty, non-numeric or out-of-range text. The exception
                // jumps to the catch below and ends the whole load, while rows added before it
                // stay in m_kItems.
                item.id = Convert.ToInt32(columns[0]);
                nColumn = 2;
                if (1 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVLevelBossBattle", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nSubLevel1 = Convert.ToInt32(columns[1]);
                nColumn = 3;
                if (2 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVLevelBossBattle", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nSubLevel2 = Convert.ToInt32(columns[2]);
                nColumn = 4;
                if (3 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVLevelBossBattle", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nSubLevel3 = Convert.ToInt32(columns[3]);
                nColumn = 5;
                if (4 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVLevelBossBattle", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nSubLevel4 = Convert.ToInt32(columns[4]);
                nColumn = 6;
                if (5 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVLevelBossBattle", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nSubLevel5 = Convert.ToInt32(columns[5]);
                nColumn = 7;
                if (6 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVLevelBossBattle", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nSubCard1 = Convert.ToInt32(columns[6]);
                nColumn = 8;
                if (7 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVLevelBossBattle", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nSubCard2 = Convert.ToInt32(columns[7]);
                nColumn = 9;
                if (8 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVLevelBossBattle", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nSubCard3 = Convert.ToInt32(columns[8]);
                nColumn = 10;
                if (9 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVLevelBossBattle", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nSubCard4 = Convert.ToInt32(columns[9]);
                nColumn = 11;
                if (10 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVLevelBossBattle", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nSubCard5 = Convert.ToInt32(columns[10]);
                nColumn = 12;
                if (11 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVLevelBossBattle", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nGetCardID1 = Convert.ToInt32(columns[11]);
                nColumn = 13;
                if (12 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVLevelBossBattle", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nGetCardID2 = Convert.ToInt32(columns[12]);
                nColumn = 14;
                if (13 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVLevelBossBattle", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nGetCardID3 = Convert.ToInt32(columns[13]);
                nColumn = 15;
                if (14 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVLevelBossBattle", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nGetCardID4 = Convert.ToInt32(columns[14]);
                nColumn = 16;
                if (15 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVLevelBossBattle", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                item.nGetCardID5 = Convert.ToInt32(columns[15]);
                nColumn = 17;
                if (16 >= columns.Count())
                {
                    Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVLevelBossBattle", nLine) );
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                // A row reaches this point only with at least 17 columns. Any columns after the
                // 17th are ignored, apart from the count mismatch logged above.
                item.nBossIcon = columns[16].Trim();

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(item.id))
                {
                    Debug.LogError( string.Format("The id {0} is duplicated in CSVLevelBossBattle, line {1}", item.id, nLine));
                    strLineInfo = reader.ReadLine();
                    nLine++;
                    continue;
                }
                // The id key comes from column 1, so GetItem(5) finds the row whose first column
                // reads 5.
                m_kItems.Add(item.id, item);

                strLineInfo = reader.ReadLine();
                nLine++;
            }

            // The reader is closed and disposed here on success, and in the catch on failure.
            reader.Close();
            reader.Dispose();


        }
        catch (Exception e)
        {
            // The row and column logged are those reached when the exception was thrown. If the
            // failure comes before the first data row, the row reads 4 and the column reads 0.
            Debug.LogError("CSVLevelBossBattle load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVLevelBossBattle row:{0} col:{1} ", nLine, nColumn));

            reader.Close();
            reader.Dispose();
        }
        finally
        {
            // This runs after both success and failure, so the asset is released once parsing
            // starts.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
    /// <summary>
    /// Returns false and 0 when no row has this id. On a hit the out value equals csvid, because
    /// rows are keyed by their own id.
    /// </summary>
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
    /// Looks up the row and, on a miss, sets the out value to 0 and returns false; otherwise it
    /// copies one field and returns true. A stored 0 and a missing row both give 0, so callers must
    /// check the return value to tell them apart.
    /// </summary>
    public bool GetSubLevel1(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nSubLevel1;
        return true;
    }
    public bool GetSubLevel2(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nSubLevel2;
        return true;
    }
    public bool GetSubLevel3(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nSubLevel3;
        return true;
    }
    public bool GetSubLevel4(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nSubLevel4;
        return true;
    }
    public bool GetSubLevel5(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nSubLevel5;
        return true;
    }
    /// <summary>
    /// Works the same way as the SubLevel getters, reading column 7 of the row.
    /// </summary>
    public bool GetSubCard1(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nSubCard1;
        return true;
    }
    public bool GetSubCard2(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nSubCard2;
        return true;
    }
    public bool GetSubCard3(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nSubCard3;
        return true;
    }
    public bool GetSubCard4(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nSubCard4;
        return true;
    }
    public bool GetSubCard5(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nSubCard5;
        return true;
    }
    /// <summary>
    /// Works the same way as the getters above, reading column 12 of the row.
    /// </summary>
    public bool GetGetCardID1(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nGetCardID1;
        return true;
    }
    public bool GetGetCardID2(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nGetCardID2;
        return true;
    }
    public bool GetGetCardID3(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nGetCardID3;
        return true;
    }
    public bool GetGetCardID4(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nGetCardID4;
        return true;
    }
    public bool GetGetCardID5(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nGetCardID5;
        return true;
    }
    /// <summary>
    /// On a miss strValue is string.Empty, not null. A found row gives its trimmed icon text, which
    /// can itself be empty, so only the return value separates the two cases.
    /// </summary>
    public bool GetBossIcon(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.nBossIcon;
        return true;
    }
}
