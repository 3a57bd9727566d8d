using System;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The game data as the program's start loads it (ProgramFixture boots it): the tables from the
/// "CSV" bundle through CsvManager.PreloadAssets, the language text from its bundle; and the table
/// loader's error paths.
/// </summary>
[Collection("Program")]
public class TableTests
{
	// A table of its own, built by the loader from these lines (masked as the shipped files are) as
	// Instance() builds the shared one the first time; the shared one's inputs are left as they were.
	static T Build<T>(params string[] lines)
	{
		char[] chars = string.Join("\r\n", lines).ToCharArray();
		for (int i = 0; i < chars.Length; i++)
			chars[i] ^= (char)0xFF;
		string strFile = Path.Combine(Directory.CreateTempSubdirectory("TableTests").FullName, typeof(T).Name);
		File.WriteAllText(strFile + ".bytes", new string(chars), new UTF8Encoding(false));
		FieldInfo kAsset = typeof(T).GetField("_asset"), kLoaded = typeof(T).GetField("IsLoaded");
		object kWasAsset = kAsset.GetValue(null), kWasLoaded = kLoaded.GetValue(null);
		kAsset.SetValue(null, Resources.Load(strFile));
		kLoaded.SetValue(null, true);
		T kTable = (T)Activator.CreateInstance(typeof(T), true);
		kAsset.SetValue(null, kWasAsset);
		kLoaded.SetValue(null, kWasLoaded);
		return kTable;
	}

	[Fact]
	public void CardTableLoadedAtStartAnswersLookups()
	{
		Assert.True(CSVCard.IsLoaded);
		CSVCard.Item kItem = CSVCard.Instance().GetItem(45);
		Assert.Equal("Guan Yu", kItem.strName);
		Assert.Equal(new int[] { 3, 7, 0, 0, 0, 0 }, kItem.arrWeaponType);
		int nTroops;
		Assert.True(CSVCard.Instance().GetTroops(445, out nTroops));
		Assert.Equal(70, nTroops);
		Assert.Null(CSVCard.Instance().GetItem(9999));
	}

	[Fact]
	public void LanguageTextLoadedAtStartAnswersLan()
	{
		Assert.True(ConstString.Initialized);
		Assert.Equal("Updating the resource list", ConstString.InitializationDescUpdatingUabList);
	}

	[Fact]
	public void RowWithWrongColumnCountKeepsLongRowsAndSkipsShortOne()
	{
		CSVCardJuexingLevel kTable = Build<CSVCardJuexingLevel>("h", "h", "id,needLight,NeedExp",
			"1,10,100", "2,20,200,extra", "3,30", "4,40,400");
		Assert.Equal(200, kTable.GetItem(2).nNeedExp);
		Assert.Null(kTable.GetItem(3));
		Assert.Equal(400, kTable.GetItem(4).nNeedExp);
	}

	[Fact]
	public void EmptyListCellGivesNoEntriesAndTheLoadGoesOn()
	{
		CSVCardJuexingConf kTable = Build<CSVCardJuexingConf>("h", "h", "id,light,costs,skill",
			"1,5,,s1", "2,6,10|20,s2");
		Assert.Equal(new int[6], kTable.GetItem(1).costOthers);
		Assert.Equal(new int[] { 10, 20, 0, 0, 0, 0 }, kTable.GetItem(2).costOthers);
	}

	[Fact]
	public void MailWithLetterPrefixedBulletCountLoadsWithTheMailsAfterIt()
	{
		CSVMail kTable = Build<CSVMail>("h", "h", "id,type,text,title,body,sender,attach,count",
			"1,1,0,t,b,s,8201,L100000", "2,1,0,t,b,s,3,5");
		Assert.Equal(100000, kTable.GetItem(1).nAttachmentCount);
		Assert.Equal(5, kTable.GetItem(2).nAttachmentCount);
	}

	[Fact]
	public void DecimalCellReadsAsWrittenUnderACommaDecimalCulture()
	{
		// A card row of the table's 61 columns, its first cooperation bonus 1.5, loaded on a device
		// whose culture writes decimals with a comma.
		string[] arrFields = new string[61];
		Array.Fill(arrFields, "0");
		arrFields[1] = "Test";
		arrFields[33] = "1.5";
		string strRow = "7," + string.Join(",", arrFields, 1, 60);
		System.Globalization.CultureInfo kWas = System.Globalization.CultureInfo.CurrentCulture;
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try
		{
			CSVCard kTable = Build<CSVCard>("h", "h", new string(',', 60), strRow);
			Assert.Equal(1.5, kTable.GetItem(7).fCoopBonus1);
		}
		finally
		{
			System.Globalization.CultureInfo.CurrentCulture = kWas;
		}
	}

	[Fact]
	public void TableMissingFromTheBundleLoadsEmpty()
	{
		// As CsvManager leaves a table the "CSV" bundle does not hold: marked loaded, no asset.
		TextAsset kWasAsset = CSVActivityRichCard._asset;
		bool bWasLoaded = CSVActivityRichCard.IsLoaded;
		CSVActivityRichCard._asset = null;
		CSVActivityRichCard.IsLoaded = true;
		try
		{
			CSVActivityRichCard kTable = (CSVActivityRichCard)Activator.CreateInstance(typeof(CSVActivityRichCard), true);
			Assert.Empty(kTable.m_kItems);
		}
		finally
		{
			CSVActivityRichCard._asset = kWasAsset;
			CSVActivityRichCard.IsLoaded = bWasLoaded;
		}
	}

	[Fact]
	public void DuplicateIdKeepsFirstRowAndLoadsTheRest()
	{
		CSVChannelName kTable = Build<CSVChannelName>("h", "h", "id,name", "1,first", "2,second", "1,again", "3,third");
		Assert.Equal("first", kTable.GetItem(1).sName);
		Assert.Equal("second", kTable.GetItem(2).sName);
		Assert.Equal("third", kTable.GetItem(3).sName);
	}
}
