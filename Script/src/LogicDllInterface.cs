/*
 * Forwards the client's battle calls to static BattleLib methods and adapts the types on the way:
 * library bools come back as 1 or 0, side and troop numbers are cast to ESide and EMiliType, and
 * results are written through ref parameters. The library's skill casts, round actions, action
 * targets and verify frames are each exposed as a count getter plus an item getter, which the
 * caller walks by index. Getters that look a warrior up with BattleLib.Find answer an unknown GID
 * with zeros, false or MT_Count. Some ref outputs are never written and keep the caller's values.
 */
using BattleLogic;

/// <summary>
/// The client's calls into the battle library that client and server share (stubs/BattleLogic
/// stands in for it). Warrior ids are the library's global ids; sides are ESide values. The
/// library resolves troops, skills, morale and the round limit; the tables it takes for target
/// rules, restraints, paths, weather, equipment and jianghun are accepted and left unused.
/// </summary>
public static class LogicDllInterface
{
    #region tables
    /// <summary>
    /// The setters from here through AddPreCond have empty bodies. Logging, skill target rules,
    /// damage formulas, passives, conditions and the other tables therefore never reach the
    /// library; of this region, only AddSkillDescList2 and SetBattleArea pass data on.
    /// </summary>
    public static void SetOpenLog(bool bOpen) { }
    public static void ClearSkillTarget() { }
    public static void AddSkillTargetSort(int nSkillID, int nIndex, int nSelect) { }
    public static void AddSkillTargetFilter(int nSkillID, int nIndex, int nType, bool bExclude, bool bNegated, int nParam) { }
    public static void AddDamageParams2(CSVDamageFormula.Item kItem) { }
    public static void AddPassSkills2(CSVPassiveSkill.Item kItem) { }
    public static void AddSkillCondition2(CSVSkillCondition.Item kItem) { }
    public static void AddPathList2(CSVPathDef.Item kItem) { }
    public static void AddMiliRestraint2(CSVRestraint.Item kItem) { }
    public static void AddSpecialAttack2(CSVSpecialAttack.Item kItem) { }
    public static void AddZhanfa2(CSVZhanfa.Item kItem) { }
    public static void AddWeather2(CSVBattleWeather.Item kItem) { }
    public static void CSVEquipClear() { }
    public static void AddCSVEquipGelom(int id, int nSide, int nMilitype, int nWu, int nZhi, int nBing, int nAttackRange, int nSpeed,
        int nSkill, int nAbility, int nLifeRound, int nInheritBuff, int nPercent1, int nPercent2, int nPercent3, int nPassive1, int nPassive2, int nPassive3) { }
    public static void AddCSVEquipTrigger(int id, int nTrigType, int nFindType, int nFindSide, int nMaxTarget, float fRange, int nMiliFilter,
        float fPosX, float fPosY, float fParam1, float fParam2, float fParam3) { }
    public static void AddCSVEquipEffect(int id, int nType, int nRound, float fEffect, int nFindType, int nFindSide, int nMaxTarget, float fRange,
        int nMiliFilter, float fPosX, float fPosY, int nAttrType, int nParam0, int nParam1, int nAttachToCreature) { }
    public static void AddCSVJianghunAccumulate(int id, int nType, int nNormalize, int nValue) { }
    public static void InitMaxJianghun(int nMax) { }
    public static void AddPreCond(int id, int nType, int nTargetSide, int nParam1, int nParam2, int nParam3, int nParam4, int nParam5) { }

    /// <summary>
    /// Each skill row becomes two library entries under the same id. Index 0 comes from the Main
    /// columns and index 1 from the Sub columns, and both use the row's fNeedMoral.
    /// </summary>
    public static void AddSkillDescList2(CSVSkill.Item kItem)
    {
        BattleLib.AddSkillDesc(kItem.id, 0, kItem.fNeedMoral, kItem.fMainBaseDamageValue1, kItem.fMainBaseDamageValue2, kItem.fMainBaseCureValue, kItem.nMainLifeRound);
        BattleLib.AddSkillDesc(kItem.id, 1, kItem.fNeedMoral, kItem.fSubBaseDamageValue1, kItem.fSubBaseDamageValue2, kItem.fSubBaseCureValue, kItem.nSubLifeRound);
    }

    public static void SetBattleArea(float fLeft, float fTop, float fRight, float fBottom)
    {
        BattleLib.SetBattleArea(fLeft, fTop, fRight, fBottom);
    }
    #endregion

    #region battle setup
    public static void SetFramesPerSecond(int nFps) { BattleLib.SetFramesPerSecond(nFps); }
    public static int GetFramesPerSecond() { return BattleLib.GetFramesPerSecond(); }
    public static void ClearWarriorDescAPI() { BattleLib.ClearWarriors(); }
    public static void ClearSkillCastInfo() { BattleLib.ClearSkillCastInfo(); }
    public static void ClearEquipments() { }
    public static void BattleClear() { BattleLib.BattleClear(); }
    public static void SetNeutralBelong(int nSide) { BattleLib.SetNeutralBelong(nSide); }
    /// <summary>
    /// SetOpenedWarriorCount, AddTechRestraint, SetZhanliLevel, SetTroopDesc and SetController are
    /// empty, so none of their values affect the battle.
    /// </summary>
    public static void SetOpenedWarriorCount(int nRed, int nBlue) { }
    public static void AddTechRestraint(int nSide, float fQiangToQi, float fQiToGong, float fGongToQiang) { }
    public static void AddSkillCastInfo(int nSide, int nCastFrame, int nCasterGID) { BattleLib.AddSkillCastInfo(nSide, nCastFrame, nCasterGID); }
    public static void SetZhanliLevel(int nSide, int nLevel) { }
    public static void SetTroopDesc(int nSide, int nZhanliLevel, int nZhanli) { }
    public static void SetRunMode(int nMode) { BattleLib.SetRunMode(nMode); }
    public static void SetPlayerManual(int nSide, int nAuto) { BattleLib.SetPlayerManual(nSide, nAuto); }
    public static void SetLimitRound(int nLimitRound) { BattleLib.SetLimitRound(nLimitRound); }
    public static void SetController(int nController) { }

    /// <summary>
    /// Of the 24 arguments, only 15 reach BattleLib.AddWarrior; nZhanfa, nNation, nCsvID, nLevel,
    /// nGender, nAbility, nCreateEquipID, nStyle and nTroopID are dropped. nSummoned counts as
    /// summoned only when it is exactly 1, so a value of 2 is treated like 0. The returned id is
    /// the GID that the warrior getters below take.
    /// </summary>
    public static int AddWarriorDescAPI(int nSide, int nForce, int nIntelligence, int nTroops, float fMorale, int nSkillID, int nMiliType,
        int nZhanfa, float fPosX, float fPosY, int nNation, int nCsvID, int nLevel, int nSkillPriority, int nGender, int nAbility,
        float fAttackRange, float fSpeed, int nSummoned, int nCreateEquipID, int nStyle, int nTroopID, int nController, int nJoinRound)
    {
        return BattleLib.AddWarrior(nSide, nForce, nIntelligence, nTroops, fMorale, nSkillID, nMiliType, fPosX, fPosY, nSkillPriority,
            fAttackRange, fSpeed, nSummoned == 1, nController, nJoinRound);
    }

    /// <summary>
    /// Passives and their variables are not recorded, so they have no effect on the warrior.
    /// </summary>
    public static void AddWarriorPassives(int nGID, int nSkillID, bool bJianghun) { }
    public static void AddWarriorPassiveVarValue(int nGID, int nKey, int nValue) { }

    /// <summary>
    /// Only the library's new id is used, and nLifeRound and the position are dropped. Because
    /// RemoveEquipment, AddEquipmentEffect and AddEquipmentTrigger are empty, that id never gets
    /// effects or triggers and is never removed through this class.
    /// </summary>
    public static int CreateEquipment(int nLifeRound, float fPosX, float fPosY) { return BattleLib.CreateEquipment(); }
    public static void RemoveEquipment(int nEquipID) { }
    public static void AddEquipmentEffect(int nEquipID, int nType, int nLifeRound, float fEffect, int nAttachToCreature, int nCreatureGID, int nParam0,
        int nSide, int nMaxTarget, float fRange, int nMiliFilter, float fPosX, float fPosY, float fParam1, float fParam2, float fParam3,
        float fParam4, float fParam5, float fParam6, float fParam7, float fParam8, int nParam9, int nParam10) { }
    public static void AddEquipmentTrigger(int nEquipID, int nType, int nParam0, int nSide, int nMaxTarget, float fRange, int nMiliFilter,
        float fPosX, float fPosY, float fParam1, float fParam2, float fParam3) { }
    #endregion

    #region run
    /// <summary>
    /// nRandNum is passed on and bManual is dropped; manual control per side goes through
    /// SetPlayerManual.
    /// </summary>
    public static void Fight(int nRandNum, bool bManual) { BattleLib.Fight(nRandNum); }
    public static void GoNextRound(int nRedSkillCaster) { BattleLib.GoNextRound(nRedSkillCaster); }
    public static void DoServerVerify() { BattleLib.RunToEnd(); }
    public static void SetBlueSideWin() { BattleLib.SetBlueSideWin(); }
    /// <summary>
    /// Both results are library bools turned into 1 for true and 0 for false.
    /// </summary>
    public static int GetBattleFinished() { return BattleLib.GetBattleFinished() ? 1 : 0; }
    public static int GetRedSideWin() { return BattleLib.GetRedSideWin() ? 1 : 0; }
    public static int GetCurResolvedRound() { return BattleLib.GetCurResolvedRound(); }
    /// <summary>
    /// Weather and drum hits are always reported as 0.
    /// </summary>
    public static int GetWeatherID() { return 0; }
    public static int GetDrumHits(int nSide) { return 0; }

    public static void GetBattleStars(ref int nStars, ref int nParam1, ref int nParam2)
    {
        // With 3 stars, nParam1 becomes 2; with 0 stars, the Max keeps it at 0 rather than -1.
        nStars = BattleLib.GetBattleStars();
        // The result screen lights one star for the win and the rest from the troop score.
        nParam1 = System.Math.Max(0, nStars - 1);
        nParam2 = 0;
    }

    public static int GetSkillCastCount(int nSide) { return BattleLib.GetSkillCasts(nSide).Count; }

    /// <summary>
    /// Each cast is an int pair holding the frame first and the caster GID second, the same order
    /// AddSkillCastInfo takes. nIndex must be below GetSkillCastCount(nSide).
    /// </summary>
    public static void GetSkillCastItem(int nSide, int nIndex, ref int nCastFrame, ref int nCasterGID)
    {
        int[] kCast = BattleLib.GetSkillCasts(nSide)[nIndex];
        nCastFrame = kCast[0];
        nCasterGID = kCast[1];
    }
    #endregion

    #region warriors
    public static ESide GetSide(int nGID) { return (ESide)BattleLib.GetSide(nGID); }
    public static int GetSideAPI(int nGID) { return BattleLib.GetSide(nGID); }
    public static int GetWarriorCount(int nSide) { return BattleLib.GetWarriorCount(nSide); }
    public static int GetMorale(int nSide) { return BattleLib.GetMorale(nSide); }
    public static int GetMoraleSpeedTime(int nSide) { return BattleLib.GetCurResolvedRound(); }
    public static float GetJianghunPercent(int nSide) { return 0f; }

    /// <summary>
    /// An unknown GID gives 0, and negative hp is also reported as 0, so a unit at -12.5 shows 0.
    /// </summary>
    public static float GetHP(int nGID)
    {
        BattleLib.Unit kUnit = BattleLib.Find(nGID);
        return kUnit == null ? 0f : System.Math.Max(0f, kUnit.hp);
    }

    public static float GetForce(int nGID)
    {
        BattleLib.Unit kUnit = BattleLib.Find(nGID);
        return kUnit == null ? 0f : kUnit.force;
    }

    public static float GetIntelligence(int nGID)
    {
        BattleLib.Unit kUnit = BattleLib.Find(nGID);
        return kUnit == null ? 0f : kUnit.intel;
    }

    /// <summary>
    /// An unknown GID returns MT_Count rather than a real troop type.
    /// </summary>
    public static EMiliType GetMilitype(int nGID)
    {
        BattleLib.Unit kUnit = BattleLib.Find(nGID);
        return kUnit == null ? EMiliType.MT_Count : (EMiliType)kUnit.miliType;
    }

    /// <summary>
    /// For an unknown GID it returns false and writes nothing. For a known GID only bDead is set,
    /// so the four flags keep the values the caller passed.
    /// </summary>
    public static bool GetWarriorState(int nGID, ref bool bDead, ref int nFlag1, ref int nFlag2, ref int nFlag3, ref int nFlag4)
    {
        BattleLib.Unit kUnit = BattleLib.Find(nGID);
        if (kUnit == null)
            return false;
        bDead = kUnit.dead;
        return true;
    }

    /// <summary>
    /// For an unknown GID nothing is written. fDeathCount is 1 or 0 from the dead flag, and
    /// fAssistCount is never written.
    /// </summary>
    public static void GetWarriorBattleResultStatistics(int nGID, ref float fDamage, ref float fTreatment, ref float fKillCount, ref float fDeathCount, ref float fAssistCount)
    {
        BattleLib.Unit kUnit = BattleLib.Find(nGID);
        if (kUnit == null)
            return;
        fDamage = kUnit.damage;
        fTreatment = kUnit.cure;
        fKillCount = kUnit.kills;
        fDeathCount = kUnit.dead ? 1 : 0;
    }

    /// <summary>
    /// Kills by the player's warriors; merit above the threshold is cut by the reduce rate, and
    /// the tagged-city rate adds to the whole.
    /// </summary>
    public static void CC_GetTroopBattleResult(int nPlayerID, ref int nKill, ref int nBreakChengFang, ref int nZhangong, int nThreshold, float fReduceRate, float fAddRate)
    {
        nKill = 0;
        nBreakChengFang = 0;
        // Every warrior of either side whose controller equals nPlayerID is counted, and each
        // unit's kills are cut to a whole number before they are added. nBreakChengFang stays 0.
        foreach (BattleLib.Unit kUnit in BattleLib.GetWarriors())
        {
            if (kUnit.controller == nPlayerID)
                nKill += (int)kUnit.kills;
        }
        // Kills up to nThreshold count fully, the rest are scaled by 1 - fReduceRate, and the
        // total is raised by fAddRate and then truncated. For example, 150 kills with threshold
        // 100, reduce 0.5 and add 0.2 give 100 + 50 * 0.5 = 125, then 125 * 1.2 = 150. Below the
        // threshold the Max makes the excess 0, so 80 kills give 80 * 1.2 = 96.
        float fMerit = System.Math.Min(nKill, nThreshold) + System.Math.Max(0, nKill - nThreshold) * (1f - fReduceRate);
        nZhangong = (int)(fMerit * (1f + fAddRate));
    }

    /// <summary>
    /// nIndex is not used. The side is found as 1 - side, so a side-0 warrior gets side 1 and a
    /// side-1 warrior gets side 0. The other outputs are fixed: mask 0, centre id -1, positive 1
    /// and radius 0.
    /// </summary>
    public static void GetRedSideSkillTagets(int nGID, int nIndex, ref int nSide, ref int nMask, ref int nCenterID, ref int nPositive, ref float fRadius)
    {
        nSide = 1 - (int)GetSide(nGID);
        nMask = 0;
        nCenterID = -1;
        nPositive = 1;
        fRadius = 0f;
    }

    public static float GetSkillConditionEffectParam(int nGID, int nSkillID, int nCondition) { return 0f; }
    #endregion

    #region skills
    /// <summary>
    /// nIntelligence is not used, so the duration depends only on the skill and index, and
    /// nBonusDuration is always 0.
    /// </summary>
    public static void GetSkillTime(int nSkillID, int nIndex, int nIntelligence, ref int nDuration, ref int nBonusDuration)
    {
        nDuration = BattleLib.GetSkillTime(nSkillID, nIndex);
        nBonusDuration = 0;
    }

    public static void GetSkillDamage(int nSkillID, int nIndex, float fValue, ref float fDamage)
    {
        fDamage = BattleLib.GetSkillDamage(nSkillID, nIndex, fValue);
    }

    public static void GetSkillCure(int nSkillID, int nIndex, float fIntelligence, ref float fCure)
    {
        fCure = BattleLib.GetSkillCure(nSkillID, nIndex, fIntelligence);
    }
    #endregion

    #region actions of the last round
    /// <summary>
    /// These getters read the action list the library holds, fetching it again on every call. Every
    /// nIndex must be below GetActionCount().
    /// </summary>
    public static int GetActionCount() { return BattleLib.GetActions().Count; }

    public static void GetActionBaseInfo(int nIndex, ref int nWarriorID, ref int nActionType, ref int nActionValue)
    {
        BattleLib.Action kAction = BattleLib.GetActions()[nIndex];
        nWarriorID = kAction.warriorId;
        nActionType = kAction.type;
        nActionValue = kAction.value;
    }

    public static void GetActionPosInfo(int nIndex, ref float fPosX, ref float fPosY)
    {
        BattleLib.Action kAction = BattleLib.GetActions()[nIndex];
        fPosX = kAction.x;
        fPosY = kAction.y;
    }

    public static int GetActionTargetsCount(int nIndex) { return BattleLib.GetActions()[nIndex].targets.Count; }

    /// <summary>
    /// nTarget must be below GetActionTargetsCount(nIndex) for the same action.
    /// </summary>
    public static void GetActionTarget(int nIndex, int nTarget, ref int nSkillIndex, ref int nParam1, ref int nTargetID, ref float fValue)
    {
        BattleLib.Target kTarget = BattleLib.GetActions()[nIndex].targets[nTarget];
        nSkillIndex = kTarget.skillIndex;
        nParam1 = kTarget.param1;
        nTargetID = kTarget.targetId;
        fValue = kTarget.value;
    }
    #endregion

    #region verify frames
    /// <summary>
    /// Each verify frame holds one float row per warrior, and GetVerifyFrameDataCount(nFrame) gives
    /// how many rows that frame has.
    /// </summary>
    public static int GetVerifyFrameCount() { return BattleLib.GetVerifyFrames().Count; }
    public static int GetVerifyFrameDataCount(int nFrame) { return BattleLib.GetVerifyFrames()[nFrame].Count; }

    /// <summary>
    /// One warrior of a frame: id, dead flag, HP, force, intelligence, position and its side's
    /// morale.
    /// </summary>
    public static void GetVerifyData(int nFrame, int nIndex, ref int nGID, ref int nState, ref float fHP, ref float fForce, ref float fIntelligence,
        ref float fPosX, ref float fPosY, ref float fMorale)
    {
        // The row's eight floats are read by position. GID and state are stored as floats and
        // truncated back to int, and a row shorter than eight floats throws on indexing.
        float[] kData = BattleLib.GetVerifyFrames()[nFrame][nIndex];
        nGID = (int)kData[0];
        nState = (int)kData[1];
        fHP = kData[2];
        fForce = kData[3];
        fIntelligence = kData[4];
        fPosX = kData[5];
        fPosY = kData[6];
        fMorale = kData[7];
    }
    #endregion
}
