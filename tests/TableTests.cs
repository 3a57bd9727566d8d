using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class TableTests
{
	// The shipped tables sit in assets/CSV, where the "CSV" bundle reads them from.
	static string AssetsDir()
	{
		DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory);
		while (!Directory.Exists(Path.Combine(d.FullName, "assets", "CSV")))
			d = d.Parent;
		return Path.Combine(d.FullName, "assets");
	}

	// A table text masked as the shipped files are, written where Resources.Load finds it.
	static TextAsset MaskedAsset(string strName, params string[] lines)
	{
		char[] chars = string.Join("\r\n", lines).ToCharArray();
		for (int i = 0; i < chars.Length; i++)
			chars[i] ^= (char)0xFF;
		string strDir = Path.Combine(Path.GetTempPath(), "TableTests" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(strDir);
		File.WriteAllText(Path.Combine(strDir, strName + ".bytes"), new string(chars), new UTF8Encoding(false));
		return Resources.Load(Path.Combine(strDir, strName)) as TextAsset;
	}

	[Fact]
	public void CardTableLoadsAndAnswersLookups()
	{
		// As CsvManager.PreloadAssets does: the bundle's asset, then the flag, then Instance().
		CSVCard._asset = Resources.Load(Path.Combine(AssetsDir(), "CSV", "CSVCard")) as TextAsset;
		CSVCard.IsLoaded = true;

		CSVCard.Item kItem = CSVCard.Instance().GetItem(45);
		Assert.Equal("Guan Yu", kItem.strName);
		Assert.Equal(new int[] { 3, 7, 0, 0, 0, 0 }, kItem.arrWeaponType);
		Assert.Equal("A general of Shu, loyal and brave", kItem.strDesc);
		int nTroops;
		Assert.True(CSVCard.Instance().GetTroops(445, out nTroops));
		Assert.Equal(70, nTroops);
		Assert.Null(CSVCard.Instance().GetItem(9999));
		Assert.False(CSVCard.Instance().GetTroops(9999, out nTroops));
		Assert.Null(CSVCard._asset);
	}

	[Fact]
	public void RowWithWrongColumnCountKeepsLongRowsAndStopsAtShortOne()
	{
		CSVCardJuexingLevel._asset = MaskedAsset("CSVCardJuexingLevel", "h", "h", "id,needLight,NeedExp",
			"1,10,100", "2,20,200,extra", "3,30", "4,40,400");
		CSVCardJuexingLevel.IsLoaded = true;

		CSVCardJuexingLevel kTable = CSVCardJuexingLevel.Instance();
		Assert.Equal(200, kTable.GetItem(2).nNeedExp);
		Assert.Null(kTable.GetItem(3));
		Assert.Null(kTable.GetItem(4));
		Assert.Equal(2, kTable.m_kItems.Count);
	}

	[Fact]
	public void DuplicateIdKeepsFirstRowAndStopsTheLoad()
	{
		CSVChannelName._asset = MaskedAsset("CSVChannelName", "h", "h", "id,name",
			"1,first", "2,second", "1,again", "3,third");
		CSVChannelName.IsLoaded = true;

		CSVChannelName kTable = CSVChannelName.Instance();
		Assert.Equal("first", kTable.GetItem(1).sName);
		Assert.Equal("second", kTable.GetItem(2).sName);
		Assert.Null(kTable.GetItem(3));
	}
}
