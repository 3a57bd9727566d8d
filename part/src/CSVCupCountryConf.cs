/*
 * Loads a 77-column text table into a dictionary of Item records keyed by the first column, and
 * answers lookups from it. The single instance is built on the first Instance() call, whose
 * constructor runs InitCSV once. The static _asset and IsLoaded must be set before that call,
 * because InitCSV reads them and then unloads and clears _asset. InitCSV decrypts or unmasks the
 * asset, skips two lines, takes the column count from the third, and parses each later line by
 * fixed field position. GetItem and the Get* accessors then read m_kItems, returning false with a
 * zero or empty value for an id that is not in the table.
 */
using System.IO;
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using System.Security;

/// <summary>
/// Holds one table per process. The only constructor is private and is called from Instance(), so
/// all readers share one m_kItems.
/// </summary>
public class CSVCupCountryConf
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVCupCountryConf";

	/// <summary>
	/// Stays null until the first Instance() call and is never reset afterwards. A load that found
	/// no asset therefore leaves an empty table for the rest of the run.
	/// </summary>
	private static CSVCupCountryConf ms_kInstance = null;

	/// <summary>
	/// Private, so the table is built only through Instance(). The whole parse runs synchronously
	/// inside whichever caller reaches Instance() first.
	/// </summary>
	private CSVCupCountryConf()
	{
		InitCSV();
	}

	/// <summary>
	/// One parsed data line. It is a class, so GetItem hands out the stored object itself, and a
	/// change made through that reference is seen by every later lookup of the same id.
	/// </summary>
	public class Item
	{
		/// <summary>
		/// Dictionary key, read from column 1 (fields[0]). A later line with the same value is
		/// dropped rather than merged.
		/// </summary>
		public int id;
		public int nMasterServerID;
		public int nMasterServerTestID;
		public string strVictoryConditions;
		public string strOpenTime;
		public int nPeriodDuration;
		public int nPreDuration;
		public int nVoteDuration;
		public int nBattleDuration;
		public int nRaoxiCostBingli;
		/// <summary>
		/// Each array gets a fixed length from its initializer, separately for every Item, so an
		/// entry that a short or empty cell does not fill stays 0. For example, a cell "7|9" gives
		/// arrWallInfo {7, 9, 0, 0, 0}.
		/// </summary>
		public int[] arrWallInfo = new int[5];
		public int[] arrBound = new int[5];
		public int[] arrEngCost = new int[3];
		public int[] arrDmgRate = new int[3];
		public int[] arrQixieDmg = new int[3];
		public int nMoveShanzeiCost;
		public int nDmg2Zg;
		public int nCf2Zg;
		public int nBuyBlCostLc;
		public int[] arrResMax = new int[3];
		public int[] arrBuyResCost = new int[6];
		public int[] arrBuyResAdd = new int[3];
		public int nTeamCap;
		public int nTeamWaitTime;
		public int nTeamCloseTime;
		public int nZhujunInitCityCnt;
		public int nZhjunCloseCityCnt;
		public int nZhujunOneBl;
		public int nShanzeiOneBl;
		public int nTuzhuOneBl;
		public int[] arrQixieRate = new int[3];
		public int[] arrQixieFinalRate = new int[3];
		public int nResourcePeriod;
		public int[] nShanzeiPeriod = new int[5];
		public int[] nInitRes = new int[3];
		/// <summary>
		/// The fractional columns are filled with double.Parse, except fTagCityAddRate, which uses
		/// float.Parse.
		/// </summary>
		public double dMoveTimeRate;
		public double dRaoxiTimeRate;
		public double dZGRewardRetio;
		public int nDefenceRandMinBingli;
		public string strBuff1Description;
		public string strBuff2Description;
		public string strBuff3Description;
		public string strBuff4Description;
		public int nDmgThreshold;
		/// <summary>
		/// Declared double and filled by double.Parse from column 45, whatever its prefix suggests.
		/// </summary>
		public double fDmgReduceRate;
		public int nChengfangPeriod;
		public int nElectZhanliMin;
		public int nElectMoneyMin;
		public int nElectMoneyMax;
		public int nZhanli2Prestige;
		public int nElectMoney2Prestige;
		public int nImpeachCD;
		public int nCityConstructCountMax;
		public int nShanzeiGatheredTime;
		public int nOpenConstructCost;
		public int nConstructCostMoney;
		public int nConstructAddExp;
		public int nConstructZhangong;
		public int nShanzeiMoveDuration;
		public int nShanzeiAttackPeriod;
		/// <summary>
		/// The only float column. Its accessor hands out a float, not a double.
		/// </summary>
		public float fTagCityAddRate;
		public int nAllyShanzeiCost;
		public int nAllyShanzeiReward;
		public int[] arrJoinShanzeiInitRes = new int[3];
		public double nJoinShanzeiRewardReduceRate;
		public int nJoinShanzeiCost;
		public int nShanzeiAssistant2Zg;
		public int[] arrShanzeiMoveCostRes = new int[3];
		public int nOfficerTagCountMax;
		public int nReturnElectMoneyMail;
		public int nMinImpeachJunjie;
		/// <summary>
		/// A double, parsed from column 72 with the invariant culture.
		/// </summary>
		public double nImpeachRate;
		public int nMinZhanliRate;
		public int nImpeachTime;
		public int[] arrBookJoinShanzeiReward = new int[3];
		public int nSZGatherTime;
		/// <summary>
		/// A double parsed from column 77, fields[76], which is the last field read. A line needs
		/// at least 77 fields to get this far and be stored.
		/// </summary>
		public double nSZBuyResCostRatdouble;
	}

	/// <summary>
	/// Each Max_*Index constant holds the highest index written into the matching array, one less
	/// than the length in Item; for example, 4 for the five-entry arrWallInfo. If an array length
	/// changes, its constant must change with it. A constant above length - 1 makes a long cell
	/// throw IndexOutOfRangeException and stop the load, and one below it leaves the tail entries
	/// at 0.
	/// </summary>
	public static readonly int Max_arrWallInfoIndex = 4;
	public static readonly int Max_arrBoundIndex = 4;
	public static readonly int Max_arrEngCostIndex = 2;
	public static readonly int Max_arrDmgRateIndex = 2;
	public static readonly int Max_arrQixieDmgIndex = 2;
	public static readonly int Max_arrResMaxIndex = 2;
	/// <summary>
	/// The only six-entry array, so its constant is 5 rather than 2 or 4.
	/// </summary>
	public static readonly int Max_arrBuyResCostIndex = 5;
	public static readonly int Max_arrBuyResAddIndex = 2;
	public static readonly int Max_arrQixieRateIndex = 2;
	public static readonly int Max_arrQixieFinalRateIndex = 2;
	/// <summary>
	/// nShanzeiPeriod holds five entries, so its constant is 4.
	/// </summary>
	public static readonly int Max_nShanzeiPeriodIndex = 4;
	public static readonly int Max_nInitResIndex = 2;
	public static readonly int Max_arrJoinShanzeiInitResIndex = 2;
	public static readonly int Max_arrShanzeiMoveCostResIndex = 2;
	public static readonly int Max_arrBookJoinShanzeiRewardIndex = 2;


	/// <summary>
	/// Filled only by InitCSV and keyed by Item.id. It is public, so callers can also enumerate
	/// every row, which the per-id accessors below do not offer.
	/// </summary>
	public Dictionary<int, CSVCupCountryConf.Item> m_kItems = new Dictionary<int, CSVCupCountryConf.Item> ();

	/// <summary>
	/// Must be assigned before the first Instance() call. InitCSV releases it with
	/// Resources.UnloadAsset and sets it back to null once parsing ends, including after an
	/// exception.
	/// </summary>
	public static TextAsset _asset = null;
	/// <summary>
	/// Must be true when InitCSV runs. If it is false, InitCSV logs and returns before the try
	/// block, so the asset is neither parsed nor unloaded.
	/// </summary>
	public static bool IsLoaded = false;

	/// <summary>
	/// Creates the table on first use and returns the same object afterwards. If the first call
	/// comes before _asset is set, the instance has an empty table, and later calls keep returning
	/// that empty instance because nothing rebuilds it.
	/// </summary>
	public static CSVCupCountryConf Instance()
	{
		if (ms_kInstance == null)
		{
			ms_kInstance = new CSVCupCountryConf();
		}
		return ms_kInstance;
	}
	
	/// <summary>
	/// Returns the stored row for nIndex, or null if no row with that id loaded. Every Get*
	/// accessor is built on this lookup, and the array fields, which have no accessor in this
	/// class, are read through it.
	/// </summary>
	public CSVCupCountryConf.Item GetItem( int nIndex )
	{
		CSVCupCountryConf.Item kItem;
		if (m_kItems.TryGetValue( nIndex, out kItem))
		{
			return kItem;
		}
		else
		{
			return null;
		}
	}
	
	/// <summary>
	/// Runs once, from the constructor. It turns the asset into text, reads it line by line and
	/// adds one Item per complete data line. A malformed cell throws, which ends the loop and keeps
	/// only the rows added before it.
	/// </summary>
	private void InitCSV()
	{
		// A null asset is logged and the table is left empty.
		if (_asset == null) {
			Debug.LogError ("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVCupCountryConf");
			return;
		}
		if (false == IsLoaded) {
			// This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.
			Debug.LogError (" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
		
		// Set by exactly one of two paths: the decryptor, or the character loop below when
		// decryption reports failure.
		string text = null;
		// TryDecrypt works on the raw bytes. When it returns false, the asset is handled as masked
		// text obtained through _asset.text instead.
		if( !AESEncryptor.TryDecrypt( _asset.bytes, out text) ) {
			var charList = _asset.text.ToCharArray();
			for( var i = 0; i < charList.Length; i++ ) {
				// Characters 0x00 and 0xFF pass through unchanged, and every other character has
				// its low eight bits flipped, so 0x41 becomes 0xBE. The XOR acts on the 16-bit
				// char, so a char above 0xFF keeps its high byte: 0x4E2D becomes 0x4ED2.
				if( 0xFF != charList[i] && 0x00 != charList[i] ) {
					charList[i] = (char)(charList[i] ^ 0xFF);
				}
			}
			text = new string(charList);
		}

		// The text is encoded back to UTF-8 and read through a StreamReader, so that ReadLine can
		// split it into lines ending in \n, \r or \r\n.
		byte[] bufferNew = Encoding.UTF8.GetBytes( text);
		MemoryStream stream = new MemoryStream(bufferNew);
		StreamReader sr = null;
		int row = 4;
		int col = 0;
		try
		{
			sr = new StreamReader(stream, Encoding.UTF8);
			// The first two lines are discarded unread. Only the third line is taken as the
			// header.
			sr.ReadLine();
			sr.ReadLine();
			string headLine = sr.ReadLine();
			string [] orignFields = CSVReader.SplitCsvLine(headLine);
			// The header sets only the expected width. Fields are matched to Item members by
			// position, and the header text is not consulted.
			int columnNum = orignFields.Length;
			string line = sr.ReadLine();
			// ReadLine returns null at the end of the text, which ends the loop. An empty line is
			// not null, so it still goes through the checks below.
			while( line != null)
			{
				string [] fields = CSVReader.SplitCsvLine(line);
				// A width mismatch only logs an error. A row with extra fields still loads,
				// because every field after the 77th is ignored. A short row is logged and skipped
				// at the first missing index instead.
				if( fields.Length != columnNum )
				{
					Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVCupCountryConf: {1} != {2}", row, fields.Length, columnNum));
				}

				// A fresh Item is created for each line. It is added to m_kItems only after all 77
				// fields have parsed, so a skipped or failing line leaves nothing behind.
				CSVCupCountryConf.Item kItem = new CSVCupCountryConf.Item();

				// col is kept one ahead of the field index, so a failure in fields[0] is reported
				// as col 1.
				col = 1;
				// Each "less than N" check logs before the index is used and skips the row.
				if(0 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// Convert.ToInt32 throws FormatException for text that is not an integer, such as
				// an empty cell, and OverflowException outside the Int32 range. Either one goes to
				// the catch block and stops the whole load.
				kItem.id = System.Convert.ToInt32(fields[0]);
				col = 2;
				if(1 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nMasterServerID = System.Convert.ToInt32(fields[1]);
				col = 3;
				if(2 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nMasterServerTestID = System.Convert.ToInt32(fields[2]);
				col = 4;
				if(3 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// String cells are trimmed before storing. Numeric cells are passed to the
				// converters as they are.
				kItem.strVictoryConditions = fields[3].Trim();
				col = 5;
				if(4 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.strOpenTime = fields[4].Trim();
				col = 6;
				if(5 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nPeriodDuration = System.Convert.ToInt32(fields[5]);
				col = 7;
				if(6 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 7 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nPreDuration = System.Convert.ToInt32(fields[6]);
				col = 8;
				if(7 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 8 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nVoteDuration = System.Convert.ToInt32(fields[7]);
				col = 9;
				if(8 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 9 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nBattleDuration = System.Convert.ToInt32(fields[8]);
				col = 10;
				if(9 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 10 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nRaoxiCostBingli = System.Convert.ToInt32(fields[9]);
				col = 11;
				if(10 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 11 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// Trimming before the length test means a cell holding only spaces counts as
				// empty. Otherwise it would split into one blank part that Convert.ToInt32
				// rejects.
				string [] arrWallInfoArray = fields[10].Trim().Length == 0 ? new string[0] : fields[10].Trim().Split(new Char [] {'|'});
				// The bound uses <= because the Max_*Index constants hold the last valid index
				// (length - 1), not the length. An empty cell gives no entries.
				for(int i = 0; i <= Max_arrWallInfoIndex && i < arrWallInfoArray.Length; i++)
				{
					// Each part is converted on its own, so one non-numeric part, as in "5|x",
					// throws and stops the load. Parts beyond the array length are never read:
					// "1|2|3|4|5|6" fills all five entries and drops the 6.
					kItem.arrWallInfo[i] = System.Convert.ToInt32(arrWallInfoArray[i]);
				}
				col = 12;
				if(11 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 12 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// Same scheme as arrWallInfo: five entries from column 12.
				string [] arrBoundArray = fields[11].Trim().Length == 0 ? new string[0] : fields[11].Trim().Split(new Char [] {'|'});
				for(int i = 0; i <= Max_arrBoundIndex && i < arrBoundArray.Length; i++)
				{
					kItem.arrBound[i] = System.Convert.ToInt32(arrBoundArray[i]);
				}
				col = 13;
				if(12 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 13 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// Three entries; for example, "4|8" gives {4, 8, 0}.
				string [] arrEngCostArray = fields[12].Trim().Length == 0 ? new string[0] : fields[12].Trim().Split(new Char [] {'|'});
				for(int i = 0; i <= Max_arrEngCostIndex && i < arrEngCostArray.Length; i++)
				{
					kItem.arrEngCost[i] = System.Convert.ToInt32(arrEngCostArray[i]);
				}
				col = 14;
				if(13 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 14 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// Three entries from column 14, filled the same way.
				string [] arrDmgRateArray = fields[13].Trim().Length == 0 ? new string[0] : fields[13].Trim().Split(new Char [] {'|'});
				for(int i = 0; i <= Max_arrDmgRateIndex && i < arrDmgRateArray.Length; i++)
				{
					kItem.arrDmgRate[i] = System.Convert.ToInt32(arrDmgRateArray[i]);
				}
				col = 15;
				if(14 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 15 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// Three entries from column 15. The next column, 16, returns to a single integer.
				string [] arrQixieDmgArray = fields[14].Trim().Length == 0 ? new string[0] : fields[14].Trim().Split(new Char [] {'|'});
				for(int i = 0; i <= Max_arrQixieDmgIndex && i < arrQixieDmgArray.Length; i++)
				{
					kItem.arrQixieDmg[i] = System.Convert.ToInt32(arrQixieDmgArray[i]);
				}
				col = 16;
				if(15 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 16 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nMoveShanzeiCost = System.Convert.ToInt32(fields[15]);
				col = 17;
				if(16 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 17 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nDmg2Zg = System.Convert.ToInt32(fields[16]);
				col = 18;
				if(17 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 18 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nCf2Zg = System.Convert.ToInt32(fields[17]);
				col = 19;
				if(18 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 19 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nBuyBlCostLc = System.Convert.ToInt32(fields[18]);
				col = 20;
				if(19 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 20 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// Three entries from column 20, the first of four array columns in a row.
				string [] arrResMaxArray = fields[19].Trim().Length == 0 ? new string[0] : fields[19].Trim().Split(new Char [] {'|'});
				for(int i = 0; i <= Max_arrResMaxIndex && i < arrResMaxArray.Length; i++)
				{
					kItem.arrResMax[i] = System.Convert.ToInt32(arrResMaxArray[i]);
				}
				col = 21;
				if(20 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 21 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// Six entries, so a cell with seven parts keeps the first six.
				string [] arrBuyResCostArray = fields[20].Trim().Length == 0 ? new string[0] : fields[20].Trim().Split(new Char [] {'|'});
				for(int i = 0; i <= Max_arrBuyResCostIndex && i < arrBuyResCostArray.Length; i++)
				{
					kItem.arrBuyResCost[i] = System.Convert.ToInt32(arrBuyResCostArray[i]);
				}
				col = 22;
				if(21 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 22 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// Three entries from column 22.
				string [] arrBuyResAddArray = fields[21].Trim().Length == 0 ? new string[0] : fields[21].Trim().Split(new Char [] {'|'});
				for(int i = 0; i <= Max_arrBuyResAddIndex && i < arrBuyResAddArray.Length; i++)
				{
					kItem.arrBuyResAdd[i] = System.Convert.ToInt32(arrBuyResAddArray[i]);
				}
				col = 23;
				if(22 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 23 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// arrQixieRate is read here, from fields[22], although Item declares it after
				// nTuzhuOneBl. The order of parsing, not the order of declaration, fixes each
				// member's column.
				string [] arrQixieRateArray = fields[22].Trim().Length == 0 ? new string[0] : fields[22].Trim().Split(new Char [] {'|'});
				for(int i = 0; i <= Max_arrQixieRateIndex && i < arrQixieRateArray.Length; i++)
				{
					kItem.arrQixieRate[i] = System.Convert.ToInt32(arrQixieRateArray[i]);
				}
				col = 24;
				if(23 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 24 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// Three entries from column 24. Scalar columns resume at column 25 with nTeamCap.
				string [] arrQixieFinalRateArray = fields[23].Trim().Length == 0 ? new string[0] : fields[23].Trim().Split(new Char [] {'|'});
				for(int i = 0; i <= Max_arrQixieFinalRateIndex && i < arrQixieFinalRateArray.Length; i++)
				{
					kItem.arrQixieFinalRate[i] = System.Convert.ToInt32(arrQixieFinalRateArray[i]);
				}
				col = 25;
				if(24 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 25 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nTeamCap = System.Convert.ToInt32(fields[24]);
				col = 26;
				if(25 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 26 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nTeamWaitTime = System.Convert.ToInt32(fields[25]);
				col = 27;
				if(26 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 27 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nTeamCloseTime = System.Convert.ToInt32(fields[26]);
				col = 28;
				if(27 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 28 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nZhujunInitCityCnt = System.Convert.ToInt32(fields[27]);
				col = 29;
				if(28 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 29 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nZhjunCloseCityCnt = System.Convert.ToInt32(fields[28]);
				col = 30;
				if(29 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 30 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nZhujunOneBl = System.Convert.ToInt32(fields[29]);
				col = 31;
				if(30 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 31 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nShanzeiOneBl = System.Convert.ToInt32(fields[30]);
				col = 32;
				if(31 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 32 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nTuzhuOneBl = System.Convert.ToInt32(fields[31]);
				col = 33;
				if(32 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 33 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nResourcePeriod = System.Convert.ToInt32(fields[32]);
				col = 34;
				if(33 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 34 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// An integer array despite the n prefix: five entries from column 34.
				string [] nShanzeiPeriodArray = fields[33].Trim().Length == 0 ? new string[0] : fields[33].Trim().Split(new Char [] {'|'});
				for(int i = 0; i <= Max_nShanzeiPeriodIndex && i < nShanzeiPeriodArray.Length; i++)
				{
					kItem.nShanzeiPeriod[i] = System.Convert.ToInt32(nShanzeiPeriodArray[i]);
				}
				col = 35;
				if(34 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 35 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// Also an array despite the n prefix: three entries from column 35. The double
				// columns start right after it.
				string [] nInitResArray = fields[34].Trim().Length == 0 ? new string[0] : fields[34].Trim().Split(new Char [] {'|'});
				for(int i = 0; i <= Max_nInitResIndex && i < nInitResArray.Length; i++)
				{
					kItem.nInitRes[i] = System.Convert.ToInt32(nInitResArray[i]);
				}
				col = 36;
				if(35 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 36 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// double.Parse and float.Parse use the invariant culture, so a cell like "1.5" reads
				// the same under a culture whose decimal separator is a comma.
				kItem.dMoveTimeRate = double.Parse(fields[35], System.Globalization.CultureInfo.InvariantCulture);
				col = 37;
				if(36 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 37 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.dRaoxiTimeRate = double.Parse(fields[36], System.Globalization.CultureInfo.InvariantCulture);
				col = 38;
				if(37 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 38 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.dZGRewardRetio = double.Parse(fields[37], System.Globalization.CultureInfo.InvariantCulture);
				col = 39;
				if(38 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 39 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nDefenceRandMinBingli = System.Convert.ToInt32(fields[38]);
				col = 40;
				if(39 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 40 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// The four buff descriptions sit in consecutive columns 40 to 43 and are stored
				// trimmed.
				kItem.strBuff1Description = fields[39].Trim();
				col = 41;
				if(40 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 41 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.strBuff2Description = fields[40].Trim();
				col = 42;
				if(41 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 42 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.strBuff3Description = fields[41].Trim();
				col = 43;
				if(42 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 43 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.strBuff4Description = fields[42].Trim();
				col = 44;
				if(43 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 44 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nDmgThreshold = System.Convert.ToInt32(fields[43]);
				col = 45;
				if(44 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 45 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// Parsed as a double, although the field name begins with f.
				kItem.fDmgReduceRate = double.Parse(fields[44], System.Globalization.CultureInfo.InvariantCulture);
				col = 46;
				if(45 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 46 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nChengfangPeriod = System.Convert.ToInt32(fields[45]);
				col = 47;
				if(46 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 47 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nElectZhanliMin = System.Convert.ToInt32(fields[46]);
				col = 48;
				if(47 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 48 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nElectMoneyMin = System.Convert.ToInt32(fields[47]);
				col = 49;
				if(48 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 49 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nElectMoneyMax = System.Convert.ToInt32(fields[48]);
				col = 50;
				if(49 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 50 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nZhanli2Prestige = System.Convert.ToInt32(fields[49]);
				col = 51;
				if(50 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 51 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nElectMoney2Prestige = System.Convert.ToInt32(fields[50]);
				col = 52;
				if(51 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 52 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nImpeachCD = System.Convert.ToInt32(fields[51]);
				col = 53;
				if(52 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 53 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nCityConstructCountMax = System.Convert.ToInt32(fields[52]);
				col = 54;
				if(53 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 54 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nShanzeiGatheredTime = System.Convert.ToInt32(fields[53]);
				col = 55;
				if(54 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 55 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nOpenConstructCost = System.Convert.ToInt32(fields[54]);
				col = 56;
				if(55 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 56 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nConstructCostMoney = System.Convert.ToInt32(fields[55]);
				col = 57;
				if(56 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 57 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nConstructAddExp = System.Convert.ToInt32(fields[56]);
				col = 58;
				if(57 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 58 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nConstructZhangong = System.Convert.ToInt32(fields[57]);
				col = 59;
				if(58 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 59 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nShanzeiMoveDuration = System.Convert.ToInt32(fields[58]);
				col = 60;
				if(59 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 60 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nShanzeiAttackPeriod = System.Convert.ToInt32(fields[59]);
				col = 61;
				if(60 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 61 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// Parsed with float.Parse in the invariant culture, so a cell such as "0.15" is
				// held only to single precision.
				kItem.fTagCityAddRate = float.Parse(fields[60], System.Globalization.CultureInfo.InvariantCulture);
				col = 62;
				if(61 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 62 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nAllyShanzeiCost = System.Convert.ToInt32(fields[61]);
				col = 63;
				if(62 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 63 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nAllyShanzeiReward = System.Convert.ToInt32(fields[62]);
				col = 64;
				if(63 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 64 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// Three entries from column 64.
				string [] arrJoinShanzeiInitResArray = fields[63].Trim().Length == 0 ? new string[0] : fields[63].Trim().Split(new Char [] {'|'});
				for(int i = 0; i <= Max_arrJoinShanzeiInitResIndex && i < arrJoinShanzeiInitResArray.Length; i++)
				{
					kItem.arrJoinShanzeiInitRes[i] = System.Convert.ToInt32(arrJoinShanzeiInitResArray[i]);
				}
				col = 65;
				if(64 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 65 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// Parsed as a double into a field whose name begins with n.
				kItem.nJoinShanzeiRewardReduceRate = double.Parse(fields[64], System.Globalization.CultureInfo.InvariantCulture);
				col = 66;
				if(65 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 66 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nJoinShanzeiCost = System.Convert.ToInt32(fields[65]);
				col = 67;
				if(66 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 67 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nShanzeiAssistant2Zg = System.Convert.ToInt32(fields[66]);
				col = 68;
				if(67 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 68 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// Three entries from column 68.
				string [] arrShanzeiMoveCostResArray = fields[67].Trim().Length == 0 ? new string[0] : fields[67].Trim().Split(new Char [] {'|'});
				for(int i = 0; i <= Max_arrShanzeiMoveCostResIndex && i < arrShanzeiMoveCostResArray.Length; i++)
				{
					kItem.arrShanzeiMoveCostRes[i] = System.Convert.ToInt32(arrShanzeiMoveCostResArray[i]);
				}
				col = 69;
				if(68 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 69 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nOfficerTagCountMax = System.Convert.ToInt32(fields[68]);
				col = 70;
				if(69 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 70 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nReturnElectMoneyMail = System.Convert.ToInt32(fields[69]);
				col = 71;
				if(70 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 71 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nMinImpeachJunjie = System.Convert.ToInt32(fields[70]);
				col = 72;
				if(71 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 72 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// A double from column 72, parsed like the other fractional columns.
				kItem.nImpeachRate = double.Parse(fields[71], System.Globalization.CultureInfo.InvariantCulture);
				col = 73;
				if(72 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 73 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nMinZhanliRate = System.Convert.ToInt32(fields[72]);
				col = 74;
				if(73 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 74 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nImpeachTime = System.Convert.ToInt32(fields[73]);
				col = 75;
				if(74 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 75 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// Three entries from column 75, the last array column.
				string [] arrBookJoinShanzeiRewardArray = fields[74].Trim().Length == 0 ? new string[0] : fields[74].Trim().Split(new Char [] {'|'});
				for(int i = 0; i <= Max_arrBookJoinShanzeiRewardIndex && i < arrBookJoinShanzeiRewardArray.Length; i++)
				{
					kItem.arrBookJoinShanzeiReward[i] = System.Convert.ToInt32(arrBookJoinShanzeiRewardArray[i]);
				}
				col = 76;
				if(75 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 76 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				kItem.nSZGatherTime = System.Convert.ToInt32(fields[75]);
				col = 77;
				if(76 >= fields.Length)
				{
					Debug.LogError(string.Format("Column is less than 77 in Line {0} CSVCupCountryConf", row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// This is the last field read. A line must have 77 fields to reach the duplicate
				// check below.
				kItem.nSZBuyResCostRatdouble = double.Parse(fields[76], System.Globalization.CultureInfo.InvariantCulture);

				
				// A repeated id is logged and that row is skipped; the first one is kept.
				if (m_kItems.ContainsKey(kItem.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVCupCountryConf, line {1}" ,kItem.id, row));
					line = sr.ReadLine();
					++row;
					continue;
				}
				// Add cannot meet a repeated key here, because the check above already diverted
				// duplicates.
				m_kItems.Add(kItem.id, kItem);
				
				
				line = sr.ReadLine();
				// The row count advances only after the row has been stored or skipped, so an
				// exception always reports the line that was being parsed.
				++row;
			}
			// Reached only when every line has been read without an exception. On the other path,
			// the catch block closes the reader instead.
			sr.Close();
			sr.Dispose();
		}
		catch (Exception e)
		{
			// An exception stops the load at the failing line: rows stored before it stay in
			// m_kItems and no later line is read. The log reports the text's line number and
			// 1-based column, so a bad value in fields[5] on the first data line reports row:4
			// col:6.
			Debug.LogError("CSVCupCountryConf load failed");
			Debug.LogError(e.Message);
			Debug.LogError(string.Format("Error in CSVCupCountryConf row:{0} col:{1} ", row, col));
			if(sr != null) {
				sr.Close();
				sr.Dispose();
			}
		}
		finally
		{
			// finally runs after both the normal and the failed path, so the asset is released
			// once parsing is over either way. The early returns above come before the try and
			// leave _asset in place.
			Resources.UnloadAsset( _asset);
			// After this, _asset is null, so any further InitCSV call would take the null-asset
			// branch instead of touching the unloaded asset.
			_asset = null;
		}
	}	
	
	/// <summary>
	/// Succeeds exactly when a row with this id loaded, and then hands back csvid itself, since
	/// rows are keyed by id. In effect it is an existence check.
	/// </summary>
	public bool GetId(int csvid, out int nValue)
	{
		CSVCupCountryConf.Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = kItem.id;
			return true;
		}
	}

	/// <summary>
	/// Reads column 2, fields[1]. A false return with 0 means there is no row, but a row can also
	/// hold a real 0, so test the return value rather than the number.
	/// </summary>
	public bool GetMasterServerID(int csvid, out int nValue)
	{
		CSVCupCountryConf.Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = kItem.nMasterServerID;
			return true;
		}
	}

	/// <summary>
	/// Reads column 3, fields[2], parsed as Int32.
	/// </summary>
	public bool GetMasterServerTestID(int csvid, out int nValue)
	{
		CSVCupCountryConf.Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = kItem.nMasterServerTestID;
			return true;
		}
	}

	/// <summary>
	/// Reads column 4, trimmed. A missing row gives string.Empty and false, while a loaded row with
	/// a blank cell also gives an empty string but returns true.
	/// </summary>
	public bool GetVictoryConditions(int csvid, out string strValue)
	{
		CSVCupCountryConf.Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = kItem.strVictoryConditions;
			return true;
		}
	}

	/// <summary>
	/// Reads column 5, trimmed. The text is returned as stored; no time parsing happens here.
	/// </summary>
	public bool GetOpenTime(int csvid, out string strValue)
	{
		CSVCupCountryConf.Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		else
		{
			strValue = kItem.strOpenTime;
			return true;
		}
	}

	/// <summary>
	/// Reads column 6, fields[5].
	/// </summary>
	public bool GetPeriodDuration(int csvid, out int nValue)
	{
		CSVCupCountryConf.Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = kItem.nPeriodDuration;
			return true;
		}
	}

	/// <summary>
	/// Reads column 7, fields[6].
	/// </summary>
	public bool GetPreDuration(int csvid, out int nValue)
	{
		CSVCupCountryConf.Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = kItem.nPreDuration;
			return true;
		}
	}

	/// <summary>
	/// Reads column 8, fields[7].
	/// </summary>
	public bool GetVoteDuration(int csvid, out int nValue)
	{
		CSVCupCountryConf.Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = kItem.nVoteDuration;
			return true;
		}
	}

	/// <summary>
	/// Reads column 9, fields[8].
	/// </summary>
	public bool GetBattleDuration(int csvid, out int nValue)
	{
		CSVCupCountryConf.Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = kItem.nBattleDuration;
			return true;
		}
	}

	/// <summary>
	/// Reads column 10, fields[9]. The five columns after it are arrays, reachable only through
	/// GetItem.
	/// </summary>
	public bool GetRaoxiCostBingli(int csvid, out int nValue)
	{
		CSVCupCountryConf.Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = kItem.nRaoxiCostBingli;
			return true;
		}
	}

	/// <summary>
	/// Reads column 16, fields[15], the first scalar after array columns 11 to 15.
	/// </summary>
	public bool GetMoveShanzeiCost(int csvid, out int nValue)
	{
		CSVCupCountryConf.Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = kItem.nMoveShanzeiCost;
			return true;
		}
	}

	/// <summary>
	/// Reads column 17, fields[16].
	/// </summary>
	public bool GetDmg2Zg(int csvid, out int nValue)
	{
		CSVCupCountryConf.Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = kItem.nDmg2Zg;
			return true;
		}
	}

	/// <summary>
	/// Reads column 18, fields[17].
	/// </summary>
	public bool GetCf2Zg(int csvid, out int nValue)
	{
		CSVCupCountryConf.Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = kItem.nCf2Zg;
			return true;
		}
	}

	/// <summary>
	/// Reads column 19, fields[18]. Columns 20 to 24 are arrays without accessors.
	/// </summary>
	public bool GetBuyBlCostLc(int csvid, out int nValue)
	{
		CSVCupCountryConf.Item kItem = GetItem(csvid);
		if (kItem == null)
		{
			nValue = 0;
			return false;
		}
		else
		{
			nValue = kItem.nBuyBlCostLc;
			return true;
		}
    }

    /// <summary>
    /// Reads column 25, fields[24].
    /// </summary>
    public bool GetTeamCap(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nTeamCap;
            return true;
        }
    }

    /// <summary>
    /// Reads column 26, fields[25].
    /// </summary>
    public bool GetTeamWaitTime(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nTeamWaitTime;
            return true;
        }
    }

    /// <summary>
    /// Reads column 27, fields[26].
    /// </summary>
    public bool GetTeamCloseTime(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nTeamCloseTime;
            return true;
        }
    }

    /// <summary>
    /// Reads column 28, fields[27].
    /// </summary>
    public bool GetZhujunInitCityCnt(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nZhujunInitCityCnt;
            return true;
        }
    }

    /// <summary>
    /// Reads nZhjunCloseCityCnt, spelled as in Item, from column 29, fields[28].
    /// </summary>
    public bool GetZhjunCloseCityCnt(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nZhjunCloseCityCnt;
            return true;
        }
    }

    /// <summary>
    /// Reads column 30, fields[29].
    /// </summary>
    public bool GetZhujunOneBl(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nZhujunOneBl;
            return true;
        }
    }

    /// <summary>
    /// Reads column 31, fields[30].
    /// </summary>
    public bool GetShanzeiOneBl(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nShanzeiOneBl;
            return true;
        }
    }

    /// <summary>
    /// Reads column 32, fields[31].
    /// </summary>
    public bool GetTuzhuOneBl(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nTuzhuOneBl;
            return true;
        }
    }

    /// <summary>
    /// Reads column 33, fields[32]. Columns 34 and 35 are arrays reached through GetItem.
    /// </summary>
    public bool GetResourcePeriod(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nResourcePeriod;
            return true;
        }
    }

    /// <summary>
    /// Reads the double from column 36. A missing row gives 0.0 and false.
    /// </summary>
    public bool GetMoveTimeRate(int csvid, out double fValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            fValue = 0;
            return false;
        }
        else
        {
            fValue = kItem.dMoveTimeRate;
            return true;
        }
    }

    /// <summary>
    /// Reads the double from column 37.
    /// </summary>
    public bool GetRaoxiTimeRate(int csvid, out double fValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            fValue = 0;
            return false;
        }
        else
        {
            fValue = kItem.dRaoxiTimeRate;
            return true;
        }
    }

    /// <summary>
    /// Reads the double from column 38.
    /// </summary>
    public bool GetZGRewardRetio(int csvid, out double fValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            fValue = 0;
            return false;
        }
        else
        {
            fValue = kItem.dZGRewardRetio;
            return true;
        }
    }

    /// <summary>
    /// Reads column 39, fields[38].
    /// </summary>
    public bool GetDefenceRandMinBingli(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nDefenceRandMinBingli;
            return true;
        }
    }

    /// <summary>
    /// Reads column 40, trimmed. An empty string with true means the cell was blank.
    /// </summary>
    public bool GetBuff1Description(int csvid, out string strValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = kItem.strBuff1Description;
            return true;
        }
    }

    /// <summary>
    /// Reads column 41, trimmed.
    /// </summary>
    public bool GetBuff2Description(int csvid, out string strValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = kItem.strBuff2Description;
            return true;
        }
    }

    /// <summary>
    /// Reads column 42, trimmed.
    /// </summary>
    public bool GetBuff3Description(int csvid, out string strValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = kItem.strBuff3Description;
            return true;
        }
    }

    /// <summary>
    /// Reads column 43, trimmed.
    /// </summary>
    public bool GetBuff4Description(int csvid, out string strValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            strValue = string.Empty;
            return false;
        }
        else
        {
            strValue = kItem.strBuff4Description;
            return true;
        }
    }

    /// <summary>
    /// Reads column 44, fields[43].
    /// </summary>
    public bool GetDmgThreshold(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nDmgThreshold;
            return true;
        }
    }

    /// <summary>
    /// Reads the double stored in fDmgReduceRate, from column 45.
    /// </summary>
    public bool GetDmgReduceRate(int csvid, out double fValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            fValue = 0;
            return false;
        }
        else
        {
            fValue = kItem.fDmgReduceRate;
            return true;
        }
    }

    /// <summary>
    /// Reads column 46, fields[45].
    /// </summary>
    public bool GetChengfangPeriod(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nChengfangPeriod;
            return true;
        }
    }

    /// <summary>
    /// Reads column 47, fields[46].
    /// </summary>
    public bool GetElectZhanliMin(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nElectZhanliMin;
            return true;
        }
    }

    /// <summary>
    /// Reads column 48, fields[47].
    /// </summary>
    public bool GetElectMoneyMin(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nElectMoneyMin;
            return true;
        }
    }

    /// <summary>
    /// Reads column 49. It is parsed independently of the minimum in column 48, and the loader does
    /// not compare the two.
    /// </summary>
    public bool GetElectMoneyMax(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nElectMoneyMax;
            return true;
        }
    }

    /// <summary>
    /// Reads column 50, fields[49].
    /// </summary>
    public bool GetZhanli2Prestige(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nZhanli2Prestige;
            return true;
        }
    }

    /// <summary>
    /// Reads column 51, fields[50].
    /// </summary>
    public bool GetElectMoney2Prestige(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nElectMoney2Prestige;
            return true;
        }
    }

    /// <summary>
    /// Reads column 52, fields[51].
    /// </summary>
    public bool GetImpeachCD(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nImpeachCD;
            return true;
        }
    }

    /// <summary>
    /// Reads column 53, fields[52].
    /// </summary>
    public bool GetCityConstructCountMax(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nCityConstructCountMax;
            return true;
        }
    }

    /// <summary>
    /// Reads column 54, fields[53].
    /// </summary>
    public bool GetShanzeiGatheredTime(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nShanzeiGatheredTime;
            return true;
        }
    }

    /// <summary>
    /// Reads column 55, fields[54].
    /// </summary>
    public bool GetOpenConstructCost(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nOpenConstructCost;
            return true;
        }
    }

    /// <summary>
    /// Reads column 56, fields[55].
    /// </summary>
    public bool GetConstructCostMoney(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nConstructCostMoney;
            return true;
        }
    }

    /// <summary>
    /// Reads column 57, fields[56].
    /// </summary>
    public bool GetConstructAddExp(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nConstructAddExp;
            return true;
        }
    }

    /// <summary>
    /// Reads column 58, fields[57].
    /// </summary>
    public bool GetConstructZhangong(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nConstructZhangong;
            return true;
        }
    }

    /// <summary>
    /// Reads column 59, fields[58].
    /// </summary>
    public bool GetShanzeiMoveDuration(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nShanzeiMoveDuration;
            return true;
        }
    }

    /// <summary>
    /// Reads column 60, fields[59].
    /// </summary>
    public bool GetShanzeiAttackPeriod(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nShanzeiAttackPeriod;
            return true;
        }
    }

    /// <summary>
    /// Reads the float from column 61. The out parameter is float, so a missing row gives 0f.
    /// </summary>
    public bool GetTagCityAddRate(int csvid, out float fValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            fValue = 0;
            return false;
        }
        else
        {
            fValue = kItem.fTagCityAddRate;
            return true;
        }
    }

    /// <summary>
    /// Reads column 62, fields[61].
    /// </summary>
    public bool GetAllyShanzeiCost(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nAllyShanzeiCost;
            return true;
        }
    }

    /// <summary>
    /// Reads column 63, fields[62]. Column 64 is an array reached through GetItem.
    /// </summary>
    public bool GetAllyShanzeiReward(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nAllyShanzeiReward;
            return true;
        }
    }

    /// <summary>
    /// This is a double despite its n prefix. It is parsed with the invariant culture the same way as
    /// the other fractional columns.
    /// </summary>
    public bool GetJoinShanzeiRewardReduceRate(int csvid, out double fValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            fValue = 0;
            return false;
        }
        else
        {
            fValue = kItem.nJoinShanzeiRewardReduceRate;
            return true;
        }
    }

    /// <summary>
    /// Reads column 66, fields[65].
    /// </summary>
    public bool GetJoinShanzeiCost(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nJoinShanzeiCost;
            return true;
        }
    }

    /// <summary>
    /// Reads column 67, fields[66]. Column 68 is an array reached through GetItem.
    /// </summary>
    public bool GetShanzeiAssistant2Zg(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nShanzeiAssistant2Zg;
            return true;
        }
    }

    /// <summary>
    /// Reads column 69, fields[68].
    /// </summary>
    public bool GetOfficerTagCountMax(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nOfficerTagCountMax;
            return true;
        }
    }

    /// <summary>
    /// Reads column 70, fields[69].
    /// </summary>
    public bool GetReturnElectMoneyMail(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nReturnElectMoneyMail;
            return true;
        }
    }

    /// <summary>
    /// Reads column 71, fields[70].
    /// </summary>
    public bool GetMinImpeachJunjie(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nMinImpeachJunjie;
            return true;
        }
    }

    /// <summary>
    /// Reads the double from column 72, despite the n prefix of the field.
    /// </summary>
    public bool GetImpeachRate(int csvid, out double fValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            fValue = 0;
            return false;
        }
        else
        {
            fValue = kItem.nImpeachRate;
            return true;
        }
    }

    /// <summary>
    /// Reads column 73 as an Int32, despite the Rate in the name.
    /// </summary>
    public bool GetMinZhanliRate(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nMinZhanliRate;
            return true;
        }
    }

    /// <summary>
    /// Reads column 74, fields[73]. Column 75 is an array reached through GetItem.
    /// </summary>
    public bool GetImpeachTime(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nImpeachTime;
            return true;
        }
    }

    /// <summary>
    /// Reads column 76, fields[75].
    /// </summary>
    public bool GetSZGatherTime(int csvid, out int nValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            nValue = 0;
            return false;
        }
        else
        {
            nValue = kItem.nSZGatherTime;
            return true;
        }
    }

    /// <summary>
    /// Reads the double from column 77, the last column parsed for each row.
    /// </summary>
    public bool GetSZBuyResCostRatdouble(int csvid, out double fValue)
    {
        CSVCupCountryConf.Item kItem = GetItem(csvid);
        if (kItem == null)
        {
            fValue = 0;
            return false;
        }
        else
        {
            fValue = kItem.nSZBuyResCostRatdouble;
            return true;
        }
    }
}
