/*
 * Drives battles through a native simulation reached via LogicDllInterface. Init loads the CSV
 * tables the simulation needs into that library once and registers the network and game-event
 * handlers. A battle starts from RecieveSCProBattleInfo, WatchRecord or ShowLocalBattleInfo:
 * per-battle state is cleared, warriors are added to the library (and, through Fight, equipment
 * and skill queues), and the library is started before the scene changes. During and after play,
 * UpdateBattleState, RecieveBattleResult and the getters read state back. SendRealBattleInfo
 * writes the cast queues and the outcome into the stored BattleInfo and sends it to the server.
 */
using sanguoprotocol;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Singleton that holds two kinds of data: skill data built once from CSV by Init, and the state of
/// the battle currently loaded. Starting a new battle overwrites the previous battle's fields
/// rather than creating a new object.
/// </summary>
public class SYSBattleSystem : Singleton<SYSBattleSystem>
{
    /// <summary>
    /// Battle info received in SC_PRO_BATTLE_INFO. GetCurLevelID returns iparam[0] and
    /// GetActivityID returns iparam[1]. SendRealBattleInfo refreshes this same object with
    /// FillRealBattleData and sends it back to the server.
    /// </summary>
    public BattleInfo m_kSCBattleInfo;

    // Contains complete battle data.
    // Sent to client by server through SCBattleInfo.
    public BattleData m_kBattleData;
    /// <summary>
    /// Filled from library state by RecieveBattleResult. Only frames[0] is used, and its lists are
    /// reused between calls.
    /// </summary>
    public SCBattleResult m_kBattleResult;

    /// <summary>
    /// Star count from the library. UpdateBattleState refreshes it, ClearLocalBattleVars resets it
    /// to 0 for each battle, and FillRealBattleData copies it into iGetStar.
    /// </summary>
    public int m_iGetStars;
    public int m_iBattleType;
    /// <summary>
    /// Taken from the attack troop's extramorale when Fight starts; ClearLocalBattleVars resets it
    /// to 0.
    /// </summary>
    public float m_fEncourageMoral;
    /// <summary>
    /// Random seed for the battle. ClearLocalBattleVars sets it to 123 and Fight replaces it with
    /// battledata.randnum. ShowLocalBattleInfo passes the 123 straight to the library.
    /// </summary>
    public int m_iRandNum;
    /// <summary>
    /// True only during the ShowLocalBattleInfo demo. SendRealBattleInfo returns early while it is
    /// set, so demo results are never sent.
    /// </summary>
    public bool m_bDemon;
    public bool m_bShowTeammatesHP;

    public int BattleSpeedLevel = 1;

    /// <summary>
    /// Rewards from SC_MWEAPON_BATTLE_REWARD messages. Each OnBattleResult appends to this list and
    /// only ClearBattleReward empties it, so rewards from several messages accumulate.
    /// </summary>
    private List<ResData> m_kBattleReward = new List<ResData>();
    /// <summary>
    /// Drum hit counts that UpdateBattleState reads for side 0 (this field) and side 1
    /// (m_iTargetHitNum).
    /// </summary>
    public int m_iMyHitNum;
    public int m_iTargetHitNum;
    public bool m_bWin;
    public int m_iActivityID = -1;

    /// <summary>
    /// Auto flag toggled by SwitchAuto. GetAuto ignores it outside manual run mode, and Fight
    /// passes it to SetPlayerManual for the red side.
    /// </summary>
    private bool m_auto;
    /// <summary>
    /// Capacity of the recent-battle list. Once this many entries are stored, AddRecentlyBattle
    /// drops the last one before inserting.
    /// </summary>
    public const int Max_TmpBattleRecord_Count = 10;
    private EBattleAttrType m_eShowAttrType = EBattleAttrType.EBAT_Wu;
    private EBattleComment m_eCommentSwitch = EBattleComment.EBC_Open;
    /// <summary>
    /// Set from WatchRecord's bRecordCenter argument and read back by GetRecordCenterFlag.
    /// </summary>
    private bool m_bIsRecord = false;
    public bool m_bIsShowChat = true;
    private bool m_bIsCommentDisplay;

    /// <summary>
    /// 战斗回放保存布阵
    /// </summary>
    private List<BattleInfo> m_kListRecentlyBattleData = new List<BattleInfo>();

    public BATTLE_CONVERSATION m_eCurBattleConversation = BATTLE_CONVERSATION.BC_NONE;

    public EBattleResult m_eBattleResult = EBattleResult.BR_None;
    /// <summary>
    /// OnRestartBattle only raises this flag. Update consumes it, shows the continue question once
    /// and clears it, so the dialog waits until a game scene is active and not loading.
    /// </summary>
    private bool m_bRestartConfirm;

    /// <summary>
    /// Incremented on every UpdateBattleState call, even when no value changed. A reader compares
    /// it with an earlier value to learn that new win, star and hit values were fetched.
    /// </summary>
    private int m_nWinStateDirtyflag = 0;
    /// <summary>
    /// Set by Fight when neither troop's pid is the local player's, which makes FillEquipByCSV show
    /// every equipment. ClearLocalBattleVars resets it.
    /// </summary>
    private bool m_bWatchMode = false;
    /// <summary>
    /// Passed to the library by InitBattleLogicCommon before each battle.
    /// </summary>
    public int m_nFramesPerSecond = 4;

    //record temp data.
    private BattleData m_kRecordData;
    /// <summary>
    /// Comment lines handed to WatchRecord. GetComment returns them for battle types other than 23.
    /// Null when none were given.
    /// </summary>
    private List<string> m_kSavedListContent;
    /// <summary>
    /// Five formation slots written by SetTroopsPos, with m_kTroopsHasPos marking which slots were
    /// set. GetTroopsDepth overwrites each slot's z with a sort key.
    /// </summary>
    private Vector3[] m_kWarriorPos = new Vector3[5];
    private bool[] m_kTroopsHasPos = new bool[5];

    //江魂被动技能说明
    private List<int> m_JianghunSkills = new List<int>();
    /// <summary>
    /// P side GID
    /// </summary>
    private List<int>[] m_lSideGids = new List<int>[(int)ESide.SIDE_Max];

    private int equipidTest = 1;

    public int GetWinStateDirtyflag()
    {
        return m_nWinStateDirtyflag;
    }

    /// <summary>
    /// Returns -1 when there is no battle info or it holds fewer than two params. For example,
    /// iparam {3} gives -1 and iparam {3, 8} gives 8.
    /// </summary>
    public int GetActivityID()
    {
        if (m_kSCBattleInfo == null || m_kSCBattleInfo.iparam.Count < 2)
        {
            return -1;
        }
        return m_kSCBattleInfo.iparam[1];
    }

    /// <summary>
    /// Per-frame hook. It does nothing outside game scenes or while a scene is loading. Otherwise
    /// it shows the restart question raised by OnRestartBattle and clears the flag so the dialog
    /// opens only once. The dialog's buttons call OnSelectReqOk or OnSelectReqCancel.
    /// </summary>
    public void Update()
    {
        int curScene = (int)Game.Instance().GetCurScene();
        if (!Singleton<SYSSceneHelp>.Instance().IsInGameScene(curScene))
        {
            return;
        }
        if (Game.Instance().IsLoadingScene())
        {
            return;
        }

        if (m_bRestartConfirm)
        {
            Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.WhetherToContinueTheLastFight, new UIMessageBoxConfirm.OnConfirm(this.OnSelectReqOk), new UIMessageBoxConfirm.OnCancel(this.OnSelectReqCancel));
            m_bRestartConfirm = false;
        }
    }

    /// <summary>
    /// Polls the library for the red side's win, the star count and the drum hits of sides 0 and 1,
    /// and copies them into the public fields that UI code reads.
    /// </summary>
    public void UpdateBattleState()
    {
        bool bWin = LogicDllInterface.GetRedSideWin() == 1;
        int iStarCount = 0;
        int iGetCoinCount = 0;
        int iGetGuanGongCount = 0;

        LogicDllInterface.GetBattleStars(ref iStarCount, ref iGetCoinCount, ref iGetGuanGongCount);
        int drumHits = LogicDllInterface.GetDrumHits(0);
        int targetHits = LogicDllInterface.GetDrumHits(1);

        if (bWin != m_bWin)
        {
            m_bWin = bWin;
        }

        m_nWinStateDirtyflag++;
        m_iGetStars = iStarCount;
        m_iMyHitNum = drumHits;
        m_iTargetHitNum = targetHits;
    }

    #region battle dialog
    public void SetCurBattleDialogState( BATTLE_CONVERSATION eState )
    {
        m_eCurBattleConversation = eState;
    }

    public BATTLE_CONVERSATION GetCurBattleDialogState()
    {
        return m_eCurBattleConversation;
    }

    /// <summary>
    /// Returns iparam[0] as the level id. Returns -1 for battle types 1, 4, 5 and 18, for replays,
    /// and when the battle info or its params are missing or empty. ShowLocalBattleInfo sets type
    /// 1, so the demo always reports -1.
    /// </summary>
    public int GetCurLevelID()
    {
        if (GetBattleType() == 1
            || GetBattleType() == 4
            || GetBattleType() == 5
            || GetBattleType() == 18
            || GetModeRunning(EDllRunMode.RM_REPLAY) == true
            || m_kSCBattleInfo == null
            || m_kSCBattleInfo.iparam == null
            || m_kSCBattleInfo.iparam.Count == 0)
        {
            return -1;
        }
        return m_kSCBattleInfo.iparam[0];
    }
    #endregion

    /// <summary>
    /// Must run before any battle. It fills the library's static tables from CSV, creates the
    /// per-side GID lists that ClearLocalBattleVars and AddWarriorInfo index into, and registers
    /// message and event handlers. Skill conditions are loaded before the skills themselves.
    /// </summary>
    public void Init()
    {
        LogicDllInterface.SetOpenLog(true);

        _initSkillCondition();

        _initCSVSkills();
        _initDamageParams();
        _initSkillDescList();
        _initPassiveSkills();
        _initPathList();
        _initMiliRestraint();
        _initSpecialAttack();
        _initZhanfa();
        _initWeather();
        _initBattleArea();
        _initEquipEffects();
        _initJianghun();
        _initPreCond();
        InitTeamBattleBuff();

        MessageDispatcher.GameMsgFunc rev = new MessageDispatcher.GameMsgFunc(this.RecieveSCProBattleInfo);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_PRO_BATTLE_INFO, rev);
        MessageDispatcher.Instance().RegeditEventFunc((int)EGameEvent.GE_BattleRestart, new MessageDispatcher.GameEventFunc(this.OnRestartBattle));
        MessageDispatcher.Instance().RegeditEventFunc((int)EGameEvent.GE_BattleExtraInfo, new MessageDispatcher.GameEventFunc(this.OnRestartBattleExtraInfo));
        MessageDispatcher.Instance().RegeditEventFunc((int)EGameEvent.GE_BattleException, new MessageDispatcher.GameEventFunc(this.OnBattleException));
        MessageDispatcher.Instance().RegeditEventFunc((int)EGameEvent.GE_ArenaInBattle, new MessageDispatcher.GameEventFunc(this.OnEventArenaInBattle));
        MessageDispatcher.Instance().RegeditEventFunc((int)EGameEvent.GE_ArenaInBattleOverTime, new MessageDispatcher.GameEventFunc(this.OnEventArenaInBattleOverTime));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_MWEAPON_BATTLE_REWARD, new MessageDispatcher.GameMsgFunc(this.OnBattleResult));

        // Clears all five formation slots used by SetTroopsPos and IsHaveTroopsPos.
        for (int i = 0; i < 5; i++)
        {
            m_kTroopsHasPos[i] = false;
        }

        // Creates one GID list per ESide value below SIDE_Max. ClearLocalBattleVars and
        // AddWarriorInfo index these lists without null checks, so they must exist before the
        // first battle.
        for (int i = 0; i < (int)ESide.SIDE_Max; i++)
        {
            m_lSideGids[i] = new List<int>();
        }
    }

    #region init battle system

    /// <summary>
    /// Maps a skill id to its main and sub skill data. Built by _initCSVSkills and read by GetSkill
    /// and GetCSVSkill.
    /// </summary>
    Dictionary<int, CSVSkillItem> m_dCSVSkills = new Dictionary<int, CSVSkillItem>();

    /// <summary>
    /// Converts each CSVSkill row into a CSVSkillItem: the main part goes to index 0 and the sub
    /// part to index 1, and a part stays null when its type is 0. Ids already present are skipped,
    /// so a repeated call keeps the first version. The method then rebuilds the library's target
    /// sort and filter rules from CSVSkillTarget.
    /// </summary>
    private void _initCSVSkills()
    {
        Dictionary<int, CSVSkill.Item> dicSkill = CSVSkill.Instance().m_kItems;

        if (dicSkill == null)
        {
            return;
        }
        foreach (KeyValuePair<int, CSVSkill.Item> kvp in dicSkill)
        {
            CSVSkill.Item skill = kvp.Value;
            if (m_dCSVSkills.ContainsKey(skill.id))
            {
                continue;
            }
            CSVSkillItem aSkill = new CSVSkillItem();
            aSkill.id = skill.id;
            aSkill.strName = skill.strName;
            aSkill.fNeedMorale = skill.fNeedMoral;
            aSkill.strBrife = skill.strBrife;
            aSkill.strDesc = skill.strDesc;

            if (skill.nMainType != 0)
            {
                SkillItem mainSkill = new SkillItem();
                mainSkill.id = aSkill.id;
                mainSkill.nIndex = 0;
                mainSkill.nTarget = skill.nMainTarget;
                mainSkill.strFX = skill.strMainFX;
                mainSkill.nWeather = skill.nWeatherID;

                // The bound is inclusive, so Max_nArrEquipEffectIDIndex + 1 entries are copied,
                // which matches the size of SkillItem.nArrEquipEffectID.
                for (int i = 0; i <= CSVSkill.Max_nArrEquipEffectIDIndex; i++)
                {
                    mainSkill.nArrEquipEffectID[i] = skill.nArrEquipEffectID[i];
                }

                mainSkill.nDisplayType = skill.nMainDisplayType;

                mainSkill.nType = skill.nMainType;
                mainSkill.nRange = skill.nMainRange;
                mainSkill.nLifeRound = skill.nMainLifeRound;

                mainSkill.fSpeed = skill.fMainSpeed;
                mainSkill.fBaseCureValue = skill.fMainBaseCureValue;
                mainSkill.fBaseDamageValue1 = skill.fMainBaseDamageValue1;
                mainSkill.fBaseDamageValue2 = skill.fMainBaseDamageValue2;
                mainSkill.fForceEffect = skill.fMainForceEffect;
                mainSkill.fIntelligenceEffect = skill.fMainIntelligenceEffect;
                mainSkill.nExType = skill.nExType;
                mainSkill.nExCondition = skill.nExCondition;

                aSkill.m_arrSkills[0] = mainSkill;
            }
            else
            {
                aSkill.m_arrSkills[0] = null;
            }

            if (skill.nSubType != 0)
            {
                SkillItem subSkill = new SkillItem();
                subSkill.id = aSkill.id;
                subSkill.nIndex = 1;
                subSkill.nTarget = skill.nSubTarget;
                subSkill.strFX = skill.strSubFX;
                subSkill.nWeather = skill.nSubWeatherID;

                // Also inclusive. It writes into an array sized from Max_nArrEquipEffectIDIndex,
                // so the sub index bound must not exceed the main one.
                for (int i = 0; i <= CSVSkill.Max_nArrSubEquipEffectIDIndex; i++)
                {
                    subSkill.nArrEquipEffectID[i] = skill.nArrSubEquipEffectID[i];
                }

                subSkill.nDisplayType = skill.nSubDisplayType;

                subSkill.nType = skill.nSubType;
                subSkill.nRange = skill.nSubRange;
                subSkill.nLifeRound = skill.nSubLifeRound;

                subSkill.fSpeed = skill.fSubSpeed;
                subSkill.fBaseCureValue = skill.fSubBaseCureValue;
                subSkill.fBaseDamageValue1 = skill.fSubBaseDamageValue1;
                subSkill.fBaseDamageValue2 = skill.fSubBaseDamageValue2;
                subSkill.fForceEffect = skill.fSubForceEffect;
                subSkill.fIntelligenceEffect = skill.fSubIntelligenceEffect;
                subSkill.nExType = skill.nSubExType;

                aSkill.m_arrSkills[1] = subSkill;
            }
            else
            {
                aSkill.m_arrSkills[1] = null;
            }

            m_dCSVSkills.Add(aSkill.id, aSkill);
        }

        // Target rules are cleared first so that only the current CSVSkillTarget rows remain. Slot
        // 0 belongs to the main skill and slot 1 to the sub skill, and an nSelect of 0 adds no
        // sort rule.
        LogicDllInterface.ClearSkillTarget();
        foreach (CSVSkillTarget.Item item in CSVSkillTarget.Instance().m_kItems.Values)
        {
            if (item.nSelect1 != 0)
            {
                LogicDllInterface.AddSkillTargetSort(item.id, 0, item.nSelect1);
            }
            if (item.nSelect2 != 0)
            {
                LogicDllInterface.AddSkillTargetSort(item.id, 1, item.nSelect2);
            }

            // strTarget1 is a '|'-separated list of four-part filters in the form
            // 'type-exclude-negated-param'. For example, '3-0-1-50|7-1-0-0' adds type 3 (not
            // excluded, negated, param 50) and type 7 (excluded, not negated, param 0). Parts
            // without exactly four pieces are ignored, and a non-numeric piece makes
            // Convert.ToInt32 throw. Because '-' is the separator, no value can be negative.
            if (!string.IsNullOrEmpty(item.strTarget1))
            {
                string[] parts1 = item.strTarget1.Split('|');
                if (parts1 != null && parts1.Length > 0)
                {
                    foreach (string part in parts1)
                    {
                        string[] part2 = part.Split('-');
                        if (part2 != null && part2.Length == 4)
                        {
                            int nType1 = Convert.ToInt32(part2[0]);
                            bool bExclude1 = Convert.ToInt32(part2[1]) == 1;
                            bool bNegated1 = Convert.ToInt32(part2[2]) == 1;
                            int nParam11 = Convert.ToInt32(part2[3]);

                            LogicDllInterface.AddSkillTargetFilter(item.id, 0, nType1, bExclude1, bNegated1, nParam11);
                        }
                    }
                }
            }

            // Same format as strTarget1, registered for slot 1.
            if (!string.IsNullOrEmpty(item.strTarget2))
            {
                string[] parts2 = item.strTarget2.Split('|');
                if (parts2 != null && parts2.Length > 0)
                {
                    foreach (string part in parts2)
                    {
                        string[] part2 = part.Split('-');
                        if (part2 != null && part2.Length == 4)
                        {
                            int nType2 = Convert.ToInt32(part2[0]);
                            bool bExclude2 = Convert.ToInt32(part2[1]) == 1;
                            bool bNegated2 = Convert.ToInt32(part2[2]) == 1;
                            int nParam12 = Convert.ToInt32(part2[3]);

                            LogicDllInterface.AddSkillTargetFilter(item.id, 1, nType2, bExclude2, bNegated2, nParam12);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only row 0 of CSVDamageFormula is sent. If that row is missing, the library gets no damage
    /// parameters from here.
    /// </summary>
    private void _initDamageParams()
    {
        var itemDamage = CSVDamageFormula.Instance().GetItem(0);
        if (itemDamage == null)
        {
            return;
        }

        LogicDllInterface.AddDamageParams2(itemDamage);
    }

    private void _initSkillDescList()
    {
        Dictionary<int, CSVSkill.Item> dicSkill = CSVSkill.Instance().m_kItems;

        if (dicSkill == null)
        {
            return;
        }

        foreach (KeyValuePair<int, CSVSkill.Item> kvp in dicSkill)
        {
            CSVSkill.Item skill = kvp.Value;

            LogicDllInterface.AddSkillDescList2(skill);
        }
    }

    /// <summary>
    /// Sends every passive skill to the library and collects Jianghun skill ids for
    /// IsJianghunSkill. The id list is cleared first so that reloading does not duplicate entries.
    /// </summary>
    private void _initPassiveSkills()
    {
        m_JianghunSkills.Clear();
        foreach (KeyValuePair<int, CSVPassiveSkill.Item> kvp in CSVPassiveSkill.Instance().m_kItems)
        {
            CSVPassiveSkill.Item item = kvp.Value;
            LogicDllInterface.AddPassSkills2(item);
            if (item.nType == (int)EBattleRule.EBR_JiangHun && !string.IsNullOrEmpty(item.strParams))
            {
                // For a Jianghun row, the third and fourth '|' fields are divided by 1000 with
                // integer division; the first two fields are not read here. For example,
                // 'a|b|12345|67000' stores 12 and 67.
                string[] vs = item.strParams.Split('|');
                if (vs.Length > 1)
                {
                    if (vs.Length > 2)
                    {
                        m_JianghunSkills.Add(Convert.ToInt32(vs[2]) / 1000);
                    }
                    if (vs.Length > 3)
                    {
                        m_JianghunSkills.Add(Convert.ToInt32(vs[3]) / 1000);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called first in Init, before the skills are loaded.
    /// </summary>
    private void _initSkillCondition()
    {
        foreach (KeyValuePair<int, CSVSkillCondition.Item> kvp in CSVSkillCondition.Instance().m_kItems)
        {
            CSVSkillCondition.Item item = kvp.Value;

            LogicDllInterface.AddSkillCondition2(item);
        }
    }

    private void _initPathList()
    {
        Dictionary<int, CSVPathDef.Item> dicPathDef = CSVPathDef.Instance().m_kItems;

        if (dicPathDef == null)
        {
            return;
        }

        foreach (KeyValuePair<int, CSVPathDef.Item> kvp in dicPathDef)
        {
            CSVPathDef.Item pathDef = kvp.Value;

            LogicDllInterface.AddPathList2(pathDef);
        }
    }

    /// <summary>
    /// Sends exactly three restraint rows: 0, 1 and 2.
    /// </summary>
    private void _initMiliRestraint()
    {
        var item0 = CSVRestraint.Instance().GetItem(0);
        LogicDllInterface.AddMiliRestraint2(item0);

        var item1 = CSVRestraint.Instance().GetItem(1);
        LogicDllInterface.AddMiliRestraint2(item1);

        var item2 = CSVRestraint.Instance().GetItem(2);
        LogicDllInterface.AddMiliRestraint2(item2);
    }

    private void _initSpecialAttack()
    {
        Dictionary<int, CSVSpecialAttack.Item> dicSpecialAttack = CSVSpecialAttack.Instance().m_kItems;

        if (dicSpecialAttack == null)
        {
            return;
        }

        foreach (KeyValuePair<int, CSVSpecialAttack.Item> kvp in dicSpecialAttack)
        {
            CSVSpecialAttack.Item v = kvp.Value;

            LogicDllInterface.AddSpecialAttack2(v);
        }
    }

    private void _initZhanfa()
    {
        Dictionary<int, CSVZhanfa.Item> dicZhanfa = CSVZhanfa.Instance().m_kItems;

        if (dicZhanfa == null)
        {
            return;
        }

        foreach (KeyValuePair<int, CSVZhanfa.Item> kvp in dicZhanfa)
        {
            CSVZhanfa.Item v = kvp.Value;

            LogicDllInterface.AddZhanfa2(v);
        }
    }

    private void _initWeather()
    {
        foreach (var item in CSVBattleWeather.Instance().m_kItems)
        {
            LogicDllInterface.AddWeather2(item.Value);
        }
    }

    /// <summary>
    /// Builds a rectangle centred on the origin. Left is the formation top-left x minus fHeight,
    /// top is the top-left y, and right and bottom are their negatives. For example,
    /// fBuzhenLeftTopX -50, fHeight 10 and fBuzhenLeftTopY 30 give left -60, top 30, right 60 and
    /// bottom -30.
    /// </summary>
    private void _initBattleArea()
    {
        var field = CSVBattlefield.Instance().GetItem(0);
        if (field == null)
        {
            return;
        }

        float left = field.fBuzhenLeftTopX - field.fHeight;
        float top = field.fBuzhenLeftTopY;
        float right = -left;
        float bottom = -top;

        LogicDllInterface.SetBattleArea(left, top, right, bottom);
    }

    /// <summary>
    /// Clears the library's equipment tables, then reloads the golem definitions and the equipment
    /// effect rows. Each effect row gets one trigger and up to four effects; an effect slot is
    /// skipped when its type is 0 or less. Arguments passed as literal 0 cannot be set from CSV.
    /// </summary>
    private void _initEquipEffects()
    {
        LogicDllInterface.CSVEquipClear();

        foreach (var item in CSVEquipmentGolem.Instance().m_kItems)
        {
            var eg = item.Value;
            LogicDllInterface.AddCSVEquipGelom(
                eg.id, eg.nSide, eg.nMilitype, eg.nWu, eg.nZhi, eg.nBing,
                eg.nAttackRange, eg.nSpeed, eg.nSkill, eg.nAbility, eg.nLifeRound, eg.nInheritBuff,
                eg.nArrInheritPercent[0], eg.nArrInheritPercent[1], eg.nArrInheritPercent[2],
                eg.nArrPassives[0], eg.nArrPassives[1], eg.nArrPassives[2]);
        }

        foreach (var item in CSVEquipmentEffect.Instance().m_kItems)
        {
            var ei = item.Value;
            LogicDllInterface.AddCSVEquipTrigger(
                ei.id, ei.nTrigType, ei.nTrigFindType, ei.nTrigFindSide, ei.nMaxTarget,
                ei.fTrigRange, ei.nTrigMiliFiter, 0, 0, ei.fTrigParam1, ei.fTrigParam2, 0);

            // For a creation effect, param1 carries fEffect1 truncated to int, which is the golem
            // row id; other effect types pass 0.
            if (ei.nEffectType1 > 0)
            {
                int param1 = 0;
                if (ei.nEffectType1 == (int)ETrapEffect.TE_Trap_Create)
                {
                    param1 = (int)ei.fEffect1;
                }
                LogicDllInterface.AddCSVEquipEffect(
                    ei.id, ei.nEffectType1, ei.nEffectRound1, ei.fEffect1,
                    ei.nEffectFindType, ei.nEffectFindSide, ei.nMaxTarget,
                    ei.fEffectRange, ei.nEffectMiliFiter, 0, 0, ei.nAttrType1, 0,
                    param1, ei.nAttachToCreature1);
            }
            if (ei.nEffectType2 > 0)
            {
                int param1 = 0;
                if (ei.nEffectType2 == (int)ETrapEffect.TE_Trap_Create)
                {
                    param1 = (int)ei.fEffect2;
                }
                LogicDllInterface.AddCSVEquipEffect(
                    ei.id, ei.nEffectType2, ei.nEffectRound2, ei.fEffect2,
                    ei.nEffectFindType, ei.nEffectFindSide, ei.nMaxTarget,
                    ei.fEffectRange, ei.nEffectMiliFiter, 0, 0, ei.nAttrType2, 0,
                    param1, ei.nAttachToCreature2);
            }
            if (ei.nEffectType3 > 0)
            {
                int param1 = 0;
                if (ei.nEffectType3 == (int)ETrapEffect.TE_Trap_Create)
                {
                    param1 = (int)ei.fEffect3;
                }
                LogicDllInterface.AddCSVEquipEffect(
                    ei.id, ei.nEffectType3, ei.nEffectRound3, ei.fEffect3,
                    ei.nEffectFindType, ei.nEffectFindSide, ei.nMaxTarget,
                    ei.fEffectRange, ei.nEffectMiliFiter, 0, 0, ei.nAttrType3, 0,
                    param1, ei.nAttachToCreature3);
            }
            if (ei.nEffectType4 > 0)
            {
                int param1 = 0;
                if (ei.nEffectType4 == (int)ETrapEffect.TE_Trap_Create)
                {
                    param1 = (int)ei.fEffect4;
                }
                LogicDllInterface.AddCSVEquipEffect(
                    ei.id, ei.nEffectType4, ei.nEffectRound4, ei.fEffect4,
                    ei.nEffectFindType, ei.nEffectFindSide, ei.nMaxTarget,
                    ei.fEffectRange, ei.nEffectMiliFiter, 0, 0, ei.nAttrType4, 0,
                    param1, ei.nAttachToCreature4);
            }
        }
    }

    /// <summary>
    /// Loads every accumulation row before the library's Jianghun maximum is set.
    /// </summary>
    private void _initJianghun()
    {
        foreach (var item in CSVJianghunAccumulate.Instance().m_kItems.Values)
        {
            LogicDllInterface.AddCSVJianghunAccumulate(item.id, item.nType, item.nNormalize, item.nValue);
        }
        LogicDllInterface.InitMaxJianghun(10000);
    }

    /// <summary>
    /// Passes each precondition row with its five params unchanged.
    /// </summary>
    private void _initPreCond()
    {
        foreach (var item in CSVPreCond.Instance().m_kItems.Values)
        {
            LogicDllInterface.AddPreCond(item.id, item.nType, item.nTargetSide, item.nParam1, item.nParam2, item.nParam3, item.nParam4, item.nParam5);
        }
    }

    // 从csv中得到 nPassiveSkill1 nPassiveSkill2 nPassiveSkill3
    private void _getPassiveSkillParams(int nCSVID, ref int nSkill0, ref int nSkill1, ref int nSkill2)
    {
        // Ids above WarriorDef.ms_nMaxCardID are looked up in CSVLevelWarriors and all others in
        // CSVCard. When no row exists, the ref arguments keep the caller's values.
        if (nCSVID > WarriorDef.ms_nMaxCardID)
        {
            CSVLevelWarriors.Item item = CSVLevelWarriors.Instance().GetItem(nCSVID);
            if (item != null)
            {
                nSkill0 = item.nPassiveSkill1;
                nSkill1 = item.nPassiveSkill2;
                nSkill2 = item.nPassiveSkill3;
            }
        }
        else
        {
            CSVCard.Item item = CSVCard.Instance().GetItem(nCSVID);
            if (item != null)
            {
                nSkill0 = item.nPassiveSkill1;
                nSkill1 = item.nPassiveSkill2;
                nSkill2 = item.nPassiveSkill3;
            }
        }
    }

    // 从csv中得到 gender
    private void _getGender(int nCSVID, ref int nGender)
    {
        // Uses the same id split as _getPassiveSkillParams. nGender is left unchanged when no row
        // exists.
        if (nCSVID > WarriorDef.ms_nMaxCardID)
        {
            CSVLevelWarriors.Item item = CSVLevelWarriors.Instance().GetItem(nCSVID);
            if (item != null)
            {
                nGender = item.nGender;
            }
        }
        else
        {
            CSVCard.Item item = CSVCard.Instance().GetItem(nCSVID);
            if (item != null)
            {
                nGender = item.nGender;
            }
        }
    }
    #endregion

    #region fill real battle data

    // 一场战斗开始前Call。
    private void InitBattleLogicCommon()
    {
        // Resets the library for a new battle. The frame rate is set; warrior descriptions, skill
        // casts, equipment and battle state are cleared before any warrior is added; and neutral
        // units are assigned to the red side. Callers run this after ClearLocalBattleVars and
        // before AddWarriorInfo.
        LogicDllInterface.SetFramesPerSecond(m_nFramesPerSecond);
        LogicDllInterface.ClearWarriorDescAPI();
        LogicDllInterface.ClearSkillCastInfo();
        LogicDllInterface.ClearEquipments();
        LogicDllInterface.BattleClear();
        LogicDllInterface.SetNeutralBelong((int)ESide.SIDE_Red);

        // The first count comes from the player's index limit 0 and the second is fixed at 5.
        // ShowLocalBattleInfo later overrides both to 5.
        LogicDllInterface.SetOpenedWarriorCount(PlayerData.Instance().GetIndexLimitValue(0), 5);
    }

    // 一方开启新的Tech
    private void AddTechRestraint(int side, TechRestraint kTechRestraint)
    {
        // Fight passes side 0 for the attack troop and side 1 for the defence troop. The three
        // values go to the library unchanged.
        LogicDllInterface.AddTechRestraint(side, kTechRestraint.fQiangToQi, kTechRestraint.fQiToGong, kTechRestraint.fGongToQiang);
    }

    // 加入技能施放队列。具体技能施放，在C#中控制。
    private void AddSkillCastInfo(SkillCastQueue.Item kItem)
    {
        // Null queue entries are skipped. The item's side must already be set, which Fight does
        // before calling this.
        if (kItem == null)
        {
            return;
        }

        LogicDllInterface.AddSkillCastInfo(kItem.side, kItem.castFrame, kItem.casterGID);
    }

    // 加入战将信息。战将信息关键在csvid。
    // 返回值是战将GID。后继的操作会用到。
    private int AddWarriorInfo(int side, sanguoprotocol.WarriorDesc kDes, bool bSummon = false)
    {
        // Registers one warrior with the library and returns its GID, or -1 when the description
        // is null or its zhanfa row is missing. Non-summoned warriors are also recorded in
        // m_lSideGids in call order, which fillRed, fillBlue and GetPassiveLog rely on to match
        // GIDs to warriors. Passives and passive values are attached only after the GID exists.
        if (kDes == null)
        {
            return -1;
        }

        var csvZhanfa = CSVZhanfa.Instance().GetItem(kDes.nZhanfa);
        if (csvZhanfa == null)
        {
            Debug.LogError("Unexist zhanfa:" + kDes.nZhanfa);
            return -1;
        }

        float nAttackRange = 0f;
        float nSpeed = 0f;
        // Summoned units carry their own range and speed (CreateTroop sets them from golem data);
        // all other units take them from the zhanfa row.
        if (kDes.summonedunit == true)
        {
            nAttackRange = kDes.attackRange;
            nSpeed = kDes.speed;
        }
        else
        {
            nAttackRange = csvZhanfa.fAttackRange;
            nSpeed = csvZhanfa.fMoveSpeed;
        }

        // Style and troop id come from the card row, or else from the level-warrior row. With
        // neither row, the style stays 0 and the troop id stays the csvid.
        int nStyle = 0;
        int nTroopId = kDes.csvid;
        var item = CSVCard.Instance().GetItem(kDes.csvid);
        if (item == null)
        {
            var sXiaobing = CSVLevelWarriors.Instance().GetItem(kDes.csvid);
            if (sXiaobing != null)
            {
                nStyle = sXiaobing.nStyle;
                nTroopId = sXiaobing.nTroopId;
            }
        }
        else
        {
            nStyle = item.nStyle;
            nTroopId = item.nTroopID;

        }
        // Styles of 5 and above are shifted down by 4, so 5 becomes 1 and 7 becomes 3. Smaller
        // values pass through unchanged.
        if (nStyle >= 5)
        {
            nStyle = nStyle - 5 + 1;
        }

        int gid = LogicDllInterface.AddWarriorDescAPI(side, kDes.nForce, kDes.nIntelligence, kDes.nTroops, kDes.fMorale,
            kDes.nSkillID, kDes.nMiliType, kDes.nZhanfa, kDes.fStartPosX, kDes.fStartPosY, kDes.nNation,
        kDes.csvid, kDes.nLevel, kDes.nSkillPriority, kDes.gender, kDes.ability, nAttackRange, nSpeed, (kDes.summonedunit == true) ? 1 : 0, kDes.createEquipID, nStyle, nTroopId, kDes.nController, kDes.nJoinRound);

        // Fight passes bSummon true for warriors with a nonzero nJoinRound. Such late joiners get
        // a GID but no entry in the side list.
        if (bSummon == false)
        {
            m_lSideGids[side].Add(gid);
        }

        // Only passive ids that exist in CSVPassiveSkill are attached; unknown ids are dropped
        // without a log.
        if (kDes.passiveskills != null)
        {
            for (int i = 0; i < kDes.passiveskills.Count; i++)
            {
                var sSkill = CSVPassiveSkill.Instance().GetItem(kDes.passiveskills[i]);
                if (sSkill != null)
                {
                    LogicDllInterface.AddWarriorPassives(gid, kDes.passiveskills[i], false);
                }
            }
        }

        // Zhanfa passives are '|'-separated ids, so '101|102' attaches 101 and 102. They are not
        // checked against CSVPassiveSkill, and a non-numeric entry makes Convert.ToInt32 throw.
        if (!string.IsNullOrEmpty(csvZhanfa.strPassives))
        {
            string[] passivesparam = csvZhanfa.strPassives.Split('|');

            foreach (string s in passivesparam)
            {
                LogicDllInterface.AddWarriorPassives(gid, Convert.ToInt32(s), false);
            }
        }
        // Jianghun passives are attached with the last argument set to true, unlike the card and
        // zhanfa passives.
        if (kDes.jianghun_passiveskills != null && kDes.jianghun_passiveskills.Count > 0)
        {
            foreach (int skillid in kDes.jianghun_passiveskills)
            {
                LogicDllInterface.AddWarriorPassives(gid, skillid, true);
            }
        }

        // 是否使用了兵种
        if (((int)CSVUtility.GetModelType((EMiliType)kDes.nMiliType)) <= (int)EModelType.MODEL_JIANGBING)
        {
            // Only true is ever stored, so IsMiliUsing just tests whether the key exists. Troop
            // types whose model type is above MODEL_JIANGBING are not recorded.
            m_UsingMili[(EMiliType)kDes.nMiliType] = true;
        }

        // 武将合成增加的属性
        if (kDes.smeltAttrs != null && kDes.smeltAttrs.values != null && kDes.smeltAttrs.values.Count > 0)
        {
            // Each key/value pair is registered as a passive variable of this GID; null pairs are
            // skipped.
            for (int i = 0; i < kDes.smeltAttrs.values.Count; i++)
            {
                var kpair = kDes.smeltAttrs.values[i];
                if (kpair != null)
                {
                    LogicDllInterface.AddWarriorPassiveVarValue(gid, kpair.key, kpair.value);
                }
            }
        }

        // CreateTroop uses this group to pass its skill id paired with the intelligence value.
        if (kDes.kNewPassiveSkill != null && kDes.kNewPassiveSkill.values != null && kDes.kNewPassiveSkill.values.Count > 0)
        {
            for (int i = 0; i < kDes.kNewPassiveSkill.values.Count; i++)
            {
                var kPair = kDes.kNewPassiveSkill.values[i];
                if (kPair != null)
                {
                    LogicDllInterface.AddWarriorPassiveVarValue(gid, kPair.key, kPair.value);
                }
            }
        }
        return gid;
    }

    /// <summary>
    /// Resets the fields that belong to one battle. The GID lists created by Init are emptied, not
    /// replaced. The seed is set to 123; Fight overwrites it and ShowLocalBattleInfo keeps it.
    /// </summary>
    private void ClearLocalBattleVars()
    {
        m_AccJianghunStat.Clear();
        m_EquipsInfo.Clear();
        m_iGetStars = 0;
        m_iRandNum = 123;
        m_fEncourageMoral = 0.0f;
        m_bWatchMode = false;
        m_UsingMili.Clear();

        for (int i = 0; i < (int)ESide.SIDE_Max; i++)
        {
            m_lSideGids[i].Clear();
        }
    }

    /// <summary>
    /// A skill id of 0 means no skill and passes. Any other id must exist in CSVSkill; a miss is
    /// logged and makes the caller abandon battle setup.
    /// </summary>
    private bool IsExistSkill(int nSkillID)
    {
        if (nSkillID != 0)
        {
            if (CSVSkill.Instance().GetItem(nSkillID) == null)
            {
                Debug.LogError("UnExist skill :" + nSkillID);
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Handler for SC_PRO_BATTLE_INFO. It stores the deserialized info and ignores it when the
    /// battle data or either troop is missing. Otherwise it starts a non-demo battle with the sides
    /// as sent. Fight runs before the level check, so the type 2 and 7 test sees the new battle's
    /// type.
    /// </summary>
    public void RecieveSCProBattleInfo(int iMsgType, MemoryStream kStream)
    {
        m_kSCBattleInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(BattleInfo)) as BattleInfo;
        if (m_kSCBattleInfo == null || m_kSCBattleInfo.battledata == null)
        {
            return;
        }

        if (m_kSCBattleInfo.battledata.attack == null || m_kSCBattleInfo.battledata.defence == null)
        {
            return;
        }

        m_bDemon = false;
        Fight(m_kSCBattleInfo.battledata, false);

        if (m_iBattleType == 2 ||
            m_iBattleType == 7)
        {
            // Battles of type 2 and 7 select the level from iparam[0], or -1 when iparam is empty.
            Singleton<GameGlobalData>.Instance().SetSelectedLevel((m_kSCBattleInfo.iparam.Count <= 0) ? -1 : m_kSCBattleInfo.iparam[0], false);
        }
        // A battle-verify client log is recorded and reported for every battle accepted here.
        SYSInfoSystem.Instance().AddClientLog(EClientLogType.ECLT_BattleVerify, string.Empty);
        Game.Instance().ReportLog(EClientLogType.ECLT_BattleVerify);
    }

    public BattleInfo GetBattleData()
    {
        return m_kSCBattleInfo;
    }

    /// <summary>
    /// Returns the working clone from Fight, which also holds troops created by equipment.
    /// </summary>
    public BattleData GetRecordBattleData()
    {
        return m_kBattleData;
    }

    /// <summary>
    /// Returns the clone Fight took before any setup. AddRecentlyBattle saves this copy and
    /// FillRealBattleData updates it.
    /// </summary>
    public BattleData GetCleanBattleData()
    {
        return m_kRecordData;
    }

    // 演示录像。
    // battledata是玩家之间的对战...
    public void WatchRecord(BattleData battledata, bool bRecordCenter = false, List<string> listContent = null, bool isCommentDisplay = true)
    {
        // Replays a stored battle. A limitround of 0 selects replay mode; any other value selects
        // record-center mode. If the local player was the defender, the two troops are swapped and
        // mirrored so the player appears on the red attack side. The swap edits the caller's
        // BattleData in place, before Fight clones it.
        if (battledata == null || battledata.attack == null)
        {
            Debug.LogError("battledata error.");
            return;
        }
        if (battledata.limitround == 0)
            battledata.runmode = (int)EDllRunMode.RM_REPLAY;//回放
        else
            battledata.runmode = (int)EDllRunMode.RM_RECORDCENTER;//回放中心
        bool isBothSideReversed = false;

        // The swap mirrors start positions and equipment positions through the origin, so (12, -4)
        // becomes (-12, 4). It also inverts fromwin so the result reads from the new red side.
        if (battledata.defence.pid == PlayerData.Instance().GetPlayerID())
        {
            isBothSideReversed = true;

            BattleTroop defence = battledata.defence;
            BattleTroop attack = battledata.attack;
            battledata.fromwin = !battledata.fromwin;

            foreach (sanguoprotocol.WarriorDesc item in defence.warriors)
            {
                item.fStartPosX *= -1;
                item.fStartPosY *= -1;
            }
            if (defence.equipments != null)
            {
                foreach (EquipDesc item in defence.equipments)
                {
                    item.posx *= -1;
                    item.posy *= -1;
                }
            }
            if (defence.skillQueue != null && defence.skillQueue.items != null)
            {
                foreach (SkillCastQueue.Item item in defence.skillQueue.items)
                {
                    // Caster GIDs of the former defence troop are lowered by 10000, and those of
                    // the former attack troop are raised by 10000, as the troops change sides.
                    item.casterGID -= 10000;
                }
            }
            battledata.attack = defence;

            foreach (sanguoprotocol.WarriorDesc item in attack.warriors)
            {
                item.fStartPosX *= -1;
                item.fStartPosY *= -1;
            }
            if (attack.equipments != null)
            {
                foreach (EquipDesc item in attack.equipments)
                {
                    item.posx *= -1;
                    item.posy *= -1;
                }
            }
            if (attack.skillQueue != null && attack.skillQueue.items != null)
            {
                foreach (SkillCastQueue.Item item in attack.skillQueue.items)
                {
                    item.casterGID += 10000;
                }
            }
            battledata.defence = attack;


        }
        // isBothSideReversed lets Fight process the equipment lists in the swapped order.
        m_bDemon = false;
        m_bIsRecord = bRecordCenter;
        m_bIsCommentDisplay = isCommentDisplay;
        SetBattleRecordComment(listContent);
        Fight(battledata, isBothSideReversed);
    }
    #endregion
    #region fill lua battle data

    private void AddEquipGrowth(EquipEffect ef, int growthType, float growthValue)
    {
        // growthType packs two codes: the hundreds select the ETrapEffect category, and the last
        // two digits select which value to replace. For example, 305 gives category 3 and sub-type
        // 5. Only effects already built by FillEquipByCSV are changed, and combinations that match
        // nothing do nothing.
        ETrapEffect effect = (ETrapEffect)(growthType / 100);
        int type = growthType % 100;

        switch (effect)
        {
            // Sub-type 1 replaces the trigger range of the whole equipment and sub-type 2 its
            // effect range.
            case ETrapEffect.TE_Trap_Start:
                if (type == 1)
                {
                    ef.triggerRange = growthValue;
                }
                else if (type == 2)
                {
                    ef.effectRange = growthValue;
                }
                break;
            // Sub-type 0 sets the damage of instant damage effects (lifeRound 0), sub-type 1 the
            // damage of lasting ones, and sub-type 2 the duration of lasting ones.
            case ETrapEffect.TE_Trap_Damage:
                for (int j = 0; j < ef.effects.Count; j++)
                {
                    EquipBaseEffect be = ef.effects[j];
                    if (type == 0)
                    {
                        if (be.type == (int)ETrapEffect.TE_Trap_Damage && be.lifeRound == 0)
                        {
                            be.effect = growthValue;
                        }
                    }
                    else if (type == 1)
                    {
                        if (be.type == (int)ETrapEffect.TE_Trap_Damage && be.lifeRound != 0)
                        {
                            be.effect = growthValue;
                        }
                    }
                    else if (type == 2)
                    {
                        if (be.type == (int)ETrapEffect.TE_Trap_Damage && be.lifeRound != 0)
                        {
                            be.lifeRound = (int)growthValue;
                        }
                    }
                }
                break;
            // The sub-type encodes both an ability and a field: type / 2 must equal param1, an odd
            // type changes the duration and an even type changes the value. For example, sub-type
            // 5 targets buffs with param1 2 and sets their lifeRound.
            case ETrapEffect.TE_Trap_Buff:
                for (int j = 0; j < ef.effects.Count; j++)
                {
                    EquipBaseEffect be = ef.effects[j];
                    int abilityType = type / 2;
                    if (be.type == (int)ETrapEffect.TE_Trap_Buff && be.param1 == abilityType)
                    {
                        if (type % 2 != 0)
                        {
                            be.lifeRound = (int)growthValue;
                        }
                        else
                        {
                            be.effect = growthValue;
                        }
                    }
                }
                break;
            // Matches ability effects whose param1 equals sub-type + 1, then overwrites param1
            // itself with growthValue.
            case ETrapEffect.TE_Trap_Ability:
                for (int j = 0; j < ef.effects.Count; j++)
                {
                    EquipBaseEffect be = ef.effects[j];
                    if (be.type == (int)ETrapEffect.TE_Trap_Ability && be.param1 == type + 1)
                    {
                        be.param1 = growthValue;
                    }
                }
                break;
            case ETrapEffect.TE_Trap_Battle:
                for (int j = 0; j < ef.effects.Count; j++)
                {
                    EquipBaseEffect be = ef.effects[j];
                    if (be.type == (int)ETrapEffect.TE_Trap_Battle)
                    {
                        be.effect = growthValue;
                    }
                }
                break;
            // Sub-types 0 to 7 replace param2 to param9 of a creation effect. FillEquipByCSV
            // filled those params from the golem's nWu, nZhi, nBing, nAttackRange, nSpeed, nSkill,
            // nMilitype and nAbility. param10, the side, cannot grow.
            case ETrapEffect.TE_Trap_Create:
                for (int j = 0; j < ef.effects.Count; j++)
                {
                    EquipBaseEffect be = ef.effects[j];
                    if (be.type == (int)ETrapEffect.TE_Trap_Create)
                    {
                        if (type == 0)
                        {
                            be.param2 = growthValue;
                        }
                        else if (type == 1)
                        {
                            be.param3 = growthValue;
                        }
                        else if (type == 2)
                        {
                            be.param4 = growthValue;
                        }
                        else if (type == 3)
                        {
                            be.param5 = growthValue;
                        }
                        else if (type == 4)
                        {
                            be.param6 = growthValue;
                        }
                        else if (type == 5)
                        {
                            be.param7 = growthValue;
                        }
                        else if (type == 6)
                        {
                            be.param8 = growthValue;
                        }
                        else if (type == 7)
                        {
                            be.param9 = growthValue;
                        }
                    }
                }
                break;
            // Same scheme as damage: 0 sets the instant cure value, 1 the lasting cure value and 2
            // the lasting duration.
            case ETrapEffect.TE_Trap_Cure:
                for (int j = 0; j < ef.effects.Count; j++)
                {
                    EquipBaseEffect be = ef.effects[j];
                    if (type == 0)
                    {
                        if (be.type == (int)ETrapEffect.TE_Trap_Cure && be.lifeRound == 0)
                        {
                            be.effect = growthValue;
                        }
                    }
                    else if (type == 1)
                    {
                        if (be.type == (int)ETrapEffect.TE_Trap_Cure && be.lifeRound != 0)
                        {
                            be.effect = growthValue;
                        }
                    }
                    else if (type == 2)
                    {
                        if (be.type == (int)ETrapEffect.TE_Trap_Cure && be.lifeRound != 0)
                        {
                            be.lifeRound = (int)growthValue;
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Maps a CSV side code to a library side, depending on the owner. For a red owner, 0 stays 0
    /// and 1 stays 1. For any other owner, 0 and 1 swap. Any other code becomes 3 in both cases.
    /// For example, code 1 with belongRed false gives 0.
    /// </summary>
    private int GetFindSide(int findSideType, bool belongRed)
    {
        int findSide = 0;
        if (belongRed)
        {
            if (findSideType == 0)
            {
                findSide = 0;
            }
            else if (findSideType == 1)
            {
                findSide = 1;
            }
            else
            {
                findSide = 3;
            }
        }
        else
        {
            if (findSideType == 0)
            {
                findSide = 1;
            }
            else if (findSideType == 1)
            {
                findSide = 0;
            }
            else
            {
                findSide = 3;
            }
        }
        return findSide;
    }

    /// <summary>
    /// Turns each nonzero decimal digit d into bit 1 &lt;&lt; d and sums the bits. For example, 13
    /// gives (1 &lt;&lt; 3) + (1 &lt;&lt; 1) = 10. Zero digits add nothing, and inputs of 0 or
    /// below give 0.
    /// </summary>
    private int DecToBit(int dec)
    {
        int bit = 0;
        while (dec > 0)
        {
            int val = dec % 10;
            if (val > 0)
            {
                bit += (1 << val);
            }
            dec /= 10;
        }
        return bit;
    }

    /// <summary>
    /// Works like DecToBit, except that digit d sets bit d - 1. For example, 13 gives (1 &lt;&lt;
    /// 2) + (1 &lt;&lt; 0) = 5. A digit 0 adds nothing, and an input of 0 yields an empty filter.
    /// </summary>
    private int _GetMiliFilter(int csvMiliFilter)
    {
        int iMiliFilter = 0;

        while (csvMiliFilter > 0)
        {
            int val = (csvMiliFilter % 10) - 1;
            if (val >= 0)
            {
                iMiliFilter += (1 << val);
            }
            csvMiliFilter /= 10;
        }

        return iMiliFilter;
    }

    /// <summary>
    /// Copies one CSVEquipmentEffect row into eqEffect for the owner given by belongRed.
    /// Digit-coded troop filters become bit masks through _GetMiliFilter, and side codes become
    /// library sides through GetFindSide. An unknown csvid leaves eqEffect unfilled.
    /// </summary>
    public void FillEquipByCSV(EquipEffect eqEffect, int csvid, float posx, float posy, bool belongRed)
    {
        var item = CSVEquipmentEffect.Instance().GetItem(csvid);
        if (item != null)
        {
            eqEffect.csvid = csvid;
            // Red-owned equipment, and all equipment in watch mode, is shown; other equipment is
            // shown only when nVisible is 1.
            if (belongRed || m_bWatchMode)
            {
                eqEffect.visible = true;
            }
            else
            {
                eqEffect.visible = (item.nVisible == 1);
            }
            eqEffect.pos = new Vector2(posx, posy);
            eqEffect.lifeRound = item.nLifeRound;
            eqEffect.triggerType = item.nTrigType;
            eqEffect.triggerRange = item.fTrigRange;
            eqEffect.triggerMiliFilter = _GetMiliFilter(item.nTrigMiliFiter);
            eqEffect.triggerSide = GetFindSide(item.nTrigFindSide, belongRed);
            eqEffect.triggerParam1 = item.fTrigParam1;
            eqEffect.triggerParam2 = item.fTrigParam2;
            eqEffect.effectRange = item.fEffectRange;
            eqEffect.effectMiliFilter = _GetMiliFilter(item.nEffectMiliFiter);
            eqEffect.effectSide = GetFindSide(item.nEffectFindSide, belongRed);
            eqEffect.effectMaxTarget = item.nMaxTarget;
            eqEffect.circleType = item.nBattleShowFlag;

            eqEffect.effects = new List<EquipBaseEffect>();

            // Each of the four effect slots with a nonzero type becomes one EquipBaseEffect. For a
            // creation effect, fEffect is the golem row id, and that row's stats plus its mapped
            // side fill param2 to param10 so AddEquipToDll can spawn the troop.
            if (item.nEffectType1 != 0)
            {
                EquipBaseEffect be = new EquipBaseEffect();
                be.type = item.nEffectType1;
                be.lifeRound = item.nEffectRound1;
                be.param1 = item.nAttrType1;
                be.effect = item.fEffect1;
                be.attachToCreature = item.nAttachToCreature1;

                if (be.type == (int)ETrapEffect.TE_Trap_Create)
                {
                    var golemItem = CSVEquipmentGolem.Instance().GetItem((int)item.fEffect1);
                    if (golemItem != null)
                    {
                        be.param2 = golemItem.nWu;
                        be.param3 = golemItem.nZhi;
                        be.param4 = golemItem.nBing;
                        be.param5 = golemItem.nAttackRange;
                        be.param6 = golemItem.nSpeed;
                        be.param7 = golemItem.nSkill;
                        be.param8 = golemItem.nMilitype;
                        be.param9 = golemItem.nAbility;
                        be.param10 = GetFindSide(golemItem.nSide, belongRed);
                    }
                }

                eqEffect.effects.Add(be);
            }
            if (item.nEffectType2 != 0)
            {
                EquipBaseEffect be = new EquipBaseEffect();
                be.type = item.nEffectType2;
                be.lifeRound = item.nEffectRound2;
                be.param1 = item.nAttrType2;
                be.effect = item.fEffect2;
                be.attachToCreature = item.nAttachToCreature2;

                if (be.type == (int)ETrapEffect.TE_Trap_Create)
                {
                    var golemItem = CSVEquipmentGolem.Instance().GetItem((int)item.fEffect2);
                    if (golemItem != null)
                    {
                        be.param2 = golemItem.nWu;
                        be.param3 = golemItem.nZhi;
                        be.param4 = golemItem.nBing;
                        be.param5 = golemItem.nAttackRange;
                        be.param6 = golemItem.nSpeed;
                        be.param7 = golemItem.nSkill;
                        be.param8 = golemItem.nMilitype;
                        be.param9 = golemItem.nAbility;
                        be.param10 = GetFindSide(golemItem.nSide, belongRed);
                    }
                }

                eqEffect.effects.Add(be);
            }
            if (item.nEffectType3 != 0)
            {
                EquipBaseEffect be = new EquipBaseEffect();
                be.type = item.nEffectType3;
                be.lifeRound = item.nEffectRound3;
                be.param1 = item.nAttrType3;
                be.effect = item.fEffect3;
                be.attachToCreature = item.nAttachToCreature3;

                if (be.type == (int)ETrapEffect.TE_Trap_Create)
                {
                    var golemItem = CSVEquipmentGolem.Instance().GetItem((int)item.fEffect3);
                    if (golemItem != null)
                    {
                        be.param2 = golemItem.nWu;
                        be.param3 = golemItem.nZhi;
                        be.param4 = golemItem.nBing;
                        be.param5 = golemItem.nAttackRange;
                        be.param6 = golemItem.nSpeed;
                        be.param7 = golemItem.nSkill;
                        be.param8 = golemItem.nMilitype;
                        be.param9 = golemItem.nAbility;
                        be.param10 = GetFindSide(golemItem.nSide, belongRed);
                    }
                }

                eqEffect.effects.Add(be);
            }
            if (item.nEffectType4 != 0)
            {
                EquipBaseEffect be = new EquipBaseEffect();
                be.type = item.nEffectType4;
                be.lifeRound = item.nEffectRound4;
                be.param1 = item.nAttrType4;
                be.effect = item.fEffect4;
                be.attachToCreature = item.nAttachToCreature4;

                if (be.type == (int)ETrapEffect.TE_Trap_Create)
                {
                    var golemItem = CSVEquipmentGolem.Instance().GetItem((int)item.fEffect4);
                    if (golemItem != null)
                    {
                        be.param2 = golemItem.nWu;
                        be.param3 = golemItem.nZhi;
                        be.param4 = golemItem.nBing;
                        be.param5 = golemItem.nAttackRange;
                        be.param6 = golemItem.nSpeed;
                        be.param7 = golemItem.nSkill;
                        be.param8 = golemItem.nMilitype;
                        be.param9 = golemItem.nAbility;
                        be.param10 = GetFindSide(golemItem.nSide, belongRed);
                    }
                }

                eqEffect.effects.Add(be);
            }
        }
    }

    /// <summary>
    /// Creates one equipment in the library and returns its id. If the equipment has no effect
    /// other than creation, it is removed again and -1 is returned. At most one creature is
    /// spawned, by the first creation effect, and its GID is passed to every other effect. A
    /// colour-tagged summary is appended to m_sEquipLog.
    /// </summary>
    private int AddEquipToDll(EquipEffect ef)
    {
        bool isValid = false;

        Vector2 pos = ef.pos;

        string logEquip = string.Empty;
        int equipID = LogicDllInterface.CreateEquipment(ef.lifeRound, pos.x, pos.y);

        var csvEquip = CSVEquipmentEffect.Instance().GetItem(ef.csvid);
        if (csvEquip != null)
        {
            // Substring(5) drops the 'SIDE_' prefix of the side name, so SIDE_Red is logged as
            // Red.
            logEquip += "[00FF00]" + csvEquip.strName + "[-]阵:[00FF00]" + ((ESide)ef.triggerSide).ToString().Substring(5) +
                "[-]触:[00FF00]" + ef.triggerRange + "[-]max:[00FF00]" + ef.effectMaxTarget + "[-]位:[00FF00]" + pos + "[-]\n";
        }

        int creatureGid = 0;
        // 生成陷阱精灵
        for (int j = 0; j < ef.effects.Count; j++)
        {
            var eff = ef.effects[j];
            if (eff.type == (int)ETrapEffect.TE_Trap_Create)
            {
                // The equipment id is passed as createEquip, which ties the spawned troop to this
                // equipment. param10 holds the side that GetFindSide computed.
                creatureGid = CreateTroop((ESide)(int)eff.param10,
                    (int)eff.effect, ef.pos.x, ef.pos.y,
                    (int)eff.param2, (int)eff.param3, (int)eff.param4,
                    eff.param5, (int)eff.param6, (int)eff.param7,
                    (int)eff.param8, (int)eff.param9, equipID, 0);

                if (csvEquip != null)
                {
                    logEquip = "[00FF00]" + csvEquip.strName + "[-]阵:[00FF00]" + ((ESide)(int)eff.param10).ToString().Substring(5) +
                        "[-]兵:[00FF00]" + ((EMiliType)(int)eff.param8).ToString().Substring(3) +
                        "[-]\n位:[00FF00]" + ef.pos + "[-]范:[00FF00]" + eff.param5 + "[-]\n";
                }

                m_sEquipLog += logEquip;
                break;
            }
        }

        // Every non-creation effect is registered, and all of them share the equipment's side,
        // range, target cap and troop filter. The log line written depends on the effect type.
        for (int j = 0; j < ef.effects.Count; j++)
        {
            var eff = ef.effects[j];
            if (eff.type != (int)ETrapEffect.TE_Trap_Create)
            {
                isValid = true;
                LogicDllInterface.AddEquipmentEffect(
                    equipID, eff.type, eff.lifeRound, eff.effect,
                    eff.attachToCreature, creatureGid, 0, ef.effectSide, ef.effectMaxTarget, ef.effectRange,
                    ef.effectMiliFilter, ef.pos.x, ef.pos.y, eff.param1, eff.param2, eff.param3, eff.param4, eff.param5, eff.param6,
                    eff.param7, eff.param8, 0, 0);
                if (eff.type == (int)ETrapEffect.TE_Trap_Damage)
                {
                    logEquip += "持:[00FF00]" + eff.lifeRound + "[-]伤:[00FF00]" + eff.effect + "[-]范:[00FF00]" + ef.effectRange + "[-]\n";
                }
                else if (eff.type == (int)ETrapEffect.TE_Trap_Buff)
                {
                    // Ability names shorter than five characters are logged as empty instead of
                    // being cut.
                    string abilityName = ((ESpecialAbility)(int)eff.param1).ToString();
                    if (abilityName.Length >= 5)
                    {
                        abilityName = abilityName.Substring(5);
                    }
                    else
                    {
                        abilityName = string.Empty;
                    }
                    logEquip += "持:[00FF00]" + eff.lifeRound + "[-]buff:[00FF00]" + eff.effect + "[-]范:[00FF00]" + ef.effectRange + "[-]Type:[00FF00]" + abilityName + "[-]\n";
                }
                else if (eff.type == (int)ETrapEffect.TE_Trap_Battle)
                {
                    logEquip += "持:[00FF00]" + eff.lifeRound + "[-]气:[00FF00]" + eff.effect + "[-]范:[00FF00]" + ef.effectRange + "[-]\n";
                }
                else if (eff.type == (int)ETrapEffect.TE_Trap_Ability)
                {
                    string abilityName = ((ESpecialAbility)(int)eff.param1).ToString();
                    if (abilityName.Length >= 5)
                    {
                        abilityName = abilityName.Substring(5);
                    }
                    else
                    {
                        abilityName = string.Empty;
                    }
                    logEquip += "持:[00FF00]" + eff.lifeRound + "[-]开:[00FF00]" + (eff.effect > 0) + "[-]范:[00FF00]" + ef.effectRange + "[-]Type:[00FF00]" + abilityName + "[-]\n";
                }
            }
        }

        // A trigger range of 0 or less is replaced by 0.001, so the trigger always has a positive
        // radius.
        LogicDllInterface.AddEquipmentTrigger(equipID, ef.triggerType, 0, ef.triggerSide, ef.effectMaxTarget,
            ef.triggerRange > 0 ? ef.triggerRange : 1e-3f, ef.triggerMiliFilter, pos.x, pos.y, ef.triggerParam1, ef.triggerParam2, ef.triggerParam3);

        m_sEquipLog += logEquip;

        if (isValid == false)
        {
            LogicDllInterface.RemoveEquipment(equipID);
            return -1;
        }

        return equipID;
    }

    /// <summary>
    /// Records display data for an equipment created in the library; id -1 from AddEquipToDll is
    /// ignored. Ranges and lifetime come from eq, so growth is included, while models and effects
    /// come from the CSV row.
    /// </summary>
    private void AddEquip(int id, EquipEffect eq)
    {
        if (id != -1)
        {
            var csvEquip = CSVEquipmentEffect.Instance().GetItem(eq.csvid);
            if (csvEquip == null)
            {
                Debug.LogError("UnExist CSVEquipmentEffect:" + eq.csvid);
                return;
            }

            EquipInfo info = new EquipInfo();
            info.id = id;
            info.csvid = eq.csvid;
            info.triggerRange = eq.triggerRange;
            info.effectRange = eq.effectRange;
            info.lifeRound = eq.lifeRound;
            info.model = csvEquip.strModel;
            info.modelLastedFx = csvEquip.strLasted;
            info.modelTriggerFx = csvEquip.strTriggerFx;
            // The 2D battle position (x, y) is placed on the ground plane as (x, 0, y).
            info.position = new Vector3(eq.pos.x, 0, eq.pos.y);
            info.troopLastedFx = csvEquip.strTroopLasted;
            info.troopTriggerFx = csvEquip.strTroopTriggerFx;
            info.visible = eq.visible;
            info.showTrapZi = (csvEquip.nShowTrap == 1);
            info.showTrapPrompt = (csvEquip.nShowTriggerInfo == 1);
            info.circleType = eq.circleType;

            // Dictionary.Add throws if the id is already present. ClearLocalBattleVars empties
            // m_EquipsInfo before each battle.
            m_EquipsInfo.Add(id, info);
        }
    }

    /// <summary>
    /// Registers display data for an equipment that a skill creates during battle. It uses CSV
    /// defaults, is hidden and sits at the origin, and the battlefield's equipment manager is told
    /// about it. Id -1 and unknown csvids are ignored.
    /// </summary>
    public void AddSkillEquip(int id, int csvid)
    {
        if (id != -1)
        {
            var csvEquip = CSVEquipmentEffect.Instance().GetItem(csvid);
            if (csvEquip == null)
            {
                Debug.LogError("UnExist CSVEquipmentEffect:" + csvid);
                return;
            }

            EquipInfo info = new EquipInfo();
            info.id = id;
            info.csvid = csvid;
            info.triggerRange = csvEquip.fTrigRange;
            info.effectRange = csvEquip.fEffectRange;
            info.lifeRound = csvEquip.nLifeRound;
            info.model = csvEquip.strModel;
            info.modelLastedFx = csvEquip.strLasted;
            info.modelTriggerFx = csvEquip.strTriggerFx;
            info.position = new Vector3(0, 0, 0);
            info.troopLastedFx = csvEquip.strTroopLasted;
            info.troopTriggerFx = csvEquip.strTroopTriggerFx;
            info.visible = false;
            info.showTrapZi = false;
            info.showTrapPrompt = false;
            info.circleType = 0;

            m_EquipsInfo.Add(id, info);

            Game.Instance().GetBattlefield().GetEquipmentManager().AddEquip(id);
        }
    }

#endregion

    /// <summary>
    /// Sets up and starts one battle. The input is deep-cloned twice: the first clone becomes
    /// m_kBattleData and is changed during setup, while the second (m_kRecordData) stays as
    /// received. Steps run in a fixed order: reset, tech, warriors for red, blue and neutral,
    /// equipment, skill queues, power levels, run mode, the library's Fight, and finally the scene
    /// change when bEnterBattle is true.
    /// </summary>
    public void Fight(BattleData _battledata, bool isBothSideReversed = false, bool bEnterBattle = true)
    {
        BattleData battledata = ((NetReciever.m_kSerializer.DeepClone(_battledata) as BattleData));
		m_kRecordData = ((NetReciever.m_kSerializer.DeepClone(battledata) as BattleData));

        // Clearing comes first because ClearLocalBattleVars resets m_bWatchMode to false, and the
        // check below then decides watch mode.
        ClearLocalBattleVars();

        #region fill real battle data (new)

        InitBattleLogicCommon();

        m_iBattleType = battledata.type;
        m_iRandNum = battledata.randnum;
        m_fEncourageMoral = battledata.attack.extramorale;
        m_kBattleData = battledata;

        // If the battle is between two other players, not between me and another one.
        if (battledata.attack.pid != PlayerData.Instance().GetPlayerID()
            && battledata.defence.pid != PlayerData.Instance().GetPlayerID())
        {
            m_bWatchMode = true;
        }

        // Tech
        AddTechRestraint(0, battledata.attack.tech);
        AddTechRestraint(1, battledata.defence.tech);

        // Warriors
        if (battledata.attack.warriors != null)
        {
            // Warriors with a nonzero nJoinRound are added as summons, which keeps them out of
            // m_lSideGids.
            for (int i = 0; i < battledata.attack.warriors.Count; i++)
            {
                sanguoprotocol.WarriorDesc kde = battledata.attack.warriors[i];
                // A missing skill returns here. Warriors added earlier stay registered, and the
                // library's Fight is never called.
                if (IsExistSkill(kde.nSkillID) == false)
                {
                    Debug.LogError("battledata skill not exist " + kde.nSkillID);
                    return;
                }

                AddWarriorInfo((int)ESide.SIDE_Red, kde, !(battledata.attack.warriors[i].nJoinRound == 0));
            }
        }
        if (battledata.defence.warriors != null)
        {
            for (int i = 0; i < battledata.defence.warriors.Count; i++)
            {
                sanguoprotocol.WarriorDesc kde = battledata.defence.warriors[i];
                if (IsExistSkill(kde.nSkillID) == false)
                {
                    Debug.LogError("battledata skill not exist " + kde.nSkillID);
                    return;
                }

                AddWarriorInfo((int)ESide.SIDE_Blue, kde, !(battledata.defence.warriors[i].nJoinRound == 0));
            }
        }
        // Each neutral warrior is added to the neutral side, and its csvid is passed to the friend
        // system in turn, so the last warrior's csvid is the one that remains.
        if (battledata.npc != null)
        {
            if (battledata.npc.warriors != null)
            {
                for (int i = 0; i < battledata.npc.warriors.Count; i++)
                {
                    sanguoprotocol.WarriorDesc kde = battledata.npc.warriors[i];
                    if (IsExistSkill(kde.nSkillID) == false)
                    {
                        return;
                    }

					AddWarriorInfo((int)ESide.SIDE_Neutral, kde, false);

					Singleton<SYSFriendSystem>.Instance().SetLastBattleFriendCardID(kde.csvid);
                }
            }
        }

        // Each battle's equipment log starts fresh; AddEquipToDll appends to it.
        m_sEquipLog = "Equips:\n";
        BattleTroopOrder[] btO = new BattleTroopOrder[2];
        #region Decide which side is attacker
        // Whatever the processing order, the attack troop's equipment is treated as red-owned and
        // the defence troop's as blue-owned. isBothSideReversed only changes which list is
        // processed first.
        if (!isBothSideReversed)
        {
            btO[0].m_battleTroop = battledata.attack;
            btO[0].m_isAttacker = true;
            btO[1].m_battleTroop = battledata.defence;
            btO[1].m_isAttacker = false;
        }
        else
        {
            btO[0].m_battleTroop = battledata.defence;
            btO[0].m_isAttacker = false;
            btO[1].m_battleTroop = battledata.attack;
            btO[1].m_isAttacker = true;
        }


        #endregion
        for (int side = 0; side < 2; side++)
        {
            BattleTroop bt = btO[side].m_battleTroop;
            bool isAttacker = btO[side].m_isAttacker;
            if (bt != null && bt.equipments != null)
            {
                foreach (EquipDesc item in bt.equipments)
                {
                    if (item != null)
                    {
                        EquipEffect eqEffect = new EquipEffect();
                        eqEffect.csvid = item.csvid;
                        FillEquipByCSV(eqEffect, item.csvid, item.posx, item.posy, isAttacker);
                        // Growth is applied after the CSV defaults, so it overrides them.
                        if (item.growth != null)
                        {
                            for (int ii = 0; ii < item.growth.Count; ii++)
                            {
                                AddEquipGrowth(eqEffect, item.growth[ii].type, item.growth[ii].value);
                            }
                        }

                        // The equipment lasts at least as long as its longest non-start effect.
                        // For example, lifeRound 3 with effects lasting 0 and 5 rounds becomes 5.
                        foreach (EquipBaseEffect effect in eqEffect.effects)
                        {
                            if (effect.type != (int)ETrapEffect.TE_Trap_Start && effect.lifeRound > eqEffect.lifeRound)
                            {
                                eqEffect.lifeRound = effect.lifeRound;
                            }
                        }

                        // AddEquip skips the -1 returned for equipment without usable effects.
                        var equipID = AddEquipToDll(eqEffect);
                        AddEquip(equipID, eqEffect);
                    }
                }
            }
        }

        // Queued casts are tagged here with their side, red for the attack troop and blue for the
        // defence troop, because AddSkillCastInfo passes the side to the library.
        if (battledata.attack != null)
        {
            if (battledata.attack.skillQueue != null && battledata.attack.skillQueue.items != null)
            {
                for (int i = 0; i < battledata.attack.skillQueue.items.Count; i++)
                {
                    var q = battledata.attack.skillQueue.items[i];
                    q.side = (int)ESide.SIDE_Red;
                    AddSkillCastInfo(q);
                }
            }
        }

        if (battledata.defence != null)
        {
            if (battledata.defence.skillQueue != null && battledata.defence.skillQueue.items != null)
            {
                for (int i = 0; i < battledata.defence.skillQueue.items.Count; i++)
                {
                    var q = battledata.defence.skillQueue.items[i];
                    q.side = (int)ESide.SIDE_Blue;
                    AddSkillCastInfo(q);
                }
            }
        }

        // SYSInfoSystem turns each troop's power value into a level; the library receives both the
        // level and the raw value.
        int redZhanli = SYSInfoSystem.Instance().GetZhanliLevel(battledata.attack.zhanli);
        int blueZhanli = SYSInfoSystem.Instance().GetZhanliLevel(battledata.defence.zhanli);

        LogicDllInterface.SetZhanliLevel((int)ESide.SIDE_Red, redZhanli);
        LogicDllInterface.SetZhanliLevel((int)ESide.SIDE_Blue, blueZhanli);
        LogicDllInterface.SetTroopDesc((int)ESide.SIDE_Red, redZhanli, battledata.attack.zhanli);
        LogicDllInterface.SetTroopDesc((int)ESide.SIDE_Blue, blueZhanli, battledata.defence.zhanli);


        // The run mode is set before the manual flag and before Fight. In replay mode the red
        // side's manual/auto setting is not sent.
        LogicDllInterface.SetRunMode(battledata.runmode);
        if (GetModeRunning(EDllRunMode.RM_REPLAY) == false)
        {
            LogicDllInterface.SetPlayerManual((int)ESide.SIDE_Red, (GetAuto() == true) ? 1 : 0);
        }
        LogicDllInterface.SetLimitRound(battledata.limitround);
        LogicDllInterface.SetController(GetController(battledata.attack, PlayerData.Instance().GetPlayerID()));
        // Starts the simulation with the battle's seed. The second argument is true only when the
        // run mode has the manual bit.
        LogicDllInterface.Fight(battledata.randnum, GetModeRunning(EDllRunMode.RM_MANUAL));

        // When the current scene is already the battlefield, the formation data and UI are cleared
        // and a broadcast starts the battle in place. Otherwise the battle scene is loaded.
        if (bEnterBattle == true)
        {
            int eSceneID = (int)Game.Instance().GetCurScene();
            SceneType eScene = Singleton<SYSSceneHelp>.Instance().GetPlayerSceneType(eSceneID);
            //从布阵界面进入时直接加载战斗
            if (eScene == SceneType.ST_BATTLEFIELD)
            {
                Singleton<SYSBuzhen>.Instance().ClearBuzhenData();
                if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_Buzhen_New, true))
                {
                    Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Buzhen_New);
                }
                MessageHelper.Broadcast(MessageName.MN_EnterbattleFromBuzhen);
            }
            else
            {
                Game.Instance().LoadBattleScene();
            }
        }

        #endregion
    }

    /// <summary>
    /// Toggles auto only in manual run mode, unless need_check is false.
    /// </summary>
    public void SwitchAuto(bool need_check = true)
    {
        if (need_check == true)
        {
            if (GetModeRunning(EDllRunMode.RM_MANUAL) == false)
            {
                return;
            }
        }

        m_auto = !m_auto;
    }

    /// <summary>
    /// Outside manual run mode a battle counts as auto. Passing need_check false returns the stored
    /// flag instead.
    /// </summary>
    public bool GetAuto(bool need_check = true)
    {
        if (need_check == true && GetModeRunning(EDllRunMode.RM_MANUAL) == false)
        {
            return true;
        }
        return m_auto;
    }

    /// <summary>
    /// Writes the library's results into battledata and kBattleInfo. Each side's skill queue is
    /// rebuilt from the library with skillID left at 0, then drum hits, resolved round, win and
    /// stars are stored. Null queues are created first. If the data or either troop is missing, it
    /// returns without changes.
    /// </summary>
    public void FillRealBattleData(BattleInfo kBattleInfo, BattleData battledata)
    {
        if (battledata == null || battledata.attack == null || battledata.defence == null)
        {
            return;
        }

        if (battledata.attack.skillQueue == null)
        {
            battledata.attack.skillQueue = new SkillCastQueue();
        }
        if (battledata.attack.skillQueue.items == null)
        {
            battledata.attack.skillQueue.items = new List<SkillCastQueue.Item>();
        }

        if (battledata.defence.skillQueue == null)
        {
            battledata.defence.skillQueue = new SkillCastQueue();
        }
        if (battledata.defence.skillQueue.items == null)
        {
            battledata.defence.skillQueue.items = new List<SkillCastQueue.Item>();
        }

        if (battledata.npc != null)
        {
            if (battledata.npc.skillQueue == null)
            {
                battledata.npc.skillQueue = new SkillCastQueue();
            }
            if (battledata.npc.skillQueue.items == null)
            {
                battledata.npc.skillQueue.items = new List<SkillCastQueue.Item>();
            }
        }

        battledata.attack.skillQueue.items.Clear();
        battledata.defence.skillQueue.items.Clear();
        if(battledata.npc != null)
        {
            battledata.npc.skillQueue.items.Clear();
        }

        // get skill queue.
        int nSkillCastCount = 0;
        // Red casts go to the attack troop and blue casts to the defence troop, in the order the
        // library reports them.
        nSkillCastCount = LogicDllInterface.GetSkillCastCount((int)ESide.SIDE_Red);
        if (nSkillCastCount > 0)
        {
            for (int i = 0; i < nSkillCastCount; i++)
            {
                SkillCastQueue.Item skillItem = new SkillCastQueue.Item();

                int nCastFrame = 0;
                int nCasterGID = 0;
                LogicDllInterface.GetSkillCastItem((int)ESide.SIDE_Red, i, ref nCastFrame, ref nCasterGID);

                skillItem.casterGID = nCasterGID;
                skillItem.skillID = 0;	// No use
                skillItem.castFrame = nCastFrame;
                skillItem.side = (int)ESide.SIDE_Red;

                battledata.attack.skillQueue.items.Add(skillItem);
            }
        }

        nSkillCastCount = LogicDllInterface.GetSkillCastCount((int)ESide.SIDE_Blue);
        if (nSkillCastCount > 0)
        {
            for (int i = 0; i < nSkillCastCount; i++)
            {
                SkillCastQueue.Item skillItem = new SkillCastQueue.Item();

                int nCastFrame = 0;
                int nCasterGID = 0;
                LogicDllInterface.GetSkillCastItem((int)ESide.SIDE_Blue, i, ref nCastFrame, ref nCasterGID);

                skillItem.casterGID = nCasterGID;
                skillItem.skillID = 0;	// No use
                skillItem.castFrame = nCastFrame;
                skillItem.side = (int)ESide.SIDE_Blue;

                battledata.defence.skillQueue.items.Add(skillItem);
            }
        }

        if (battledata.npc != null)
        {
            nSkillCastCount = LogicDllInterface.GetSkillCastCount((int)ESide.SIDE_Neutral);
            if (nSkillCastCount > 0)
            {
                for (int i = 0; i < nSkillCastCount; i++)
                {
                    SkillCastQueue.Item skillItem = new SkillCastQueue.Item();

                    int nCastFrame = 0;
                    int nCasterGID = 0;
                    LogicDllInterface.GetSkillCastItem((int)ESide.SIDE_Neutral, i, ref nCastFrame, ref nCasterGID);

                    skillItem.casterGID = nCasterGID;
                    skillItem.skillID = 0;	// No use
                    skillItem.castFrame = nCastFrame;
                    skillItem.side = (int)ESide.SIDE_Neutral;

                    battledata.npc.skillQueue.items.Add(skillItem);
                }
            }
        }

        // fromwin follows the red side's win, matching kBattleInfo.bWin.
        battledata.attack.hitnum = LogicDllInterface.GetDrumHits((int)ESide.SIDE_Red);
        battledata.defence.hitnum = LogicDllInterface.GetDrumHits((int)ESide.SIDE_Blue);
        kBattleInfo.iround = LogicDllInterface.GetCurResolvedRound();
        kBattleInfo.bWin = (LogicDllInterface.GetRedSideWin() == 1);

        battledata.fromwin = kBattleInfo.bWin;
        kBattleInfo.iGetStar = m_iGetStars;
    }

    /// <summary>
    /// Sends the battle outcome to the server. Team battles (type 25), demos and replays are not
    /// sent. Battle type 24 is first switched to replay mode, so it is never sent either.
    /// </summary>
    public void SendRealBattleInfo( bool bEndBattle = false )
    {
        //仅限Team战斗
        if(IsTeamBattleType() == true)
        {
            return;
        }

        if (m_iBattleType == 24)
        {
            m_kBattleData.runmode = (int)EDllRunMode.RM_REPLAY;//军贸认为回放
        }

        if (m_bDemon == true || GetModeRunning(EDllRunMode.RM_REPLAY) == true)
        {
            return;
        }
        // Both the clean record copy, which AddRecentlyBattle later saves, and the battle info's
        // own data receive the queues and result. The kBattleInfo fields are written twice with
        // the same values.
        FillRealBattleData(m_kSCBattleInfo, m_kRecordData);
        FillRealBattleData(m_kSCBattleInfo, m_kSCBattleInfo.battledata);

        // A forced end from OnReqEndBattle is always reported as a loss.
        if (bEndBattle == true)
        {
            m_kSCBattleInfo.bWin = false;
        }

        Game.Instance().GetNetMsgSender().Send(m_kSCBattleInfo, ProtocolType.CS_REAL_BATTLE_INFO);

        // Level ids below 1000 are logged as normal, below 2000 as advanced and below 3000 as
        // challenge; higher ids are not logged. The -1 returned for non-level battles falls into
        // normal.
        OSSLog.Level.ELevelType type;
        if (GetCurLevelID() < 1000)
        {
            type = OSSLog.Level.ELevelType.normal;
        }
        else if (GetCurLevelID() < 2000)
        {
            type = OSSLog.Level.ELevelType.advanced;
        }
        else if (GetCurLevelID() < 3000)
        {
            type = OSSLog.Level.ELevelType.challenge;
        }
        else
            return;
        
        OSSLog.Level.End(type, GetCurLevelID(), m_bWin);

    }

    //本地战斗信息
    public void ShowLocalBattleInfo(int iBattleID)
    {
        // Builds and starts a fixed demo battle between two five-card lineups, without server
        // data. It marks the battle as a demo so SendRealBattleInfo skips it, opens all five slots
        // on both sides, uses the 123 seed from ClearLocalBattleVars and runs in manual mode. A
        // missing card row is skipped, but a card whose normal skill is missing stops setup before
        // Fight.
        ClearLocalBattleVars();
        InitBattleLogicCommon();
        LogicDllInterface.SetOpenedWarriorCount(5, 5);

        int skillID0 = -1;
        int skillID1 = -1;
        int skillID2 = -1;
        int gender = 1;
        #region fill warridata

        m_bDemon = true;
        m_iBattleType = 1;
        m_kBattleData = new BattleData();

        m_kBattleData.attack = new BattleTroop();
        m_kBattleData.attack.warriors = new List<sanguoprotocol.WarriorDesc>();
        m_kBattleData.defence = new BattleTroop();
        m_kBattleData.defence.warriors = new List<sanguoprotocol.WarriorDesc>();
        m_kBattleData.npc = new BattleTroop();
        m_kBattleData.npc.warriors = new List<sanguoprotocol.WarriorDesc>();

        m_kBattleData.attack.tech = new TechRestraint();
        m_kBattleData.attack.tech.fGongToQiang = 1;
        m_kBattleData.attack.tech.fQiangToQi = 1;
        m_kBattleData.attack.tech.fQiToGong = 1;

        m_kBattleData.defence.tech = new TechRestraint();
        m_kBattleData.defence.tech.fGongToQiang = 1;
        m_kBattleData.defence.tech.fQiangToQi = 1;
        m_kBattleData.defence.tech.fQiToGong = 1;

        // kJson is an alias of m_kBattleData, so warriors added through it are visible to
        // GetBattleWarrior.
        BattleData kJson = m_kBattleData;

        #region 魏国
        {
            int[] attackWugeCsvIDList = new int[] { 219, 220, 221, 222, 223 };
            int[] attackWugeYList = new int[] { 56, 56, 56, 46, 46 };
            int[] attackWugeZList = new int[] { 0, -16, 16, -16, 16 };
            int[] attackWugeSkillPriority = new int[] { 449, 8, 0, 0, 0 };
            int[] attackWugeZhanfaCsvIDList = new int[] { 5, 3, 3, 5, 5 };

            AddTechRestraint(0, kJson.attack.tech);
            AddTechRestraint(1, kJson.defence.tech);

            // Attack-side coordinates are negated, which places the red lineup on the opposite
            // side of the origin from the blue lineup; the blue lineup uses its table values as
            // given.
            for (int n = 0; n < 5; n++)
            {
                var battleWarrior = CSVCard.Instance().GetItem(attackWugeCsvIDList[n]);
                if (battleWarrior == null)
                {
                    continue;
                }
                sanguoprotocol.WarriorDesc warrior = new sanguoprotocol.WarriorDesc();

                _getPassiveSkillParams(attackWugeCsvIDList[n], ref skillID0, ref skillID1, ref skillID2);
                _getGender(attackWugeCsvIDList[n], ref gender);
                int skillID = battleWarrior.nNormalSkill;
                if (IsExistSkill(skillID) == false)
                {
                    return;
                }

                warrior.nForce = battleWarrior.fForce;
                warrior.nIntelligence = battleWarrior.fIntelligence;
                warrior.nTroops = battleWarrior.fTroops;
                warrior.fMorale = 0;
                warrior.nLevel = 0;
                warrior.nSkillID = skillID;
                warrior.nMiliType = battleWarrior.nMiliType;
                warrior.nZhanfa = attackWugeZhanfaCsvIDList[n];
                warrior.fStartPosX = -attackWugeYList[n];
                warrior.fStartPosY = -attackWugeZList[n];
                warrior.nNation = battleWarrior.nCountry;
                warrior.csvid = attackWugeCsvIDList[n];
                warrior.nSkillPriority = attackWugeSkillPriority[n];

                kJson.attack.warriors.Add(warrior);

                AddWarriorInfo((int)ESide.SIDE_Red, warrior);
            }
        }
        #endregion
        #region 蜀国
        {
            int[] defenceShuCsvIDList = new int[] { 215, 214, 216, 217, 218 };
            int[] defenceShuYList = new int[] { 56, 66, 76, 76, 76 };
            int[] defenceShuZList = new int[] { 0, 0, -16, 16, 0 };
            int[] defenceShuSkillPriority = new int[] { 1, 8, 0, 0, 0 };
            int[] defenceShuZhanfaCsvIDList = new int[] { 1, 1, 5, 5, 3 };

            for (int n = 0; n < 5; n++)
            {
                var battleWarrior = CSVCard.Instance().GetItem(defenceShuCsvIDList[n]);
                if (battleWarrior == null)
                {
                    continue;
                }
                sanguoprotocol.WarriorDesc warrior = new sanguoprotocol.WarriorDesc();

                _getPassiveSkillParams(defenceShuCsvIDList[n], ref skillID0, ref skillID1, ref skillID2);
                _getGender(defenceShuCsvIDList[n], ref gender);
                int skillID = battleWarrior.nNormalSkill;
                if (IsExistSkill(skillID) == false)
                {
                    return;
                }

                warrior.nForce = battleWarrior.fForce;
                warrior.nIntelligence = battleWarrior.fIntelligence;
                warrior.nTroops = battleWarrior.fTroops;
                warrior.fMorale = 0;
                warrior.nLevel = 0;
                warrior.nSkillID = skillID;
                warrior.nMiliType = battleWarrior.nMiliType;
                warrior.nZhanfa = defenceShuZhanfaCsvIDList[n];
                warrior.fStartPosX = defenceShuYList[n];
                warrior.fStartPosY = defenceShuZList[n];
                warrior.nNation = battleWarrior.nCountry;
                warrior.csvid = defenceShuCsvIDList[n];
                warrior.nSkillPriority = defenceShuSkillPriority[n];

                kJson.defence.warriors.Add(warrior);

                AddWarriorInfo((int)ESide.SIDE_Blue, warrior);
            }
        }
        #endregion

        #endregion
        // The demo runs in manual mode only, with no replay or record bits set.
        LogicDllInterface.SetRunMode((int)EDllRunMode.RM_MANUAL);
        LogicDllInterface.Fight(m_iRandNum, false);
        Game.Instance().LoadBattleScene();
    }

    /// <summary>
    /// bDead is reset to false before delegating; the return value and the flags come from the
    /// library.
    /// </summary>
    public bool GetWarriorState(int nIndex, ref bool bDead, ref int nFlag1, ref int nFlag2, ref int nFlag3, ref int nFlag4)
    {
        bDead = false;
        return LogicDllInterface.GetWarriorState(nIndex, ref bDead, ref nFlag1, ref nFlag2, ref nFlag3, ref nFlag4);
    }
    
    /// <summary>
    /// Appends to the live warrior list of m_kBattleData for that side.
    /// </summary>
    private void AddBattleWarrior(ESide side, sanguoprotocol.WarriorDesc warroir)
    {
        GetBattleWarrior(side).Add(warroir);
    }

    /// <summary>
    /// Returns the live warrior list of a side in battleData, which defaults to m_kBattleData.
    /// Returns null for the neutral side when there is no npc data, and for any other side value.
    /// </summary>
    public List<sanguoprotocol.WarriorDesc> GetBattleWarrior(ESide side, BattleData battleData = null)
    {
        if (battleData == null)
        {
            battleData = m_kBattleData;
        }

        if (side == (int)ESide.SIDE_Red)
        {
            return battleData.attack.warriors;
        }
        else if (side == ESide.SIDE_Blue)
        {
            return battleData.defence.warriors;
        }
        else if (side == ESide.SIDE_Neutral)
        {
            if (battleData.npc == null)
            {
                return null;
            }
            return battleData.npc.warriors;
        }

        return null;
    }

    /// <summary>
    /// Returns a new list holding only the warriors present from the start (nJoinRound 0), in their
    /// existing order. GetCardPassiveItemByIndex and GetPassiveLog index this filtered list.
    /// </summary>
    public List<sanguoprotocol.WarriorDesc> GetInitBattleWarrior(ESide eSide, BattleData battleData = null)
    {
        var desc = GetBattleWarrior(eSide, battleData);
        if (desc == null)
        {
            return null;
        }
        List<sanguoprotocol.WarriorDesc> result = new List<sanguoprotocol.WarriorDesc>();
        for (int i = 0; i < desc.Count; ++i)
        {
            if (desc[i].nJoinRound == 0)
            {
                result.Add(desc[i]);
            }
        }
        return result;
    }
    
    /// <summary>
    /// 返回当前战斗的类型
    /// </summary>
    /// <returns></returns>

    public int GetBattleType()
    {
        // Fight sets this from battledata.type; ShowLocalBattleInfo sets it to 1.
        return m_iBattleType;
    }

    /// <summary>
    /// Type 25 is the only team type. A type of -1 means the current battle's type.
    /// </summary>
    public bool IsTeamBattleType(int type = -1)
    {
        int theType = (type == -1) ? m_iBattleType : type;

        if(theType == 25)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Makes sure m_kBattleResult has at least one frame, then fills the first frame from current
    /// library state. Any further frames are left untouched.
    /// </summary>
    public void RecieveBattleResult()
    {
        if (m_kBattleResult == null)
        {
            m_kBattleResult = new SCBattleResult();
        }
        if (m_kBattleResult.frames == null)
        {
            m_kBattleResult.frames = new List<SCBattleResult.Frame>();
        }
        if (m_kBattleResult.frames.Count < 1)
        {
            m_kBattleResult.frames.Add(new SCBattleResult.Frame());
        }
        fillResult(m_kBattleResult.frames[0]);

    }

    /// <summary>
    /// Refreshes the red side, then the blue side, then the action list, all in place.
    /// </summary>
    private void fillResult(SCBattleResult.Frame kFrame)
    {
        fillRed(kFrame);
        fillBlue(kFrame);
        fillAction(kFrame);
    }

    /// <summary>
    /// Writes HP, force and intelligence for each red GID in m_lSideGids, reusing existing list
    /// slots and trimming leftovers, then records the side's morale. The three lists keep the same
    /// length. For example, with 5 old entries and 3 GIDs, slots 0 to 2 are overwritten and the
    /// last 2 are removed.
    /// </summary>
    private void fillRed(SCBattleResult.Frame kFrame)
    {
        int iLogicSide = (int)ESide.SIDE_Red;

        if (kFrame.redhp == null)
        {
            kFrame.redhp = new List<float>();
            kFrame.redForce = new List<float>();
            kFrame.redIntel = new List<float>();
        }

        int iWarriorCount = LogicDllInterface.GetWarriorCount(iLogicSide);

        int i = 0;
        List<int> idsRed = m_lSideGids[iLogicSide];
        for (; i < idsRed.Count; i++)
        {
            if (i < kFrame.redhp.Count)
            {
                kFrame.redhp[i] = LogicDllInterface.GetHP(idsRed[i]);
                kFrame.redForce[i] = LogicDllInterface.GetForce(idsRed[i]);
                kFrame.redIntel[i] = LogicDllInterface.GetIntelligence(idsRed[i]);
            }
            else
            {
                kFrame.redhp.Add(LogicDllInterface.GetHP(idsRed[i]));
                kFrame.redForce.Add(LogicDllInterface.GetForce(idsRed[i]));
                kFrame.redIntel.Add(LogicDllInterface.GetIntelligence(idsRed[i]));
            }
        }

        int iLack = kFrame.redhp.Count - i;

        if (iLack > 0)
        {
            kFrame.redhp.RemoveRange(i, iLack);
            kFrame.redForce.RemoveRange(i, iLack);
            kFrame.redIntel.RemoveRange(i, iLack);
        }
        
        kFrame.redSideMorale = LogicDllInterface.GetMorale(iLogicSide);
    }

    /// <summary>
    /// Same as fillRed, for the blue side's GIDs.
    /// </summary>
    private void fillBlue(SCBattleResult.Frame kFrame)
    {
        int iLogicSide = (int)ESide.SIDE_Blue;

        if (kFrame.bluehp == null)
        {
            kFrame.bluehp = new List<float>();
            kFrame.blueForce = new List<float>();
            kFrame.blueIntel = new List<float>();
        }

        List<int> idsBlue = m_lSideGids[iLogicSide];

        int i = 0;
        for (; i < idsBlue.Count; i++)
        {
            if (i < kFrame.bluehp.Count)
            {
                kFrame.bluehp[i] = LogicDllInterface.GetHP(idsBlue[i]);
                kFrame.blueForce[i] = LogicDllInterface.GetForce(idsBlue[i]);
                kFrame.blueIntel[i] = LogicDllInterface.GetIntelligence(idsBlue[i]);
            }
            else
            {
                kFrame.bluehp.Add(LogicDllInterface.GetHP(idsBlue[i]));
                kFrame.blueForce.Add(LogicDllInterface.GetForce(idsBlue[i]));
                kFrame.blueIntel.Add(LogicDllInterface.GetIntelligence(idsBlue[i]));
            }
        }

        int iLack = kFrame.bluehp.Count - i;

        if (iLack > 0)
        {
            kFrame.bluehp.RemoveRange(i, iLack);
            kFrame.blueForce.RemoveRange(i, iLack);
            kFrame.blueIntel.RemoveRange(i, iLack);
        }


        kFrame.blueSideMorale = LogicDllInterface.GetMorale(iLogicSide);
    }

    /// <summary>
    /// Mirrors the library's action list into kFrame.actions. Each action's warrior, type, value,
    /// position and targets are written over an existing entry or into a new one, and entries
    /// beyond the library's count are removed.
    /// </summary>
    private void fillAction(SCBattleResult.Frame kFrame)
    {
        int iActions = LogicDllInterface.GetActionCount();

        if (kFrame.actions == null)
        {
            kFrame.actions = new List<SCBattleResult.Action>();
        }

        int i = 0;
        for (; i < iActions; i++)
        {
            SCBattleResult.Action kA;
            if (i < kFrame.actions.Count)
            {
                kA = kFrame.actions[i];
            }
            else
            {
                kA = new SCBattleResult.Action();
                kFrame.actions.Add(kA);
            }

            int nWarriorID = 0;
            int nActionType = 0;
            int nActionValue = 0;
            LogicDllInterface.GetActionBaseInfo(i, ref nWarriorID, ref nActionType, ref nActionValue);

            kA.warriorID = nWarriorID;
            kA.actionType = nActionType;
            kA.actionValue = nActionValue;

            LogicDllInterface.GetActionPosInfo(i, ref kA.posx, ref kA.posy);

            fillTargetDetail(i, kA);
        }

        if (kFrame.actions.Count > i)
        {
            kFrame.actions.RemoveRange(i, kFrame.actions.Count - i);
        }


    }

    /// <summary>
    /// Mirrors the targets of one action in the same way, keeping skill index, target id, value and
    /// param1 per entry, then trims extra entries.
    /// </summary>
    private void fillTargetDetail(int nActionIndex, SCBattleResult.Action kA)
    {
        if (kA.targetWarriors == null)
        {
            kA.targetWarriors = new List<SCBattleResult.Action.TargetDetail>();
        }

        int iTargets = LogicDllInterface.GetActionTargetsCount(nActionIndex);

        int i = 0;
        for (; i < iTargets; i++)
        {
            int nSkillIndex = 0;
            int nTargetID = 0;
            float fDetailValue = 0;
            int nParam1 = 0;
            LogicDllInterface.GetActionTarget(nActionIndex, i, ref nSkillIndex, ref nParam1, ref nTargetID, ref fDetailValue);

            SCBattleResult.Action.TargetDetail kTd = new SCBattleResult.Action.TargetDetail();
            if (i < kA.targetWarriors.Count)
            {
                kTd = kA.targetWarriors[i];
            }
            else
            {
                kTd = new SCBattleResult.Action.TargetDetail();
                kA.targetWarriors.Add(kTd);
            }

            kTd.targetID = nTargetID;
            kTd.nSkillIndex = nSkillIndex;
            kTd.detailValue = fDetailValue;
            kTd.nParam1 = nParam1;

        }

        if (kA.targetWarriors.Count > i)
        {
            kA.targetWarriors.RemoveRange(i, kA.targetWarriors.Count - i);
        }


    }

    /// <summary>
    /// Indexes outside 0 to 4 are ignored. Once set, a slot stays marked until Init runs again.
    /// </summary>
    public void SetTroopsPos(int index, Vector3 tmpPos)
    {
        if (index < 0 || index >= 5)
            return;

        m_kWarriorPos[index] = tmpPos;
        m_kTroopsHasPos[index] = true;
    }

    /// <summary>
    /// True when any set slot has approximately the same x and y as tmpPos. z is not compared.
    /// </summary>
    public bool IsHaveTroopsPos(Vector3 tmpPos)
    {
        for (int i = 0; i < 5; ++i)
        {
            Vector3 tempPos = m_kWarriorPos[i];
            if (m_kTroopsHasPos[i] && Mathf.Approximately(tempPos.x, tmpPos.x) && Mathf.Approximately(tempPos.y, tmpPos.y))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Ranks the slot at index by the key x * 100 + y * 1000, which is written into every slot's z.
    /// Returns 95 plus the number of slots with a strictly smaller key, so results run from 95 to
    /// 99. For example, keys 0, 2100, 1500, 3100 and 0 give index 1 the value 95 + 3 = 98. Unset
    /// slots count with their stored position. An index outside 0 to 4 is compared against a key of
    /// 0.
    /// </summary>
    public int GetTroopsDepth(int index)
    {
        float fTemp = 0;

        for (int i = 0; i < 5; i++)
        {
            Vector3 tempPos = m_kWarriorPos[i];
            m_kWarriorPos[i].z = tempPos.x *  100 + tempPos.y * 1000;

            if (index == i)
            {
                fTemp = m_kWarriorPos[i].z;
            }
        }

        int iTemp = 0;

        for (int i = 0; i < 5; i++)
        {
            Vector3 tempPos = m_kWarriorPos[i];
            if (fTemp > tempPos.z)
            {
                iTemp++;
            }
        }

        return 95 + iTemp;
    }

    /// <summary>
    /// runmode is a bit set. The result is true when any bit of mode is present, and false before
    /// any battle data exists.
    /// </summary>
    public bool GetModeRunning(EDllRunMode mode)
    {
        return m_kBattleData != null && (m_kBattleData.runmode & (int)mode) != 0;
    }

    /// <summary>
    /// Returns the player's position in the troop's teammember list. Returns 0 when the list is
    /// null or does not contain the player, so the first member and a non-member both give 0.
    /// </summary>
    public int GetController(BattleTroop rBattleTroop, uint iPlayerId)
    {
        List<int> iList = rBattleTroop.teammember;
        if (iList == null)
        {
            return 0;
        }

        for (int i = 0; i < iList.Count; i++)
        {
            if (iList[i] == iPlayerId)
            {
                return i;
            }
        }

        return 0;
    }

    #region Events
    /// <summary>
    /// 通用战斗异常的协议异常，告诉客户端哪里出问题了
    /// </summary>
    private void OnBattleException()
    {

        // Handles only ET_BATTLEEXCEPTION events that carry at least one int param. It shows a
        // notice with the error code, then posts a file from the persistent data path to the SDK's
        // dispatch URL: the first line as id, the second as win and the rest as data. Codes 3 and
        // 4 also reset local files.
        GameEvent kGameEvent = PlayerData.Instance().GetGameEvent();
        if (kGameEvent.eventtype != (int)EEventType.ET_BATTLEEXCEPTION)
        {
            return;
        }
        if (kGameEvent.intparam.Count < 1)
        {
            Debug.LogError("Param Error.");
            return;
        }

        //显示异常文字
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.BattleExecption + kGameEvent.intparam[0].ToString());

        //将这个战斗数据发到服务端报错
        StreamReader sr = new StreamReader(System.IO.Path.Combine(Application.persistentDataPath, "verify.txt"));
        WWWForm formdata;
        WWW post;
        try
        {
            formdata = new WWWForm();
            formdata.AddField("type", "BattleExc");
            formdata.AddField("id", sr.ReadLine());
            formdata.AddField("win", sr.ReadLine());
            formdata.AddField("data", sr.ReadToEnd());

            post = new WWW(Singleton<SdkInterface>.Instance().Data.DispatchUrl, formdata);
        }
        finally
        {
            if (sr != null)
                sr.Dispose();
        }

        // For codes 3 and 4, the server time is saved under BattleErrorDay. Each info-list file
        // for the Lua, Config and BattleCommon folders is then deleted, but only when its
        // directory exists.
        if (kGameEvent.intparam[0] == 3 || kGameEvent.intparam[0] == 4)
        {
            //1.记录出错时间
            UInt64 iTemp = (uint)Singleton<UT_TimeSystem>.Instance().GetServerTime();
            Singleton<ConfigSystem>.Instance().SetString(ConfigSystem.ConfigType.BattleErrorDay, iTemp.ToString());

            //2.并删除相关文件名
            List<int> tempList = new List<int>() { (int)LogicSDK.FolderType.Lua, (int)LogicSDK.FolderType.Config, (int)LogicSDK.FolderType.BattleCommon };
            for (int i = 0; i < tempList.Count; ++i)
            {
                string delpath = System.IO.Path.GetDirectoryName(Singleton<UabManager>.Instance().LocalUabInfoListPaths[tempList[i]]);
                if (System.IO.Directory.Exists(delpath))
                {
                    System.IO.File.Delete(Singleton<UabManager>.Instance().LocalUabInfoListPaths[tempList[i]]);//lua,config,battle
                }
            }
        }

    }

    void OnRestartBattle()
    {
        // Only raises the flag; Update shows the question on a later frame.
        GameEvent kGameEvent = PlayerData.Instance().GetGameEvent();
        if (kGameEvent.eventtype != (int)EEventType.ET_RESTARTBATTLE_ASK)
        {
            return;
        }
        m_bRestartConfirm = true;

    }

    /// <summary>
    /// 竞技场时如果战斗者退出后向战斗界面发的通知
    /// </summary>
    void OnEventArenaInBattle()
    {
        // Formats the notice with the event's first string param.
        GameEvent kGameEvent = PlayerData.Instance().GetGameEvent();
        if (kGameEvent.eventtype != (int)EEventType.Event_Arena_InBattle)
        {
            return;
        }

        string strContent = string.Format(ConstString.ArenaInBattle, kGameEvent.strparam[0]);
        SYSInfoSystem.Instance().AddUIMessageNotice(strContent);

    }

    /// <summary>
    /// 竞技场时由于一个玩家等待超时直接导致战斗结束
    /// </summary>
    void OnEventArenaInBattleOverTime()
    {
        // Shows the timeout notice only for events whose type is ET_BATTLEEXCEPTION.
        GameEvent kGameEvent = PlayerData.Instance().GetGameEvent();
        if (kGameEvent.eventtype != (int)EEventType.ET_BATTLEEXCEPTION)
        {
            return;
        }
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.ArenaInBattleOverTime);
    }

    /// <summary>
    /// Restores a battle tied to an activity. The activity id is the first int param, or -1 when
    /// there is none, and an id with no CSVActivity row ends here. After RestoreBattle, rich-card
    /// activities also receive the event.
    /// </summary>
    void OnRestartBattleExtraInfo()
    {
        GameEvent kGameEvent = PlayerData.Instance().GetGameEvent();
        if (kGameEvent.eventtype != (int)EEventType.ET_RESTARTBATTLE_EXTRA_INFO)
        {
            return;
        }

        int iActivityID = -1;

        if (kGameEvent.intparam == null)
        {
            return;
        }

        if (kGameEvent.intparam.Count > 0)
        {
            iActivityID = kGameEvent.intparam[0];
        }

        var csvItem = CSVActivity.Instance().GetItem(iActivityID);
        if (csvItem == null)
        {
            return;
        }

        Singleton<SYSActivitySystem>.Instance().RestoreBattle(iActivityID);

        switch (csvItem.nType)
        {
            case (int)EActivityType.EAT_RichCard:
                SYSAcivityRichCard card = Singleton<SYSActivitySystem>.Instance().GetAcivity(iActivityID) as SYSAcivityRichCard;
                card.OnBattleRestartUpdate(kGameEvent);
                break;
        }
    }

    /// <summary>
    /// 点击对话窗的YN回调（继续）
    /// </summary>
    void OnSelectReqOk()
    {
        // Answers the restart question with EBR_OK on CS_RESTARTBATTLECONFIRM.
        GameEvent kEvent = new GameEvent();
        kEvent.eventtype = (int)EEventType.ET_RESTARTBATTLE_ASK;
        kEvent.intparam = new List<int>();
        kEvent.intparam.Add((int)EBattleRestart.EBR_OK);
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_RESTARTBATTLECONFIRM);
    }

    /// <summary>
    /// 点击对话窗的YN回调（不继续）
    /// </summary>
    void OnSelectReqCancel()
    {
        // Answers the restart question with EBR_CANCEL on CS_RESTARTBATTLECONFIRM.
        GameEvent kEvent = new GameEvent();
        kEvent.eventtype = (int)EEventType.ET_RESTARTBATTLE_ASK;
        kEvent.intparam = new List<int>();
        kEvent.intparam.Add((int)EBattleRestart.EBR_CANCEL);
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_RESTARTBATTLECONFIRM);
    }
   
    #endregion Events

    #region Getter Setter
    /// <summary>
    /// Troop types used in the current battle. AddWarriorInfo fills it and ClearLocalBattleVars
    /// empties it.
    /// </summary>
    private System.Collections.Generic.Dictionary<EMiliType, bool> m_UsingMili = new System.Collections.Generic.Dictionary<EMiliType, bool>();
    public bool IsMiliUsing(EMiliType mili)
    {
        if (m_UsingMili.ContainsKey(mili))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Linear search of the ids that _initPassiveSkills collected.
    /// </summary>
    public bool IsJianghunSkill(int skill_id)
    {
        foreach (var item in m_JianghunSkills)
        {
            if (item == skill_id)
            {
                return true;
            }
        }

        return false;
    }

    //江魂看信息用的数据
    private System.Collections.Generic.Dictionary<int, int> m_AccJianghunStat = new System.Collections.Generic.Dictionary<int, int>();
    /// <summary>
    /// Adds value to the running total for id, creating the entry on first use. The totals are
    /// cleared before each battle.
    /// </summary>
    public void AddJianghunAccStat(int id, int value)
    {
        if (m_AccJianghunStat.ContainsKey(id))
        {
            m_AccJianghunStat[id] += value;
        }
        else
        {
            m_AccJianghunStat.Add(id, value);
        }
    }

    /// <summary>
    /// Returns one line per id: the id followed by its total right-aligned in six characters. For
    /// example, id 3 with 42 gives '3    42'.
    /// </summary>
    public string GetJianghunAccStat()
    {
        string strInfo = string.Empty;

        foreach (var item in m_AccJianghunStat)
        {
            strInfo += string.Format("{0}{1, 6}\n", item.Key, item.Value);
        }

        return strInfo;
    }


    /// <summary>
    /// 切换武力智力显示
    /// </summary>
    public void SetBattleAttrType()
    {
        // Flips the displayed attribute between Wu and Zhi and shows a notice naming the new one.
        string strType = string.Empty;
        if (m_eShowAttrType == EBattleAttrType.EBAT_Wu)
        {
            m_eShowAttrType = EBattleAttrType.EBAT_Zhi;
            strType = ConstString.Zhili;
        }
        else
        {
            m_eShowAttrType = EBattleAttrType.EBAT_Wu;
            strType = ConstString.Wuli;
        }

        SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_BattleInfo01, strType));
    }

    public EBattleAttrType GetBattleAttrType()
    {
        return m_eShowAttrType;
    }
    
    /// <summary>
    /// Distinct passive types from rows with nTeam 1, filled by Init.
    /// </summary>
    private List<EPassiveSkill> m_kListTeamBuff = new List<EPassiveSkill>();

    /// <summary>
    /// Duplicate types are skipped and the list is never cleared, so each call only adds types not
    /// yet present.
    /// </summary>
    private void InitTeamBattleBuff()
    {
        {
            Dictionary<int, CSVPassiveSkill.Item> kv = CSVPassiveSkill.Instance().m_kItems;
            foreach (KeyValuePair<int, CSVPassiveSkill.Item> it in kv)
            {
                CSVPassiveSkill.Item v = it.Value;
                if (v.nTeam == 1)
                {
                    if (m_kListTeamBuff.Contains((EPassiveSkill)v.nType) == false)
                    {
                        m_kListTeamBuff.Add((EPassiveSkill)v.nType);
                    }
                }
            }
        }
    }

    public List<EPassiveSkill> GetTeamBattleBuff()
    {
        return m_kListTeamBuff;
    }

    /// <summary>
    /// 点击战斗评论的开关选项
    /// </summary>
    public void SetBattleCommentSwitch()
    {
        // Toggles the comment switch between open and closed.
        if (m_eCommentSwitch == EBattleComment.EBC_Close)
        {
            m_eCommentSwitch = EBattleComment.EBC_Open;
        }
        else
        {
            m_eCommentSwitch = EBattleComment.EBC_Close;
        }
    }

    public EBattleComment GetBattleCommentSwitch()
    {
        return m_eCommentSwitch;
    }
    #endregion

    #region 战斗回放保存
    /// <summary>
    /// 将值放到保存列表
    /// </summary>
    public void AddRecentlyBattle(BattleInfo data)
    {
        // Keeps at most Max_TmpBattleRecord_Count entries, newest first: when the list is full,
        // the last entry is dropped before the new one is inserted at index 0. The caller's info
        // gets a deep clone of the clean record data in place of its own battle data.
        if (m_kListRecentlyBattleData.Count == Max_TmpBattleRecord_Count && m_kListRecentlyBattleData.Count > 0)
        {
            m_kListRecentlyBattleData.RemoveAt(m_kListRecentlyBattleData.Count - 1);
        }

        //避免存放到本地后被清理掉数据
        data.battledata = ((NetReciever.m_kSerializer.DeepClone(m_kRecordData) as BattleData));
        m_kListRecentlyBattleData.Insert(0, data);
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.SaveSuccess);
    }

    /// <summary>
    /// 得到保存的列表数据
    /// </summary>
    /// <returns></returns>
    public List<BattleInfo> GetSavedBattleData()
    {
        // Returns the live list, so changes made by the caller affect the stored records.
        return m_kListRecentlyBattleData;
    }

    /// <summary>
    /// 移除保存的列表中第i个数据
    /// </summary>
    /// <param name="i"></param>
    public void BattleDataRemoveItem(int i)
    {
        // i must be within the list, or RemoveAt throws.
        m_kListRecentlyBattleData.RemoveAt(i);
    }

    #endregion 战斗回放保存（到最近布阵界面）

    /// <summary>
    /// 请求结束战斗
    /// </summary>
    public void OnReqEndBattle( EBattleType eType )
    {
        //战斗中跳转到新场景前，都算一次客户端强制结束战斗
        SendRealBattleInfo(true);
        // Sends the result first, as a loss, and then tells the library that the blue side won.
        LogicDllInterface.SetBlueSideWin();
    }

    /// <summary>
    /// 战斗正常结束掉tips并跳转场景
    /// </summary>
    public void OnEndBattle()
    {
        // Broadcasts MN_BattlePause with false, then opens the result UI with fixed values of
        // false and 0.
        int troopLeft = 0;
        int troopTotal = 0;
        int iRandNum = 0;
        bool bRedWin = false;

        MessageHelper.Broadcast<bool>(MessageName.MN_BattlePause, false);
        Game.Instance().GetBattlefield().ShowBattleResultUI(bRedWin, troopLeft, troopTotal, iRandNum);
    }

    /// <summary>
    /// 结束战斗回放进入到战报保存界面
    /// </summary>
    public void OnEndRecordBattle()
    {
        // Returns to the scene recorded as the last one, or to LVL_Jinzhou when none is recorded.
        ELevel eSceneId = Singleton<SYSInfoSystem>.Instance().GetLastScene();
        if (eSceneId == ELevel.LVL_None)
            eSceneId = ELevel.LVL_Jinzhou;
        Game.Instance().LoadScene(eSceneId, false, false, 0);
    }

    /// <summary>
    /// Type 23 battles show the chat of the player's date room. Other battles show the comments
    /// given to WatchRecord, which may be null.
    /// </summary>
    public List<string> GetComment()
    {
        List<string> temp = new List<string>();

        if(m_iBattleType == 23)
        {
            temp = Singleton<SYSChat>.Instance().GetDateRoomMsg(Singleton<SYSDate>.Instance().GetMyRoomId());
        }
        else
        {
            temp = GetBattleRecordComment();
        }        
        return temp;
    }

    private List<string> GetBattleRecordComment()
    {
        return m_kSavedListContent;
    }

    private void SetBattleRecordComment(List<string> listContent)
    {
        m_kSavedListContent = listContent;
    }

    /// <summary>
    /// InitBattleComment resets this to -1.
    /// </summary>
    private int m_nLastCommentIndex = -1;
    public void InitBattleComment()
    {
        m_nLastCommentIndex = -1;
    }


    public bool GetRecordCenterFlag()
    {
        return m_bIsRecord;
    }

    public bool GetCommentDisplayStatus()
    {
        return m_bIsCommentDisplay;
    }

    /// <summary>
    /// 判断这个warrior是不是设置的江魂增益
    /// </summary>
    /// <param name="kW"></param>
    /// <returns></returns>
    public bool IsAreaEquipment(Warrior kW)
    {
        // True for a creature whose golem row's skill is a passive whose nType minus 10000 equals
        // EPST_StaticArea. Non-creatures and missing rows give false.
        if(kW.IsCreature())
        {
            int iCsvID = kW.GetCSVID();
            var csvEquipment = CSVEquipmentGolem.Instance().GetItem(iCsvID);
            if (csvEquipment != null)
            {
                int iCsvSkill = csvEquipment.nSkill;
                var csvSkill = CSVPassiveSkill.Instance().GetItem(iCsvSkill);
                if(csvSkill != null)
                {
                    int iType = csvSkill.nType - 10000;
                    if(iType == (int)EPassiveSkill.EPST_StaticArea)
                    {
                        return true;
                    }
                }   
            }
        }

        return false;
    }

    /// <summary>
    /// 判断这个EffectID是不是设置的江魂的增益效果
    /// </summary>
    public bool IsAreanEffect(int nEffectCSVID)
    {
        // Applies the same test starting from an equipment effect row, whose fEffect1 is read as
        // the golem row id.
        var csvEquipEffect = CSVEquipmentEffect.Instance().GetItem(nEffectCSVID);
        if (csvEquipEffect == null)
        {
            return false;
        }

        //equipgole里的csvid存放在effect里的fEffect1中
        int iGolemID = (int)csvEquipEffect.fEffect1;
        var csvEquipGolemInfo = CSVEquipmentGolem.Instance().GetItem(iGolemID);
        if (csvEquipGolemInfo != null)
        {
            int iCsvSkill = csvEquipGolemInfo.nSkill;
            var csvSkill = CSVPassiveSkill.Instance().GetItem(iCsvSkill);
            if (csvSkill != null)
            {
                int iType = csvSkill.nType - 10000;
                if (iType == (int)EPassiveSkill.EPST_StaticArea)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the golem's nAttackRange when the effect spawns a static-area creature, otherwise 0.
    /// </summary>
    public float GetAreaRange(int nEffectCSVID)
    {
        var csvEquipEffect = CSVEquipmentEffect.Instance().GetItem(nEffectCSVID);
        if (csvEquipEffect == null)
        {
            return 0.0f;
        }

        //equipgole里的csvid存放在effect里的fEffect1中
        int iGolemID = (int)csvEquipEffect.fEffect1;
        var csvEquipGolemInfo = CSVEquipmentGolem.Instance().GetItem(iGolemID);
        if (csvEquipGolemInfo != null)
        {
            int iCsvSkill = csvEquipGolemInfo.nSkill;
            var csvSkill = CSVPassiveSkill.Instance().GetItem(iCsvSkill);
            if (csvSkill != null)
            {
                int iType = csvSkill.nType - 10000;
                if (iType == (int)EPassiveSkill.EPST_StaticArea)
                {
                    return csvEquipGolemInfo.nAttackRange;
                }
            }
        }

        return 0.0f;
    }

    /// <summary>
    /// Divides the resolved round count by 4 with integer division, so 37 rounds gives 9.
    /// </summary>
    public ulong GetRoundTime()
    {
        int seconds = LogicDllInterface.GetCurResolvedRound() / 4;
        return (ulong)seconds;
    }

    /// <summary>
    /// Same conversion, applied to the round stored in the battle info.
    /// </summary>
    public ulong GetTeamFinishRoundTime()
    {
        int seconds = m_kSCBattleInfo.iround / 4;
        return (ulong)seconds;
    }

	/// <summary>
	/// Returns the live GID list for a side below SIDE_Max, or null otherwise.
	/// </summary>
	public List<int> GetSideGids(ESide side)
	{
		if (side < ESide.SIDE_Max)
		{
			return m_lSideGids[(int)side];
		}

		return null;
	}
	/// <summary>
	/// Adds a GID to a side's list; sides at or above SIDE_Max are ignored.
	/// </summary>
	public void AddSideGids(ESide side, int gid)
	{
		var list = GetSideGids(side);
		if (list == null)
		{
			return;
		}
		list.Add(gid);
	}

	/// <summary>
	/// Add troop
	/// </summary>
	/// <param name="csvid"></param>
	/// <param name="posx"></param>
	/// <param name="posy"></param>
	/// <returns> GID </returns>
	private int CreateTroop(ESide side, int csvid, float posx, float posy,
		int force, int intelligence, int troops, float attackrange, int speed,
		int skillid, int militype, int ability, int createEquip, int masterGID)
	{
		// Builds a summoned-unit description from golem values, registers it with the library and
		// appends it to m_kBattleData's side list, returning the GID (or -1 from AddWarriorInfo).
		// It is not passed as a summon, so it also gets an entry in m_lSideGids. Zhanfa 0 is used,
		// so CSVZhanfa row 0 must exist for registration to succeed.
		sanguoprotocol.WarriorDesc kDes = new sanguoprotocol.WarriorDesc();

		kDes.nForce = force;
		kDes.nIntelligence = intelligence;
		kDes.nTroops = troops;
		kDes.fMorale = 0;
		kDes.nLevel = 0;
		kDes.nSkillID = skillid;
		kDes.nMiliType = militype;
		kDes.nZhanfa = 0;
		kDes.fStartPosX = posx;
		kDes.fStartPosY = posy;
		kDes.nNation = 0;
		kDes.csvid = csvid;
		kDes.nSkillPriority = 0;
		kDes.speed = speed;
		kDes.summonedunit = true;
		kDes.attackRange = attackrange;
		// Golem ability codes are decimal digit lists, which DecToBit turns into bits.
		kDes.ability = DecToBit(ability);
		kDes.createEquipID = createEquip;
		kDes.masterGID = masterGID;
        // The skill id is paired with the intelligence value, and AddWarriorInfo attaches the pair
        // as a passive variable.
        stValueGroup kValueGroup = new stValueGroup();
        kValueGroup.push_back_pair(skillid, intelligence);
        kDes.kNewPassiveSkill = stValueGroup.fill_msg_from_vg(kValueGroup);

        int gid = AddWarriorInfo((int)side, kDes, false);

        AddBattleWarrior(side, kDes);

        return gid;
    }
    #region Equip
    /// <summary>
    /// Display data keyed by library equipment id, filled by AddEquip and AddSkillEquip.
    /// </summary>
    private Dictionary<int, EquipInfo> m_EquipsInfo = new Dictionary<int, EquipInfo>();
    /// <summary>
    /// Readable equipment summary, rebuilt by each Fight and returned by GetEquipLog.
    /// </summary>
    private string m_sEquipLog = string.Empty;

    public Dictionary<int, EquipInfo> GetEquips()
    {
        return m_EquipsInfo;
    }

    public EquipInfo GetEquipInfo(int id)
    {
        if (m_EquipsInfo.ContainsKey(id))
        {
            return m_EquipsInfo[id];
        }

        return null;
    }


    public struct BattleWeapon
    {
        public bool bDecomposed;
        public MagicWeapon weapon;
    }

    /// <summary>
    /// One part, main or sub, of a CSV skill, built by _initCSVSkills; nIndex is 0 for main and 1
    /// for sub. strBrife and strDesc are not filled by _initCSVSkills, which stores those texts on
    /// CSVSkillItem instead.
    /// </summary>
    public class SkillItem
    {
        public int id;
        public int nIndex;

        public int nTarget;

        public int nExType;
        public int nExCondition;

        //特效
        public int nWeather;
        public string strFX;

        /// <summary>
        /// Sized Max_nArrEquipEffectIDIndex + 1 so that the inclusive copy loops in _initCSVSkills
        /// fit.
        /// </summary>
        public int[] nArrEquipEffectID = new int[CSVSkill.Max_nArrEquipEffectIDIndex + 1];

        public int nDisplayType;

        //作用类型
        public int nType;

        //作用范围
        public int nRange;

        //生命周期
        public int nLifeRound;

        //速度
        public float fSpeed;

        // 基础治疗值
        public float fBaseCureValue;

        // 基础伤害值1
        public float fBaseDamageValue1;

        // 基础伤害值2
        public float fBaseDamageValue2;

        // 武力影响力
        public float fForceEffect;

        // 智力影响力
        public float fIntelligenceEffect;

        public string strBrife;
        public string strDesc;
    }

    /// <summary>
    /// Per-skill entry in m_dCSVSkills. m_arrSkills[0] is the main part and m_arrSkills[1] the sub
    /// part; either is null when its CSV type is 0.
    /// </summary>
    public class CSVSkillItem
    {
        public const int max_skill_count = 2;

        public int id;
        public string strName;
        public float fNeedMorale;
        public string strBrife;
        public string strDesc;
        public SkillItem[] m_arrSkills = new SkillItem[max_skill_count];
    }

    /// <summary>
    /// One effect of an equipment. For creation effects, effect holds the golem row id, param2 to
    /// param9 hold the golem stats and param10 the side. For buff and ability effects, param1 holds
    /// the attribute type that AddEquipGrowth matches on.
    /// </summary>
    public class EquipBaseEffect
    {
        public int type;
        public int lifeRound;
        public int attachToCreature;
        public float effect;
        public float param1;
        public float param2;
        public float param3;
        public float param4;
        public float param5;
        public float param6;
        public float param7;
        public float param8;
        public float param9;
        public float param10;
    }

    /// <summary>
    /// Equipment description assembled by FillEquipByCSV and AddEquipGrowth before AddEquipToDll.
    /// Its sides are library sides and its troop filters are bit masks.
    /// </summary>
    public class EquipEffect
    {
        public int csvid;
        public bool visible;
        public int circleType;
        public Vector2 pos;
        public int lifeRound;
        public int triggerType;
        public int triggerSide;
        public float triggerRange;
        public int triggerMiliFilter;
        public float triggerParam1;
        public float triggerParam2;
        public float triggerParam3;
        public int effectSide;
        public float effectRange;
        public int effectMiliFilter;
        public int effectMaxTarget;
        public List<EquipBaseEffect> effects;
    }

    /// <summary>
    /// Index 0 is the main part and 1 the sub part. An index of 2 or more, an unknown id, or a part
    /// absent in CSV gives null.
    /// </summary>
    public SkillItem GetSkill(int nSkillID, int nSkillIndex)
    {
        if (nSkillIndex >= 2)
        {
            return null;
        }

        if (m_dCSVSkills.ContainsKey(nSkillID))
        {
            CSVSkillItem item = m_dCSVSkills[nSkillID];
            return item.m_arrSkills[nSkillIndex];
        }

        return null;
    }

    public CSVSkillItem GetCSVSkill(int nSkillID)
    {
        if (m_dCSVSkills.ContainsKey(nSkillID))
        {
            return m_dCSVSkills[nSkillID];
        }

        return null;
    }

	/// <summary>
	/// index counts only the warriors present from the start (see GetInitBattleWarrior). Returns
	/// the first of that warrior's passives whose type equals eType, or null.
	/// </summary>
	public CSVPassiveSkill.Item GetCardPassiveItemByIndex(ESide side, int index, EPassiveSkill eType)
	{
        var desc = GetInitBattleWarrior(side);
        if (desc == null || index < 0 || desc.Count <= index)
        {
            return null;
        }
        var war = desc[index];
        if (war == null || war.passiveskills == null)
        {
            return null;
        }
        foreach (var item in war.passiveskills)
        {
            var sCs = CSVPassiveSkill.Instance().GetItem(item);
            if (sCs != null && sCs.nType == (int)eType)
            {
                return sCs;
            }
        }
        return null;
	}

	/// <summary>
	/// Finds the first starting warrior with this csvid and delegates by its index. Returns null
	/// without battle data or a match.
	/// </summary>
	public CSVPassiveSkill.Item GetCardPassiveItemByCSVID(ESide side, int csvid, EPassiveSkill eType)
	{
		if (m_kBattleData == null)
        {
			return null;
        }
		var desc = GetInitBattleWarrior(side);
        if(desc == null || desc.Count == 0)
        {
			return null;
        }
		for (int i = 0; i < desc.Count; i++)
		{
			if (desc[i].csvid == csvid)
			{
				return GetCardPassiveItemByIndex(side, i, eType);
			}
		}
		return null;
	}

	/// <summary>
    /// 战斗分成多回合服务端下发
    /// </summary>
    /// <param name="iMsgType"></param>
    /// <param name="kStream"></param>
    private void OnBattleResult(int iMsgType, MemoryStream kStream)
    {
        // Appends the rewards from one message to m_kBattleReward. Each weapon is parsed and
        // formatted. Each resource that has params is formatted from its type, its '|'-joined
        // params and its count; resources without params are skipped.
        RepeatBattleResult kdata = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(RepeatBattleResult)) as RepeatBattleResult;
        if (kdata == null)
            return;

        if (kdata.Weapon != null)
        {
            for (int i = 0; i < kdata.Weapon.Count; i++)
            {
                ResData tmp = SYSInfoSystem.Instance().FillResData(Singleton<SYSMagicWeapon>.Instance().ParseWeapon(kdata.Weapon[i]));
                m_kBattleReward.Add(tmp);
            }
        }

        if (kdata.resources != null)
        {
            for (int i = 0; i < kdata.resources.Count; i++)
            {
                if (kdata.resources[i].param == null)
                    continue;
                // Params are joined with '|', so [5, 0, 2] becomes '5|0|2'.
                string strparam = string.Empty;
                for (int ii = 0; ii < kdata.resources[i].param.Count; ii++)
                {
                    if (ii != 0)
                        strparam += "|";
                    strparam += kdata.resources[i].param[ii];
                }
                ResData tmp = SYSInfoSystem.Instance().FormatReward(kdata.resources[i].goodType, strparam, kdata.resources[i].count);
                // For runes, the second param decides the decompose flag, which is set when that
                // param is 0.
                if (tmp.eType == ERewardType.RT_Rune)
                {
                    tmp.m_bDecompose = kdata.resources[i].param[1] == 0;
                }
                m_kBattleReward.Add(tmp);
            }
        }
    }

    /// <summary>
    /// 清除战斗获得的奖励数据
    /// </summary>
    public void ClearBattleReward()
    {
        m_kBattleReward.Clear();
    }

    /// <summary>
    /// 请求战斗奖励
    /// </summary>
    public List<ResData> GetBattleReward()
    {
        return m_kBattleReward;
    }

    public string GetEquipLog()
    {
        return m_sEquipLog;
    }

    /// <summary>
    /// Debug text that lists each starting red and blue warrior's passives, with whether the
    /// library reports each one active. Neutral warriors get their ids only. Returns empty before
    /// any battle data exists.
    /// </summary>
    public string GetPassiveLog()
    {
        if (m_kBattleData == null)
        {
            return string.Empty;
        }

        string info = string.Empty;
        {
            List<sanguoprotocol.WarriorDesc> warriors = GetInitBattleWarrior(ESide.SIDE_Red);
            if (warriors != null)
            {
                string realInfo = "Red:";
                for (int i = 0, index = 0; i < warriors.Count; ++i)
                {
                    var warrior = warriors[i];
                    if (warrior.passiveskills != null)
                    {
                        realInfo += "\n";
                        int flag0 = 0, flag1 = 0, flag2 = 0, flag3 = 0;
                        bool dead = false;
                        // The four flag words returned by the library hold one bit per passive
                        // type, 32 types per word.
                        Singleton<SYSBattleSystem>.Instance().GetWarriorState(m_lSideGids[(int)ESide.SIDE_Red][index++],
                            ref dead, ref flag0, ref flag1, ref flag2, ref flag3);
                        foreach (var item in warrior.passiveskills)
                        {
                            var csvItem = CSVPassiveSkill.Instance().GetItem(item);
                            if (csvItem == null)
                            {
                                continue;
                            }
                            // nType picks the word and the bit: types below 32 use bit nType of
                            // flag0, and each next block of 32 moves to flag1, flag2 and flag3.
                            // For example, nType 40 tests bit 8 of flag1.
                            if (csvItem.nType < 32)
                            {
                                realInfo += item + " " + (((flag0 & (1 << csvItem.nType)) != 0) ? "True" : "False") + "|";
                            }
                            else if (csvItem.nType < 64)
                            {
                                realInfo += item + " " + (((flag1 & (1 << (csvItem.nType - 32))) != 0) ? "True" : "False") + "|";
                            }
                            else if (csvItem.nType < 96)
                            {
                                realInfo += item + " " + (((flag2 & (1 << (csvItem.nType - 64))) != 0) ? "True" : "False") + "|";
                            }
                            else
                            {
                                realInfo += item + " " + (((flag3 & (1 << (csvItem.nType - 96))) != 0) ? "True" : "False") + "|";
                            }
                        }
                    }

                }
                info += realInfo + "\n";
            }
        }
        {
            List<sanguoprotocol.WarriorDesc> warriors = GetInitBattleWarrior(ESide.SIDE_Blue);
            if (warriors != null)
            {
                string realInfo = "Blue:";
                for (int i = 0, index = 0; i < warriors.Count; ++i)
                {
                    var warrior = warriors[i];
                    if (warrior.passiveskills != null)
                    {
                        realInfo += "\n";
                        int flag0 = 0, flag1 = 0, flag2 = 0, flag3 = 0;
                        bool dead = false;
                        Singleton<SYSBattleSystem>.Instance().GetWarriorState(m_lSideGids[(int)ESide.SIDE_Blue][index++],
                            ref dead, ref flag0, ref flag1, ref flag2, ref flag3);
                        foreach (var item in warrior.passiveskills)
                        {
                            var csvItem = CSVPassiveSkill.Instance().GetItem(item);
                            if (csvItem == null)
                            {
                                continue;
                            }
                            if (csvItem.nType < 32)
                            {
                                realInfo += item + " " + (((flag0 & (1 << csvItem.nType)) != 0) ? "True" : "False") + "|";
                            }
                            else if (csvItem.nType < 64)
                            {
                                realInfo += item + " " + (((flag1 & (1 << (csvItem.nType - 32))) != 0) ? "True" : "False") + "|";
                            }
                            else if (csvItem.nType < 96)
                            {
                                realInfo += item + " " + (((flag2 & (1 << (csvItem.nType - 64))) != 0) ? "True" : "False") + "|";
                            }
                            else
                            {
                                realInfo += item + " " + (((flag3 & (1 << (csvItem.nType - 96))) != 0) ? "True" : "False") + "|";
                            }
                        }
                    }

                }
                info += realInfo + "\n";
            }
        }
        {
            // Neutral warriors list only passive ids, without state, and only when npc data
            // exists.
            if (m_kBattleData.npc != null)
            {
                List<sanguoprotocol.WarriorDesc> warriors = GetInitBattleWarrior(ESide.SIDE_Neutral);
                if (warriors != null)
                {
                    string realInfo = "Netural:";
                    foreach (var item in warriors)
                    {
                        if (item.passiveskills != null)
                        {
                            realInfo += "\n";
                            foreach (var paitem in item.passiveskills)
                            {
                                realInfo += paitem + " ";
                            }
                        }
                    }
                    info += realInfo + "\n";
                }
            }
        }
        return info;
    }

    #endregion Equip

    #region Skill

    /// <summary>
    /// Values for m_eCurBattleConversation; BC_NONE is its starting value.
    /// </summary>
    public enum BATTLE_CONVERSATION
    {
        BC_BATTLE_START_CONVERSATION = 0,
        BC_BATTLE_END_CONVERSATION = 1,
        BC_NONE = 2
    }

    #endregion Skill

    /// <summary>
    /// Pairs a troop with its m_isAttacker flag so Fight can process equipment in either order
    /// while keeping red ownership with the attack troop.
    /// </summary>
    private struct BattleTroopOrder
    {
        public BattleTroop m_battleTroop;
        public bool m_isAttacker;
    }
}
