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
        int nDirty = SYSInfoSystem.Instance().GetAssetDirty();
        Receive(SSMsgType.SC_MyAssets, new SCDataMyAssets { money = 1200, cardsoul = 30, nMilitaryOrder = 7, nGodTicket = 2 });

        Assert.Equal("Zhao", PlayerData.Instance().GetPlayerName());
        Assert.Equal(nDirty + 1, SYSInfoSystem.Instance().GetAssetDirty());
        Assert.Equal(1200, SYSInfoSystem.Instance().GetMoney());
        Assert.Equal(30, SYSInfoSystem.Instance().GetCardSoul());
        Assert.Equal(7, SYSInfoSystem.Instance().GetResourceNum(ERewardType.RT_Junling));
        Assert.Equal(2, SYSInfoSystem.Instance().GetGodTicketValue());
        Assert.Equal(string.Empty, SYSInfoSystem.Instance().CheckResource(1200, ERewardType.RT_Money));
        Assert.NotEqual(string.Empty, SYSInfoSystem.Instance().CheckResource("5|0|1201"));
    }

    [Fact]
    public void SystemOpensOnTheLimitBitTheServerSets()
    {
        byte[] arrFlags = new byte[4];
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
        ConstString.m_allStrings["InfoTests_Two_Lines"] = "a\\nb";

        Assert.Equal("a\nb", ConstString.Lan("InfoTests_Two_Lines"));
        Assert.Equal("InfoTests_No_Such_Key", ConstString.Lan("InfoTests_No_Such_Key"));
    }

    [Fact]
    public void BattleRewardsAreListedAfterTheNoticeRewards()
    {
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
            if (kChild.gameObject.activeSelf) kShown.Add(kChild.GetComponent<UIResIcon>().m_kLabResCount.text);
        }
        GameObject.Destroy(kReward.m_kGrid.gameObject);
        GameObject.Destroy(kReward.gameObject);
        Assert.Equal(new[] { "x10", "x30" }, kShown);
    }
}
