using System.Collections.Generic;
using System.IO;
using sanguoprotocol;
using UnityEngine;
using Xunit;

/// <summary>
/// A battle from the server's battle reply, through SYSBattleSystem into the battle library and
/// round by round as BattleStateFighting runs it, to the result data UIBattleResult reads.
/// </summary>
[Collection("Program")]
public class BattleTests
{
    const int ZHANFA_ID = 1;

    static void Receive(int iMsgType, object kMsg)
    {
        MemoryStream kStream = new MemoryStream();
        NetReciever.m_kSerializer.Serialize(kStream, kMsg);
        MessageDispatcher.Instance().ProcessMsg(iMsgType, kStream.ToArray());
    }

    static BattleTroop Troop(uint nPid, int nCard, int nForce, int nTroops, float fPosX)
    {
        sanguoprotocol.WarriorDesc kWarrior = new sanguoprotocol.WarriorDesc { csvid = nCard, nForce = nForce, nIntelligence = 50, nTroops = nTroops, nZhanfa = ZHANFA_ID, fStartPosX = fPosX };
        return new BattleTroop { pid = nPid, tech = new TechRestraint(), warriors = new List<sanguoprotocol.WarriorDesc> { kWarrior } };
    }

    [Fact]
    public void BattleReplyFightsToTheWinnerStarsAndRewardsTheResultShows()
    {
        SYSBattleSystem kBattle = Singleton<SYSBattleSystem>.Instance();
        // The shipped tactics table is empty; a warrior needs its tactic's range and speed.
        CSVZhanfa.Instance().m_kItems[ZHANFA_ID] = new CSVZhanfa.Item { id = ZHANFA_ID, fAttackRange = 2f, fMoveSpeed = 8f, strPassives = "" };
        kBattle.ClearBattleReward();
        // The player's limits as the server sends them after login; the first is the warriors opened.
        Receive((int)SSMsgType.SC_LimitEventAssset, new LimitAsset { bitFlag = new byte[4], IntFlag = new List<int> { 5 } });
        BattleData kData = new BattleData { id = "b1", type = 1, randnum = 5,
            attack = Troop((uint)PlayerData.Instance().GetPlayerID(), 45, 100, 1000, -20), defence = Troop(0, 445, 20, 300, 20) };
        Receive((int)ProtocolType.SC_PRO_BATTLE_INFO, new BattleInfo { battledata = kData, iparam = new List<int>() });

        // As BattleStateFighting runs it: each round the library resolves, the system collects
        // the frame; at the end the system takes the winner and stars.
        while (LogicDllInterface.GetBattleFinished() == 0 && LogicDllInterface.GetCurResolvedRound() < 10000)
        {
            LogicDllInterface.GoNextRound(-1);
            kBattle.RecieveBattleResult();
        }
        kBattle.UpdateBattleState();
        Receive((int)ProtocolType.SC_MWEAPON_BATTLE_REWARD, new RepeatBattleResult { index = 1,
            resources = new List<stGoods> { new stGoods { goodType = 1, count = 30, param = new List<int> { 0 } } } });

        // BattleStateEndConversation hands these to the result screen: first star for the win,
        // the next from the troop score.
        int nStars = 0, nTroopScore = 0, nMiliScore = 0;
        LogicDllInterface.GetBattleStars(ref nStars, ref nTroopScore, ref nMiliScore);
        Assert.True(kBattle.m_bWin);
        Assert.Equal(3, kBattle.m_iGetStars);
        Assert.Equal(2, nTroopScore);
        SCBattleResult.Frame kLast = kBattle.m_kBattleResult.frames[0];
        Assert.Equal(0f, kLast.bluehp[0]);
        Assert.True(kLast.redhp[0] > 0);
        Assert.Contains(kLast.actions, a => a.actionType == (int)EActionType.EAT_Win && a.warriorID == kBattle.GetSideGids(ESide.SIDE_Red)[0]);
        Assert.Equal("b1", kBattle.GetRecordBattleData().id);
        Assert.Equal(30, kBattle.GetBattleReward()[0].nCount);
    }

    [Fact]
    public void TrapCreatingInItsSecondSlotTakesThatSlotsGolem()
    {
        CSVEquipmentEffect.Instance().m_kItems[9001] = new CSVEquipmentEffect.Item { id = 9001, nEffectType2 = (int)ETrapEffect.TE_Trap_Create, fEffect2 = 9002 };
        CSVEquipmentGolem.Instance().m_kItems[9002] = new CSVEquipmentGolem.Item { id = 9002, nWu = 70, nZhi = 40 };
        try
        {
            SYSBattleSystem.EquipEffect kTrap = new SYSBattleSystem.EquipEffect();
            Singleton<SYSBattleSystem>.Instance().FillEquipByCSV(kTrap, 9001, 0f, 0f, true);
            Assert.Equal(70f, kTrap.effects[0].param2);
            Assert.Equal(40f, kTrap.effects[0].param3);
        }
        finally
        {
            CSVEquipmentEffect.Instance().m_kItems.Remove(9001);
            CSVEquipmentGolem.Instance().m_kItems.Remove(9002);
        }
    }

    static WarriorDesc Group(EMiliType eType)
    {
        return new WarriorDesc(eType, WarriorDesc.GetBossModel(eType), WarriorDesc.GetSoldireModel(eType), 100f, Vector3.zero, ZHANFA_ID, 45, 0, 1f, 0, 1, false, 0, false);
    }

    [Fact]
    public void FormationLoadsATowerAndTheGroupAfterIt()
    {
        MilitaryDesc kDef = new MilitaryDesc();
        kDef.AddGroupDef(Group(EMiliType.MT_Tower));
        kDef.AddGroupDef(Group(EMiliType.MT_QiangBing));
        BuzhenWarriorList kList = new BuzhenWarriorList(kDef, ESide.SIDE_Red);
        Assert.True(kList.IsInitialized);
        Assert.Equal(2, kList.m_Warriors.Count);
        kList.ReleaseResource();
    }

    static System.WeakReference ReleasedWarrior()
    {
        Warrior kWarrior = new Warrior(Group(EMiliType.MT_QiangBing), ESide.SIDE_Red, 1, true);
        for (int i = 0; i < 20 && !kWarrior.IsInitialized; ++i)
            EngineLoop.Step(0.03f);
        kWarrior.ReleaseResource();
        return new System.WeakReference(kWarrior);
    }

    [Fact]
    public void ReleasedWarriorIsNotKeptBySoldierDeathListeners()
    {
        System.WeakReference kRef = ReleasedWarrior();
        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();
        System.GC.Collect();
        Assert.False(kRef.IsAlive);
    }

    [Fact]
    public void UICameraFollowsTheShakeOutsideTheEditor()
    {
        GameObject kGo = new GameObject("UICamera");
        UISingleCamera kCam = kGo.AddComponent<UISingleCamera>();
        kCam.m_kCam = kGo.AddComponent<Camera>();
        EngineLoop.Step(0.03f);
        FxShakeUiCamera.IsShaking = true;
        FxShakeUiCamera.ShakeLocalPosotion = new Vector3(0.2f, 0f, 0f);
        try
        {
            EngineLoop.Step(0.03f);
            Assert.Equal(0.2f, kGo.transform.position.x);
        }
        finally
        {
            FxShakeUiCamera.IsShaking = false;
            FxShakeUiCamera.ShakeLocalPosotion = Vector3.zero;
            Object.Destroy(kGo);
        }
    }
}
