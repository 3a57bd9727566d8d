/*
 * Loads a card table from a Unity TextAsset into a dictionary keyed by each row's first column,
 * then answers per-field lookups from it. The first call to Instance() creates the single object,
 * whose private constructor runs InitCSV once. So _asset must be assigned and IsLoaded set to true
 * before that call, and a failed load is never retried. InitCSV turns the asset into text and
 * skips two header lines. It takes the expected column count from the third line and parses each
 * later line into an Item, column by column. Every GetX accessor goes through GetItem and reports
 * a miss by returning false.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Owns the parsed rows in m_kItems. Construction is private, so the table is only reachable
/// through Instance().
/// </summary>
public class CSVCard
{
public const string UAB_NAME = "CSV";
public const string ASSET_NAME = "CSVCard";

/// <summary>
/// Highest usable index of arrWeaponType, not its length; the array is sized one larger, giving
/// slots 0 to 5.
/// </summary>
public static readonly int Max_arrWeaponTypeIndex = 5;
/// <summary>
/// One parsed row. InitCSV fills the fields in column order 1 to 61, and an Item is stored only
/// after all 61 have been read.
/// </summary>
public class Item
{
	public int id;
	public string strName;
	public int nIndex;
	public int nOnlyAvatar;
	public int nUncommon;
	public int nRare;
	public int nCountry;
	public int nQuality;
	public int nSubQuality;
	public int nDecIndex;
	public int nMiliType;
	public int nStyle;
	public int nType;
	/// <summary>
	/// Six slots (5 + 1). Slots not given a value by the row's WeaponType text keep the default 0.
	/// </summary>
	public int[] arrWeaponType = new int[Max_arrWeaponTypeIndex + 1];
	public int nGender;
	public int nSkill;
	public int nNormalSkill;
	public int nRealSkill;
	public int nGhostSkill;
	public int nGodSkill;
	public int nPassiveSkill1;
	public int nPassiveSkill2;
	public int nPassiveSkill3;
	public int nFriendNormalSkill;
	public int nFriendRealSkill;
	public int nFriendGhostSkill;
	public int nFriendGodSkill;
	/// <summary>
	/// Although these three start with f, they are ints filled by Convert.ToInt32, so a fractional
	/// value in the table makes the row's parse throw.
	/// </summary>
	public int fForce;
	public int fIntelligence;
	public int fTroops;
	public int nTroopID;
	public string strCoopName1;
	public int nCoopID1;
	/// <summary>
	/// The six bonus fields are doubles read with double.Parse under the invariant culture; the
	/// other coop fields are a trimmed string and an int.
	/// </summary>
	public double fCoopBonus1;
	public string strCoopName2;
	public int nCoopID2;
	public double fCoopBonus2;
	public string strCoopName3;
	public int nCoopID3;
	public double fCoopBonus3;
	public string strCoopName4;
	public int nCoopID4;
	public double fCoopBonus4;
	public string strCoopName5;
	public int nCoopID5;
	public double fCoopBonus5;
	public string strCoopName6;
	public int nCoopID6;
	public double fCoopBonus6;
	public int nParentID;
	public int nMaterialID;
	public int nAdvResAmt;
	public int nParentLimStage;
	public int nParentLimLevel;
	public string strAtlas;
	public string strSprite;
	public string strCard;
	public int nEffect;
	public string strSkillVoice;
	public string strDeathVoice;
	public string strDesc;
}	 //end of class Item


/// <summary>
/// Must hold the table asset before the first Instance() call. Once parsing starts, InitCSV unloads
/// the asset and sets this back to null, so it is consumed by that single load.
/// </summary>
public static TextAsset _asset = null;
/// <summary>
/// InitCSV refuses to parse unless this is true, leaving the table empty. Nothing in this class
/// sets it.
/// </summary>
public static bool IsLoaded = false;
/// <summary>
/// Keyed by Item.id from column 1. The first row with a given id wins, and later duplicates are
/// dropped.
/// </summary>
public Dictionary<int,Item> m_kItems = new Dictionary<int,Item>();

/// <summary>
/// Holds the single instance; null until Instance() is first called.
/// </summary>
static CSVCard ms_kInstance = null;

/// <summary>
/// The first call constructs the object and so runs the whole parse. Later calls return that same
/// object, even when the parse left the table empty or partial.
/// </summary>
public static CSVCard Instance()
{
	if( ms_kInstance == null)
	{
		ms_kInstance = new CSVCard();
	}
	
	return ms_kInstance;
}

/// <summary>
/// Returns null for an id that was never loaded. Every field accessor below relies on this null to
/// report a miss.
/// </summary>
public Item GetItem( int nIndex)
{
	Item kItem = null;
	bool bGot = m_kItems.TryGetValue(nIndex, out kItem);
	if( bGot)
		return kItem;
	else
		return null;
}

/// <summary>
/// Parsing happens during construction, so the preconditions on _asset and IsLoaded apply at the
/// moment of the first Instance() call.
/// </summary>
private CSVCard()
{
	InitCSV();
}

/// <summary>
/// Builds m_kItems from _asset. An exception while reading stops parsing at that row, but rows
/// stored before it stay in the table.
/// </summary>
private void InitCSV()
{
	// A null asset is logged and the table is left empty.
	if(_asset == null)
	{
		Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCard");
		return;
	}
	// Checked after the null test, so an asset that is present but not flagged is still not
	// parsed, and it is not unloaded either.
	if (IsLoaded == false)
	{
		Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
		return;
	}
	string content = null;
	// The raw bytes are tried first. Only when TryDecrypt returns false is the asset's text used
	// instead, after the character flip below.
	if( AESEncryptor.TryDecrypt(_asset.bytes, out content) == false)
	{
		// Works on UTF-16 chars, so XOR with 0xFF flips only the low eight bits. For example,
		// 0x0141 becomes 0x01BE and 0x0041 becomes 0x00BE.
		char[] bytes = _asset.text.ToCharArray();
		for (int i=0; i<bytes.Length;i++)
		{
			// 0x00 and 0xFF are left as they are. Flipping them would turn each into the other.
			if( bytes[i] != 0xFF && bytes[i] != 0x00  )
				bytes[i] ^= (char)0xFF;
		}
		content = new string(bytes);
		
	}	
	 // The string is encoded back to UTF-8 so that a StreamReader can hand it out line by line.
	 byte[] cbytes = System.Text.Encoding.UTF8.GetBytes (content);
	MemoryStream stream = new MemoryStream (cbytes);


	StreamReader reader = null; 
	int nRow = 4;
	// Holds the 1-based column being read, so the catch block can report where a conversion
	// failed.
	int nCol = 0;
	try
	{
		int nColumNum = 0;
		reader = new StreamReader(stream,Encoding.UTF8);
		// The first two lines are discarded without being examined.
		reader.ReadLine();		//skip first line
		reader.ReadLine();
		// The third line is split only to learn the column count that every data row is compared
		// against.
		string line = reader.ReadLine();
		string[] fields = CSVReader.SplitCsvLine( line );
		nColumNum = fields.Length;

		// Primes the loop. Each path through the body must read the next line before the next
		// pass.
		line = reader.ReadLine();
	
	// ReadLine returns null at the end of the stream, which ends the loop normally.
	while ( line != null)
	{
		fields = CSVReader.SplitCsvLine( line );
		// A row with a different column count is only logged and still parsed. A shorter row is
		// then skipped at its first missing column.
		if( fields.Length != nColumNum)
		{
			Debug.LogError(string.Format( "ColumnNum is not equal in line {0} of CSVCard: {1} != {2}", nRow, fields.Length, nColumNum));
		}
		// nCol is set before each field is read, so the catch can report which 1-based column was
		// being parsed when a conversion failed.
		Item kItem = new Item();
								//id

		nCol = 1;
		// A missing column is logged and the row is skipped.
		if( 0 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 1 in Line {0} CSVCard", nRow));
			// The guard reads the next line and bumps nRow itself because continue skips the
			// advance at the bottom of the loop. Without this, the same short row would be retried
			// forever.
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		// Convert.ToInt32 accepts surrounding spaces but throws on empty or non-numeric text. That
		// jumps straight to the catch and ends the whole load, unlike a short row, which only
		// skips itself.
		kItem.id = Convert.ToInt32( fields[ 0]);

								//name

		nCol = 2;
		// Each guard compares fields.Length with the zero-based index of the column about to be
		// read. A row of 20 fields passes 20 guards and fails at column 21, since 20 >= 20, so it
		// is logged and dropped.
		if( 1 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 2 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		// Text columns are trimmed, while numeric columns are handed to the converter as they are.
		kItem.strName = fields[ 1].Trim();

								//index

		nCol = 3;
		if( 2 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 3 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nIndex = Convert.ToInt32( fields[ 2]);

								//OnlyAvatar

		nCol = 4;
		if( 3 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 4 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nOnlyAvatar = Convert.ToInt32( fields[ 3]);

								//Uncommon

		nCol = 5;
		if( 4 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 5 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nUncommon = Convert.ToInt32( fields[ 4]);

								//Rare

		nCol = 6;
		if( 5 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 6 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nRare = Convert.ToInt32( fields[ 5]);

								//Country

		nCol = 7;
		if( 6 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 7 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nCountry = Convert.ToInt32( fields[ 6]);

								//Quality

		nCol = 8;
		if( 7 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 8 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nQuality = Convert.ToInt32( fields[ 7]);

								//SubQuality

		nCol = 9;
		if( 8 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 9 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nSubQuality = Convert.ToInt32( fields[ 8]);

								//DecIndex

		nCol = 10;
		if( 9 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 10 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nDecIndex = Convert.ToInt32( fields[ 9]);

								//MiliType

		nCol = 11;
		if( 10 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 11 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nMiliType = Convert.ToInt32( fields[ 10]);

								//Style

		nCol = 12;
		if( 11 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 12 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nStyle = Convert.ToInt32( fields[ 11]);

								//IsNormalSkillAttackCard

		nCol = 13;
		if( 12 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 13 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nType = Convert.ToInt32( fields[ 12]);

								//WeaponType

		nCol = 14;
		if( 13 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 14 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		{
			// A blank or all-space cell gives no values and leaves all six slots at 0. Otherwise
			// the text is split on '|'; for example, "3|7" sets slot 0 to 3 and slot 1 to 7, and
			// slots 2 to 5 stay 0.
			string[] subs = fields[ 13].Trim().Length == 0 ? new string[0] : fields[ 13].Trim().Split('|');
			// Stops at whichever comes first, slot 5 or the last piece. "1|2|3|4|5|6|7" fills six
			// slots and ignores the 7, while an empty piece as in "3||7" throws like any bad
			// number.
			for (int i = 0; i <= Max_arrWeaponTypeIndex && i < subs.Length; i++ ) 
				kItem.arrWeaponType[i] = Convert.ToInt32( subs[i])  ;
		}

								//Gender

		nCol = 15;
		if( 14 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 15 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nGender = Convert.ToInt32( fields[ 14]);

								//NormalAttack

		nCol = 16;
		if( 15 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 16 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nSkill = Convert.ToInt32( fields[ 15]);

								//NormalSkill

		nCol = 17;
		if( 16 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 17 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nNormalSkill = Convert.ToInt32( fields[ 16]);

								//NormalSkill1

		nCol = 18;
		if( 17 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 18 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nRealSkill = Convert.ToInt32( fields[ 17]);

								//NormalSkill2

		nCol = 19;
		if( 18 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 19 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nGhostSkill = Convert.ToInt32( fields[ 18]);

								//NormalSkill3

		nCol = 20;
		if( 19 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 20 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nGodSkill = Convert.ToInt32( fields[ 19]);

								//PassiveSkill1

		nCol = 21;
		if( 20 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 21 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nPassiveSkill1 = Convert.ToInt32( fields[ 20]);

								//PassiveSkill2

		nCol = 22;
		if( 21 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 22 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nPassiveSkill2 = Convert.ToInt32( fields[ 21]);

								//PassiveSkill3

		nCol = 23;
		if( 22 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 23 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nPassiveSkill3 = Convert.ToInt32( fields[ 22]);

								//FriendNormalSkill

		nCol = 24;
		if( 23 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 24 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nFriendNormalSkill = Convert.ToInt32( fields[ 23]);

								//FriendNormalSkill1

		nCol = 25;
		if( 24 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 25 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nFriendRealSkill = Convert.ToInt32( fields[ 24]);

								//FriendNormalSkill2

		nCol = 26;
		if( 25 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 26 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nFriendGhostSkill = Convert.ToInt32( fields[ 25]);

								//FriendNormalSkill3

		nCol = 27;
		if( 26 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 27 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nFriendGodSkill = Convert.ToInt32( fields[ 26]);

								//Force

		nCol = 28;
		if( 27 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 28 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		// Column 28 goes into an int field; see the note on the Item fields.
		kItem.fForce = Convert.ToInt32( fields[ 27]);

								//Intelligence

		nCol = 29;
		if( 28 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 29 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.fIntelligence = Convert.ToInt32( fields[ 28]);

								//Number

		nCol = 30;
		if( 29 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 30 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.fTroops = Convert.ToInt32( fields[ 29]);

								//TroopID

		nCol = 31;
		if( 30 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 31 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nTroopID = Convert.ToInt32( fields[ 30]);

								//SpecID1

		nCol = 32;
		if( 31 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 32 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		// Each coop group takes three adjacent columns: a trimmed name, an int id and a double
		// bonus. Group 1 uses columns 32 to 34, and group 6 uses columns 47 to 49.
		kItem.strCoopName1 = fields[ 31].Trim();

								//SpecLink1

		nCol = 33;
		if( 32 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 33 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nCoopID1 = Convert.ToInt32( fields[ 32]);

								//SpecRate1

		nCol = 34;
		if( 33 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 34 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		// double.Parse uses the invariant culture, so the table's decimal separator is a point on
		// every device.
		kItem.fCoopBonus1 = double.Parse( fields[ 33], CultureInfo.InvariantCulture);

								//SpecID2

		nCol = 35;
		if( 34 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 35 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.strCoopName2 = fields[ 34].Trim();

								//SpecLink2

		nCol = 36;
		if( 35 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 36 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nCoopID2 = Convert.ToInt32( fields[ 35]);

								//SpecRate2

		nCol = 37;
		if( 36 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 37 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		// The invariant culture means "1.5" reads as one and a half on every device. A comma
		// decimal such as "1,5" does not parse as 1.5.
		kItem.fCoopBonus2 = double.Parse( fields[ 36], CultureInfo.InvariantCulture);

								//SpecID3

		nCol = 38;
		if( 37 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 38 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.strCoopName3 = fields[ 37].Trim();

								//SpecLink3

		nCol = 39;
		if( 38 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 39 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nCoopID3 = Convert.ToInt32( fields[ 38]);

								//SpecRate3

		nCol = 40;
		if( 39 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 40 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.fCoopBonus3 = double.Parse( fields[ 39], CultureInfo.InvariantCulture);

								//SpecID4

		nCol = 41;
		if( 40 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 41 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.strCoopName4 = fields[ 40].Trim();

								//SpecLink4

		nCol = 42;
		if( 41 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 42 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nCoopID4 = Convert.ToInt32( fields[ 41]);

								//SpecRate4

		nCol = 43;
		if( 42 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 43 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.fCoopBonus4 = double.Parse( fields[ 42], CultureInfo.InvariantCulture);

								//SpecID5

		nCol = 44;
		if( 43 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 44 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.strCoopName5 = fields[ 43].Trim();

								//SpecLink5

		nCol = 45;
		if( 44 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 45 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nCoopID5 = Convert.ToInt32( fields[ 44]);

								//SpecRate5

		nCol = 46;
		if( 45 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 46 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.fCoopBonus5 = double.Parse( fields[ 45], CultureInfo.InvariantCulture);

								//SpecID6

		nCol = 47;
		if( 46 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 47 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.strCoopName6 = fields[ 46].Trim();

								//SpecLink6

		nCol = 48;
		if( 47 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 48 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nCoopID6 = Convert.ToInt32( fields[ 47]);

								//SpecRate6

		nCol = 49;
		if( 48 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 49 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.fCoopBonus6 = double.Parse( fields[ 48], CultureInfo.InvariantCulture);

								//Model

		nCol = 50;
		if( 49 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 50 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		// Columns 50 to 54 are plain ints read like the rest; a blank cell here throws and ends
		// the load.
		kItem.nParentID = Convert.ToInt32( fields[ 49]);

								//Project

		nCol = 51;
		if( 50 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 51 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nMaterialID = Convert.ToInt32( fields[ 50]);

								//VideoWeb

		nCol = 52;
		if( 51 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 52 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nAdvResAmt = Convert.ToInt32( fields[ 51]);

								//Parent_LimitStage

		nCol = 53;
		if( 52 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 53 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nParentLimStage = Convert.ToInt32( fields[ 52]);

								//Parent_LimitLevel

		nCol = 54;
		if( 53 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 54 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.nParentLimLevel = Convert.ToInt32( fields[ 53]);

								//Atlas

		nCol = 55;
		if( 54 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 55 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.strAtlas = fields[ 54].Trim();

								//Sprite

		nCol = 56;
		if( 55 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 56 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.strSprite = fields[ 55].Trim();

								//Card

		nCol = 57;
		if( 56 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 57 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.strCard = fields[ 56].Trim();

								//EffectAA.Static

		nCol = 58;
		if( 57 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 58 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		// Column 58 is numeric, while the columns on either side of it are text.
		kItem.nEffect = Convert.ToInt32( fields[ 57]);

								//SkillVoice

		nCol = 59;
		if( 58 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 59 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.strSkillVoice = fields[ 58].Trim();

								//DeathVoice

		nCol = 60;
		if( 59 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 60 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		kItem.strDeathVoice = fields[ 59].Trim();

								//DescriptionAA

		nCol = 61;
		if( 60 >= fields.Length)
		{
			Debug.LogError( string.Format( "Column is less than 61 in Line {0} CSVCard", nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		// Column 61 is the last one read. Extra columns in a longer row are ignored after the
		// count-mismatch log.
		kItem.strDesc = fields[ 60].Trim();
 
		// A duplicate id is logged and that row is skipped; the first one is kept.
		if( m_kItems.ContainsKey( kItem.id))
		{
			Debug.LogError( string.Format( "The id {0} is duplicated in CSVCard, line {1}", kItem.id, nRow));
			line = reader.ReadLine();
			nRow++;
			continue;
		}
		// Reached only when all 61 columns converted and the id was new, so every stored Item is
		// fully filled.
		m_kItems.Add( kItem.id, kItem);
		line = reader.ReadLine();
		// nRow grows only after a row is stored or skipped, so when an error occurs it names the
		// row that failed.
		nRow++;
	}
	
		// Runs only when the loop reached the end of the stream; the catch has its own Close and
		// Dispose.
		reader.Close();
		reader.Dispose();
	}
	catch( Exception e)
	{
		// The message and the row and column held when the exception was thrown are logged. The
		// remaining lines are never read.
		Debug.LogError( "CSVCard load failed");
		Debug.LogError( e.Message);
		Debug.LogError( string.Format( "Error in CSVCard row:{0} col:{1} ", nRow, nCol));
		reader.Close();
		reader.Dispose();
	}
	finally
	{
		// Runs after both a normal finish and a caught exception, releasing the asset and clearing
		// _asset. The early returns above never reach this block.
		Resources.UnloadAsset(_asset);
		_asset = null;
	}
}	//end of InitCSV



/// <summary>
/// On success the output always equals csvid, since rows are stored under their own id. The call
/// therefore only tests whether the id is present.
/// </summary>
public bool GetId( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.id;
	return true;
}



/// <summary>
/// On a miss it returns false with string.Empty. A stored row whose name cell was blank also yields
/// string.Empty, so callers must test the returned bool rather than the string.
/// </summary>
public bool GetName( int csvid, out string strValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		strValue = string.Empty;
		return false;
	}
 
	strValue = kItem.strName;
	return true;
}



/// <summary>
/// Like every int accessor here, it returns false and 0 on a miss. 0 is also a valid cell value, so
/// only the returned bool tells the two apart.
/// </summary>
public bool GetIndex( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nIndex;
	return true;
}



public bool GetOnlyAvatar( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nOnlyAvatar;
	return true;
}



public bool GetUncommon( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nUncommon;
	return true;
}



public bool GetRare( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nRare;
	return true;
}



public bool GetCountry( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nCountry;
	return true;
}



public bool GetQuality( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nQuality;
	return true;
}



public bool GetSubQuality( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nSubQuality;
	return true;
}



public bool GetDecIndex( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nDecIndex;
	return true;
}



public bool GetMiliType( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nMiliType;
	return true;
}



public bool GetStyle( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nStyle;
	return true;
}



/// <summary>
/// Takes two arguments, so it overloads object.GetType() rather than replacing it; GetType() with
/// no arguments still returns the runtime type. The value comes from column 13.
/// </summary>
public bool GetType( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nType;
	return true;
}
 


public bool GetGender( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nGender;
	return true;
}



/// <summary>
/// Returns the field read from column 16.
/// </summary>
public bool GetSkill( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nSkill;
	return true;
}



public bool GetNormalSkill( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nNormalSkill;
	return true;
}



public bool GetRealSkill( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nRealSkill;
	return true;
}



public bool GetGhostSkill( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nGhostSkill;
	return true;
}



public bool GetGodSkill( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nGodSkill;
	return true;
}



public bool GetPassiveSkill1( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nPassiveSkill1;
	return true;
}



public bool GetPassiveSkill2( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nPassiveSkill2;
	return true;
}



public bool GetPassiveSkill3( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nPassiveSkill3;
	return true;
}



public bool GetFriendNormalSkill( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nFriendNormalSkill;
	return true;
}



public bool GetFriendRealSkill( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nFriendRealSkill;
	return true;
}



public bool GetFriendGhostSkill( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nFriendGhostSkill;
	return true;
}



public bool GetFriendGodSkill( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nFriendGodSkill;
	return true;
}



/// <summary>
/// Returns the int read from column 28 under the f-prefixed field name.
/// </summary>
public bool GetForce( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.fForce;
	return true;
}



public bool GetIntelligence( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.fIntelligence;
	return true;
}



public bool GetTroops( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.fTroops;
	return true;
}



public bool GetTroopID( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nTroopID;
	return true;
}



/// <summary>
/// Returns the trimmed name from column 32, or string.Empty with false when the id is absent.
/// </summary>
public bool GetCoopName1( int csvid, out string strValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		strValue = string.Empty;
		return false;
	}
 
	strValue = kItem.strCoopName1;
	return true;
}


 
public bool GetCoopID1( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nCoopID1;
	return true;
}

 
/// <summary>
/// On a miss it returns false and 0.0, which looks the same as a stored bonus of 0.
/// </summary>
public bool GetCoopBonus1( int csvid, out double fValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		fValue = 0;
		return false;
	}
 
	fValue = kItem.fCoopBonus1;
	return true;
}



public bool GetCoopName2( int csvid, out string strValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		strValue = string.Empty;
		return false;
	}
 
	strValue = kItem.strCoopName2;
	return true;
}


 
public bool GetCoopID2( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nCoopID2;
	return true;
}

 
public bool GetCoopBonus2( int csvid, out double fValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		fValue = 0;
		return false;
	}
 
	fValue = kItem.fCoopBonus2;
	return true;
}



public bool GetCoopName3( int csvid, out string strValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		strValue = string.Empty;
		return false;
	}
 
	strValue = kItem.strCoopName3;
	return true;
}


 
public bool GetCoopID3( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nCoopID3;
	return true;
}

 
public bool GetCoopBonus3( int csvid, out double fValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		fValue = 0;
		return false;
	}
 
	fValue = kItem.fCoopBonus3;
	return true;
}



public bool GetCoopName4( int csvid, out string strValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		strValue = string.Empty;
		return false;
	}
 
	strValue = kItem.strCoopName4;
	return true;
}


 
public bool GetCoopID4( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nCoopID4;
	return true;
}

 
public bool GetCoopBonus4( int csvid, out double fValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		fValue = 0;
		return false;
	}
 
	fValue = kItem.fCoopBonus4;
	return true;
}



public bool GetCoopName5( int csvid, out string strValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		strValue = string.Empty;
		return false;
	}
 
	strValue = kItem.strCoopName5;
	return true;
}


 
public bool GetCoopID5( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nCoopID5;
	return true;
}

 
public bool GetCoopBonus5( int csvid, out double fValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		fValue = 0;
		return false;
	}
 
	fValue = kItem.fCoopBonus5;
	return true;
}



public bool GetCoopName6( int csvid, out string strValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		strValue = string.Empty;
		return false;
	}
 
	strValue = kItem.strCoopName6;
	return true;
}


 
public bool GetCoopID6( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nCoopID6;
	return true;
}

 
/// <summary>
/// The last bonus, read from column 49; it follows the same miss rule as GetCoopBonus1.
/// </summary>
public bool GetCoopBonus6( int csvid, out double fValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		fValue = 0;
		return false;
	}
 
	fValue = kItem.fCoopBonus6;
	return true;
}



/// <summary>
/// Returns the int from column 50. No check is made that it names another row in this table.
/// </summary>
public bool GetParentID( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nParentID;
	return true;
}



public bool GetMaterialID( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nMaterialID;
	return true;
}



public bool GetAdvResAmt( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nAdvResAmt;
	return true;
}



public bool GetParentLimStage( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nParentLimStage;
	return true;
}



public bool GetParentLimLevel( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nParentLimLevel;
	return true;
}



/// <summary>
/// The returned text is the trimmed cell value, so surrounding spaces in the table never reach
/// callers.
/// </summary>
public bool GetAtlas( int csvid, out string strValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		strValue = string.Empty;
		return false;
	}
 
	strValue = kItem.strAtlas;
	return true;
}



public bool GetSprite( int csvid, out string strValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		strValue = string.Empty;
		return false;
	}
 
	strValue = kItem.strSprite;
	return true;
}



public bool GetCard( int csvid, out string strValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		strValue = string.Empty;
		return false;
	}
 
	strValue = kItem.strCard;
	return true;
}
 


public bool GetEffect( int csvid, out int nValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		nValue = 0;
		return false;
	}
 
	nValue = kItem.nEffect;
	return true;
}
 


public bool GetSkillVoice( int csvid, out string strValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		strValue = string.Empty;
		return false;
	}
 
	strValue = kItem.strSkillVoice;
	return true;
}
 


public bool GetDeathVoice( int csvid, out string strValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		strValue = string.Empty;
		return false;
	}
 
	strValue = kItem.strDeathVoice;
	return true;
}
 


/// <summary>
/// Returns the trimmed column 61 text, the last field of each row.
/// </summary>
public bool GetDesc( int csvid, out string strValue)
{
	Item kItem = GetItem( csvid);
	if( kItem == null)
	{
		strValue = string.Empty;
		return false;
	}
 
	strValue = kItem.strDesc;
	return true;
}

}
