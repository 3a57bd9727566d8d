/*
 * Builds an in-memory table of skill rows from a text asset, keyed by each row's integer id. The
 * single instance parses the table once, inside its private constructor, the first time Instance()
 * is called. Before that call, other code must set _asset and set IsLoaded to true. Parsing first
 * tries AESEncryptor. If that fails, it XOR-unmasks the asset text, then reads it as UTF-8 CSV:
 * three leading lines are skipped, and each later line fills one Item column by column. Every
 * typed getter is a thin wrapper over GetItem that returns false and a zero or empty default for
 * an unknown id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

/// <summary>
/// A singleton that loads CSVSkill data from the CSVSkill asset.
/// </summary>
public class CSVSkill
{
   public const string UAB_NAME = "CSV";
   public const string ASSET_NAME = "CSVSkill";
   /// <summary>
   /// Cached singleton. It is created once and never replaced, so a load that failed or stopped
   /// partway leaves this instance with an empty or partial table for the rest of the run.
   /// </summary>
   private static CSVSkill ms_kInstance = null;
   /// <summary>
   /// Must hold the CSV text asset before the first Instance() call. After parsing starts, the
   /// finally block in InitCSV unloads it through Resources.UnloadAsset and sets it back to null.
   /// </summary>
   public static UnityEngine.TextAsset _asset = null;
   /// <summary>
   /// Checked by InitCSV but never set in this class. If it is still false when the singleton is
   /// built, loading stops with a logged error and the table stays empty.
   /// </summary>
   public static bool IsLoaded = false;

   /// <summary>
   /// Row table keyed by the first CSV column. Only rows that have all 64 columns and a new id end
   /// up here; for a repeated id, the earliest row is kept.
   /// </summary>
   public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

   /// <summary>
   /// Highest index written into Item.nArrEquipEffectID. The copy loop uses &lt;=, so indexes 0, 1
   /// and 2 are filled, which matches the array length of 3.
   /// </summary>
   public static readonly int Max_nArrEquipEffectIDIndex = 2;
   /// <summary>
   /// Highest index written into Item.nArrSubEquipEffectID; like the constant above, it allows
   /// three entries, indexes 0 to 2.
   /// </summary>
   public static readonly int Max_nArrSubEquipEffectIDIndex = 2;

   /// <summary>
   /// Private, so the only way to get an instance is Instance(); constructing it runs the whole
   /// parse at once.
   /// </summary>
   private CSVSkill() { InitCSV(); }

   /// <summary>
   /// Returns the shared instance and builds it on the first call, which also parses the asset, so
   /// the first caller pays the loading cost. Later calls return the same object even if that first
   /// parse failed.
   /// </summary>
   public static CSVSkill Instance()
   {
      if (ms_kInstance == null)
      {
         ms_kInstance = new CSVSkill();
      }
      return ms_kInstance;
   }

   /// <summary>
   /// Looks up a row by id and returns null when the id is absent. Every typed getter below builds
   /// on this.
   /// </summary>
   public Item GetItem(int nIndex)
   {
      Item kItem = null;
      if (m_kItems.TryGetValue(nIndex, out kItem))
      {
         return kItem;
      }
      return null;
   }

   /// <summary>
   /// Decodes the asset text, parses each data row into an Item and stores it in m_kItems. Failures
   /// are logged instead of thrown. If an exception stops the load, the rows added before the bad
   /// row stay in the table.
   /// </summary>
   private void InitCSV()
   {
      // With no asset, nothing is parsed. The return happens before the try block, so the finally
      // cleanup does not run here.
      if (_asset == null) { UnityEngine.Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVSkill"); return; }
      // Also returns before the try block. The table stays empty and _asset keeps its reference.
      if (IsLoaded == false) { UnityEngine.Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets."); return; }
      string strText = null;
      // When TryDecrypt reports success, strText already holds the decrypted text and the else
      // branch is skipped.
      if (AESEncryptor.TryDecrypt(_asset.bytes, out strText))
      {
      }
      else
      {
         // Fallback path: the asset's decoded text is unmasked by XORing each char with 255. For
         // example, 0x41 becomes 0xBE, and applying the XOR again gives back 0x41.
         char[] buf = _asset.text.ToCharArray();
         for (int i=0; i<buf.Length; i++)
	      {
            // Chars that equal 0xFF or 0 are left unchanged rather than flipped.
            if (buf[i] == 0xff || buf[i] == 0x0)
            { continue; }
            buf[i] = (char)(buf[i] ^ 255);
         }
         strText = new string(buf);
      }
      // The text is turned back into UTF-8 bytes so it can be read line by line through a
      // StreamReader over a MemoryStream.
      byte[] buff = System.Text.Encoding.UTF8.GetBytes(strText);
      MemoryStream sin = new MemoryStream(buff);

      StreamReader df = null;
      // The file has three leading lines (version, export time, column names), so the first data
      // row is reported as 4. That matches its line number counting from 1.
      int nRowIndex = 4;//start from base0, and the header line is ignored
      // Holds the 1-based number of the column being parsed, so the catch block can report where a
      // conversion failed.
      int nColIndex = 0;
      try
      {
         df = new StreamReader(sin, Encoding.UTF8);
         // skip first line,export version
	      df.ReadLine();
	      // skip second line, export time
	      df.ReadLine();
	      // column description
	      string strLine = df.ReadLine();
         // Only the header's column count is used; each data row's width is compared against it.
         string[] strArray = CSVReader.SplitCsvLine(strLine);
	      int nColumn = strArray.Length;
	      // real content
	      strLine = df.ReadLine();
         // ReadLine returns null at the end of the stream, which ends the loop. Each skip path
         // reads the next line and increments nRowIndex itself. Without that, continue would
         // re-parse the same line forever.
         while (strLine != null)
         {
            strArray = CSVReader.SplitCsvLine(strLine);
            // A width mismatch is only logged. The row is still parsed, and a short row is then
            // skipped at the first missing column.
            if (strArray.Length != nColumn) { UnityEngine.Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVSkill: {1} != {2}", nRowIndex, strArray.Length, nColumn)); }
            // A new Item is created for each line. If a row is skipped partway, the fields already
            // filled are discarded along with it.
            Item kItem = new Item();
            // Set to the 1-based column number just before that column is read. For example, a bad
            // value in strArray[2] is reported as col 3.
            nColIndex = 1;
            // These per-column checks log and skip a short row.
            if (0 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            // Convert.ToInt32 parses with the current culture. A non-numeric or empty id throws,
            // which jumps to the catch block and ends the whole load.
            kItem.id = Convert.ToInt32(strArray[0]);
            nColIndex = 2;
            if (1 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            // Text columns are trimmed. Numeric columns are handed to the parsers untrimmed.
            kItem.strName = strArray[1].Trim();
            nColIndex = 3;
            if (2 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            // float.Parse uses the invariant culture's number format. The same applies to every
            // float column below.
            kItem.fNeedMoral = float.Parse(strArray[2], System.Globalization.CultureInfo.InvariantCulture);
            nColIndex = 4;
            if (3 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            // The same throw rule applies to every integer column: one empty or malformed cell
            // ends the load for the rows after it.
            kItem.nMainOverload = Convert.ToInt32(strArray[3]);
            nColIndex = 5;
            if (4 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nMainPassiveSkill = Convert.ToInt32(strArray[4]);
            nColIndex = 6;
            if (5 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.strMainFX = strArray[5].Trim();
            nColIndex = 7;
            if (6 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.strCastFx = strArray[6].Trim();
            nColIndex = 8;
            if (7 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nWeatherID = Convert.ToInt32(strArray[7]);
            nColIndex = 9;
            if (8 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            // A blank cell gives an empty list; otherwise the cell is split on '|'. For example,
            // "5|7|9|11" yields four pieces, but the loop below keeps only 5, 7 and 9.
            string[] strSplitArray9 = strArray[8].Trim().Length == 0 ? new string[0] : strArray[8].Trim().Split('|');
            // The loop stops at the array bound or at the last piece. With "5", index 0 becomes 5
            // and indexes 1 and 2 stay 0.
            for (int i = 0; i <= Max_nArrEquipEffectIDIndex && i < strSplitArray9.Length; i++)
            {
               // An empty piece, as in "5||7", makes Convert.ToInt32 throw and ends the load.
               kItem.nArrEquipEffectID[i] = Convert.ToInt32(strSplitArray9[i]);
            }
            nColIndex = 10;
            if (9 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            // Summon warrior text is stored trimmed, as a single string; it is not split on '|'.
            kItem.strSummonWarrior = strArray[9].Trim();
            nColIndex = 11;
            if (10 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nExType = Convert.ToInt32(strArray[10]);
            nColIndex = 12;
            if (11 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nExCondition = Convert.ToInt32(strArray[11]);
            nColIndex = 13;
            if (12 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nMainTarget = Convert.ToInt32(strArray[12]);
            nColIndex = 14;
            if (13 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nMainDisplayType = Convert.ToInt32(strArray[13]);
            nColIndex = 15;
            if (14 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nDamageType = Convert.ToInt32(strArray[14]);
            nColIndex = 16;
            if (15 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nMainType = Convert.ToInt32(strArray[15]);
            nColIndex = 17;
            if (16 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nMainRange = Convert.ToInt32(strArray[16]);
            nColIndex = 18;
            if (17 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nMainLifeRound = Convert.ToInt32(strArray[17]);
            nColIndex = 19;
            if (18 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 19 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            // Speed is a float column like column 3. A comma-decimal value such as "1,5" is not
            // read as one and a half under the invariant culture.
            kItem.fMainSpeed = float.Parse(strArray[18], System.Globalization.CultureInfo.InvariantCulture);
            nColIndex = 20;
            if (19 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 20 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.fMainBaseCureValue = float.Parse(strArray[19], System.Globalization.CultureInfo.InvariantCulture);
            nColIndex = 21;
            if (20 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 21 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.fMainBaseDamageValue1 = float.Parse(strArray[20], System.Globalization.CultureInfo.InvariantCulture);
            nColIndex = 22;
            if (21 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 22 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.fMainBaseDamageValue2 = float.Parse(strArray[21], System.Globalization.CultureInfo.InvariantCulture);
            nColIndex = 23;
            if (22 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 23 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.fMainForceEffect = float.Parse(strArray[22], System.Globalization.CultureInfo.InvariantCulture);
            nColIndex = 24;
            if (23 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 24 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.fMainIntelligenceEffect = float.Parse(strArray[23], System.Globalization.CultureInfo.InvariantCulture);
            nColIndex = 25;
            if (24 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 25 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nMainContainSpecialSkill = Convert.ToInt32(strArray[24]);
            nColIndex = 26;
            if (25 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 26 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nMainSpecialSkillType = Convert.ToInt32(strArray[25]);
            nColIndex = 27;
            if (26 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 27 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.strMainSpecialSkillParam = strArray[26].Trim();
            nColIndex = 28;
            if (27 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 28 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nMainCommanderSkillID = Convert.ToInt32(strArray[27]);
            nColIndex = 29;
            if (28 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 29 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nMainEffectType = Convert.ToInt32(strArray[28]);
            nColIndex = 30;
            if (29 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 30 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nMainRefTarget = Convert.ToInt32(strArray[29]);
            nColIndex = 31;
            if (30 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 31 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.fMainLifeRoundOnIntelligence = float.Parse(strArray[30], System.Globalization.CultureInfo.InvariantCulture);
            nColIndex = 32;
            if (31 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 32 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nMainOnRepeat = Convert.ToInt32(strArray[31]);
            nColIndex = 33;
            if (32 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 33 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            // Column 33 is the last field of the Main group.
            kItem.nMainLifeRoundOnJianghun = Convert.ToInt32(strArray[32]);
            nColIndex = 34;
            if (33 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 34 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            // Columns 34 through 62 fill the Sub fields in the same order as the Main fields in
            // columns 4 through 33. The only Main field with no Sub counterpart is strCastFx in
            // column 7.
            kItem.nSubOverload = Convert.ToInt32(strArray[33]);
            nColIndex = 35;
            if (34 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 35 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nSubPassiveSkill = Convert.ToInt32(strArray[34]);
            nColIndex = 36;
            if (35 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 36 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.strSubFX = strArray[35].Trim();
            nColIndex = 37;
            if (36 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 37 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nSubWeatherID = Convert.ToInt32(strArray[36]);
            nColIndex = 38;
            if (37 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 38 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            // The same pipe-split rule as column 9: at most three integers are kept, and missing
            // slots stay 0.
            string[] strSplitArray37 = strArray[37].Trim().Length == 0 ? new string[0] : strArray[37].Trim().Split('|');
            for (int i = 0; i <= Max_nArrSubEquipEffectIDIndex && i < strSplitArray37.Length; i++)
            {
               kItem.nArrSubEquipEffectID[i] = Convert.ToInt32(strSplitArray37[i]);
            }
            nColIndex = 39;
            if (38 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 39 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.strSubSummonWarrior = strArray[38].Trim();
            nColIndex = 40;
            if (39 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 40 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nSubExType = Convert.ToInt32(strArray[39]);
            nColIndex = 41;
            if (40 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 41 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nExSubCondition = Convert.ToInt32(strArray[40]);
            nColIndex = 42;
            if (41 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 42 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nSubTarget = Convert.ToInt32(strArray[41]);
            nColIndex = 43;
            if (42 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 43 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nSubDisplayType = Convert.ToInt32(strArray[42]);
            nColIndex = 44;
            if (43 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 44 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nSubDamageType = Convert.ToInt32(strArray[43]);
            nColIndex = 45;
            if (44 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 45 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nSubType = Convert.ToInt32(strArray[44]);
            nColIndex = 46;
            if (45 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 46 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nSubRange = Convert.ToInt32(strArray[45]);
            nColIndex = 47;
            if (46 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 47 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nSubLifeRound = Convert.ToInt32(strArray[46]);
            nColIndex = 48;
            if (47 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 48 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.fSubSpeed = float.Parse(strArray[47], System.Globalization.CultureInfo.InvariantCulture);
            nColIndex = 49;
            if (48 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 49 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.fSubBaseCureValue = float.Parse(strArray[48], System.Globalization.CultureInfo.InvariantCulture);
            nColIndex = 50;
            if (49 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 50 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.fSubBaseDamageValue1 = float.Parse(strArray[49], System.Globalization.CultureInfo.InvariantCulture);
            nColIndex = 51;
            if (50 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 51 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.fSubBaseDamageValue2 = float.Parse(strArray[50], System.Globalization.CultureInfo.InvariantCulture);
            nColIndex = 52;
            if (51 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 52 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.fSubForceEffect = float.Parse(strArray[51], System.Globalization.CultureInfo.InvariantCulture);
            nColIndex = 53;
            if (52 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 53 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.fSubIntelligenceEffect = float.Parse(strArray[52], System.Globalization.CultureInfo.InvariantCulture);
            nColIndex = 54;
            if (53 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 54 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nSubContainSpecialSkill = Convert.ToInt32(strArray[53]);
            nColIndex = 55;
            if (54 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 55 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nSubSpecialSkillType = Convert.ToInt32(strArray[54]);
            nColIndex = 56;
            if (55 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 56 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.strSubSpecialSkillParam = strArray[55].Trim();
            nColIndex = 57;
            if (56 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 57 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nSubCommanderSkillID = Convert.ToInt32(strArray[56]);
            nColIndex = 58;
            if (57 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 58 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nSubEffectType = Convert.ToInt32(strArray[57]);
            nColIndex = 59;
            if (58 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 59 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nSubRefTarget = Convert.ToInt32(strArray[58]);
            nColIndex = 60;
            if (59 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 60 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.fSubLifeRoundOnIntelligence = float.Parse(strArray[59], System.Globalization.CultureInfo.InvariantCulture);
            nColIndex = 61;
            if (60 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 61 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nSubOnRepeat = Convert.ToInt32(strArray[60]);
            nColIndex = 62;
            if (61 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 62 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.nSubLifeRoundOnJianghun = Convert.ToInt32(strArray[61]);
            nColIndex = 63;
            if (62 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 63 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            // Columns 63 and 64 are the two trailing text fields. A row has to reach column 64
            // before it can be stored.
            kItem.strBrife = strArray[62].Trim();
            nColIndex = 64;
            if (63 >= strArray.Length) { UnityEngine.Debug.LogError(string.Format("Column is less than 64 in Line {0} CSVSkill", nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue;}
            kItem.strDesc = strArray[63].Trim();
            // A duplicate id is logged and that row is skipped; the first one is kept.
            if (m_kItems.ContainsKey(kItem.id)) { UnityEngine.Debug.LogError(string.Format("The id {0} is duplicated in CSVSkill, line {1}", kItem.id, nRowIndex)); strLine = df.ReadLine(); nRowIndex++; continue; }
            // Stored only after all 64 columns have parsed and the id has not been seen before.
            m_kItems.Add(kItem.id, kItem);
            strLine = df.ReadLine();
            nRowIndex++;
         }
         // The return below still runs the finally block, so the asset is released after a
         // successful parse too.
         df.Close();
         df.Dispose();
         return;
      }
      catch (Exception e)
      {
         // Any exception from a conversion or from reading ends the whole load here. Rows added to
         // m_kItems before the failing row stay available.
         UnityEngine.Debug.LogError("CSVSkill load failed");
         UnityEngine.Debug.LogError(e.Message);
         // Reports the position from the two counters. For example, a bad float in column 3 of the
         // first data row logs row:4 col:3.
         UnityEngine.Debug.LogError(string.Format("Error in CSVSkill row:{0} col:{1} ", nRowIndex, nColIndex));
         df.Close();
         df.Dispose();
         return;
      }
      finally
      {
         // Runs after both the success path and the catch path, but not after the two early
         // returns before the try block.
         UnityEngine.Resources.UnloadAsset(_asset);
         // Clearing the reference means nothing can parse the asset again after it has been
         // unloaded.
         _asset = null;
      }
   }

   /// <summary>
   /// Returns true and echoes the id back when the row exists. It works as an existence check with
   /// the same out-parameter shape as the other getters.
   /// </summary>
   public bool GetId(int csvid, out int nValue)
   {
      // Every getter follows this pattern: look up the row once through GetItem, then copy one
      // field out.
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         // Integer getters report 0 for an unknown id. Check the bool result to tell a missing row
         // from a stored 0.
         nValue = 0;
         return false;
      }
      nValue = kItem.id;
      return true;
   }

   /// <summary>
   /// String getters give string.Empty for an unknown id. For a known id they return the trimmed
   /// text from the CSV.
   /// </summary>
   public bool GetName(int csvid, out string strValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         strValue = string.Empty;
         return false;
      }
      strValue = kItem.strName;
      return true;
   }

   /// <summary>
   /// Float getters report 0 for an unknown id, so a missing row looks like a stored 0 unless the
   /// bool result is checked.
   /// </summary>
   public bool GetNeedMoral(int csvid, out float fValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         fValue = 0;
         return false;
      }
      fValue = kItem.fNeedMoral;
      return true;
   }

   /// <summary>
   /// Main-group getters start here and follow the Item field order. They read columns 4 through 33
   /// of the row.
   /// </summary>
   public bool GetMainOverload(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nMainOverload;
      return true;
   }

   public bool GetMainPassiveSkill(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nMainPassiveSkill;
      return true;
   }

   /// <summary>
   /// The Main effect text is returned exactly as stored after trimming; it can be empty when the
   /// cell was blank.
   /// </summary>
   public bool GetMainFX(int csvid, out string strValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         strValue = string.Empty;
         return false;
      }
      strValue = kItem.strMainFX;
      return true;
   }

   /// <summary>
   /// Cast effect text has no Sub counterpart, so this is the only getter for column 7.
   /// </summary>
   public bool GetCastFx(int csvid, out string strValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         strValue = string.Empty;
         return false;
      }
      strValue = kItem.strCastFx;
      return true;
   }

   /// <summary>
   /// Returns the single Main weather id from column 8.
   /// </summary>
   public bool GetWeatherID(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nWeatherID;
      return true;
   }

   /// <summary>
   /// The two equipment-effect arrays have no getter here; read them through GetItem instead. This
   /// getter covers column 10, which follows them.
   /// </summary>
   public bool GetSummonWarrior(int csvid, out string strValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         strValue = string.Empty;
         return false;
      }
      strValue = kItem.strSummonWarrior;
      return true;
   }

   public bool GetExType(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nExType;
      return true;
   }

   public bool GetExCondition(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nExCondition;
      return true;
   }

   public bool GetMainTarget(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nMainTarget;
      return true;
   }

   public bool GetMainDisplayType(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nMainDisplayType;
      return true;
   }

   public bool GetDamageType(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nDamageType;
      return true;
   }

   public bool GetMainType(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nMainType;
      return true;
   }

   public bool GetMainRange(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nMainRange;
      return true;
   }

   public bool GetMainLifeRound(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nMainLifeRound;
      return true;
   }

   /// <summary>
   /// The value was parsed with the invariant culture, so it does not depend on the device locale.
   /// </summary>
   public bool GetMainSpeed(int csvid, out float fValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         fValue = 0;
         return false;
      }
      fValue = kItem.fMainSpeed;
      return true;
   }

   public bool GetMainBaseCureValue(int csvid, out float fValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         fValue = 0;
         return false;
      }
      fValue = kItem.fMainBaseCureValue;
      return true;
   }

   public bool GetMainBaseDamageValue1(int csvid, out float fValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         fValue = 0;
         return false;
      }
      fValue = kItem.fMainBaseDamageValue1;
      return true;
   }

   public bool GetMainBaseDamageValue2(int csvid, out float fValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         fValue = 0;
         return false;
      }
      fValue = kItem.fMainBaseDamageValue2;
      return true;
   }

   public bool GetMainForceEffect(int csvid, out float fValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         fValue = 0;
         return false;
      }
      fValue = kItem.fMainForceEffect;
      return true;
   }

   public bool GetMainIntelligenceEffect(int csvid, out float fValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         fValue = 0;
         return false;
      }
      fValue = kItem.fMainIntelligenceEffect;
      return true;
   }

   public bool GetMainContainSpecialSkill(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nMainContainSpecialSkill;
      return true;
   }

   public bool GetMainSpecialSkillType(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nMainSpecialSkillType;
      return true;
   }

   /// <summary>
   /// Returns the special-skill parameter as raw text; it is never split or converted here.
   /// </summary>
   public bool GetMainSpecialSkillParam(int csvid, out string strValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         strValue = string.Empty;
         return false;
      }
      strValue = kItem.strMainSpecialSkillParam;
      return true;
   }

   public bool GetMainCommanderSkillID(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nMainCommanderSkillID;
      return true;
   }

   public bool GetMainEffectType(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nMainEffectType;
      return true;
   }

   public bool GetMainRefTarget(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nMainRefTarget;
      return true;
   }

   public bool GetMainLifeRoundOnIntelligence(int csvid, out float fValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         fValue = 0;
         return false;
      }
      fValue = kItem.fMainLifeRoundOnIntelligence;
      return true;
   }

   public bool GetMainOnRepeat(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nMainOnRepeat;
      return true;
   }

   /// <summary>
   /// The last Main getter, reading column 33.
   /// </summary>
   public bool GetMainLifeRoundOnJianghun(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nMainLifeRoundOnJianghun;
      return true;
   }

   /// <summary>
   /// Sub-group getters start here, mirroring the Main getters for columns 34 through 62.
   /// </summary>
   public bool GetSubOverload(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nSubOverload;
      return true;
   }

   public bool GetSubPassiveSkill(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nSubPassiveSkill;
      return true;
   }

   public bool GetSubFX(int csvid, out string strValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         strValue = string.Empty;
         return false;
      }
      strValue = kItem.strSubFX;
      return true;
   }

   /// <summary>
   /// Reads the Sub weather id from column 37, which comes just before the Sub equipment-effect
   /// list.
   /// </summary>
   public bool GetSubWeatherID(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nSubWeatherID;
      return true;
   }

   /// <summary>
   /// Sub summon text from column 39, trimmed at load time.
   /// </summary>
   public bool GetSubSummonWarrior(int csvid, out string strValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         strValue = string.Empty;
         return false;
      }
      strValue = kItem.strSubSummonWarrior;
      return true;
   }

   public bool GetSubExType(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nSubExType;
      return true;
   }

   /// <summary>
   /// Note the order of the name parts: the field is nExSubCondition, from column 41, not
   /// nSubExCondition.
   /// </summary>
   public bool GetExSubCondition(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nExSubCondition;
      return true;
   }

   public bool GetSubTarget(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nSubTarget;
      return true;
   }

   public bool GetSubDisplayType(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nSubDisplayType;
      return true;
   }

   public bool GetSubDamageType(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nSubDamageType;
      return true;
   }

   public bool GetSubType(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nSubType;
      return true;
   }

   public bool GetSubRange(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nSubRange;
      return true;
   }

   public bool GetSubLifeRound(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nSubLifeRound;
      return true;
   }

   public bool GetSubSpeed(int csvid, out float fValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         fValue = 0;
         return false;
      }
      fValue = kItem.fSubSpeed;
      return true;
   }

   public bool GetSubBaseCureValue(int csvid, out float fValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         fValue = 0;
         return false;
      }
      fValue = kItem.fSubBaseCureValue;
      return true;
   }

   public bool GetSubBaseDamageValue1(int csvid, out float fValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         fValue = 0;
         return false;
      }
      fValue = kItem.fSubBaseDamageValue1;
      return true;
   }

   public bool GetSubBaseDamageValue2(int csvid, out float fValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         fValue = 0;
         return false;
      }
      fValue = kItem.fSubBaseDamageValue2;
      return true;
   }

   public bool GetSubForceEffect(int csvid, out float fValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         fValue = 0;
         return false;
      }
      fValue = kItem.fSubForceEffect;
      return true;
   }

   public bool GetSubIntelligenceEffect(int csvid, out float fValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         fValue = 0;
         return false;
      }
      fValue = kItem.fSubIntelligenceEffect;
      return true;
   }

   public bool GetSubContainSpecialSkill(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nSubContainSpecialSkill;
      return true;
   }

   public bool GetSubSpecialSkillType(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nSubSpecialSkillType;
      return true;
   }

   public bool GetSubSpecialSkillParam(int csvid, out string strValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         strValue = string.Empty;
         return false;
      }
      strValue = kItem.strSubSpecialSkillParam;
      return true;
   }

   public bool GetSubCommanderSkillID(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nSubCommanderSkillID;
      return true;
   }

   public bool GetSubEffectType(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nSubEffectType;
      return true;
   }

   public bool GetSubRefTarget(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nSubRefTarget;
      return true;
   }

   /// <summary>
   /// Parsed from column 60 with the invariant culture, like the other float columns.
   /// </summary>
   public bool GetSubLifeRoundOnIntelligence(int csvid, out float fValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         fValue = 0;
         return false;
      }
      fValue = kItem.fSubLifeRoundOnIntelligence;
      return true;
   }

   public bool GetSubOnRepeat(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nSubOnRepeat;
      return true;
   }

   /// <summary>
   /// The last Sub getter, reading column 62.
   /// </summary>
   public bool GetSubLifeRoundOnJianghun(int csvid, out int nValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         nValue = 0;
         return false;
      }
      nValue = kItem.nSubLifeRoundOnJianghun;
      return true;
   }

   /// <summary>
   /// Returns the trimmed text of column 63.
   /// </summary>
   public bool GetBrife(int csvid, out string strValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         strValue = string.Empty;
         return false;
      }
      strValue = kItem.strBrife;
      return true;
   }

   /// <summary>
   /// Returns the trimmed text of column 64, the last column a row must have before it is stored.
   /// </summary>
   public bool GetDesc(int csvid, out string strValue)
   {
      Item kItem = GetItem(csvid);
      if (kItem == null)
      {
         strValue = string.Empty;
         return false;
      }
      strValue = kItem.strDesc;
      return true;
   }

   /// <summary>
   /// One parsed CSV row. The field order follows the column order: id and name, the float in
   /// column 3, the Main group, the mirrored Sub group, then two trailing text fields. Rows that
   /// parse are never changed after loading, but all fields are public and writable.
   /// </summary>
   public class Item
   {
      /// <summary>
      /// Key in m_kItems, taken from column 1.
      /// </summary>
      public int id;
      public string strName;
      /// <summary>
      /// Column 3, parsed as a float with the invariant culture.
      /// </summary>
      public float fNeedMoral;
      public int nMainOverload;
      public int nMainPassiveSkill;
      public string strMainFX;
      public string strCastFx;
      public int nWeatherID;
      /// <summary>
      /// Fixed at three slots to match Max_nArrEquipEffectIDIndex. Slots with no value in the cell
      /// stay 0.
      /// </summary>
      public int[] nArrEquipEffectID = new int[3];
      public string strSummonWarrior;
      public int nExType;
      public int nExCondition;
      public int nMainTarget;
      public int nMainDisplayType;
      public int nDamageType;
      public int nMainType;
      public int nMainRange;
      public int nMainLifeRound;
      public float fMainSpeed;
      public float fMainBaseCureValue;
      public float fMainBaseDamageValue1;
      public float fMainBaseDamageValue2;
      public float fMainForceEffect;
      public float fMainIntelligenceEffect;
      public int nMainContainSpecialSkill;
      public int nMainSpecialSkillType;
      public string strMainSpecialSkillParam;
      public int nMainCommanderSkillID;
      public int nMainEffectType;
      public int nMainRefTarget;
      public float fMainLifeRoundOnIntelligence;
      public int nMainOnRepeat;
      public int nMainLifeRoundOnJianghun;
      /// <summary>
      /// First of the Sub fields, which repeat the Main layout minus strCastFx.
      /// </summary>
      public int nSubOverload;
      public int nSubPassiveSkill;
      public string strSubFX;
      public int nSubWeatherID;
      /// <summary>
      /// Three fixed slots, like nArrEquipEffectID, bounded by Max_nArrSubEquipEffectIDIndex.
      /// </summary>
      public int[] nArrSubEquipEffectID = new int[3];
      public string strSubSummonWarrior;
      public int nSubExType;
      public int nExSubCondition;
      public int nSubTarget;
      public int nSubDisplayType;
      public int nSubDamageType;
      public int nSubType;
      public int nSubRange;
      public int nSubLifeRound;
      public float fSubSpeed;
      public float fSubBaseCureValue;
      public float fSubBaseDamageValue1;
      public float fSubBaseDamageValue2;
      public float fSubForceEffect;
      public float fSubIntelligenceEffect;
      public int nSubContainSpecialSkill;
      public int nSubSpecialSkillType;
      public string strSubSpecialSkillParam;
      public int nSubCommanderSkillID;
      public int nSubEffectType;
      public int nSubRefTarget;
      public float fSubLifeRoundOnIntelligence;
      public int nSubOnRepeat;
      public int nSubLifeRoundOnJianghun;
      /// <summary>
      /// The two text fields from columns 63 and 64.
      /// </summary>
      public string strBrife;
      public string strDesc;
   }
}
