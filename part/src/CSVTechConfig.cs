/// <summary>
/// Loads a tech table from a text asset into an id-keyed dictionary and answers lookups on it. The
/// first Instance call builds the single object, and its constructor runs InitCSV, so _asset and
/// IsLoaded must both be set before that call. The instance is never rebuilt, so a skipped or
/// failed load leaves the table empty or partial for the rest of the run. InitCSV decrypts or
/// unmasks the asset, skips the lines before the data, parses each remaining row into an Item and
/// then unloads the asset. Each Get method looks an id up through GetItem and reports a missing id
/// through its bool result.
/// </summary>
public class CSVTechConfig
{
    public const string UAB_NAME = "CSV";
    /// <summary>
    /// Used as the table name in every log message InitCSV writes.
    /// </summary>
    public const string ASSET_NAME = "CSVTechConfig";
    /// <summary>
    /// Set on the first Instance call and never reset here, so InitCSV runs at most once.
    /// </summary>
    private static CSVTechConfig ms_kInstance = null;

    /// <summary>
    /// Must be assigned before the first Instance call. Once InitCSV reaches its try block, the
    /// finally block unloads the asset and sets this back to null, whether parsing succeeded or
    /// threw.
    /// </summary>
    public static UnityEngine.TextAsset _asset;

    /// <summary>
    /// Private, so Instance is the only way to build the table. Building it loads the data at once.
    /// </summary>
    private CSVTechConfig()
    {
        InitCSV();
    }

    /// <summary>
    /// One parsed data row. Fields are filled in column order, from id in column 1 to strBigImg in
    /// column 11, and the three strings are trimmed of surrounding whitespace.
    /// </summary>
    public class Item
    {
        public int id;
        public int SldLevel1;
        public int SldLevel2;
        public int SldLevel3;
        public int SldLevel4;
        public int SldLevel5;
        public int nNormalOperation;
        public int nBroadcastID;
        public string strName;
        public string strSmallImg;
        public string strBigImg;
    }

    /// <summary>
    /// Builds the instance lazily on the first call. Later calls return the same object even if its
    /// load returned early or failed.
    /// </summary>
    public static CSVTechConfig Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVTechConfig();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Must be true before the first Instance call, otherwise InitCSV logs and returns with an
    /// empty table. Nothing in this class sets it.
    /// </summary>
    public static bool IsLoaded = false;
    /// <summary>
    /// Holds one entry per data row, except skipped short or duplicate rows; stays empty if loading
    /// returned early or threw on the first row.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, Item> m_kItems = new System.Collections.Generic.Dictionary<int, Item>();
    /// <summary>
    /// Returns the row whose first column parsed to nIndex, or null when no such row was loaded.
    /// Every Get accessor goes through here.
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
            UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVTechConfig");
            return;
        }

        // Like the null check, this returns before the try block, so the asset is not unloaded on
        // this path.
        if (!IsLoaded)
        {
            UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }

        string decrypted = null;

        // If AES decryption of the raw bytes fails, the asset text is unmasked instead. Each char
        // other than 0 and 0xFF is XORed with 0xFF, which flips its low eight bits, so 'A' (0x41)
        // becomes 0xBE. Skipping 0 and 0xFF keeps them as they are, because XOR would otherwise
        // turn each into the other.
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

        // The text is turned back into UTF-8 bytes so a StreamReader can split it into lines.
        byte[] encodedReps = System.Text.Encoding.UTF8.GetBytes(decrypted);
        System.IO.MemoryStream mStream = new System.IO.MemoryStream(encodedReps);

        System.IO.StreamReader reader = null;

        // Indices
        int line = 4;   // current line
        int col = 0;    // current column

        try
        {
            reader = new System.IO.StreamReader(mStream, System.Text.Encoding.UTF8);
            // The first two lines are read and discarded. The third only sets the expected column
            // count and is never stored as an item.
            string header_1 = reader.ReadLine();
            string header_2 = reader.ReadLine();
            string body = reader.ReadLine();
            string[] row = CSVReader.SplitCsvLine(body);

            int mColumnCount = row.Length;

            body = reader.ReadLine();
            // ReadLine returns null at the end of the stream, which ends the loop.
            while (body != null)
            {
                row = CSVReader.SplitCsvLine(body);
                // A mismatch is logged but the row is still parsed; a short row is then skipped at
                // the first missing column.
                if (row.Length != mColumnCount)
                {
                    UnityEngine.Debug.LogError(string.Format("ColumnNum is not equal in line {0} of {1}: {2} != {3}",
                        line, CSVTechConfig.ASSET_NAME, row.Length, mColumnCount));
                }

                // A fresh Item is made for each row, so a skipped row leaves nothing half-filled
                // in the table.
                Item item = new Item();

                // col is set before each check, so an exception from the conversion that follows
                // reports this column.
                col = 1;
                // A missing column is logged and the row is skipped.
                if (0 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechConfig.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                // Convert.ToInt32 throws on empty or non-numeric text or on a value outside int
                // range. The exception leaves the loop for the catch block and ends the whole
                // load, so rows before it stay in m_kItems and rows after it are never read.
                item.id = System.Convert.ToInt32(row[0]);

                col = 2;
                // Each later check has the same shape: index k is read only if k < row.Length,
                // otherwise the row is dropped. For a 9-field row, columns 1 to 9 are parsed and
                // the check before column 10 skips the row.
                if (1 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechConfig.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                item.SldLevel1 = System.Convert.ToInt32(row[1]);

                col = 3;
                if (2 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechConfig.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                item.SldLevel2 = System.Convert.ToInt32(row[2]);

                col = 4;
                if (3 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechConfig.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                item.SldLevel3 = System.Convert.ToInt32(row[3]);

                col = 5;
                if (4 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechConfig.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                item.SldLevel4 = System.Convert.ToInt32(row[4]);

                col = 6;
                if (5 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechConfig.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                item.SldLevel5 = System.Convert.ToInt32(row[5]);

                col = 7;
                if (6 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechConfig.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                item.nNormalOperation = System.Convert.ToInt32(row[6]);

                col = 8;
                if (7 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechConfig.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                item.nBroadcastID = System.Convert.ToInt32(row[7]);

                col = 9;
                if (8 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechConfig.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                // Strings are trimmed but not otherwise checked, so a blank field is stored as an
                // empty string.
                item.strName = row[8].Trim();

                col = 10;
                if (9 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechConfig.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                item.strSmallImg = row[9].Trim();

                col = 11;
                if (10 >= row.Length)
                {
                    UnityEngine.Debug.LogError(string.Format("Column is less than {0} in Line {1} {2}",
                        col, line, CSVTechConfig.ASSET_NAME));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                item.strBigImg = row[10].Trim();

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(item.id))
                {
                    UnityEngine.Debug.LogError(string.Format("The id {0} is duplicated in {1}, line {2}",
                        item.id, CSVTechConfig.ASSET_NAME, line));
                    body = reader.ReadLine();
                    ++line;
                    continue;
                }
                // A row is added only after all eleven columns have parsed, so only complete rows
                // reach the table.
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
            // Logs the message and the line and column reached. The table keeps whatever rows were
            // added before the failure.
            UnityEngine.Debug.LogError(CSVTechConfig.ASSET_NAME + " load failed");
            UnityEngine.Debug.LogError(e.Message);
            UnityEngine.Debug.LogError(string.Format("Error in {0} row:{1} col:{2} ",
                CSVTechConfig.ASSET_NAME, line, col));

            reader.Close();
            reader.Dispose();
        }
        finally
        {
            // Runs on success and on failure, releasing the asset. _asset is then nulled so
            // nothing uses it after unloading.
            UnityEngine.Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
    /// <summary>
    /// The table is keyed by item.id, so a hit always returns csvid itself and only the bool
    /// carries information.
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
    /// Like every int accessor here, this returns false with 0 for a missing id, so the bool, not
    /// the value, tells a missing row from one whose field is 0.
    /// </summary>
    public bool GetSldLevel1(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.SldLevel1;
        return true;
    }
    public bool GetSldLevel2(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.SldLevel2;
        return true;
    }
    public bool GetSldLevel3(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.SldLevel3;
        return true;
    }
    public bool GetSldLevel4(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.SldLevel4;
        return true;
    }
    public bool GetSldLevel5(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.SldLevel5;
        return true;
    }
    public bool GetNormalOperation(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nNormalOperation;
        return true;
    }
    public bool GetBroadcastID(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0;
            return false;
        }
        nValue = item.nBroadcastID;
        return true;
    }
    /// <summary>
    /// String accessors return false with string.Empty for a missing id. A found row may also hold
    /// an empty string, so callers need the bool to tell the two apart.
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
    public bool GetSmallImg(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strSmallImg;
        return true;
    }
    public bool GetBigImg(int csvid, out string strValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            strValue = string.Empty;
            return false;
        }
        strValue = item.strBigImg;
        return true;
    }
}
