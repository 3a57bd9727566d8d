/*
 * Loads a seventeen-column table from a preloaded text asset into a dictionary keyed by its
 * integer first column, mixing integer, trimmed string and float cells, and answers per-field
 * lookups from it. The first Instance call constructs the single object and its constructor runs
 * InitCSV once, so the static _asset and IsLoaded must be set before then. InitCSV gets the text
 * by decryption or, failing that, by unmasking, skips the preamble, reads a header for the column
 * count, parses each following line into an Item and finally unloads the asset. All getters go
 * through GetItem and signal an unknown id with a false return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class CSVSoldier
{
    /// <summary>
    /// One parsed row. Fields are assigned in declaration order from columns 0 to 16; string fields
    /// hold trimmed cell text and float fields are parsed with the invariant culture.
    /// </summary>
    public class Item
    {
        public int id;
        public string strName;
        public string strImgName;
        public int nTech1ID;
        public int nTech2ID;
        public int nTech3ID;
        public int nTech4ID;
        public int nNeedStar;
        public string strDesc;
        public int nSpAtkType;
        public float fSpAtkBonus;
        public int nSpAtkRadiusType;
        public float fSpAtkRadiusBonus;
        public float fWuliBonus;
        public float fZhiliBonus;
        public float fBingliBonus;
        public int nUnlockOperation;
    }

    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVSoldier";

    /// <summary>
    /// Created on the first Instance call and never replaced, so parsing happens at most once even
    /// if an asset is supplied again later.
    /// </summary>
    private static CSVSoldier ms_kInstance;

    /// <summary>
    /// Must be assigned before the first Instance call. After InitCSV's try block it is unloaded
    /// and nulled, so it is spent whether parsing succeeded or not.
    /// </summary>
    public static TextAsset _asset = null;

    /// <summary>
    /// Checked only inside InitCSV; false at the first Instance call leaves the table permanently
    /// empty, with one error logged.
    /// </summary>
    public static bool IsLoaded = false;

    /// <summary>
    /// Holds only complete rows, keyed by column 0.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    private CSVSoldier()
            {
                InitCSV();
            }

    static CSVSoldier()
        {
        }

    /// <summary>
    /// The constructor fills the table, so nothing is loaded until some code first asks for the
    /// instance, and that call pays the whole parse cost.
    /// </summary>
    public static CSVSoldier Instance()
        {
            if (ms_kInstance == null)
            {
                ms_kInstance = new CSVSoldier();
            }

            return ms_kInstance;
        }

    /// <summary>
    /// TryGetValue already leaves item null on a miss, so both branches hand back what the
    /// dictionary holds for the id, or null.
    /// </summary>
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
    /// Both guard checks return before the try, so in those cases the asset is kept and nothing is
    /// unloaded.
    /// </summary>
    void InitCSV()
        {
            if (_asset == null)
            {
                Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVSoldier");
                return;
            }

            if (!IsLoaded)
            {
                Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
                return;
            }

            string text;
            // If the bytes do not decrypt, the asset's text is taken to be character-masked and is
            // unmasked in place.
            if (!AESEncryptor.TryDecrypt(_asset.bytes, out text))
            {
                char[] charArray = _asset.text.ToCharArray();
                for (int i = 0; i < charArray.Length; i++)
                {
                    char c = charArray[i];
                    // 0 and 0xFF pass through unchanged; every other character is XORed with 0xFF,
                    // so masking and unmasking are the same step. Example: 0x30 becomes 0xCF, and
                    // 0xCF becomes 0x30.
                    if (c == 0xFF || c == 0)
                    {
                        continue;
                    }

                    charArray[i] = (char)(c ^ 0xFF);
                }
                text = new string(charArray);
            }

            // Re-encoded to UTF-8 bytes only so the StreamReader has a stream to read lines from.
            var byteArray = System.Text.Encoding.UTF8.GetBytes(text);
            MemoryStream ms = new MemoryStream(byteArray);



            // i3 is the 1-based line number used in every error; three lines precede the first
            // data row. i4 holds the 1-based column being parsed, so a failure in values[10] is
            // reported as col 11.
            StreamReader sr = null;
            int i3 = 4; //回避前面几行
            int i4 = 0;
            try
            {
                sr = new StreamReader(ms, System.Text.Encoding.UTF8);
                // Two leading lines are discarded unread; the third is the header, used only for
                // its field count.
                sr.ReadLine();
                sr.ReadLine();
                string strLine;
                strLine = sr.ReadLine();
                string[] values = CSVReader.SplitCsvLine(strLine);
                int num = values.Length;
                strLine = sr.ReadLine();
                // Every branch that leaves an iteration reads the next line and increments i3
                // before continuing; a new branch that skips either would stall on the same line
                // or misnumber later errors.
                while (strLine != null)
                {
                    values = CSVReader.SplitCsvLine(strLine);
                    // A column-count mismatch is only logged. Parsing goes on, and a short row is
                    // skipped at the first missing index.
                    if (values.Length != num)
                    {
                        // A row longer than the header passes all the index checks, and its extra
                        // columns are ignored.
                        Debug.LogError("ColumnNum is not equal in line " + i3 + " of CSVSoldier: " + values.Length + " != " + num);
                    }
                    Item item = new Item();
                    i4 = 1;
                    // A missing column is logged and the row is skipped.
                    if (0 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVSoldier", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    // Convert.ToInt32 throws on an empty or non-numeric cell such as "" or "3.0";
                    // the exception is not handled per row, so it stops the whole load and later
                    // rows are never read.
                    item.id = Convert.ToInt32(values[0]);
                    i4 = 2;
                    if (1 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVSoldier", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                     // Trim drops leading and trailing whitespace, so a cell "  abc " is stored as
                     // "abc"; inner spaces are kept.
                     item.strName = values[1].Trim();
                    i4 = 3;
                    if (2 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVSoldier", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                     item.strImgName = values[2].Trim();
                    i4 = 4;
                    if (3 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVSoldier", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    item.nTech1ID = Convert.ToInt32(values[3]);
                    i4 = 5;
                    if (4 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVSoldier", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    item.nTech2ID = Convert.ToInt32(values[4]);
                    i4 = 6;
                    if (5 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVSoldier", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    item.nTech3ID = Convert.ToInt32(values[5]);
                    i4 = 7;
                    if (6 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVSoldier", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    item.nTech4ID = Convert.ToInt32(values[6]);
                    i4 = 8;
                    if (7 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVSoldier", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    item.nNeedStar = Convert.ToInt32(values[7]);
                    i4 = 9;
                    if (8 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVSoldier", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                     // Stored as split by CSVReader, trimmed like the name and image cells.
                     item.strDesc = values[8].Trim();
                    i4 = 10;
                    if (9 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVSoldier", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    item.nSpAtkType = Convert.ToInt32(values[9]);
                    i4 = 11;
                    if (10 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVSoldier", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    // float.Parse uses the invariant culture, so a comma-decimal locale reads "1.5"
                    // the same. The table's decimal separator is a point on every device.
                    item.fSpAtkBonus = float.Parse(values[10], System.Globalization.CultureInfo.InvariantCulture);
                    i4 = 12;
                    if (11 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVSoldier", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    item.nSpAtkRadiusType = Convert.ToInt32(values[11]);
                    i4 = 13;
                    if (12 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVSoldier", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    // As with the other float cells, an empty or non-numeric cell throws here and
                    // aborts the load with col 13 in the error.
                    item.fSpAtkRadiusBonus = float.Parse(values[12], System.Globalization.CultureInfo.InvariantCulture);
                    i4 = 14;
                    if (13 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVSoldier", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    item.fWuliBonus = float.Parse(values[13], System.Globalization.CultureInfo.InvariantCulture);
                    i4 = 15;
                    if (14 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVSoldier", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    item.fZhiliBonus = float.Parse(values[14], System.Globalization.CultureInfo.InvariantCulture);
                    i4 = 16;
                    if (15 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVSoldier", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    item.fBingliBonus = float.Parse(values[15], System.Globalization.CultureInfo.InvariantCulture);
                    i4 = 17;
                    if (16 >= values.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVSoldier", i3));
                        strLine = sr.ReadLine();
                        i3++;
                        continue;
                    }
                    // The last column; once it parses, the row is complete and only the
                    // duplicate-id check decides whether it is stored.
                    item.nUnlockOperation = Convert.ToInt32(values[16]);
                    // A duplicate id is logged and that row is skipped; the first one is kept.
                    if (m_kItems.ContainsKey(item.id))
                    {
                        Debug.LogError("The id " + item.id + " is duplicated in CSVSoldier, line " + i3);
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
                // Rows added before the failure remain available; the failing line and everything
                // after it are missing, and the logged row and col point to the cell that threw.
                Debug.LogError("CSVSoldier load failed");
                Debug.LogError(ex.Message);
                Debug.LogError(string.Format("Error in CSVSoldier row:{0} col:{1} ", i3, i4));
                sr.Close();
                sr.Dispose();
            }
            finally
            {
                // Runs after both the success path and the catch, so a failed parse still releases
                // the asset; a later Instance call cannot retry because the instance already
                // exists.
                Resources.UnloadAsset(_asset);
                _asset = null;
            }
        }

    /// <summary>
    /// Echoes the id back when its row exists, so it works as an existence check; otherwise 0 and
    /// false.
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
    /// String getters write string.Empty for an unknown id, so the out value is never null on a
    /// miss; the return value still tells a miss from an empty cell.
    /// </summary>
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

    public bool GetImgName(int csvid, out string strValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                strValue = string.Empty;
                return false;
            }

            strValue = item.strImgName;
            return true;
        }

    /// <summary>
    /// Integer getters share one shape: a GetItem lookup, then 0 and false on a miss or the field
    /// and true on a hit. A stored 0 differs from a missing row only in the return value.
    /// </summary>
    public bool GetTech1ID(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                nValue = 0;
                return false;
            }

            nValue = item.nTech1ID;
            return true;
        }

    public bool GetTech2ID(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                nValue = 0;
                return false;
            }

            nValue = item.nTech2ID;
            return true;
        }

    public bool GetTech3ID(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                nValue = 0;
                return false;
            }

            nValue = item.nTech3ID;
            return true;
        }

    public bool GetTech4ID(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                nValue = 0;
                return false;
            }

            nValue = item.nTech4ID;
            return true;
        }

    public bool GetNeedStar(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                nValue = 0;
                return false;
            }

            nValue = item.nNeedStar;
            return true;
        }

    /// <summary>
    /// Returned as stored, already trimmed at load time.
    /// </summary>
    public bool GetDesc(int csvid, out string strValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                strValue = string.Empty;
                return false;
            }

            strValue = item.strDesc;
            return true;
        }

    public bool GetSpAtkType(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                nValue = 0;
                return false;
            }

            nValue = item.nSpAtkType;
            return true;
        }

    /// <summary>
    /// Float getters write 0f on a miss; since 0 may also be a stored bonus, check the return
    /// value.
    /// </summary>
    public bool GetSpAtkBonus(int csvid, out float fValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                fValue = 0f;
                return false;
            }

            fValue = item.fSpAtkBonus;
            return true;
        }

    public bool GetSpAtkRadiusType(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                nValue = 0;
                return false;
            }

            nValue = item.nSpAtkRadiusType;
            return true;
        }

    public bool GetSpAtkRadiusBonus(int csvid, out float fValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                fValue = 0f;
                return false;
            }

            fValue = item.fSpAtkRadiusBonus;
            return true;
        }

    public bool GetWuliBonus(int csvid, out float fValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                fValue = 0f;
                return false;
            }

            fValue = item.fWuliBonus;
            return true;
        }

    public bool GetZhiliBonus(int csvid, out float fValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                fValue = 0f;
                return false;
            }

            fValue = item.fZhiliBonus;
            return true;
        }

    public bool GetBingliBonus(int csvid, out float fValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                fValue = 0f;
                return false;
            }

            fValue = item.fBingliBonus;
            return true;
        }

    /// <summary>
    /// Each getter does its own dictionary lookup; a caller needing several fields of one row can
    /// call GetItem once and read the Item directly.
    /// </summary>
    public bool GetUnlockOperation(int csvid, out int nValue)
        {
            Item item = GetItem(csvid);
            if (item == null)
            {
                nValue = 0;
                return false;
            }

            nValue = item.nUnlockOperation;
            return true;
        }



}
