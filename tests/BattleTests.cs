using System.Collections.Generic;
using Xunit;

// A battle through LogicDllInterface, called as SYSBattleSystem.Fight sets it up and
// BattleStateFighting runs it round by round to the result UIBattleResult shows.
public class BattleTests
{
    const int SKILL_ID = 9001;

    static void NewBattle(int nLimitRound, int nRunMode = 0)
    {
        CSVSkill.Item kSkill = new CSVSkill.Item();
        kSkill.id = SKILL_ID;
        kSkill.fNeedMoral = 10;
        kSkill.fMainBaseDamageValue1 = 40;
        LogicDllInterface.AddSkillDescList2(kSkill);

        LogicDllInterface.SetFramesPerSecond(4);
        LogicDllInterface.ClearWarriorDescAPI();
        LogicDllInterface.ClearSkillCastInfo();
        LogicDllInterface.ClearEquipments();
        LogicDllInterface.BattleClear();
        LogicDllInterface.SetNeutralBelong((int)ESide.SIDE_Red);
        LogicDllInterface.SetRunMode(nRunMode);
        LogicDllInterface.SetLimitRound(nLimitRound);
    }

    static int AddWarrior(ESide eSide, int nForce, int nTroops, float fPosX)
    {
        return LogicDllInterface.AddWarriorDescAPI((int)eSide, nForce, 50, nTroops, 0, SKILL_ID, 0, 1, fPosX, 0, 1, 100, 1, 0, 1, 0,
            2f, 8f, 0, 0, 0, 100, 0, 0);
    }

    // Runs rounds as BattleStateFighting does until the library reports the end; returns the
    // action types of the last round.
    static List<int> RunToEnd(int nRedCaster = -1, int nCastRound = 0)
    {
        List<int> kTypes = new List<int>();
        while (LogicDllInterface.GetBattleFinished() == 0 && LogicDllInterface.GetCurResolvedRound() < 10000)
        {
            bool bCast = LogicDllInterface.GetCurResolvedRound() + 1 == nCastRound;
            LogicDllInterface.GoNextRound(bCast ? nRedCaster : -1);
            kTypes.Clear();
            for (int i = 0; i < LogicDllInterface.GetActionCount(); i++)
            {
                int nWarrior = 0, nType = 0, nValue = 0;
                LogicDllInterface.GetActionBaseInfo(i, ref nWarrior, ref nType, ref nValue);
                kTypes.Add(nType);
            }
        }
        return kTypes;
    }

    [Fact]
    public void StrongerPlayerTroopWinsWithStars()
    {
        NewBattle(0);
        int nRed = AddWarrior(ESide.SIDE_Red, 100, 1000, -20);
        int nBlue = AddWarrior(ESide.SIDE_Blue, 20, 300, 20);
        LogicDllInterface.Fight(123, false);

        List<int> kLast = RunToEnd();

        int nStars = 0, nParam1 = 0, nParam2 = 0;
        LogicDllInterface.GetBattleStars(ref nStars, ref nParam1, ref nParam2);
        Assert.Equal(1, LogicDllInterface.GetRedSideWin());
        Assert.Equal(3, nStars);
        Assert.Equal(0f, LogicDllInterface.GetHP(nBlue));
        Assert.True(LogicDllInterface.GetHP(nRed) > 0);
        Assert.Contains((int)EActionType.EAT_Win, kLast);
        Assert.True(LogicDllInterface.GetSkillCastCount((int)ESide.SIDE_Red) > 0);
        Assert.Equal(LogicDllInterface.GetCurResolvedRound(), LogicDllInterface.GetVerifyFrameCount());
    }

    [Fact]
    public void SideWithNoLivingWarriorsLoses()
    {
        NewBattle(0);
        int nRed1 = AddWarrior(ESide.SIDE_Red, 10, 200, -20);
        int nRed2 = AddWarrior(ESide.SIDE_Red, 10, 200, -25);
        AddWarrior(ESide.SIDE_Blue, 100, 2000, 20);
        LogicDllInterface.Fight(7, false);

        RunToEnd();

        int nStars = 0, nParam1 = 0, nParam2 = 0;
        LogicDllInterface.GetBattleStars(ref nStars, ref nParam1, ref nParam2);
        Assert.Equal(1, LogicDllInterface.GetBattleFinished());
        Assert.Equal(0, LogicDllInterface.GetRedSideWin());
        Assert.Equal(0f, LogicDllInterface.GetHP(nRed1) + LogicDllInterface.GetHP(nRed2));
        Assert.Equal(0, nStars);
    }

    [Fact]
    public void RoundLimitEndsBattleAsDefenderWin()
    {
        NewBattle(20);
        int nRed = AddWarrior(ESide.SIDE_Red, 1, 100000, -20);
        int nBlue = AddWarrior(ESide.SIDE_Blue, 1, 100000, 20);
        LogicDllInterface.Fight(1, false);

        RunToEnd();

        Assert.Equal(20, LogicDllInterface.GetCurResolvedRound());
        Assert.Equal(0, LogicDllInterface.GetRedSideWin());
        Assert.True(LogicDllInterface.GetHP(nRed) > 0 && LogicDllInterface.GetHP(nBlue) > 0);
    }

    [Fact]
    public void ReplayOfRecordedCastsGivesSameResult()
    {
        NewBattle(0, (int)EDllRunMode.RM_MANUAL);
        LogicDllInterface.SetPlayerManual((int)ESide.SIDE_Red, 0);
        int nRed = AddWarrior(ESide.SIDE_Red, 40, 600, -20);
        int nBlue = AddWarrior(ESide.SIDE_Blue, 40, 600, 20);
        LogicDllInterface.Fight(42, true);
        RunToEnd(nRed, 15);
        int nFrame = 0, nCaster = 0;
        Assert.Equal(1, LogicDllInterface.GetSkillCastCount((int)ESide.SIDE_Red));
        LogicDllInterface.GetSkillCastItem((int)ESide.SIDE_Red, 0, ref nFrame, ref nCaster);
        float fRedHP = LogicDllInterface.GetHP(nRed), fBlueHP = LogicDllInterface.GetHP(nBlue);
        int nWin = LogicDllInterface.GetRedSideWin();
        List<int[]> kBlueCasts = new List<int[]>();
        for (int i = 0; i < LogicDllInterface.GetSkillCastCount((int)ESide.SIDE_Blue); i++)
        {
            int nBlueFrame = 0, nBlueCaster = 0;
            LogicDllInterface.GetSkillCastItem((int)ESide.SIDE_Blue, i, ref nBlueFrame, ref nBlueCaster);
            kBlueCasts.Add(new int[] { nBlueFrame, nBlueCaster });
        }

        NewBattle(0, (int)EDllRunMode.RM_REPLAY);
        AddWarrior(ESide.SIDE_Red, 40, 600, -20);
        AddWarrior(ESide.SIDE_Blue, 40, 600, 20);
        LogicDllInterface.AddSkillCastInfo((int)ESide.SIDE_Red, nFrame, nCaster);
        foreach (int[] kCast in kBlueCasts)
            LogicDllInterface.AddSkillCastInfo((int)ESide.SIDE_Blue, kCast[0], kCast[1]);
        LogicDllInterface.Fight(42, false);
        LogicDllInterface.DoServerVerify();

        Assert.Equal(15, nFrame);
        Assert.Equal(nWin, LogicDllInterface.GetRedSideWin());
        Assert.Equal(fRedHP, LogicDllInterface.GetHP(nRed));
        Assert.Equal(fBlueHP, LogicDllInterface.GetHP(nBlue));
    }
}
