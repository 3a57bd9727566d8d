/*
 * Tests that drive the card, rune and weapon list rules. SetCards builds a card reply and Send
 * feeds it through MessageDispatcher as SC_CardData, then updates SYSCardSystem, so the sorters
 * and filters see the new cards by guid. Each test sorts or filters a list and checks the
 * resulting order. Dispose sends the boot cards back after each test, because the card data is
 * shared across the "Program" collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using sanguoprotocol;
using Xunit;

/// <summary>
/// The rules the screens' lists rest on: CardSorter with its comparers, the card filters through
/// CardFilterController, rune filters through RuneFilterControler and weapon filters through
/// MagicWeaponFilterController. The cards come to SYSCardSystem as the server's card reply; in the
/// shipped card table 45 and 101 are of quality 4, 445 of quality 2.
/// </summary>
[Collection("Program")]
public class ScreenRulesTests : IDisposable
{
    // The player's cards from the boot, given back after each test.
    readonly SCDataCards m_kBootCards = PlayerData.Instance().GetDataObject<SCDataCards>(DataTypeIndex.DTI_Card);

    public void Dispose()
    {
        // xUnit calls this after every test here, so the next test starts from the player's boot
        // cards rather than from whatever SetCards sent.
        Send(m_kBootCards);
    }

    // Each card is { guid, card id, level, advance level }.
    static List<int> SetCards(params int[][] arrCards)
    {
        // Every card gets four stones at level 1 with zero stars, so only the guid, id, level and
        // advance level differ between cards.
        SCDataCards kData = new SCDataCards { cards = new List<OneCard>() };
        List<int> kGuids = new List<int>();
        foreach (int[] c in arrCards)
        {
            kData.cards.Add(new OneCard { guid = c[0], cardID = c[1], caredLevel = c[2], cardAdvLevel = c[3],
                arrStoneLevel = new List<int> { 1, 1, 1, 1 }, arrStoneStar = new List<int> { 0, 0, 0, 0 } });
            kGuids.Add(c[0]);
        }
        Send(kData);
        // The guids come back in argument order, which is the input order the sorter tests rely on
        // for ties.
        return kGuids;
    }

    static void Send(SCDataCards kData)
    {
        MemoryStream kStream = new MemoryStream();
        // The reply uses the serializer that NetReciever holds, so ProcessMsg decodes these bytes
        // as it would a server reply.
        NetReciever.m_kSerializer.Serialize(kStream, kData);
        MessageDispatcher.Instance().ProcessMsg((int)SSMsgType.SC_CardData, kStream.ToArray());
        // Update runs right after the dispatch, before any test reads a card.
        Singleton<SYSCardSystem>.Instance().Update();
    }

    [Fact]
    public void SorterOrdersByTheFirstComparerThenTheNextAndKeepsTiesInInputOrder()
    {
        List<int> kList = SetCards(new[] { 1, 45, 10, 0 }, new[] { 2, 445, 30, 0 }, new[] { 3, 101, 10, 2 });
        CardSorter kSorter = new CardSorter();
        kSorter.AddComparer(new CardLevelComparer(CardLevelComparer.LEVEL_SORT_TYPE.LST_BIG_IN_FRONT));
        kSorter.AddComparer(new CardAdvLevelComparer(CardAdvLevelComparer.LEVEL_SORT_TYPE.LST_BIG_IN_FRONT));
        kSorter.Sort(ref kList);
        // Levels are 10, 30 and 10, so guid 2 comes first. Guids 1 and 3 tie at level 10, and
        // advance level 2 beats 0, which puts 3 before 1.
        Assert.Equal(new[] { 2, 3, 1 }, kList.ToArray());

        CardSorter kSmallFirst = new CardSorter();
        kSmallFirst.AddComparer(new CardQualityComparer(CardQualityComparer.QUALITY_SORT_TYPE.QST_SML_IN_FRONT));
        kList = new List<int> { 1, 2, 3 };
        kSmallFirst.Sort(ref kList);
        // Qualities are 4, 2 and 4 for guids 1, 2 and 3. Guid 2 leads, and the tie between 1 and 3
        // stays in input order.
        Assert.Equal(new[] { 2, 1, 3 }, kList.ToArray());
    }

    [Fact]
    public void CardPickerOrdersItsListByTheSortTypePickedFromTheDropdown()
    {
        SetCards(new[] { 1, 445, 10, 0 }, new[] { 2, 45, 10, 0 }, new[] { 3, 101, 10, 0 });
        UICardSelect kSelect = Singleton<UIManager>.Instance().ShowSelectCardUI(true).GetComponent<UICardSelect>();
        try
        {
            kSelect.SetParams(new CardListGenerator(), ESelectMode.SM_Single);
            // One engine step of 0.03 seconds runs before the panel is read.
            UnityEngine.EngineLoop.Step(0.03f);
            Assert.Equal(new object[] { 1, 2, 3 }, kSelect.m_kUIDragPanel.GetData().ToArray());

            kSelect.m_kSortType[0].SendMessage("OnClick");
            // With equal levels and advance levels, only quality separates the cards, so the
            // quality-4 cards 45 and 101 (guids 2 and 3) move ahead of 445.
            Assert.Equal(new object[] { 2, 3, 1 }, kSelect.m_kUIDragPanel.GetData().ToArray());
        }
        finally
        {
            // This runs in finally so a failed assert still removes the picker before the next
            // test opens one.
            UnityEngine.Object.DestroyImmediate(kSelect.gameObject);
        }
    }

    [Fact]
    public void SimpleCardPickerOrdersItsCardIdsByTheSortTypePickedFromTheDropdown()
    {
        UISimpleCardSelect kSelect = Singleton<UIManager>.Instance().ShowSimpleSelectCardUI().GetComponent<UISimpleCardSelect>();
        try
        {
            // The simple picker takes card ids rather than guids; its items' GUID holds those ids,
            // as the assert reads them.
            kSelect.SetParams(new List<int> { 445, 45, 101 }, ESelectMode.SM_Single, ESimpleCardSelectTargetType.Zhujiang);
            UnityEngine.EngineLoop.Step(0.03f);
            kSelect.m_kSortType[0].SendMessage("OnClick");
            Assert.Equal(new[] { 45, 101, 445 }, kSelect.m_kUIDragPanel.GetData().ConvertAll(o => ((SimpleCardSelectItemInfo)o).GUID).ToArray());
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(kSelect.gameObject);
        }
    }

    [Fact]
    public void ControllerNarrowsByEveryFilterAndAnEmptyChoiceFiltersNothing()
    {
        List<int> kAll = SetCards(new[] { 1, 45, 10, 0 }, new[] { 2, 445, 30, 0 }, new[] { 3, 101, 10, 2 });

        CardFilterController kController = new CardFilterController();
        kController.AddQualityFilter(new List<int> { 4 });
        kController.AddAdvFilter(new List<int> { 0 });
        List<int> kList = new List<int>(kAll);
        kController.Run(ref kList);
        // Quality 4 keeps guids 1 and 3, and advance level 0 then drops guid 3.
        Assert.Equal(new[] { 1 }, kList.ToArray());

        CardFilterController kNoChoice = new CardFilterController();
        kNoChoice.AddQualityFilter(new List<int>());
        kNoChoice.AddGenderFilter(new List<int> { 1, 2 });
        kList = new List<int>(kAll);
        kNoChoice.Run(ref kList);
        // An empty quality choice removes nothing, and the gender choice leaves all three cards
        // here.
        Assert.Equal(kAll, kList);

        // What the card picker of another slot does: drop the chosen card, the kinds already
        // placed and the cards below a level.
        CardGuidFilter kGuid = new CardGuidFilter();
        kGuid.AddGuid(3);
        CardIdFilter kId = new CardIdFilter(CardIdFilter.ID_FILTER_TYPE.FT_ELIMINATE);
        kId.AddId(445);
        CardLevelFilter kLevel = new CardLevelFilter(CardLevelFilter.Level_FILTER_TYPE.AFT_REMOVE);
        kLevel.AddLevel(30);
        CardFilterController kPicker = new CardFilterController();
        kPicker.AddFilter(kGuid);
        kPicker.AddFilter(kId);
        kList = new List<int>(kAll);
        kPicker.Run(ref kList);
        // The guid filter drops guid 3 and FT_ELIMINATE drops card 445, which is guid 2.
        Assert.Equal(new[] { 1 }, kList.ToArray());
        kPicker = new CardFilterController();
        kPicker.AddFilter(kLevel);
        kList = new List<int>(kAll);
        kPicker.Run(ref kList);
        // AFT_REMOVE with level 30 drops guid 2, the only card at level 30.
        Assert.Equal(new[] { 1, 3 }, kList.ToArray());
    }

    [Fact]
    public void RuneFiltersKeepOrDropWhatTheyMatchAndRecyclingSortsLowQualityFirst()
    {
        RuneInfo r1 = new RuneInfo(1, 1, 1, 3, false);
        RuneInfo r2 = new RuneInfo(2, 2, 1, 4, true);
        RuneInfo r3 = new RuneInfo(3, 1, 2, 4, false);

        RuneFilterControler kControler = new RuneFilterControler();
        // The flag keeps what a filter matches when true and drops it when false. Keeping set type
        // 1 leaves r1 and r3, and dropping guid 1 then leaves only r3.
        kControler.AddFilter(new RuneSetTypeFilter(new[] { 1 }), true);
        kControler.AddFilter(new RuneGuidFilter(new[] { 1 }), false);
        List<RuneInfo> kList = new List<RuneInfo> { r1, r2, r3 };
        kControler.Run(kList);
        Assert.Equal(new[] { r3 }, kList.ToArray());

        RuneFilterControler kUnlocked = new RuneFilterControler();
        kUnlocked.AddFilter(new RuneLockFilter(), false);
        kUnlocked.AddFilter(new RuneQuailtyFilter(new[] { 3, 4 }), true);
        kList = new List<RuneInfo> { r3, r2, r1 };
        kUnlocked.Run(kList);
        // The lock filter drops r2, the one rune built with true, and the survivors keep their
        // input order.
        Assert.Equal(new[] { r3, r1 }, kList.ToArray());
        new RuneSort().Sort(kList, true);
        // Passing true puts r1 (quality 3) before r3 (quality 4); passing false reverses them.
        Assert.Equal(new[] { r1, r3 }, kList.ToArray());
        new RuneSort().Sort(kList, false);
        Assert.Equal(new[] { r3, r1 }, kList.ToArray());
    }

    [Fact]
    public void WeaponPickedForSmritiMustBeEnhancedAboveTheOtherAndUnlocked()
    {
        MagicWeapon w1 = new MagicWeapon(1, 1, 0);
        MagicWeapon w2 = new MagicWeapon(2, 1, 0, true);
        MagicWeapon w3 = new MagicWeapon(3, 1, 0);
        w1.SetEnhanceLev(5);
        w2.SetEnhanceLev(7);
        w3.SetEnhanceLev(6);

        MagicWeaponFilterController kController = new MagicWeaponFilterController();
        // The threshold is w1's level plus one, which is 6. w1 at level 5 fails it, w3 at 6
        // passes, and w2 at 7 is dropped as the only locked weapon.
        kController.AddFilter(new MagicWeaponEnhanceLevFilter(w1.GetEnhanceLev() + 1), true);
        kController.AddFilter(new MagicWeaponLockFilter(), false);
        List<MagicWeapon> kList = new List<MagicWeapon> { w1, w2, w3 };
        kController.Run(kList);
        Assert.Equal(new[] { w3 }, kList.ToArray());
    }
}
