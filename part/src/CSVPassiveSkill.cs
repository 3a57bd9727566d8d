/*
 * Loads a table of passive-skill rows from a Unity TextAsset into a dictionary keyed by the first
 * column, then answers per-field lookups by id. The first call to Instance() builds the single
 * object, and its constructor runs InitCSV once, so _asset and IsLoaded must already be set by
 * then; nothing here loads the table a second time. InitCSV first tries AESEncryptor.TryDecrypt on
 * the asset bytes, and if that fails it bit-flips the asset text instead. It then skips two header
 * lines, takes the column count from the third line, and parses each further line into a 46-field
 * Item. Each field getter goes through GetItem and returns false plus a zero or empty value when
 * the id is absent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

/// <summary>
/// Holds one shared table. Nothing in the class clears ms_kInstance or m_kItems, so the rows loaded
/// at construction stay for the rest of the process.
/// </summary>
public class CSVPassiveSkill
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVPassiveSkill";
	/// <summary>
	/// Created lazily by Instance() and never reset here. A load that logged errors or produced an
	/// empty table therefore stays in place.
	/// </summary>
	private static CSVPassiveSkill ms_kInstance = null;
	
	/// <summary>
	/// Must be assigned before the first Instance() call. Once parsing is attempted, the finally
	/// block in InitCSV unloads the asset and nulls this field, so this class cannot parse the same
	/// asset twice.
	/// </summary>
	public static TextAsset _asset = null;
	/// <summary>
	/// Read only inside InitCSV. A false value stops the load after logging an error and leaves the
	/// table empty.
	/// </summary>
	public static bool	   IsLoaded = false;
 
	/// <summary>
	/// Keyed by Item.id, taken from column 1 of each row. Rows are added only during construction.
	/// The field is public, so callers can also enumerate or change it directly.
	/// </summary>
	public Dictionary<int,Item>	m_kItems = new Dictionary<int,Item>();
	
	// Construction
	private CSVPassiveSkill()
	{
		// The whole parse runs synchronously here, so the first Instance() call bears its full
		// cost.
		InitCSV();
	}
	
	// Singleton
	public static CSVPassiveSkill Instance()
	{	
		// The first call builds and loads the table. Later calls return the same object, even if
		// that load logged errors and kept few or no rows.
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVPassiveSkill();
		}
		return ms_kInstance;
	}
	
	// Access Items
	public Item GetItem( int nIndex )
	{
		Item kItem;
		// Needs only one hash lookup. A miss leaves kItem at its default, null, and falls through
		// to the null return.
		if (m_kItems.TryGetValue(nIndex,out kItem) == true)
		{
			return kItem;
		}
		// Null covers ids that never appeared. It also covers ids whose rows were skipped for
		// being short or duplicated, and rows after a failure that aborted parsing.
		return null;
	}
	
	// Init
	private void InitCSV()
	{
		// A null asset is logged and the table is left empty.
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVPassiveSkill");
			return;
		}
		
		// This return happens before the try block, so the finally block does not run. _asset is
		// neither unloaded nor cleared on this path, and the table stays empty.
		if(IsLoaded == false)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}		
 
 
		// Holds the decoded text, not bytes, despite its name. TryDecrypt sets it through its out
		// parameter when it succeeds; otherwise the fallback branch below sets it.
		string retbytes = null;

		// When TryDecrypt returns false, the fallback works on _asset.text rather than on
		// _asset.bytes.
		if (!AESEncryptor.TryDecrypt(_asset.bytes, out retbytes))
		{
			{
				// Each char of the asset text is XORed with 0xFF, except chars equal to 0x00 or
				// 0xFF, which are kept as they are. A char is 16 bits and only the low 8 flip:
				// 0x41 becomes 0xBE, and 0x4E2D becomes 0x4ED2. Applying the same loop twice
				// restores the input.
				char[] cs = _asset.text.ToCharArray();

	            for (int ii = 0; ii < cs.Length; ii++)
                {
					// Compares against 0xFF and 0x00 as char values, so 0x01FF is not excluded.
					// Its low byte flips, giving 0x0100.
					if (!(cs[ii] == 0xFF || cs[ii] == 0x00))
                        cs[ii] = (char)(cs[ii] ^ 0xFF);
                }


				// The flipped chars become the text that is parsed, just as a successful
				// TryDecrypt result would be.
				retbytes = new string(cs);
			}
		}

		// The text is encoded back to UTF-8 bytes so a StreamReader can hand it out line by line.
		// Reading with the same encoding gives back the same characters.
		byte[] becode = Encoding.UTF8.GetBytes(retbytes);
		MemoryStream mStream = new MemoryStream(becode);
		
		//start
		StreamReader sr = null;
		int nLine = 4;
		// Set before each column is converted, so the catch block can report which column failed.
		// A value of 0 means the failure came before any column of a data row was touched.
		int nCol = 0;
		try{
			sr = new StreamReader(mStream,Encoding.UTF8);
            // The first two lines are read and thrown away. Their content plays no part in
            // parsing.
            sr.ReadLine();
            sr.ReadLine();
			// The third line fixes nColNum, the expected width that each data row is checked
			// against.
			string str = sr.ReadLine();
			string[] cols = CSVReader.SplitCsvLine(str);
			int nColNum = cols.Length;
			// The loop ends when ReadLine returns null at the end of the stream. A text with only
			// the three header lines therefore loads no rows.
			str = sr.ReadLine();
			//loop read lines
			while( str != null )
			{
				//read cols
				cols = CSVReader.SplitCsvLine(str);
				// A width mismatch is only logged and parsing goes on. A short row is then skipped
				// at the first missing column.
				if( cols.Length != nColNum )
				{
					// Example: with a 46-column header, a 48-column row is logged here, then
					// parsed normally, and its last two cells are ignored. A 40-column row is
					// logged here and then skipped at the check for column 41.
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVPassiveSkill: {1} != {2}", nLine, cols.Length, nColNum));
				}
//DataModel
				Item kItem = new Item();
				
				//col 1
				nCol = 1;
				// A missing column is logged and the row is skipped. nCol names the failing column
				// in the catch message.
				if( 0 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				// Convert.ToInt32 throws on an empty or non-numeric cell. Control then jumps to
				// the catch block, which ends the whole load; rows added before that point stay in
				// the table.
				kItem.id = Convert.ToInt32(cols[0]);
				//col 2
				nCol = 2;
				if( 1 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nType = Convert.ToInt32(cols[1]);
				//col 3
				nCol = 3;
				if( 2 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nLevel = Convert.ToInt32(cols[2]);
				//col 4
				nCol = 4;
				if( 3 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				// String columns are trimmed of surrounding whitespace before being stored.
				// Numeric columns are passed to the converters as they are.
				kItem.strParentType = cols[3].Trim();
				//col 5
				nCol = 5;
				if( 4 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				// Integer columns go through Convert.ToInt32, which parses with the current
				// culture, unlike the float columns, which parse with the invariant one.
				kItem.nAddZhanli = Convert.ToInt32(cols[4]);
				//col 6
				nCol = 6;
				if( 5 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				// Columns 5 through 15 follow the same pattern: a width check, then one integer or
				// trimmed string per column.
				kItem.nPreCond = Convert.ToInt32(cols[5]);
				//col 7
				nCol = 7;
				if( 6 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nCanSeal = Convert.ToInt32(cols[6]);
				//col 8
				nCol = 8;
				if( 7 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nCondition = Convert.ToInt32(cols[7]);
				//col 9
				nCol = 9;
				if( 8 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nPassive = Convert.ToInt32(cols[8]);
				//col 10
				nCol = 10;
				if( 9 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nTeam = Convert.ToInt32(cols[9]);
				//col 11
				nCol = 11;
				if( 10 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nRange = Convert.ToInt32(cols[10]);
				//col 12
				nCol = 12;
				if( 11 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nCoverType = Convert.ToInt32(cols[11]);
				//col 13
				nCol = 13;
				if( 12 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nWarriorAttr = Convert.ToInt32(cols[12]);
				//col 14
				nCol = 14;
				if( 13 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nRenewRound = Convert.ToInt32(cols[13]);
				//col 15
				nCol = 15;
				if( 14 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nKeepRound = Convert.ToInt32(cols[14]);
				//col 16
				nCol = 16;
				if( 15 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				// Column 16 is the second string column, after column 4. It is trimmed like the
				// others.
				kItem.strFx = cols[15].Trim();
				//col 17
				nCol = 17;
				if( 16 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nTarget = Convert.ToInt32(cols[16]);
				//col 18
				nCol = 18;
				if( 17 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nPostion = Convert.ToInt32(cols[17]);
				//col 19
				nCol = 19;
				if( 18 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 19 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.nDirection = Convert.ToInt32(cols[18]);
				//col 20
				nCol = 20;
				if( 19 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 20 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				// Column 20 is stored as one trimmed string. Any structure inside it is left to
				// the code that reads it.
				kItem.strParams = cols[19].Trim();
				//col 21
				nCol = 21;
				if( 20 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 21 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				// float.Parse uses the invariant culture's decimal separator. Under a culture
				// that uses a comma, a value like "0.5" still reads as 0.5. This applies to
				// every float column.
				kItem.fPKChanceUp = float.Parse(cols[20], System.Globalization.CultureInfo.InvariantCulture);
				//col 22
				nCol = 22;
				if( 21 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 22 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				// Column 22 is the only integer among columns 21 to 42. A decimal cell such as
				// "1.5" here throws, where it would parse fine in the float columns around it.
				kItem.nPKKilled = Convert.ToInt32(cols[21]);
				//col 23
				nCol = 23;
				if( 22 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 23 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				// A cell that float.Parse cannot read, such as an empty one, throws here. The
				// catch block then reports this row with col:23.
				kItem.fResistDebuff = float.Parse(cols[22], System.Globalization.CultureInfo.InvariantCulture);
				//col 24
				nCol = 24;
				if( 23 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 24 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.fDamageToSexUp = float.Parse(cols[23], System.Globalization.CultureInfo.InvariantCulture);
				//col 25
				nCol = 25;
				if( 24 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 25 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.fMagicDamageUp = float.Parse(cols[24], System.Globalization.CultureInfo.InvariantCulture);
				//col 26
				nCol = 26;
				if( 25 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 26 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.fMagicResist = float.Parse(cols[25], System.Globalization.CultureInfo.InvariantCulture);
				//col 27
				nCol = 27;
				if( 26 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 27 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.fPhysicalUp = float.Parse(cols[26], System.Globalization.CultureInfo.InvariantCulture);
				//col 28
				nCol = 28;
				if( 27 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 28 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.fPhysicalResist = float.Parse(cols[27], System.Globalization.CultureInfo.InvariantCulture);
				//col 29
				nCol = 29;
				if( 28 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 29 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.fPhysicalDefence = float.Parse(cols[28], System.Globalization.CultureInfo.InvariantCulture);
				//col 30
				nCol = 30;
				if( 29 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 30 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.fQiangResist = float.Parse(cols[29], System.Globalization.CultureInfo.InvariantCulture);
				//col 31
				nCol = 31;
				if( 30 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 31 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.fQiResist = float.Parse(cols[30], System.Globalization.CultureInfo.InvariantCulture);
				//col 32
				nCol = 32;
				if( 31 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 32 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.fGongResist = float.Parse(cols[31], System.Globalization.CultureInfo.InvariantCulture);
				//col 33
				nCol = 33;
				if( 32 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 33 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.fTroopBuffs = float.Parse(cols[32], System.Globalization.CultureInfo.InvariantCulture);
				//col 34
				nCol = 34;
				if( 33 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 34 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.fSpeed = float.Parse(cols[33], System.Globalization.CultureInfo.InvariantCulture);
				//col 35
				nCol = 35;
				if( 34 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 35 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				// Floats run on through column 42. Each uses the same invariant-culture parse, so
				// the culture remark above column 21 applies to them too.
				kItem.fAttackRange = float.Parse(cols[34], System.Globalization.CultureInfo.InvariantCulture);
				//col 36
				nCol = 36;
				if( 35 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 36 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.fChance = float.Parse(cols[35], System.Globalization.CultureInfo.InvariantCulture);
				//col 37
				nCol = 37;
				if( 36 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 37 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.fHujia = float.Parse(cols[36], System.Globalization.CultureInfo.InvariantCulture);
				//col 38
				nCol = 38;
				if( 37 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 38 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.fPojia = float.Parse(cols[37], System.Globalization.CultureInfo.InvariantCulture);
				//col 39
				nCol = 39;
				if( 38 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 39 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.fKangxing = float.Parse(cols[38], System.Globalization.CultureInfo.InvariantCulture);
				//col 40
				nCol = 40;
				if( 39 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 40 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.fPofa = float.Parse(cols[39], System.Globalization.CultureInfo.InvariantCulture);
				//col 41
				nCol = 41;
				if( 40 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 41 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.fTiebi = float.Parse(cols[40], System.Globalization.CultureInfo.InvariantCulture);
				//col 42
				nCol = 42;
				if( 41 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 42 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.fChuantou = float.Parse(cols[41], System.Globalization.CultureInfo.InvariantCulture);
				//col 43
				nCol = 43;
				if( 42 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 43 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				// Columns 43 to 46 are the final four trimmed string columns.
				kItem.strSprite = cols[42].Trim();
				//col 44
				nCol = 44;
				if( 43 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 44 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.strIconName = cols[43].Trim();
				//col 45
				nCol = 45;
				if( 44 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 45 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				kItem.strName = cols[44].Trim();
				//col 46
				nCol = 46;
				if( 45 >= cols.Length )
				{
					Debug.LogError(string.Format("Column is less than 46 in Line {0} CSVPassiveSkill", nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				// Column 46 is the last one read. Any cells after it are ignored once the width
				// mismatch has been logged.
				kItem.strDesc = cols[45].Trim();
				// A duplicate id is logged and that row is skipped; the first one is kept.
				if(m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVPassiveSkill, line {1}", kItem.id, nLine));
					str = sr.ReadLine();
					nLine++;
					continue;
				}
				// Reached only after all 46 columns have converted, so each row is stored whole or
				// not at all.
				m_kItems.Add(kItem.id,kItem);
				// Moves on to the next line. Every path through the loop body reads the next line
				// and bumps nLine before repeating.
				str = sr.ReadLine();
				nLine++;				
			}
			// Normal path: the reader is closed and disposed once the end of the stream is
			// reached.
			sr.Close();
			sr.Dispose();
		}
		catch(Exception e)
		{
			Debug.LogError("CSVPassiveSkill load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVPassiveSkill row:{0} col:{1} ", nLine, nCol));
			//check the data format please
			sr.Close();
			// Releases the reader on the failure path, as the success path does after the loop.
			sr.Dispose();
		}
		finally
		{
			// Runs after both a normal finish and a caught failure. It frees the TextAsset and
			// clears _asset, so the text is no longer held once the rows are parsed.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}
		
	// Get
	//GET id
	public bool GetId( int csvid, out int nValue )
	{
		// Looks up the row by its id and hands back that same id, so this getter works as an
		// existence check with an out value.
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.id;
		return true;
	}
	//GET type
	public bool GetType( int csvid, out int nValue )
	{
		// This GetType takes an int and an out parameter. It is an overload beside
		// object.GetType(), and a call with no arguments still reaches object.GetType().
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nType;
		return true;
	}
	//GET level
	public bool GetLevel( int csvid, out int nValue )
	{
		// Like each getter here, a missing id sets the out value to its default and returns false;
		// the bool is how a caller tells a miss from a stored zero.
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nLevel;
		return true;
	}
	//GET parent_type
	public bool GetParentType( int csvid, out string strValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			// String getters report string.Empty on a miss. A row whose cell trimmed to empty
			// gives the same text, so only the returned bool separates the two cases.
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strParentType;
		return true;
	}
	//GET add_zhanli
	public bool GetAddZhanli( int csvid, out int nValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nAddZhanli;
		return true;
	}
	//GET pre_cond
	public bool GetPreCond( int csvid, out int nValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nPreCond;
		return true;
	}
	//GET can_seal
	public bool GetCanSeal( int csvid, out int nValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nCanSeal;
		return true;
	}
	//GET condition
	public bool GetCondition( int csvid, out int nValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nCondition;
		return true;
	}
	//GET passive
	public bool GetPassive( int csvid, out int nValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nPassive;
		return true;
	}
	//GET team
	public bool GetTeam( int csvid, out int nValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nTeam;
		return true;
	}
	//GET range
	public bool GetRange( int csvid, out int nValue )
	{
		// Returns the integer from column 11 as stored. No range check is applied to it.
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nRange;
		return true;
	}
	//GET cover_type
	public bool GetCoverType( int csvid, out int nValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nCoverType;
		return true;
	}
	//GET warrior_attr
	public bool GetWarriorAttr( int csvid, out int nValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nWarriorAttr;
		return true;
	}
	//GET renew_round
	public bool GetRenewRound( int csvid, out int nValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nRenewRound;
		return true;
	}
	//GET keep_round
	public bool GetKeepRound( int csvid, out int nValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nKeepRound;
		return true;
	}
	//GET fx
	public bool GetFx( int csvid, out string strValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			strValue = string.Empty;
			return false;
		}
		// Returns the trimmed text from column 16 exactly as parsed.
		strValue = kItem.strFx;
		return true;
	}
	//GET target
	public bool GetTarget( int csvid, out int nValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nTarget;
		return true;
	}
	//GET postion
	public bool GetPostion( int csvid, out int nValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nPostion;
		return true;
	}
	//GET direction
	public bool GetDirection( int csvid, out int nValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		nValue = kItem.nDirection;
		return true;
	}
	//GET params
	public bool GetParams( int csvid, out string strValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strParams;
		return true;
	}
	//GET PKChanceUp
	public bool GetPKChanceUp( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			// Float getters report 0.0f on a miss. A stored 0 also reads as 0.0f, so the bool is
			// again the way to tell them apart.
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fPKChanceUp;
		return true;
	}
	//GET PKKilled
	public bool GetPKKilled( int csvid, out int nValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
			return false;
		}
		// Returns the integer from column 22, the one integer field among the float columns.
		nValue = kItem.nPKKilled;
		return true;
	}
	//GET resist_debuff
	public bool GetResistDebuff( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fResistDebuff;
		return true;
	}
	//GET damage_to_sex_up
	public bool GetDamageToSexUp( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fDamageToSexUp;
		return true;
	}
	//GET magic_damage_up
	public bool GetMagicDamageUp( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fMagicDamageUp;
		return true;
	}
	//GET magic_resist
	public bool GetMagicResist( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fMagicResist;
		return true;
	}
	//GET physical_up
	public bool GetPhysicalUp( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fPhysicalUp;
		return true;
	}
	//GET physical_resist
	public bool GetPhysicalResist( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fPhysicalResist;
		return true;
	}
	//GET physical_defence
	public bool GetPhysicalDefence( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fPhysicalDefence;
		return true;
	}
	//GET qiang_resist
	public bool GetQiangResist( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fQiangResist;
		return true;
	}
	//GET qi_resist
	public bool GetQiResist( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fQiResist;
		return true;
	}
	//GET gong_resist
	public bool GetGongResist( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fGongResist;
		return true;
	}
	//GET troop_buffs
	public bool GetTroopBuffs( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fTroopBuffs;
		return true;
	}
	//GET speed
	public bool GetSpeed( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fSpeed;
		return true;
	}
	//GET attack_range
	public bool GetAttackRange( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		// Returns the float from column 35, parsed with the invariant culture.
		fValue = kItem.fAttackRange;
		return true;
	}
	//GET chance
	public bool GetChance( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fChance;
		return true;
	}
	//GET hujia
	public bool GetHujia( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fHujia;
		return true;
	}
	//GET pojia
	public bool GetPojia( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fPojia;
		return true;
	}
	//GET kangxing
	public bool GetKangxing( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fKangxing;
		return true;
	}
	//GET pofa
	public bool GetPofa( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fPofa;
		return true;
	}
	//GET tiebi
	public bool GetTiebi( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fTiebi;
		return true;
	}
	//GET chuantou
	public bool GetChuantou( int csvid, out float fValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0.0f;
			return false;
		}
		fValue = kItem.fChuantou;
		return true;
	}
	//GET sprite
	public bool GetSprite( int csvid, out string strValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			strValue = string.Empty;
			return false;
		}
		// Returns the trimmed text from column 43.
		strValue = kItem.strSprite;
		return true;
	}
	//GET icon_name
	public bool GetIconName( int csvid, out string strValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strIconName;
		return true;
	}
	//GET name
	public bool GetName( int csvid, out string strValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = kItem.strName;
		return true;
	}
	//GET desc
	public bool GetDesc( int csvid, out string strValue )
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			strValue = string.Empty;
			return false;
		}
		// Returns the trimmed text from column 46, the last column InitCSV reads.
		strValue = kItem.strDesc;
		return true;
	}

	// Data row
	public class Item
	{
		/// <summary>
		/// The fields follow the CSV column order, starting with id from column 1, which is also
		/// the dictionary key. A row lacking any column never becomes an Item in the table.
		/// </summary>
		public int id;
		public int nType;
		public int nLevel;
		/// <summary>
		/// Filled from column 4 after trimming. It is the first string column.
		/// </summary>
		public string strParentType;
		public int nAddZhanli;
		public int nPreCond;
		public int nCanSeal;
		public int nCondition;
		public int nPassive;
		public int nTeam;
		public int nRange;
		public int nCoverType;
		public int nWarriorAttr;
		public int nRenewRound;
		public int nKeepRound;
		public string strFx;
		public int nTarget;
		public int nPostion;
		public int nDirection;
		public string strParams;
		/// <summary>
		/// Columns 21 to 42 are floats read with the invariant culture, except nPKKilled from
		/// column 22.
		/// </summary>
		public float fPKChanceUp;
		public int nPKKilled;
		public float fResistDebuff;
		public float fDamageToSexUp;
		public float fMagicDamageUp;
		public float fMagicResist;
		public float fPhysicalUp;
		public float fPhysicalResist;
		public float fPhysicalDefence;
		public float fQiangResist;
		public float fQiResist;
		public float fGongResist;
		public float fTroopBuffs;
		public float fSpeed;
		public float fAttackRange;
		public float fChance;
		public float fHujia;
		public float fPojia;
		public float fKangxing;
		public float fPofa;
		public float fTiebi;
		public float fChuantou;
		/// <summary>
		/// The last four fields come from trimmed string columns 43 to 46.
		/// </summary>
		public string strSprite;
		public string strIconName;
		public string strName;
		public string strDesc;
	}
}
