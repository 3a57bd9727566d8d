/*
 * Loads a 55-column table from a Unity text asset into a dictionary of Item rows keyed by the
 * first column, and offers lookups by that key. The caller must set the static _asset and IsLoaded
 * before the first Instance() call, because that call runs the private constructor, which runs
 * InitCSV exactly once for the life of the singleton. InitCSV turns the asset into text, skips
 * three header lines, converts each data row field by field, adds it unless its id is already
 * present, and then unloads and clears _asset. Each Get method goes through GetItem and reports
 * through its bool whether the row exists, writing 0 or String.Empty when it does not.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class CSVActivityGoldCardNew
{
    /// <summary>
    /// One parsed data row, filled only by InitCSV. Field order matches column order, so the k-th
    /// field declared here is read from split index k-1.
    /// </summary>
    public class Item
    {
        public int id; //卡牌库id
        public int groupType; //考题类型 1：阅读；2：英语；3：数学
        /// <summary>
        /// The four card ids come from split indices 2 to 5 and go through Convert.ToInt32, so an
        /// empty cell throws and stops the whole load rather than giving 0.
        /// </summary>
        public int nCardID1; //卡牌Id1
        public int nCardID2; //卡牌Id2
        public int nCardID3; //卡牌Id3
        public int nCardID4; //卡牌Id4
        /// <summary>
        /// The four rule texts come from split indices 6 to 9 and are the only string columns; they
        /// are trimmed but not converted, so any text, including an empty cell, is accepted.
        /// </summary>
        public string nCardDes1; //判断规则1
        public string nCardDes2; //判断规则2
        public string nCardDes3; //判断规则3
        public string nCardDes4; //判断规则4
        /// <summary>
        /// The 36 card fields run card 1 to 4, then easy, normal, hard, then suffix 1 to 3, and
        /// fill indices 10 to 45. Index = 10 + 9*(card-1) + 3*(level) + (suffix-1) with easy=0,
        /// normal=1, hard=2; for nCard2_Normal1 that is 10 + 9 + 3 + 0 = 22, as read below.
        /// </summary>
        public int nCard1_Easy1; //卡牌1_简单_大于占比
        public int nCard1_Easy2; //卡牌1_简单_小于占比
        public int nCard1_Easy3; //卡牌1_简单_等于占比
        public int nCard1_Normal1; //卡牌1_一般_大于等于占比
        public int nCard1_Normal2; //卡牌1_一般_小于等于占比
        public int nCard1_Normal3; //卡牌1_一般_等于占比
        public int nCard1_Hard1; //卡牌1_难_大于占比
        public int nCard1_Hard2; //卡牌1_难_小于占比
        public int nCard1_Hard3; //卡牌1_难_等于占比
        public int nCard2_Easy1; //卡牌2_简单_大于占比
        public int nCard2_Easy2; //卡牌2_简单_小于占比
        public int nCard2_Easy3; //卡牌2_简单_等于占比
        public int nCard2_Normal1; //卡牌2_一般_大于等于占比
        public int nCard2_Normal2; //卡牌2_一般_小于等于占比
        public int nCard2_Normal3; //卡牌2_一般_等于占比
        public int nCard2_Hard1; //卡牌2_难_大于占比
        public int nCard2_Hard2; //卡牌2_难_小于占比
        public int nCard2_Hard3; //卡牌2_难_等于占比
        public int nCard3_Easy1; //卡牌3_简单_大于占比
        public int nCard3_Easy2; //卡牌3_简单_小于占比
        public int nCard3_Easy3; //卡牌3_简单_等于占比
        public int nCard3_Normal1; //卡牌3_一般_大于等于占比
        public int nCard3_Normal2; //卡牌3_一般_小于等于占比
        public int nCard3_Normal3; //卡牌3_一般_等于占比
        public int nCard3_Hard1; //卡牌3_难_大于占比
        public int nCard3_Hard2; //卡牌3_难_小于占比
        public int nCard3_Hard3; //卡牌3_难_等于占比
        public int nCard4_Easy1; //卡牌4_简单_大于占比
        public int nCard4_Easy2; //卡牌4_简单_小于占比
        public int nCard4_Easy3; //卡牌4_简单_等于占比
        public int nCard4_Normal1; //卡牌4_一般_大于等于占比
        public int nCard4_Normal2; //卡牌4_一般_小于等于占比
        public int nCard4_Normal3; //卡牌4_一般_等于占比
        public int nCard4_Hard1; //卡牌4_难_大于占比
        public int nCard4_Hard2; //卡牌4_难_小于占比
        public int nCard4_Hard3; //卡牌4_难_等于占比
        /// <summary>
        /// The nine section fields fill indices 46 to 54 as 46 + 3*(section-1) + level; for
        /// nSection2_HardPercent that is 46 + 3 + 2 = 51. No check is made that these values add up
        /// to anything.
        /// </summary>
        public int nSection1_EasyPercent; //区间1简单，概率总和
        public int nSection1_NormalPercent; //区间1一般，概率总和
        public int nSection1_HardPercent; //区间1难，概率总和
        public int nSection2_EasyPercent; //区间2简单，概率总和
        public int nSection2_NormalPercent; //区间2一般，概率总和
        public int nSection2_HardPercent; //区间2难，概率总和
        public int nSection3_EasyPercent; //区间3简单，概率总和
        public int nSection3_NormalPercent; //区间3一般，概率总和
        public int nSection3_HardPercent; //区间3难，概率总和
    }

    /// <summary>
    /// Keyed by the id column, with at most one item per id because a duplicate id is skipped. The
    /// field is public and mutable, so callers can also change the loaded table directly.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
    /// <summary>
    /// Created lazily by Instance() and never replaced, so whatever InitCSV produced on the first
    /// call, even an empty table, is what every later caller sees.
    /// </summary>
    private static CSVActivityGoldCardNew ms_kInstance;

    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVActivityGoldCardNew";

    /// <summary>
    /// Input for InitCSV, which must be assigned before the first Instance() call. Once parsing
    /// begins, the finally block unloads it and sets it back to null, whether the load succeeded or
    /// threw.
    /// </summary>
    public static UnityEngine.TextAsset _asset = null;
    /// <summary>
    /// Checked by InitCSV only after _asset is known to be non-null. This class reads it but never
    /// resets it.
    /// </summary>
    public static bool IsLoaded = false;


    /// <summary>
    /// Private, so the only way to build the table is through Instance(). Parsing happens right
    /// here in construction, so a failed or empty load cannot be retried through this class.
    /// </summary>
    private CSVActivityGoldCardNew()
    {
        InitCSV();
    }


    /// <summary>
    /// The first call constructs and loads; each later call returns the same object without
    /// checking _asset again. If _asset was still null on the first call, the instance is kept with
    /// an empty m_kItems.
    /// </summary>
    public static CSVActivityGoldCardNew Instance()
    {
        if(ms_kInstance == null)
        {
            ms_kInstance = new CSVActivityGoldCardNew();
        }

        return ms_kInstance;
    }

    /// <summary>
    /// Returns the stored Item reference itself, not a copy, so a caller that changes its fields
    /// changes what every later getter returns. A missing id gives null.
    /// </summary>
    public CSVActivityGoldCardNew.Item GetItem(int nIndex)
    {
        Item kItem;
        if (m_kItems.TryGetValue(nIndex, out kItem))
        {
            return kItem;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Converts _asset into rows of m_kItems. The two guard returns come before the try block, so
    /// on those paths the finally block does not run and _asset is neither unloaded nor cleared.
    /// </summary>
    private void InitCSV()
    {
        // A null asset is logged and the table is left empty.
        if (_asset == null)
        {
            UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVActivityGoldCardNew");
            return;
        }

        // Reached only with a non-null asset; if the flag is false the method logs and returns
        // with the table empty and the asset still held.
        if(!CSVActivityGoldCardNew.IsLoaded)
        {
            UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        // The text comes from AESEncryptor.TryDecrypt on the raw bytes when it returns true;
        // otherwise it comes from the asset's text with every char transformed as below.
        string unencryptedText = null;
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out unencryptedText)) {
            char[] cs = _asset.text.ToCharArray ();
            for (int i = 0; i < cs.Length; i++) {
                // Chars equal to 0 or 0xFF are left as they are; every other char c becomes c ^
                // 0xFF, which flips only its low 8 bits. For example 0x41 becomes 0xBE and 0x4E2D
                // becomes 0x4ED2, while 0x00 and 0x00FF stay unchanged.
                if (cs[i] != 0xFF && cs[i] != 0)
                    cs [i] ^= (char)0xFF;
            }
            unencryptedText = new string (cs);
        }

        // The text is turned back into UTF-8 bytes and wrapped in a stream so that StreamReader
        // can hand it out one line at a time, which the row loop depends on.
        byte[] byteArray = System.Text.Encoding.UTF8.GetBytes (unencryptedText);
        MemoryStream stream = new MemoryStream(byteArray);
        
        StreamReader sr = null;

        int nCurLine = 4;
        // Holds the 1-based column being read, so a conversion failure at split index 22 is
        // reported as col 23.
        int nCurColumn = 0;
        try
        {
            sr = new StreamReader(stream, System.Text.Encoding.UTF8);

            string sLine;
            string[] strArray;
            
            // The first two lines are read and thrown away; only the third line is split, and only
            // its field count is kept.
            sLine = sr.ReadLine();
            sLine = sr.ReadLine();
            
            sLine = sr.ReadLine();
            strArray = CSVReader.SplitCsvLine(sLine);
            // Every data row is compared against this count, so the third line must have the same
            // number of fields as a well-formed data row, which for the fields read below is at
            // least 55.
            int nColumnNum = strArray.Length;
            
            sLine = sr.ReadLine();
            // Runs until ReadLine returns null at the end of the text, so a trailing empty line
            // still enters the loop and is treated as a row.
            while (sLine != null)
            {
                strArray = CSVReader.SplitCsvLine(sLine);


                // A column count mismatch is only logged. A row with extra fields parses normally
                // and ignores the extras. A short row is logged and skipped at its first missing
                // column.
                if (strArray.Length != nColumnNum)
                {
                    // Logging only; the row keeps going. For example a 56-field row against a
                    // 55-field header logs "56 != 55" and is then parsed from its first 55 fields.
                    UnityEngine.Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVActivityGoldCardNew: {1} != {2}", nCurLine, strArray.Length, nColumnNum));
                }

                // A fresh Item per row means a row abandoned partway by a continue is simply
                // dropped and never reaches m_kItems.
                Item kItem = new Item();
                // nCurColumn is the 1-based column about to be read. It is set before each read so
                // that the catch block can report the exact row and column of a failed conversion.
                nCurColumn = 1;
                // A missing column is logged and the row is skipped.
                if(0 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                // The key column. Convert.ToInt32 throws on text that is not an integer or does
                // not fit in an int, and that throw ends the whole load in the catch block, not
                // just this row.
                kItem.id = Convert.ToInt32(strArray[0]);
                nCurColumn = 2;
                if(1 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                // Each column repeats the same three steps: set nCurColumn, bail out of the row if
                // the split is too short, then convert. Changing the order would make the catch
                // block report the wrong column.
                kItem.groupType = Convert.ToInt32(strArray[1]);
                nCurColumn = 3;
                if(2 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                // Card ids are not checked against any other table; any int is stored.
                kItem.nCardID1 = Convert.ToInt32(strArray[2]);
                nCurColumn = 4;
                if(3 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCardID2 = Convert.ToInt32(strArray[3]);
                nCurColumn = 5;
                if(4 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCardID3 = Convert.ToInt32(strArray[4]);
                nCurColumn = 6;
                if(5 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCardID4 = Convert.ToInt32(strArray[5]);
                nCurColumn = 7;
                if(6 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                // Trim removes leading and trailing whitespace from the text column only. The
                // integer columns are passed to Convert.ToInt32 as they are.
                kItem.nCardDes1 = strArray[6].Trim();
                nCurColumn = 8;
                if(7 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCardDes2 = strArray[7].Trim();
                nCurColumn = 9;
                if(8 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCardDes3 = strArray[8].Trim();
                nCurColumn = 10;
                if(9 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                // Last of the string columns; everything from index 10 onward is an integer
                // column.
                kItem.nCardDes4 = strArray[9].Trim();
                nCurColumn = 11;
                if(10 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                // Start of the 36 card fields for card 1, read in the order given by the index
                // rule on the Item fields.
                kItem.nCard1_Easy1 = Convert.ToInt32(strArray[10]);
                nCurColumn = 12;
                if(11 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard1_Easy2 = Convert.ToInt32(strArray[11]);
                nCurColumn = 13;
                if(12 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard1_Easy3 = Convert.ToInt32(strArray[12]);
                nCurColumn = 14;
                if(13 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard1_Normal1 = Convert.ToInt32(strArray[13]);
                nCurColumn = 15;
                if(14 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard1_Normal2 = Convert.ToInt32(strArray[14]);
                nCurColumn = 16;
                if(15 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard1_Normal3 = Convert.ToInt32(strArray[15]);
                nCurColumn = 17;
                if(16 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard1_Hard1 = Convert.ToInt32(strArray[16]);
                nCurColumn = 18;
                if(17 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard1_Hard2 = Convert.ToInt32(strArray[17]);
                nCurColumn = 19;
                if(18 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 19 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard1_Hard3 = Convert.ToInt32(strArray[18]);
                nCurColumn = 20;
                if(19 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 20 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                // Start of the card 2 fields, index 10 + 9 = 19.
                kItem.nCard2_Easy1 = Convert.ToInt32(strArray[19]);
                nCurColumn = 21;
                if(20 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 21 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard2_Easy2 = Convert.ToInt32(strArray[20]);
                nCurColumn = 22;
                if(21 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 22 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard2_Easy3 = Convert.ToInt32(strArray[21]);
                nCurColumn = 23;
                if(22 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 23 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard2_Normal1 = Convert.ToInt32(strArray[22]);
                nCurColumn = 24;
                if(23 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 24 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard2_Normal2 = Convert.ToInt32(strArray[23]);
                nCurColumn = 25;
                if(24 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 25 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard2_Normal3 = Convert.ToInt32(strArray[24]);
                nCurColumn = 26;
                if(25 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 26 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard2_Hard1 = Convert.ToInt32(strArray[25]);
                nCurColumn = 27;
                if(26 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 27 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard2_Hard2 = Convert.ToInt32(strArray[26]);
                nCurColumn = 28;
                if(27 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 28 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard2_Hard3 = Convert.ToInt32(strArray[27]);
                nCurColumn = 29;
                if(28 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 29 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                // Start of the card 3 fields, index 10 + 18 = 28.
                kItem.nCard3_Easy1 = Convert.ToInt32(strArray[28]);
                nCurColumn = 30;
                if(29 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 30 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard3_Easy2 = Convert.ToInt32(strArray[29]);
                nCurColumn = 31;
                // Worked case of a short row: a row with 30 fields converts indices 0 to 29, then
                // at column 31 the test 30 >= 30 holds, so it logs "Column is less than 31", reads
                // the next line, bumps nCurLine and drops the row.
                if(30 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 31 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard3_Easy3 = Convert.ToInt32(strArray[30]);
                nCurColumn = 32;
                if(31 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 32 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard3_Normal1 = Convert.ToInt32(strArray[31]);
                nCurColumn = 33;
                if(32 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 33 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard3_Normal2 = Convert.ToInt32(strArray[32]);
                nCurColumn = 34;
                if(33 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 34 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard3_Normal3 = Convert.ToInt32(strArray[33]);
                nCurColumn = 35;
                if(34 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 35 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard3_Hard1 = Convert.ToInt32(strArray[34]);
                nCurColumn = 36;
                if(35 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 36 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard3_Hard2 = Convert.ToInt32(strArray[35]);
                nCurColumn = 37;
                if(36 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 37 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard3_Hard3 = Convert.ToInt32(strArray[36]);
                nCurColumn = 38;
                if(37 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 38 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                // Start of the card 4 fields, index 10 + 27 = 37.
                kItem.nCard4_Easy1 = Convert.ToInt32(strArray[37]);
                nCurColumn = 39;
                if(38 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 39 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard4_Easy2 = Convert.ToInt32(strArray[38]);
                nCurColumn = 40;
                if(39 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 40 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard4_Easy3 = Convert.ToInt32(strArray[39]);
                nCurColumn = 41;
                if(40 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 41 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard4_Normal1 = Convert.ToInt32(strArray[40]);
                nCurColumn = 42;
                if(41 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 42 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard4_Normal2 = Convert.ToInt32(strArray[41]);
                nCurColumn = 43;
                if(42 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 43 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard4_Normal3 = Convert.ToInt32(strArray[42]);
                nCurColumn = 44;
                if(43 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 44 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard4_Hard1 = Convert.ToInt32(strArray[43]);
                nCurColumn = 45;
                if(44 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 45 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard4_Hard2 = Convert.ToInt32(strArray[44]);
                nCurColumn = 46;
                if(45 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 46 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nCard4_Hard3 = Convert.ToInt32(strArray[45]);
                nCurColumn = 47;
                if(46 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 47 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                // Start of the nine section fields at index 46; each is converted like any other
                // integer with no range or sum check.
                kItem.nSection1_EasyPercent = Convert.ToInt32(strArray[46]);
                nCurColumn = 48;
                if(47 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 48 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nSection1_NormalPercent = Convert.ToInt32(strArray[47]);
                nCurColumn = 49;
                if(48 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 49 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nSection1_HardPercent = Convert.ToInt32(strArray[48]);
                nCurColumn = 50;
                if(49 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 50 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nSection2_EasyPercent = Convert.ToInt32(strArray[49]);
                nCurColumn = 51;
                if(50 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 51 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nSection2_NormalPercent = Convert.ToInt32(strArray[50]);
                nCurColumn = 52;
                if(51 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 52 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nSection2_HardPercent = Convert.ToInt32(strArray[51]);
                nCurColumn = 53;
                if(52 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 53 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nSection3_EasyPercent = Convert.ToInt32(strArray[52]);
                nCurColumn = 54;
                if(53 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 54 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                kItem.nSection3_NormalPercent = Convert.ToInt32(strArray[53]);
                nCurColumn = 55;
                if(54 >= strArray.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than 55 in Line {0} CSVActivityGoldCardNew", nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }
                // Index 54 is the last column read, so a row needs at least 55 fields to reach the
                // duplicate check and be stored.
                kItem.nSection3_HardPercent = Convert.ToInt32(strArray[54]);


                // 检测是否某主键重复

                if (m_kItems.ContainsKey(kItem.id))
                {
                    UnityEngine.Debug.LogError(string.Format("The id {0} is duplicated in CSVActivityGoldCardNew, line {1}", kItem.id, nCurLine));
                    sLine = sr.ReadLine();
                    nCurLine++;
                    continue;
                }

                // A duplicate id is logged and skipped above; the first one is kept.
                m_kItems.Add(kItem.id, kItem);

                // Advancing the line and counter here, after a successful add, keeps nCurLine in
                // step with the line just read on every path through the loop.
                sLine = sr.ReadLine();

                nCurLine++;
            }
            // Normal end of input. The return still runs the finally block, so the asset is
            // unloaded after a full load too.
            sr.Close();
            sr.Dispose();

            return;
        }
        catch (Exception e)
        {
            // Any exception ends the load here. Rows added before the failing one stay in m_kItems
            // and the rest of the file is never read, so the table can be partial.
            UnityEngine.Debug.LogError("CSVActivityGoldCardNew load failed");
            UnityEngine.Debug.LogError(e.Message);
            // Row and column come from nCurLine and nCurColumn as they were when the throw
            // happened, for example row:9 col:23 for a bad value at split index 22 of the sixth
            // data row.
            UnityEngine.Debug.LogError(string.Format("Error in CSVActivityGoldCardNew row:{0} col:{1} ", nCurLine, nCurColumn));
            sr.Close();
            sr.Dispose();
            return;
        }
        finally
        {
			// Runs after both the normal return and the catch return, but not after the two guard
			// returns above the try. It clears _asset, so the asset can be used for only one
			// parse.
			UnityEngine.Resources.UnloadAsset(CSVActivityGoldCardNew._asset);
            CSVActivityGoldCardNew._asset = null;
        }
    }

    /// <summary>
    /// Because each row is stored under its own id, a hit returns csvid unchanged; the useful
    /// result is the bool, which tells whether the id is in the table.
    /// </summary>
    public bool GetId(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.id;
        return true;
    }

    /// <summary>
    /// A miss gives 0 and false. Since a loaded cell can also hold 0, callers must test the return
    /// value rather than the number.
    /// </summary>
    public bool GetGroupType(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.groupType;
        return true;
    }

    /// <summary>
    /// Card id 1 is read from index 2 and returned unchanged; nothing here checks that the id
    /// refers to an existing card.
    /// </summary>
    public bool GetCardID1(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCardID1;
        return true;
    }

    public bool GetCardID2(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCardID2;
        return true;
    }

    public bool GetCardID3(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCardID3;
        return true;
    }

    public bool GetCardID4(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCardID4;
        return true;
    }

    /// <summary>
    /// A miss gives String.Empty and false, and a blank cell gives an empty string and true, so
    /// only the bool tells a missing row from an empty rule.
    /// </summary>
    public bool GetCardDes1(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            strValue = String.Empty;
            return false;
        }
        strValue = kItem.nCardDes1;
        return true;
    }

    public bool GetCardDes2(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            strValue = String.Empty;
            return false;
        }
        strValue = kItem.nCardDes2;
        return true;
    }

    public bool GetCardDes3(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            strValue = String.Empty;
            return false;
        }
        strValue = kItem.nCardDes3;
        return true;
    }

    /// <summary>
    /// The last of the rule text getters, read from index 9 and already trimmed during the load.
    /// </summary>
    public bool GetCardDes4(int csvid, out string strValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            strValue = String.Empty;
            return false;
        }
        strValue = kItem.nCardDes4;
        return true;
    }

    /// <summary>
    /// First of the 36 card value getters; each returns the int exactly as parsed, with no clamping
    /// or scaling.
    /// </summary>
    public bool GetCard1_Easy1(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard1_Easy1;
        return true;
    }

    public bool GetCard1_Easy2(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard1_Easy2;
        return true;
    }

    public bool GetCard1_Easy3(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard1_Easy3;
        return true;
    }

    public bool GetCard1_Normal1(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard1_Normal1;
        return true;
    }

    public bool GetCard1_Normal2(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard1_Normal2;
        return true;
    }

    public bool GetCard1_Normal3(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard1_Normal3;
        return true;
    }

    public bool GetCard1_Hard1(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard1_Hard1;
        return true;
    }

    public bool GetCard1_Hard2(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard1_Hard2;
        return true;
    }

    public bool GetCard1_Hard3(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard1_Hard3;
        return true;
    }

    /// <summary>
    /// Card 2 values come from indices 19 to 27; a miss writes 0 and returns false like the others.
    /// </summary>
    public bool GetCard2_Easy1(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard2_Easy1;
        return true;
    }

    public bool GetCard2_Easy2(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard2_Easy2;
        return true;
    }

    public bool GetCard2_Easy3(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard2_Easy3;
        return true;
    }

    public bool GetCard2_Normal1(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard2_Normal1;
        return true;
    }

    public bool GetCard2_Normal2(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard2_Normal2;
        return true;
    }

    public bool GetCard2_Normal3(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard2_Normal3;
        return true;
    }

    public bool GetCard2_Hard1(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard2_Hard1;
        return true;
    }

    public bool GetCard2_Hard2(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard2_Hard2;
        return true;
    }

    public bool GetCard2_Hard3(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard2_Hard3;
        return true;
    }

    /// <summary>
    /// Card 3 values come from indices 28 to 36.
    /// </summary>
    public bool GetCard3_Easy1(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard3_Easy1;
        return true;
    }

    public bool GetCard3_Easy2(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard3_Easy2;
        return true;
    }

    public bool GetCard3_Easy3(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard3_Easy3;
        return true;
    }

    public bool GetCard3_Normal1(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard3_Normal1;
        return true;
    }

    public bool GetCard3_Normal2(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard3_Normal2;
        return true;
    }

    public bool GetCard3_Normal3(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard3_Normal3;
        return true;
    }

    public bool GetCard3_Hard1(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard3_Hard1;
        return true;
    }

    public bool GetCard3_Hard2(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard3_Hard2;
        return true;
    }

    public bool GetCard3_Hard3(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard3_Hard3;
        return true;
    }

    /// <summary>
    /// Card 4 values come from indices 37 to 45.
    /// </summary>
    public bool GetCard4_Easy1(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard4_Easy1;
        return true;
    }

    public bool GetCard4_Easy2(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard4_Easy2;
        return true;
    }

    public bool GetCard4_Easy3(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard4_Easy3;
        return true;
    }

    public bool GetCard4_Normal1(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard4_Normal1;
        return true;
    }

    public bool GetCard4_Normal2(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard4_Normal2;
        return true;
    }

    public bool GetCard4_Normal3(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard4_Normal3;
        return true;
    }

    public bool GetCard4_Hard1(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard4_Hard1;
        return true;
    }

    public bool GetCard4_Hard2(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard4_Hard2;
        return true;
    }

    public bool GetCard4_Hard3(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nCard4_Hard3;
        return true;
    }

    /// <summary>
    /// First of the nine section getters, read from index 46. No check is made that the easy,
    /// normal and hard values of a section add up to any total.
    /// </summary>
    public bool GetSection1_EasyPercent(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nSection1_EasyPercent;
        return true;
    }

    public bool GetSection1_NormalPercent(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nSection1_NormalPercent;
        return true;
    }

    public bool GetSection1_HardPercent(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nSection1_HardPercent;
        return true;
    }

    /// <summary>
    /// Section 2 values come from indices 49 to 51.
    /// </summary>
    public bool GetSection2_EasyPercent(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nSection2_EasyPercent;
        return true;
    }

    public bool GetSection2_NormalPercent(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nSection2_NormalPercent;
        return true;
    }

    public bool GetSection2_HardPercent(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nSection2_HardPercent;
        return true;
    }

    /// <summary>
    /// Section 3 values come from indices 52 to 54.
    /// </summary>
    public bool GetSection3_EasyPercent(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nSection3_EasyPercent;
        return true;
    }

    public bool GetSection3_NormalPercent(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nSection3_NormalPercent;
        return true;
    }

    /// <summary>
    /// Reads index 54, the last column a row must have to be stored; on a miss it writes 0 and
    /// returns false.
    /// </summary>
    public bool GetSection3_HardPercent(int csvid, out int nValue)
    {
        Item kItem = GetItem(csvid);
        if(null == kItem)
        {
            nValue = 0;
            return false;
        }
        nValue = kItem.nSection3_HardPercent;
        return true;
    }
}
