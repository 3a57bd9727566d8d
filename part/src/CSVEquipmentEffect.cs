/*
 * Loads a table of equipment effects from a TextAsset into a dictionary of rows keyed by integer
 * id, and serves each column through its own lookup method. The first call to Instance builds the
 * one shared object, and its constructor runs InitCSV straight away. That parse reads the static
 * _asset, so _asset must be assigned and IsLoaded set before that first call; the asset is
 * unloaded and cleared once a parse has been attempted. InitCSV gets the text from
 * AESEncryptor.TryDecrypt, or else flips characters with XOR 0xff, skips two lines and takes the
 * third as a header whose field count sets the expected width. Every later line becomes an Item of
 * 47 columns, and every Get method goes through GetItem, returning false with a zero or empty
 * default when the id is absent.
 */
using System.Collections.Generic;
using UnityEngine;

public class CSVEquipmentEffect
{
	/// <summary>
	/// One parsed data row. Its fields are filled in declaration order from columns 0 through 46 of
	/// a line, so any change to the column order of the table must be matched by the indexes used
	/// in InitCSV.
	/// </summary>
	public class Item
	{
		/// <summary>
		/// Column 0, converted with Convert.ToInt32; it is also the key under which the row is
		/// stored in m_kItems.
		/// </summary>
		public int id;
		/// <summary>
		/// Columns 1 to 8 are kept as strings, with surrounding whitespace removed by Trim.
		/// </summary>
		public string strName;
		public string strIcon;
		public string strDesc;
		public string strModel;
		public string strTriggerFx;
		public string strLasted;
		public string strTroopTriggerFx;
		public string strTroopLasted;
		/// <summary>
		/// Columns 9 to 17 are integers read with Convert.ToInt32.
		/// </summary>
		public int nShowFlag;
		public int nBattleShowFlag;
		public int nVisible;
		public int nShowTrap;
		public int nShowTriggerInfo;
		public int nLifeRound;
		public int nTrigType;
		public int nTrigFindType;
		public int nTrigFindSide;
		/// <summary>
		/// Column 18, read with float.Parse under the invariant culture.
		/// </summary>
		public float fTrigRange;
		/// <summary>
		/// Columns 19 to 26; the f-prefixed fields are read with float.Parse and the n-prefixed
		/// ones with Convert.ToInt32.
		/// </summary>
		public int nTrigMiliFiter;
		public float fTrigParam1;
		public float fTrigParam2;
		public int nEffectFindType;
		public int nEffectFindSide;
		public int nMaxTarget;
		public float fEffectRange;
		public int nEffectMiliFiter;
		/// <summary>
		/// The four numbered groups of five fields each come from consecutive columns: group k
		/// starts at column 27 + 5 × (k − 1), so group 1 spans columns 27 to 31 and group 4 spans
		/// columns 42 to 46.
		/// </summary>
		public int nEffectType1;
		public int nEffectRound1;
		public int nAttrType1;
		public float fEffect1;
		public int nAttachToCreature1;
		public int nEffectType2;
		public int nEffectRound2;
		public int nAttrType2;
		public float fEffect2;
		public int nAttachToCreature2;
		public int nEffectType3;
		public int nEffectRound3;
		public int nAttrType3;
		public float fEffect3;
		public int nAttachToCreature3;
		public int nEffectType4;
		public int nEffectRound4;
		public int nAttrType4;
		public float fEffect4;
		public int nAttachToCreature4;
	}

	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVEquipmentEffect";

	/// <summary>
	/// Created lazily by Instance and never replaced, so the table is parsed at most once per run,
	/// even when that parse found no rows.
	/// </summary>
	private static CSVEquipmentEffect ms_kInstance;

	/// <summary>
	/// Rows keyed by id, filled only by InitCSV; when an id repeats, the earliest row stays and
	/// later ones are dropped.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

	/// <summary>
	/// Source table, which must be assigned before the first Instance call. Once a parse has been
	/// attempted, InitCSV unloads it and sets this field to null, so it is not available
	/// afterwards.
	/// </summary>
	public static TextAsset _asset;
	/// <summary>
	/// Must be true, together with a non-null _asset, when Instance is first called; otherwise
	/// InitCSV logs an error and returns with an empty table.
	/// </summary>
	public static bool IsLoaded = false;

	/// <summary>
	/// Private, so Instance is the only way to build the table, and building it always parses at
	/// once.
	/// </summary>
	CSVEquipmentEffect()
	{
		InitCSV ();
	}

	/// <summary>
	/// On first call this creates the shared object, which parses the table before returning; later
	/// calls return that same object. A load that failed or found nothing still sets ms_kInstance,
	/// so nothing here retries it.
	/// </summary>
	public static CSVEquipmentEffect Instance()
	{
		if (ms_kInstance == null)
			ms_kInstance = new CSVEquipmentEffect();
		return ms_kInstance;
	}

	/// <summary>
	/// Plain dictionary lookup by id. It returns null when no row with that id was loaded, and
	/// every Get method below turns that null into a false result.
	/// </summary>
	public Item GetItem(int nIndex)
	{
		Item kItem;
		if (m_kItems.TryGetValue(nIndex, out kItem))
			return kItem;
		return null;
	}
	
	/// <summary>
	/// Parses _asset into m_kItems. Rows are added one at a time, so an exception partway through
	/// keeps the rows already added and loses every row after the failing one.
	/// </summary>
	private void InitCSV()
	{
		// A null asset is logged and the table is left empty.
		if (_asset == null) {
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVEquipmentEffect");
			return;
		}

		// Both early returns happen before the try block, so in these two cases the finally block
		// does not run and the asset is neither unloaded nor cleared.
		if (! IsLoaded) {
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string strFileContent = null;
		// The result of TryDecrypt picks the format: on success its output is used as the text; on
		// failure the asset's text is put through the character loop below.
		if (! AESEncryptor.TryDecrypt (_asset.bytes, out strFileContent)) {
			// 兼容旧的加密格式
			char[] crypted_bytes = _asset.text.ToCharArray();
			// Each character is XORed with 0xff unless it is 0 or 0xff itself, which are left as
			// they are. Because a char is 16 bits, only the low 8 bits flip; for example 0x9e
			// becomes 0x61.
			for (int i = 0; i < crypted_bytes.Length; i++) {
				if (crypted_bytes[i] == 0xff || crypted_bytes[i] == 0) {
					continue;
				}
				crypted_bytes[i] ^= (char)0xff;
			}
			strFileContent = new string(crypted_bytes);
		}
		
		// The text is turned back into UTF-8 bytes so that a StreamReader using the same encoding
		// can read it line by line.
		byte[] asset_bytes = System.Text.Encoding.UTF8.GetBytes(strFileContent);
		System.IO.MemoryStream file_stream = new System.IO.MemoryStream(asset_bytes);
		
		System.IO.StreamReader reader = null;
		
		int lineNo = 4;
		// 1-based number of the column being parsed, reported by the catch block; for example nCol
		// = 19 means fields[18] (fTrigRange) was being read.
		int nCol = 0;
		try
		{
			reader = new System.IO.StreamReader(file_stream, System.Text.Encoding.UTF8);
			
			// The first two lines are skipped without being inspected.
			reader.ReadLine();
			reader.ReadLine();
			
			// The third line is the header. Only its field count is used, as the width that each
			// data row is compared against.
			string line = reader.ReadLine();
			
			string[] fields = CSVReader.SplitCsvLine (line);
			int columnNum = fields.Length;
			
			// The loop ends at the first null from ReadLine, which is the end of the stream; a
			// blank line in the middle is not null, so it is parsed as a row.
			line = reader.ReadLine();
			while (line != null) 
			{ 
				fields = CSVReader.SplitCsvLine (line);
				// A mismatch is only logged and parsing goes on. A short row is skipped at its
				// first missing column, while extra trailing columns are ignored.
				if(fields.Length!=columnNum)
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVEquipmentEffect: {1} != {2}",lineNo,fields.Length,columnNum));
				}
				Item item = new Item ();
				// nCol is updated before each column is read, so that a conversion error caught
				// below names the column that failed.
				nCol = 1;
				// Each of these checks logs a missing column and skips the row.
				if( (0 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 0 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				// Text that Convert.ToInt32 cannot parse throws an exception, which ends the whole
				// loop in the catch block instead of skipping only this row.
				item.id = System.Convert.ToInt32(fields[0]);
				nCol = 2;
				if( (1 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 1 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				// Trim is applied only to the string columns; numeric columns are passed to the
				// parsers as they stand.
				item.strName = fields[1].Trim();
				nCol = 3;
				if( (2 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 2 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.strIcon = fields[2].Trim();
				nCol = 4;
				if( (3 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 3 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.strDesc = fields[3].Trim();
				nCol = 5;
				if( (4 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 4 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.strModel = fields[4].Trim();
				nCol = 6;
				if( (5 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 5 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.strTriggerFx = fields[5].Trim();
				nCol = 7;
				if( (6 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 6 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.strLasted = fields[6].Trim();
				nCol = 8;
				if( (7 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 7 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.strTroopTriggerFx = fields[7].Trim();
				nCol = 9;
				if( (8 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 8 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.strTroopLasted = fields[8].Trim();
				nCol = 10;
				if( (9 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 9 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nShowFlag = System.Convert.ToInt32(fields[9]);
				nCol = 11;
				// Example: for a row of 10 fields, columns 0 to 9 are read, then this check finds
				// 11 > 10, logs "Column is less than 11" and drops the partly filled Item.
				if( (10 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 10 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nBattleShowFlag = System.Convert.ToInt32(fields[10]);
				nCol = 12;
				if( (11 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 11 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nVisible = System.Convert.ToInt32(fields[11]);
				nCol = 13;
				if( (12 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 12 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nShowTrap = System.Convert.ToInt32(fields[12]);
				nCol = 14;
				if( (13 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 13 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nShowTriggerInfo = System.Convert.ToInt32(fields[13]);
				nCol = 15;
				if( (14 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 14 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nLifeRound = System.Convert.ToInt32(fields[14]);
				nCol = 16;
				if( (15 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 15 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nTrigType = System.Convert.ToInt32(fields[15]);
				nCol = 17;
				if( (16 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 16 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nTrigFindType = System.Convert.ToInt32(fields[16]);
				nCol = 18;
				if( (17 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 17 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nTrigFindSide = System.Convert.ToInt32(fields[17]);
				nCol = 19;
				if( (18 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 18 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				// float.Parse uses the invariant culture. On a device whose culture uses a comma as
				// the decimal separator, "1.5" still reads as 1.5.
				item.fTrigRange = float.Parse(fields[18], System.Globalization.CultureInfo.InvariantCulture);
				nCol = 20;
				if( (19 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 19 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nTrigMiliFiter = System.Convert.ToInt32(fields[19]);
				nCol = 21;
				if( (20 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 20 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.fTrigParam1 = float.Parse(fields[20], System.Globalization.CultureInfo.InvariantCulture);
				nCol = 22;
				if( (21 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 21 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.fTrigParam2 = float.Parse(fields[21], System.Globalization.CultureInfo.InvariantCulture);
				nCol = 23;
				if( (22 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 22 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nEffectFindType = System.Convert.ToInt32(fields[22]);
				nCol = 24;
				if( (23 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 23 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nEffectFindSide = System.Convert.ToInt32(fields[23]);
				nCol = 25;
				if( (24 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 24 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nMaxTarget = System.Convert.ToInt32(fields[24]);
				nCol = 26;
				if( (25 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 25 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.fEffectRange = float.Parse(fields[25], System.Globalization.CultureInfo.InvariantCulture);
				nCol = 27;
				if( (26 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 26 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nEffectMiliFiter = System.Convert.ToInt32(fields[26]);
				nCol = 28;
				if( (27 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 27 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nEffectType1 = System.Convert.ToInt32(fields[27]);
				nCol = 29;
				if( (28 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 28 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nEffectRound1 = System.Convert.ToInt32(fields[28]);
				nCol = 30;
				if( (29 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 29 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nAttrType1 = System.Convert.ToInt32(fields[29]);
				nCol = 31;
				if( (30 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 30 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.fEffect1 = float.Parse(fields[30], System.Globalization.CultureInfo.InvariantCulture);
				nCol = 32;
				if( (31 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 31 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nAttachToCreature1 = System.Convert.ToInt32(fields[31]);
				nCol = 33;
				if( (32 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 32 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nEffectType2 = System.Convert.ToInt32(fields[32]);
				nCol = 34;
				if( (33 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 33 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nEffectRound2 = System.Convert.ToInt32(fields[33]);
				nCol = 35;
				if( (34 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 34 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nAttrType2 = System.Convert.ToInt32(fields[34]);
				nCol = 36;
				if( (35 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 35 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.fEffect2 = float.Parse(fields[35], System.Globalization.CultureInfo.InvariantCulture);
				nCol = 37;
				if( (36 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 36 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nAttachToCreature2 = System.Convert.ToInt32(fields[36]);
				nCol = 38;
				if( (37 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 37 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nEffectType3 = System.Convert.ToInt32(fields[37]);
				nCol = 39;
				if( (38 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 38 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nEffectRound3 = System.Convert.ToInt32(fields[38]);
				nCol = 40;
				if( (39 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 39 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nAttrType3 = System.Convert.ToInt32(fields[39]);
				nCol = 41;
				if( (40 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 40 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.fEffect3 = float.Parse(fields[40], System.Globalization.CultureInfo.InvariantCulture);
				nCol = 42;
				if( (41 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 41 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nAttachToCreature3 = System.Convert.ToInt32(fields[41]);
				nCol = 43;
				if( (42 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 42 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nEffectType4 = System.Convert.ToInt32(fields[42]);
				nCol = 44;
				if( (43 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 43 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nEffectRound4 = System.Convert.ToInt32(fields[43]);
				nCol = 45;
				if( (44 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 44 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.nAttrType4 = System.Convert.ToInt32(fields[44]);
				nCol = 46;
				if( (45 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 45 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				item.fEffect4 = float.Parse(fields[45], System.Globalization.CultureInfo.InvariantCulture);
				nCol = 47;
				if( (46 + 1) > fields.Length){ Debug.LogError(string.Format("Column is less than {0} in Line {1} CSVEquipmentEffect", 46 + 1, lineNo)); line = reader.ReadLine(); lineNo ++; continue;}
				// After this line all 47 columns are set, so the Item is complete before the
				// duplicate check.
				item.nAttachToCreature4 = System.Convert.ToInt32(fields[46]);
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(item.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVEquipmentEffect, line {1}", item.id,lineNo));
					line = reader.ReadLine();
					lineNo ++;
					continue;
				}
				// Reached only when all 47 columns were present and converted and the id was new.
				m_kItems.Add(item.id, item);
				// Every path through the loop body reads the next line and increments lineNo
				// together, which keeps the two in step for the log messages.
				line = reader.ReadLine();
				lineNo ++;
			}

			// Closing the reader also closes the memory stream it wraps.
			reader.Close();
			reader.Dispose();
		}
		catch(System.Exception e)
		{
			// The row and column are logged with the message; for example "row:7 col:21" means
			// fTrigParam1 (fields[20]) of the fourth data row failed to parse.
			Debug.LogError("CSVEquipmentEffect load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVEquipmentEffect row:{0} col:{1} ",lineNo,nCol));
			reader.Close();
			reader.Dispose();
		}
		finally
		{
			// Runs after both the normal path and the catch path, so the asset is released once
			// parsing was attempted, and _asset stays null from then on.
			Resources.UnloadAsset (_asset);
			_asset = null;
		}
	}
	/// <summary>
	/// On success it returns the same id that was asked for, so in effect it tells whether a row
	/// with that id exists.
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
	/// The string getters return string.Empty when the id is missing. A row that is present can
	/// also hold an empty string, so only the returned bool tells the two cases apart.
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

	public bool GetIcon(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		
		strValue = item.strIcon;
		return true;
	}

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

	public bool GetModel(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		
		strValue = item.strModel;
		return true;
	}

	public bool GetTriggerFx(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		
		strValue = item.strTriggerFx;
		return true;
	}

	public bool GetLasted(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		
		strValue = item.strLasted;
		return true;
	}

	public bool GetTroopTriggerFx(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		
		strValue = item.strTroopTriggerFx;
		return true;
	}

	public bool GetTroopLasted(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			strValue = string.Empty;
			return false;
		}
		
		strValue = item.strTroopLasted;
		return true;
	}

	/// <summary>
	/// The int getters follow the same pattern with 0 as the default when the id is missing. A
	/// column can also hold a real 0, so callers need the return value to tell a missing row from a
	/// zero.
	/// </summary>
	public bool GetShowFlag(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nShowFlag;
		return true;
	}

	public bool GetBattleShowFlag(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nBattleShowFlag;
		return true;
	}

	public bool GetVisible(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nVisible;
		return true;
	}

	public bool GetShowTrap(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nShowTrap;
		return true;
	}

	public bool GetShowTriggerInfo(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nShowTriggerInfo;
		return true;
	}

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

	public bool GetTrigType(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nTrigType;
		return true;
	}

	public bool GetTrigFindType(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nTrigFindType;
		return true;
	}

	public bool GetTrigFindSide(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nTrigFindSide;
		return true;
	}

	/// <summary>
	/// The float getters use 0 as the default when the id is missing, and a real 0 is told apart
	/// only by the returned bool.
	/// </summary>
	public bool GetTrigRange(int csvid, out float fValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			fValue = 0;
			return false;
		}
		
		fValue = item.fTrigRange;
		return true;
	}

	public bool GetTrigMiliFiter(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nTrigMiliFiter;
		return true;
	}

	public bool GetTrigParam1(int csvid, out float fValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			fValue = 0;
			return false;
		}
		
		fValue = item.fTrigParam1;
		return true;
	}

	public bool GetTrigParam2(int csvid, out float fValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			fValue = 0;
			return false;
		}
		
		fValue = item.fTrigParam2;
		return true;
	}

	public bool GetEffectFindType(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nEffectFindType;
		return true;
	}

	public bool GetEffectFindSide(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nEffectFindSide;
		return true;
	}

	public bool GetMaxTarget(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nMaxTarget;
		return true;
	}

	public bool GetEffectRange(int csvid, out float fValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			fValue = 0;
			return false;
		}
		
		fValue = item.fEffectRange;
		return true;
	}

	public bool GetEffectMiliFiter(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nEffectMiliFiter;
		return true;
	}

	/// <summary>
	/// Reads from group 1 (columns 27 to 31); the getters numbered 2, 3 and 4 read the matching
	/// field of their own group.
	/// </summary>
	public bool GetEffectType1(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nEffectType1;
		return true;
	}

	public bool GetEffectRound1(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nEffectRound1;
		return true;
	}

	public bool GetAttrType1(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nAttrType1;
		return true;
	}

	public bool GetEffect1(int csvid, out float fValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			fValue = 0;
			return false;
		}
		
		fValue = item.fEffect1;
		return true;
	}

	public bool GetAttachToCreature1(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nAttachToCreature1;
		return true;
	}

	/// <summary>
	/// Group 2 covers columns 32 to 36, parsed in the same order as group 1.
	/// </summary>
	public bool GetEffectType2(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nEffectType2;
		return true;
	}

	public bool GetEffectRound2(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nEffectRound2;
		return true;
	}

	public bool GetAttrType2(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nAttrType2;
		return true;
	}

	public bool GetEffect2(int csvid, out float fValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			fValue = 0;
			return false;
		}
		
		fValue = item.fEffect2;
		return true;
	}

	public bool GetAttachToCreature2(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nAttachToCreature2;
		return true;
	}

	/// <summary>
	/// Group 3 covers columns 37 to 41.
	/// </summary>
	public bool GetEffectType3(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nEffectType3;
		return true;
	}

	public bool GetEffectRound3(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nEffectRound3;
		return true;
	}

	public bool GetAttrType3(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nAttrType3;
		return true;
	}

	public bool GetEffect3(int csvid, out float fValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			fValue = 0;
			return false;
		}
		
		fValue = item.fEffect3;
		return true;
	}

	public bool GetAttachToCreature3(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nAttachToCreature3;
		return true;
	}

	/// <summary>
	/// Group 4 covers columns 42 to 46, the last columns that InitCSV reads.
	/// </summary>
	public bool GetEffectType4(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nEffectType4;
		return true;
	}

	public bool GetEffectRound4(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nEffectRound4;
		return true;
	}

	public bool GetAttrType4(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nAttrType4;
		return true;
	}

	public bool GetEffect4(int csvid, out float fValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			fValue = 0;
			return false;
		}
		
		fValue = item.fEffect4;
		return true;
	}

	/// <summary>
	/// Returns column 46, the last field set on an Item, with the same false-and-0 result when the
	/// id is missing.
	/// </summary>
	public bool GetAttachToCreature4(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if (item == null)
		{
			nValue = 0;
			return false;
		}
		
		nValue = item.nAttachToCreature4;
		return true;
	}

}
