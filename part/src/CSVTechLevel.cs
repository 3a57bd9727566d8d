/// <summary>
/// Loads a tech-level table of integer and floating-point bonuses from a text asset into an
/// id-keyed dictionary and serves lookups from it. The first Instance call builds the only object,
/// whose constructor runs InitCSV, so _asset and IsLoaded must be set before that call. InitCSV
/// decrypts the asset or unmasks its text, discards three leading lines, parses each later row into
/// an Item and unloads the asset in a finally block. The instance is never rebuilt, so an early
/// return or a parse failure leaves the table empty or partial from then on. The Get accessors read
/// single fields through GetItem and use their bool result to signal a missing id.
/// </summary>
public class CSVTechLevel
{
    public const string UAB_NAME = "CSV";
    /// <summary>
    /// Used as the table name in all of InitCSV's log messages.
    /// </summary>
    public const string ASSET_NAME = "CSVTechLevel";
    /// <summary>
    /// Assigned once by Instance and never cleared here, so the table loads at most once.
    /// </summary>
    private static CSVTechLevel ms_kInstance = null;

    /// <summary>
    /// Has to be set before the first Instance call. Once InitCSV gets past its early returns, the
    /// finally block unloads it and resets it to null.
    /// </summary>
    public static UnityEngine.TextAsset _asset;

    /// <summary>
    /// Private, so the table can only be built through Instance, and building it parses the data
    /// immediately.
    /// </summary>
    private CSVTechLevel()
    {
        InitCSV();
    }

    /// <summary>
    /// One data row. Columns 1 to 11 map to id through nStar in declaration order. Integer columns
    /// go through Convert.ToInt32 and bonus columns through double.Parse.
    /// </summary>
    public class Item
    {
        public int id;
        public int nResMiliType;
        public double fResBonus;
        public int nSpAtkType;
        public double fSpAtkBonus;
        public int nSpAtkRadiusType;
        public double fSpAtkRadiusBonus;
        public double fWuliBonus;
        public double fZhiliBonus;
        public double fBingliBonus;
        public int nStar;
    }

    /// <summary>
    /// Creates the instance on the first call only. Later calls return that same object, even one
    /// whose load logged an error and left no rows.
    /// </summary>
    public static CSVTechLevel Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVTechLevel();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// InitCSV refuses to load unless this is already true when the first Instance call happens.
    /// This class never sets it.
    /// </summary>
    public static bool IsLoaded = false;
    /// <summary>
    /// Filled only by InitCSV, one entry per complete row with a new id.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, Item> m_kItems = new System.Collections.Generic.Dictionary<int, Item>();
    /// <summary>
    /// Gives null for an id with no loaded row. All accessors below depend on this.
    /// </summary>
    public Item GetItem(int nIndex)
    {
        Item item;
        if (m_kItems.TryGetValue(nIndex, out item))
        {
            return item;
        }

        return null;
    }

    private void InitCSV()
    {
        // A null asset is logged and the table is left empty.
        if (_asset == null)
        {
            UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVTechLevel");
            return;
        }

        // Returning here happens before the try block, so the asset is left loaded on this path.
        if (!IsLoaded)
        {
            UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string decrypted = null;

        // When AES decryption of the bytes fails, every char of the text except 0 and 0xFF has its
        // low eight bits flipped by XOR with 0xFF, so '1' (0x31) becomes 0xCE. The two skipped
        // values would otherwise swap into each other.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out decrypted))
        {
            char[] text = _asset.text.ToCharArray();
            for (int i = 0; i < text.Length; ++i)
            {
                if (text[i] == 0xFF || text[i] == 0)
                    continue;
                    
                text[i] ^= (char)0xFF;
            }

            decrypted = new string(text);
        }

        // Re-encoding to UTF-8 lets a StreamReader hand out the text line by line.
        byte[] encodedReps = System.Text.Encoding.UTF8.GetBytes(decrypted);
        System.IO.MemoryStream mStream = new System.IO.MemoryStream(encodedReps);

        System.IO.StreamReader reader = null;

        // Indices
        int line = 4;   // current line
        // line starts at 4 because three lines are consumed before the loop, so it matches the
        // file line of each data row. col is the 1-based column under conversion. Both appear in
        // the catch block's message.
        int col = 0;    // current column

        try
        {
            reader = new System.IO.StreamReader(mStream, System.Text.Encoding.UTF8);
            // The first two lines are ignored. The third is split only to count its fields, and
            // that count is then compared against every data row.
            string header_1 = reader.ReadLine();
            string header_2 = reader.ReadLine();
            string body = reader.ReadLine();
            string[] row = CSVReader.SplitCsvLine(body);

            int mColumnCount = row.Length;

            body = reader.ReadLine();
            // The loop ends when ReadLine returns null at the end of the text.
            while (body != null)
            {
                row = CSVReader.SplitCsvLine(body);
                // Only logged; a shorter row is skipped at its first missing column.
                if (row.Length != mColumnCount)
                {
                    UnityEngine.Debug.LogError(string.Format("ColumnNum is not equal in line {0} of {1}: {2} != {3}",
                        line, CSVTechLevel.ASSET_NAME, row.Length, mColumnCount));
                }

                // Each row gets a new Item, so a skipped row leaves no partial entry behind.
                Item item = new Item();

                // col is updated before each column so a thrown conversion is reported at the
                // right place.
                col = 1;
                // These checks log a missing column and skip the row.
                if (0 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechLevel.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                // Convert.ToInt32 throws on blank, non-numeric or out-of-range text, and "1.5" in
                // an integer column also throws. Any such throw ends the whole load in the catch
                // block, keeping earlier rows and dropping the rest.
                item.id = System.Convert.ToInt32(row[0]);

                col = 2;
                // Every later check reads index k only when k < row.Length. A row with 6 fields
                // parses columns 1 to 6 and is dropped at the check for column 7.
                if (1 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechLevel.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                item.nResMiliType = System.Convert.ToInt32(row[1]);

                col = 3;
                if (2 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechLevel.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                // double.Parse uses the invariant culture, so a decimal point reads the same
                // on a device whose locale uses a comma separator.
                item.fResBonus = double.Parse(row[2], System.Globalization.CultureInfo.InvariantCulture);

                col = 4;
                if (3 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechLevel.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                item.nSpAtkType = System.Convert.ToInt32(row[3]);

                col = 5;
                if (4 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechLevel.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                item.fSpAtkBonus = double.Parse(row[4], System.Globalization.CultureInfo.InvariantCulture);

                col = 6;
                if (5 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechLevel.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                item.nSpAtkRadiusType = System.Convert.ToInt32(row[5]);

                col = 7;
                if (6 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechLevel.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                item.fSpAtkRadiusBonus = double.Parse(row[6], System.Globalization.CultureInfo.InvariantCulture);

                col = 8;
                if (7 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechLevel.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                item.fWuliBonus = double.Parse(row[7], System.Globalization.CultureInfo.InvariantCulture);

                col = 9;
                if (8 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechLevel.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                item.fZhiliBonus = double.Parse(row[8], System.Globalization.CultureInfo.InvariantCulture);
                
                col = 10;
                if (9 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechLevel.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                item.fBingliBonus = double.Parse(row[9], System.Globalization.CultureInfo.InvariantCulture);

                col = 11;
                if (10 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechLevel.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                // nStar is the last of eleven columns, so a row must have at least eleven fields
                // to be stored. Extra fields are logged by the count check and otherwise ignored.
                item.nStar = System.Convert.ToInt32(row[10]);

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(item.id))
                {
                    UnityEngine.Debug.LogError(string.Format("The id {0} is duplicated in {1}, line {2}",
                        item.id, CSVTechLevel.ASSET_NAME, line));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                // Reached only after all eleven columns parsed and the id was new.
                m_kItems.Add(item.id, item);

                // read next line
                body = reader.ReadLine();
                ++line;
            }

            reader.Close();
            reader.Dispose();

        }
        catch (System.Exception e)
        {
            // Reports the exception and the line and column reached. Rows added before the failure
            // stay in the table.
            UnityEngine.Debug.LogError(CSVTechLevel.ASSET_NAME + " load failed");
            UnityEngine.Debug.LogError(e.Message);
            UnityEngine.Debug.LogError(string.Format("Error in {0} row:{1} col:{2} ",
                CSVTechLevel.ASSET_NAME, line, col));

            reader.Close();
            reader.Dispose();
        }
        finally
        {
            // Always releases the asset once the try block was entered. _asset is nulled so
            // nothing reads it after unloading.
            UnityEngine.Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
    /// <summary>
    /// A found row's id equals its key, so on success this writes back csvid unchanged.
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
    /// Each int accessor yields false with 0 for a missing id. Since 0 can also be a stored value,
    /// the bool is what tells a missing row apart.
    /// </summary>
    public bool GetResMiliType(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nResMiliType;
        return true;
    }
    /// <summary>
    /// Each double accessor yields false with 0.0 for a missing id, so callers should check the
    /// bool before using a bonus that may legitimately be zero.
    /// </summary>
    public bool GetResBonus(int csvid, out double fValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0;
            return false;
        }
        fValue = item.fResBonus;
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
    public bool GetSpAtkBonus(int csvid, out double fValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0;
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
    public bool GetSpAtkRadiusBonus(int csvid, out double fValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0;
            return false;
        }
        fValue = item.fSpAtkRadiusBonus;
        return true;
    }
    public bool GetWuliBonus(int csvid, out double fValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0;
            return false;
        }
        fValue = item.fWuliBonus;
        return true;
    }
    public bool GetZhiliBonus(int csvid, out double fValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0;
            return false;
        }
        fValue = item.fZhiliBonus;
        return true;
    }
    public bool GetBingliBonus(int csvid, out double fValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0;
            return false;
        }
        fValue = item.fBingliBonus;
        return true;
    }
    /// <summary>
    /// Same pattern as the other int accessors: false with 0 when the id has no row.
    /// </summary>
    public bool GetStar(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nStar;
        return true;
    }
}
