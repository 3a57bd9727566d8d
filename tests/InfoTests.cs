/*
 * Checks what SYSInfoSystem and PlayerData report after server replies sent through the same
 * serialize-and-dispatch path the network uses. It also covers string lookup, the battle result
 * reward list, the archer tech panel and the card detail screen. Tables and PlayerData are shared
 * singletons, so tests that add rows or change the archer's tech restore them in finally blocks.
 * UI tests build components by hand or from a placeholder prefab and step the engine so their
 * behaviours run.
 */
using System.Collections.Generic;
using System.IO;
using sanguoprotocol;
using UnityEngine;
using Xunit;

/// <summary>
/// The player's own info as SYSInfoSystem answers it, fed by the server's replies through the
/// handlers PlayerData registers.
/// </summary>
[Collection("Program")]
public class InfoTests
{
    /// <summary>
    /// Takes the typed message kind and casts it to the id MessageDispatcher keys on.
    /// </summary>
    static void Receive(SSMsgType eType, object kMsg)
    {
        MemoryStream kStream = new MemoryStream();
        NetReciever.m_kSerializer.Serialize(kStream, kMsg);
        MessageDispatcher.Instance().ProcessMsg((int)eType, kStream.ToArray());
    }

    [Fact]
    public void RepliesAfterLoginFillNameMoneyAndCounters()
    {
        Receive(SSMsgType.SC_DataUser, new SCDataUser { playername = "Zhao", uiPlayerID = 42 });
        // The dirty counter is read between the two replies, so the check is relative: the assets
        // reply must raise it by exactly one.
        int nDirty = SYSInfoSystem.Instance().GetAssetDirty();
        Receive(SSMsgType.SC_MyAssets, new SCDataMyAssets { money = 1200, cardsoul = 30, nMilitaryOrder = 7, nGodTicket = 2 });

        Assert.Equal("Zhao", PlayerData.Instance().GetPlayerName());
        Assert.Equal(nDirty + 1, SYSInfoSystem.Instance().GetAssetDirty());
        Assert.Equal(1200, SYSInfoSystem.Instance().GetMoney());
        Assert.Equal(30, SYSInfoSystem.Instance().GetCardSoul());
        Assert.Equal(7, SYSInfoSystem.Instance().GetResourceNum(ERewardType.RT_Junling));
        Assert.Equal(2, SYSInfoSystem.Instance().GetGodTicketValue());
        // Asking for exactly the 1200 money held returns an empty message; the string form with
        // 1201 in its last field is expected to return a non-empty one.
        Assert.Equal(string.Empty, SYSInfoSystem.Instance().CheckResource(1200, ERewardType.RT_Money));
        Assert.NotEqual(string.Empty, SYSInfoSystem.Instance().CheckResource("5|0|1201"));
    }

    [Fact]
    public void SystemOpensOnTheLimitBitTheServerSets()
    {
        byte[] arrFlags = new byte[4];
        // Bit 21 sits in byte 21/8 = 2 at bit 21%8 = 5, so that byte becomes 0x20. Only system 21
        // opens, and bit 40, past the 32 bits of the array, reads as unset.
        BitOperator.SetBitFlag(arrFlags, 21, true);
        Receive(SSMsgType.SC_LimitEventAssset, new LimitAsset { bitFlag = arrFlags });

        Assert.Equal(0x20, arrFlags[2]);
        Assert.True(SYSInfoSystem.Instance().IsOpened(21, false));
        Assert.False(SYSInfoSystem.Instance().IsOpened(22, false));
        Assert.False(BitOperator.GetBitFlag(arrFlags, 40));
    }

    [Fact]
    public void LanTurnsEscapesAndGivesBackAMissingKey()
    {
        // The stored text holds a backslash followed by n, which Lan turns into a newline; a key
        // missing from the table comes back as itself.
        ConstString.m_allStrings["InfoTests_Two_Lines"] = "a\\nb";

        Assert.Equal("a\nb", ConstString.Lan("InfoTests_Two_Lines"));
        Assert.Equal("InfoTests_No_Such_Key", ConstString.Lan("InfoTests_No_Such_Key"));
    }

    [Fact]
    public void BattleRewardsAreListedAfterTheNoticeRewards()
    {
        // Both lists are shared, so they are cleared first. The notice reward of 10 exists before
        // the first step and the battle reward of 30 is added before the second, giving the
        // expected order x10 then x30.
        Singleton<SYSBattleSystem>.Instance().ClearBattleReward();
        SYSInfoSystem.Instance().ClearBattleResultNoticeList();
        SYSInfoSystem.Instance().AddNotice((int)ERewardType.RT_Money, 10, 0, 0);
        UIBattleResultReward kReward = new GameObject("Reward").AddComponent<UIBattleResultReward>();
        kReward.m_kGrid = new GameObject("Grid").AddComponent<UIGrid>();
        EngineLoop.Step(0.03f);
        Singleton<SYSBattleSystem>.Instance().GetBattleReward().Add(SYSInfoSystem.Instance().FormatReward((int)ERewardType.RT_Money, "0", 30));
        EngineLoop.Step(0.03f);

        List<string> kShown = new List<string>();
        foreach (Transform kChild in kReward.m_kGrid.transform)
        {
            // Inactive children are skipped, so only icons being shown are compared.
            if (kChild.gameObject.activeSelf) kShown.Add(kChild.GetComponent<UIResIcon>().m_kLabResCount.text);
        }
        GameObject.Destroy(kReward.m_kGrid.gameObject);
        GameObject.Destroy(kReward.gameObject);
        Assert.Equal(new[] { "x10", "x30" }, kShown);
    }

    [Fact]
    public void ArcherPanelShowsItsSpecialAttackAndRadiusTotals()
    {
        // The archer's tech level and item levels are saved here and restored in finally, since
        // the test overwrites both.
        SCDataSoldiresTech.OneSoldireTech kArcher = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)EMiliType.MT_GongBing];
        int nLevel = kArcher.level;
        List<int> kLevels = kArcher.itemsLevel;
        // The tech config sends level 1 to soldier 9101. Its special attack and radius types both
        // use the archer's type, with bonuses 0.5 and 0.25 shown as 50% and 25%. All four tech
        // slots point at row 9102.
        CSVTechConfig.Instance().m_kItems[(int)EMiliType.MT_GongBing] = new CSVTechConfig.Item { SldLevel1 = 9101 };
        CSVSoldier.Instance().m_kItems[9101] = new CSVSoldier.Item { id = 9101, strName = "Archer", strImgName = "", nTech1ID = 9102, nTech2ID = 9102, nTech3ID = 9102, nTech4ID = 9102,
            nSpAtkType = TechSystem.MiliSpAtkType[(int)EMiliType.MT_GongBing], fSpAtkBonus = 0.5f, nSpAtkRadiusType = TechSystem.MiliSpAtkType[(int)EMiliType.MT_GongBing], fSpAtkRadiusBonus = 0.25f };
        CSVTech.Instance().m_kItems[9102] = new CSVTech.Item { id = 9102, strTechName = "Volley", strTechImg = "" };
        // The placeholder prefab's text is only the component type name, so its serialized
        // references come back as blank child objects. The tech buttons get box colliders before
        // SetMiliType runs.
        UIOneSoldierItem kPanel = UnityEngine.Object.Instantiate(Resources.Prefab("UIOneSoldierItem", typeof(UIOneSoldierItem).FullName)).GetComponent<UIOneSoldierItem>();
        try
        {
            kArcher.level = 1;
            kArcher.itemsLevel = new List<int> { 0, 0, 0, 0 };
            foreach (GameObject kBtn in kPanel.m_kTechUpgBtn) kBtn.AddComponent<BoxCollider>();
            kPanel.SetMiliType(EMiliType.MT_GongBing);

            Assert.Equal(ConstString.AttackEnhance + ": 50% +[03A51b](0%)", kPanel.m_kTotalSpAtkBonus.text);
            Assert.Equal(ConstString.AttackRangeEnhance + ": 25% +[03A51b](0%)", kPanel.m_kTotalSpAtkRadiusBonus.text);
        }
        finally
        {
            GameObject.Destroy(kPanel.gameObject);
            kArcher.level = nLevel;
            kArcher.itemsLevel = kLevels;
            CSVTechConfig.Instance().m_kItems.Remove((int)EMiliType.MT_GongBing);
            CSVSoldier.Instance().m_kItems.Remove(9101);
            CSVTech.Instance().m_kItems.Remove(9102);
        }
    }

    [Fact]
    public void CardDetailWithoutAbilityDataDropsThePreviousCardsNumbers()
    {
        // Card 9201 has style 1 and every coop id set to -1.
        CSVCard.Instance().m_kItems[9201] = new CSVCard.Item { id = 9201, nStyle = 1, nCoopID1 = -1, nCoopID2 = -1, nCoopID3 = -1, nCoopID4 = -1, nCoopID5 = -1, nCoopID6 = -1 };
        CSVCardStyleBonus.Instance().m_kItems[1] = new CSVCardStyleBonus.Item { id = 1, strStyleName = "Vanguard" };
        Card kCard = new Card(9201, 1);
        UICardDetail kDetail = Singleton<UIManager>.Instance().ShowCardDetail();
        try
        {
            // The first call with attributes 100, 50 and 80 shows 100 in the force label. The
            // second call with null data must reset the labels to 0 instead of keeping 100 and 80.
            kDetail.SetCardData(kCard, 0, new SingleCard { iBaseAtt = new List<CardAttr> { new CardAttr { iWuli = 100, iZhili = 50, iBingli = 80 } } });
            Assert.Contains("100", kDetail.m_kAttWuli.text);
            kDetail.SetCardData(kCard, 0, null);
            Assert.Equal("0", kDetail.m_kAttWuli.text);
            Assert.Equal("0", kDetail.m_kAttBingli.text);
        }
        finally
        {
            // Destroys the detail screen and removes the added rows even when an assert fails.
            GameObject.Destroy(kDetail.gameObject);
            CSVCardStyleBonus.Instance().m_kItems.Remove(1);
            CSVCard.Instance().m_kItems.Remove(9201);
        }
    }
}
