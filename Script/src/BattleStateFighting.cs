/*
 * Replays a precomputed battle on screen as one state of a finite-state machine. Each unpaused
 * Update adds time, and once more than 0.2 seconds has built up it applies the actions of the
 * current battle result's first frame to the on-screen warriors. It then asks LogicDllInterface to
 * advance a round and pulls the next result from SYSBattleSystem. A skill cast, or a death that
 * gets a presentation, stops replay partway and stores the next action index so a later update
 * resumes there without advancing. When logic reports the end and a win action has been replayed,
 * the state waits 1.5 seconds, records the winner, writes a verification dump and transitions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using sanguoprotocol;

public class BattleStateFighting : FSMState
{
    /// <summary>
    /// Result of setFrameData: FPS_FINISHED means the frame was fully applied (or had nothing to
    /// apply) and the round may advance; FPS_EVENT_BREAK means replay stopped after a skill cast or
    /// presented death, with m_nCurActionIndex pointing at the next action.
    /// </summary>
    public enum FRAME_PROCESS_STATE
    {
        FPS_FINISHED,
        FPS_EVENT_BREAK,
    };

    /// <summary>
    /// Threshold of accumulated seconds for one frame step, also passed to CommanderGoto as the
    /// move duration so a move spans one step; at 60 updates per second and speed 1 a step comes
    /// roughly every dozen updates.
    /// </summary>
    const float FIXED_FRAME_TIME = 0.2f;

    /// <summary>
    /// While true, Update returns at once, so neither time accumulation nor the finish check runs.
    /// </summary>
    bool m_bPaused;
    /// <summary>
    /// Round index reported by logic after each advance and broadcast with MN_BattleFrameChanged.
    /// </summary>
    int m_nCurFrameIndex;
    /// <summary>
    /// Position in the current frame's action list where replay resumes; 0 means a fresh frame,
    /// which is what triggers action reordering and self-state clearing in setFrameData.
    /// </summary>
    int m_nCurActionIndex;
    /// <summary>
    /// Time gathered toward the next frame step; reset only when a frame finishes, so after an
    /// event break it stays above the threshold and the next unpaused update processes again
    /// immediately.
    /// </summary>
    float m_fFrameTimeAccumulate;
    /// <summary>
    /// Set once the deferred finish completes; CheckTransitions then leaves the state and
    /// checkFinished returns at the top.
    /// </summary>
    bool m_bBattleFinished;
    /// <summary>
    /// Set when logic first reports the battle finished; from then on checkFinished counts down
    /// instead of polling logic.
    /// </summary>
    bool m_bDeferredFinishing;
    /// <summary>
    /// Latched by setWin when an EAT_Win action is replayed; the deferred countdown does not start
    /// until this is true.
    /// </summary>
    bool m_bOneWinned;

    /// <summary>
    /// OnPKFinished does nothing unless this is true.
    /// </summary>
    bool m_bPKStart;
    /// <summary>
    /// Seconds counted since the deferred finish began with a win seen; finishing happens at 1.5 or
    /// more.
    /// </summary>
    float m_fDefferredTick;
    /// <summary>
    /// Red-side warrior that asked to cast a skill, handed to GoNextRound; -1 means none, and it is
    /// reset to -1 after each finished frame.
    /// </summary>
    int m_nRedSkillCaster = -1;

    /// <summary>
    /// Only forwards the state id and controller to FSMState; listeners are added in Enter, not
    /// here.
    /// </summary>
    public BattleStateFighting(StateID eID, FSMControl kControl) : base(eID, kControl)
    {

    }

    /// <summary>
    /// Returning m_eID keeps the machine in this state; the end conversation state follows only
    /// after the deferred finish has run.
    /// </summary>
    public override StateID CheckTransitions()
    {
        if (m_bBattleFinished)
            return StateID.BT_SID_BATTLE_END_CONVERSATION;

        return m_eID;
    }

    /// <summary>
    /// fDelta drives frame accumulation, while the finish countdown inside checkFinished uses
    /// Time.deltaTime instead.
    /// </summary>
    public override void Update(float fDelta)
    {
        if (m_bPaused)
            return;

        updateBattleRound(fDelta);
    }

    /// <summary>
    /// Registers the pause, skill-request and PK-finish listeners and starts the opening and normal
    /// battle effects; the listeners are removed in OnDestroy, not in Exit.
    /// </summary>
    public override void Enter()
    {
        MessageHelper.AddListener<bool>(MessageName.MN_BattlePause, OnMsgBattlePause);
        MessageHelper.AddListener<int>(MessageName.MN_RequestSkillCast, OnMSGRequestCastSkill);
        MessageHelper.AddListener(MessageName.MN_BattlePKFinish, OnPKFinished);

        Game.Instance().GetBattlefield().ShowUIEffectKaizhan();
        GetBattlefield().BattleEffectCtlr.ActivateNormal();
    }

    public override void Exit()
    {
        // Leaving the state only calls SendRealBattleInfo(false); none of this state's counters or
        // flags are reset here.
        Singleton<SYSBattleSystem>.Instance().SendRealBattleInfo(false);
    }

    /// <summary>
    /// Removes the same three listeners Enter adds, with matching generic arguments and delegates
    /// so each removal matches its registration.
    /// </summary>
    void OnDestroy()
    {
        MessageHelper.RemoveListener<bool>(MessageName.MN_BattlePause, OnMsgBattlePause);
        MessageHelper.RemoveListener<int>(MessageName.MN_RequestSkillCast, OnMSGRequestCastSkill);
        MessageHelper.RemoveListener(MessageName.MN_BattlePKFinish, OnPKFinished);
    }

    Battlefield GetBattlefield()
    {
        return Game.Instance().GetBattlefield();
    }

    /// <summary>
    /// Stops this state's replay together with the skill-target updater and the warriors, and
    /// records the pause on the battlefield flag; Resume reverses the same four steps in the same
    /// order.
    /// </summary>
    public void Pause()
    {
        m_bPaused = true;
        GetBattlefield().m_kSkillTargetsUpdater.Pause();
        GetBattlefield().GetWarriors().Pause();
        GetBattlefield().m_bFightingIsPausing = true;
    }
    public void Resume()
    {
        m_bPaused = false;
        GetBattlefield().m_kSkillTargetsUpdater.Resume();
        GetBattlefield().GetWarriors().Resume();
        GetBattlefield().m_bFightingIsPausing = false;
    }
    /// <summary>
    /// Adds time, processes at most one frame per call because the threshold is tested once (even a
    /// delta of 100 yields one step), advances logic only on a finished frame, then always runs the
    /// finish check.
    /// </summary>
    void updateBattleRound(float fDelta)
    {
        // PK上议事进度条调速
        if (Singleton<SYSGuildAndGlobleInterface>.Instance().m_bFighting)
            m_fFrameTimeAccumulate += (UIBattlefield.Speed * fDelta);
        else
            m_fFrameTimeAccumulate += fDelta;

        // Strictly greater: a total of exactly 0.2 waits for one more update.
        if (m_fFrameTimeAccumulate > FIXED_FRAME_TIME)
        {
            // jump out only when all actions have been setted
            var process_state = setFrameData();
            // An event break leaves logic on the same round; only a finished frame advances it and
            // fetches a new result.
            if (process_state == FRAME_PROCESS_STATE.FPS_FINISHED)
            {
                // Overshoot is dropped rather than carried: an accumulator of 0.27 restarts at 0,
                // not 0.07.
                m_fFrameTimeAccumulate = 0.0f;

                // 开始跳帧
                LogicDllInterface.GoNextRound(m_nRedSkillCaster);

                // 收集战报
                Singleton<SYSBattleSystem>.Instance().RecieveBattleResult();

                // 当前计算帧ID
                m_nCurFrameIndex = LogicDllInterface.GetCurResolvedRound();

                // Listeners receive the round number logic reports, read after the advance.
                MessageHelper.Broadcast<int>(MessageName.MN_BattleFrameChanged, m_nCurFrameIndex);

                // Skill targets are refreshed after the new round's result is in place.
                _checkSkillTargets();

                // 清空
                m_nRedSkillCaster = -1;
            }
        }

        // Runs on every unpaused update, whether or not a frame was processed this call.
        checkFinished();
    }

    /// <summary>
    /// Works in two phases: first it polls GetBattleFinished and only raises m_bDeferredFinishing;
    /// on later calls it waits for a replayed win, counts 1.5 seconds, then records the result and
    /// writes the dump exactly once.
    /// </summary>
    void checkFinished()
    {
        if (m_bBattleFinished)
            return;

        if (m_bDeferredFinishing)
        {
            if (!m_bOneWinned)
                return;

            // Uses Time.deltaTime, not the fDelta passed to Update, so the UIBattlefield.Speed
            // factor does not shorten this wait.
            m_fDefferredTick += Time.deltaTime;
            if (m_fDefferredTick < 1.5f)
                return;

            // Set before the rest of the block so every later call returns at the top and
            // CheckTransitions can leave on its next call.
            m_bBattleFinished = true;
            Singleton<SYSBattleSystem>.Instance().UpdateBattleState();

            // Exactly 1 means red won; any other value is recorded as a blue win.
            if (LogicDllInterface.GetRedSideWin() == 1)
            {
                Game.Instance().GetBattlefield().SetBattleResult(EBattleResult.BR_RedSideWin);
            }
            else
            {
                Game.Instance().GetBattlefield().SetBattleResult(EBattleResult.BR_BlueSideWin);
            }
            // StreamWriter with a path creates or overwrites verify.txt under
            // Application.persistentDataPath, and the using block flushes and closes it.
            using (StreamWriter writer = new StreamWriter(System.IO.Path.Combine(Application.persistentDataPath, "verify.txt")))
            {
                int nVerifyFrameCount = LogicDllInterface.GetVerifyFrameCount();
                // These locals are overwritten on each GetVerifyData call through ref arguments.
                int nSrcID = -1;
                int nTargetID = 0;
                float fDetailValue_1 = 0.0f;
                float fDetailValue_2 = 0.0f;
                float fDetailValue_3 = 0.0f;
                float fDetailValue_4 = 0.0f;
                float fDetialValue_5 = 0.0f;
                float fDetailValue_6 = 0.0f;
                string str1 = string.Empty;

                // The header (battle id, then the red win value, each on its own line) is written
                // only when battle data exists; otherwise the dump starts with the first sampled
                // frame.
                if (Singleton<SYSBattleSystem>.Instance().m_kBattleData != null)
    			{
					str1 = Singleton<SYSBattleSystem>.Instance().m_kBattleData.id + "\n";
					str1 += LogicDllInterface.GetRedSideWin() + "\n";
    			}

                string str = string.Empty;
                float m_RedSkillTotalLostHp = 0.0f;
                float m_BlueSkillTotalLostHp = 0.0f;
                // Samples every fifth verify frame: with a count of 12 it visits frames 0, 5 and
                // 10.
                for (int i = 0; i < nVerifyFrameCount; i+=5)
                {
                    int nVerifyFrameDataCount = LogicDllInterface.GetVerifyFrameDataCount(i);
                    // Side totals and the entry text restart for each sampled frame.
                    m_RedSkillTotalLostHp = 0;
                    m_BlueSkillTotalLostHp = 0;
                    str = string.Empty;
                    for (int j = 0; j < nVerifyFrameDataCount; j++)
                    {
                        LogicDllInterface.GetVerifyData(i, j, ref nSrcID, ref nTargetID, ref fDetailValue_1, ref fDetailValue_2, ref fDetailValue_3, ref fDetailValue_4, ref fDetialValue_5, ref fDetailValue_6);
                        // Each side's total takes the sixth detail value of the first entry from
                        // that side while the total is still 0; a 0 value lets a later entry of
                        // the same side replace it, and a red source never sets the blue total.
                        if ((m_RedSkillTotalLostHp == 0) && (LogicDllInterface.GetSide(nSrcID) == ESide.SIDE_Red))
                        {
                            m_RedSkillTotalLostHp = fDetailValue_6;
                        }
                        else if ((m_BlueSkillTotalLostHp == 0) && (LogicDllInterface.GetSide(nSrcID) == ESide.SIDE_Blue))
                        {
                            m_BlueSkillTotalLostHp = fDetailValue_6;
                        }
                        // Each entry takes two lines: source, target and the first three details
                        // truncated to int, then the fourth and fifth with five decimals; the
                        // sixth appears only through the side totals.
                        str += string.Format("{0} {1} {2} {3} {4}\n {5} {6}\n",
                            nSrcID, nTargetID, (int)fDetailValue_1, (int)fDetailValue_2, (int)fDetailValue_3, fDetailValue_4.ToString("F5"), fDetialValue_5.ToString("F5"));
                    }

                    // Per sampled frame: index, red total and blue total, e.g. "5 120.00000
                    // 0.00000", followed by that frame's entries.
                    str1 += string.Format("{0} {1} {2}\n{3}\n", i, m_RedSkillTotalLostHp.ToString("F5"), m_BlueSkillTotalLostHp.ToString("F5"), str);
                }
                // The whole dump is built in memory and written in one call.
                writer.Write(str1);
            }
            // 输出验证结果


        }
        else if (LogicDllInterface.GetBattleFinished() == 1)
        {
            // Only marks the finish; recording the result waits for a replayed win and the 1.5
            // second delay on later calls.
            m_bDeferredFinishing = true;
        }
    }

    /// <summary>
    /// Always reads frames[0] of the current result, so each result is treated as carrying one
    /// frame. A missing result, null frame list or empty frame list counts as finished so the round
    /// still advances; otherwise actions are dispatched by actionType from m_nCurActionIndex on.
    /// </summary>
    FRAME_PROCESS_STATE setFrameData()
    {
        if (Singleton<SYSBattleSystem>.Instance().m_kBattleResult == null)
            return FRAME_PROCESS_STATE.FPS_FINISHED;

        // Fixed at 0; no other frame index is ever used.
        int framIndex = 0;
        if (Singleton<SYSBattleSystem>.Instance().m_kBattleResult.frames == null)
        {
            Debug.LogError("frames = null");
            return FRAME_PROCESS_STATE.FPS_FINISHED;
        }

        if (Singleton<SYSBattleSystem>.Instance().m_kBattleResult.frames.Count == 0)
        {
            Debug.LogError(" frame count = 0");
            return FRAME_PROCESS_STATE.FPS_FINISHED;
        }

        List<SCBattleResult.Action> actions = Singleton<SYSBattleSystem>.Instance().m_kBattleResult.frames[framIndex].actions;
        // Reordering happens only when a frame starts, so resuming after a break walks the same
        // ordered list; RearrangeActions takes the list by ref and the local is used from then on.
        if (m_nCurActionIndex == 0)
            MakeSkillCastQuietly.Instance().RearrangeActions(ref actions);

        // Runs on every call, including resumes, and before the null-action check, so morale,
        // force and intelligence update even for frames without actions.
        setWarriorsAttributes(Singleton<SYSBattleSystem>.Instance().m_kBattleResult.frames[framIndex]);

        if (actions == null)
        {
            m_nCurActionIndex = 0;
            return FRAME_PROCESS_STATE.FPS_FINISHED;
        }

        // Self state of both sides is cleared once per frame, not again when resuming after a
        // break.
        if (m_nCurActionIndex == 0)
        {
            Game.Instance().GetBattlefield().GetWarriors().ClearSelfState(ESide.SIDE_Red);
            Game.Instance().GetBattlefield().GetWarriors().ClearSelfState(ESide.SIDE_Blue);
        }

        int actionCount = actions.Count;
        // Starts from the stored index so actions already applied before a break are not applied
        // twice.
        for (int j = m_nCurActionIndex; j < actionCount; j++)
        {
            // Null entries and debug actions are skipped without effect.
            if (actions[j] == null)
            {
                continue;
            }
            if (actions[j].actionType == (int)EActionType.EAT_Debug)
            {
                continue;
            }
            if (actions[j].actionType == (int)EActionType.EAT_Equipment)
            {
                setEquipment(actions[j]);
            }
            else if (actions[j].actionType == (int)EActionType.EAT_EquipTriggered)
            {
                setEquipmentTrigger(actions[j]);
            }
            else if (actions[j].actionType == (int)EActionType.EAT_EquipEffect)
            {
                setEquipmentEffect(actions[j]);
            }
            else if (actions[j].actionType == (int)EActionType.EAT_Birthing)
            {
                // A newly born warrior gets the move group action and is then set idle.
                GetBattlefield().GetWarriors().GetWarriorByGlobalID(actions[j].warriorID)
                    .SetAction(Warrior.eGroupAction.GA_MOVE);
                GetBattlefield().GetWarriors().GetWarriorByGlobalID(actions[j].warriorID)
                    .Idle();
            }
            else if (actions[j].actionType == (int)EActionType.EAT_Goto)
            {
                // posx and posy map to x and z on the ground plane: posx 12, posy 7 gives (12, 0,
                // 7).
                Vector3 gotoPos = new Vector3(actions[j].posx * 1.0f,
                    0.0f, actions[j].posy * 1.0f);
                // The move lasts FIXED_FRAME_TIME so it spans one frame step.
                GetBattlefield().GetWarriors().GetWarriorByGlobalID(actions[j].warriorID).
                    CommanderGoto(gotoPos, FIXED_FRAME_TIME);
                GetBattlefield().GetWarriors().GetWarriorByGlobalID(actions[j].warriorID).
                    SetAction(Warrior.eGroupAction.GA_MOVE);
            }
            else if (actions[j].actionType == (int)EActionType.EAT_Attack)
            {
                setAttack(actions[j]);
            }
            else if (actions[j].actionType == (int)EActionType.EAT_SkillCast)
            {
                setSkillCast(actions[j]);

                // Stores the next index and stops: for [Goto, SkillCast, Attack] this returns at
                // index 1 with 2 stored, and the next call applies Attack and finishes.
                m_nCurActionIndex = j + 1;
                return FRAME_PROCESS_STATE.FPS_EVENT_BREAK;
            }
            else if (actions[j].actionType == (int)EActionType.EAT_Dead)
            {
                // Stops only when setDead reports a presented death; missing warriors and
                // creatures fall through and replay continues.
                if (setDead(actions[j]))
                {
                    m_nCurActionIndex = j + 1;
                    return FRAME_PROCESS_STATE.FPS_EVENT_BREAK;
                }
            }
            else if (actions[j].actionType == (int)EActionType.EAT_Cure)
            {
                setCure(actions[j]);
            }
            else if (actions[j].actionType == (int)EActionType.EAT_Win)
            {
                setWin(actions[j]);
            }
            else if (actions[j].actionType == (int)EActionType.EAT_Passive)
            {
                setPassive(actions[j]);
            }
            else if (actions[j].actionType == (int)EActionType.EAT_public_attr_statistic)
            {
                // Adds actionValue to SYSBattleSystem's per-warrior statistic; no warrior visuals
                // change.
                Singleton<SYSBattleSystem>.Instance().AddJianghunAccStat(actions[j].warriorID, actions[j].actionValue);
            }
            else if (actions[j].actionType == (int)EActionType.EAT_UpdateShield)
            {
                setTotalShieldPoint(actions[j]);
            }
            else if (actions[j].actionType == (int)EActionType.EAT_Summon)
            {
                summonWarrior(actions[j]);
            }
        }
        // Reached only when every action was handled, so the next call starts a fresh frame.
        m_nCurActionIndex = 0;
        return FRAME_PROCESS_STATE.FPS_FINISHED;
    }

    /// <summary>
    /// actionValue is read as an EDamageType; each branch sets a group action on the attacker,
    /// applies -detailValue through HpChangeDecrese to each target and, in most branches, plays an
    /// attack effect. Types matching no branch do nothing.
    /// </summary>
    void setAttack(SCBattleResult.Action kAction)
    {
        EDamageType damageType = (EDamageType)kAction.actionValue;
        Warrior warrior = GetBattlefield().GetWarriors().GetWarriorByGlobalID(kAction.warriorID);
        if (warrior == null)
            return;

        // These two types also push each target along the direction from the attacker's commander
        // to the target's commander.
        if (damageType == EDamageType.DT_Tuji || damageType == EDamageType.DT_Chongfeng)
        {
            warrior.SetAction(Warrior.eGroupAction.GA_TUJI);
            Vector3 posAttacker = warrior.GetCommander().GetPos();

            for (int i = 0; i < kAction.targetWarriors.Count; i++)
            {
                Warrior warriorTarget = GetBattlefield().GetWarriors().GetWarriorByGlobalID(
                    kAction.targetWarriors[i].targetID);
                if (warriorTarget == null)
                {
                    Debug.LogError("cant find victim");
                    continue;
                }
                warriorTarget.HpChangeDecrese(-kAction.targetWarriors[i].detailValue, damageType, true, false);
                // Attacker at (0,0,0) and target at (3,0,4) give a normalized direction of (0.6,
                // 0, 0.8).
                Vector3 dir = warriorTarget.GetCommander().GetPos() - posAttacker;
                warriorTarget.SetSufferTuji(dir.normalized);

            }
            // The effect is played on a fresh lookup of the same warrior ID, after all targets are
            // handled.
            GetBattlefield().GetWarriors().GetWarriorByGlobalID(kAction.warriorID).PlayAttackEffect(damageType);
        }
		else if (damageType == EDamageType.DT_Yingji)
        {
            // Same pattern without a direction: each found target gets SetSufferYingji, and
            // missing targets are skipped silently.
            warrior.SetAction(Warrior.eGroupAction.GA_YINGJI);
            for (int i = 0; i < kAction.targetWarriors.Count; i++)
            {
                Warrior warriorTarget = GetBattlefield().GetWarriors().GetWarriorByGlobalID(
                    kAction.targetWarriors[i].targetID);
                if (warriorTarget == null)
                    continue;

                warriorTarget.HpChangeDecrese(-kAction.targetWarriors[i].detailValue, damageType, true, false);
                warriorTarget.SetSufferYingji();
            }
            GetBattlefield().GetWarriors().GetWarriorByGlobalID(kAction.warriorID).
                PlayAttackEffect(EDamageType.DT_Yingji);
        }
        else if (damageType == EDamageType.DT_Qiangjian ||
            damageType == EDamageType.DT_Zhanpo)
        {
            warrior.SetAction(Warrior.eGroupAction.GA_QIANGJIAN);
            for (int i = 0; i < kAction.targetWarriors.Count; i++)
            {
                Warrior warriorTarget = GetBattlefield().GetWarriors().GetWarriorByGlobalID(
                    kAction.targetWarriors[i].targetID);
                if (warriorTarget == null)
                    continue;

                warriorTarget.HpChangeDecrese(-kAction.targetWarriors[i].detailValue, damageType, true, false);
            }
            GetBattlefield().GetWarriors().GetWarriorByGlobalID(kAction.warriorID).PlayAttackEffect(damageType);
        }
        else if (damageType == EDamageType.DT_Guanchuansheji ||
            damageType == EDamageType.DT_Jianluan)
        {
            // Both types share the GA_GUANSHE action; only HP changes and the effect are applied.
            warrior.SetAction(Warrior.eGroupAction.GA_GUANSHE);
            for (int i = 0; i < kAction.targetWarriors.Count; i++)
            {
                Warrior warriorTarget = GetBattlefield().GetWarriors().GetWarriorByGlobalID(
                    kAction.targetWarriors[i].targetID);
                if (warriorTarget == null)
                    continue;

                warriorTarget.HpChangeDecrese(-kAction.targetWarriors[i].detailValue, damageType, true, false);
            }
            GetBattlefield().GetWarriors().GetWarriorByGlobalID(kAction.warriorID).PlayAttackEffect(damageType);
        }
        else if (damageType == EDamageType.DT_Sheji)
        {
            // A null target list is logged and returns before the attacker's action is set.
            if (kAction.targetWarriors == null)
            {
                Debug.LogError("SHE_JI error !!");
                return;
            }

            // Mili type chooses the shooting action; any type other than tower or turret uses the
            // GONGBING action.
            if (warrior.GetData().m_eMiliType == EMiliType.MT_GongBing)
            {
                warrior.SetAction(Warrior.eGroupAction.GA_GONGBING_SHEJI);
            }
            else if (warrior.GetData().m_eMiliType == EMiliType.MT_Tower)
            {
                warrior.SetAction(Warrior.eGroupAction.GA_TOWER_SHEJI);
            }
            else if (warrior.GetData().m_eMiliType == EMiliType.MT_Turret)
            {
                warrior.SetAction(Warrior.eGroupAction.GA_TURRET_SHEJI);
            }
            else
            {
                warrior.SetAction(Warrior.eGroupAction.GA_GONGBING_SHEJI);
            }
            for (int i = 0; i < kAction.targetWarriors.Count; i++)
            {
                if (GetBattlefield().GetWarriors().GetWarriorByGlobalID(kAction.targetWarriors[i].targetID) == null)
                    continue;
                // A nonzero nParam1 becomes the fourth HpChangeDecrese argument; the third is
                // false here.
                bool param = (kAction.targetWarriors[i].nParam1 != 0 ? true : false);

                GetBattlefield().GetWarriors().GetWarriorByGlobalID(kAction.targetWarriors[i].targetID)
                    .HpChangeDecrese(-kAction.targetWarriors[i].detailValue, damageType, false, param);

                Vector3 victimPos = GetBattlefield().GetWarriors().GetWarriorByGlobalID(
                    kAction.targetWarriors[i].targetID).
                    GetCommander().GetPos();
                // Called once per found target in list order, with that target's commander
                // position.
                warrior.SetLongDistanceAttackTarget(victimPos);
            }
        }
        else if (damageType == EDamageType.DT_Hand2Hand)
        {
            if (kAction.targetWarriors == null)
            {
                Debug.LogError("HADND_2_HAND error !!");
                return;
            }

            warrior.SetAction(Warrior.eGroupAction.GA_HAND2HAND_ATTACK);


            // The look target defaults to the first target ID and is replaced by each creature
            // target found, so with [A normal, B creature] the attacker looks at B and the tower
            // flag becomes true.
            int nLookTargetID = kAction.targetWarriors[0].targetID;
            bool bLookTargetIsTower = false;

            List<int> vecTargetIsDead = new List<int>();

            for (int i = 0; i < kAction.targetWarriors.Count; i++)
            {
                vecTargetIsDead.Add(kAction.targetWarriors[i].targetID);

                Warrior targetWarrior = GetBattlefield().GetWarriors().GetWarriorByGlobalID(
                                      kAction.targetWarriors[i].targetID);
                if (targetWarrior != null)
                {
                    bool param = (kAction.targetWarriors[i].nParam1 != 0 ? true : false);
                    targetWarrior.HpChangeDecrese(-kAction.targetWarriors[i].detailValue, damageType, false, param);

                    if (targetWarrior.IsCreature())
                    {
                        nLookTargetID = targetWarrior.GetGlobalIndex();
                        bLookTargetIsTower = true;
                    }
                }
            }
            warrior.SetTargetTower(bLookTargetIsTower);
            warrior.GetAttackTargetMgr().SetTargetWarrior(nLookTargetID);

        }
        else if ((damageType > EDamageType.DT_baofa && damageType < EDamageType.DT_zhuixing) ||
                 ((damageType > EDamageType.DT_dandao && damageType < EDamageType.DT_qiyan) ||
                  damageType == EDamageType.DT_Reflect))
        {
            // Covers types strictly between DT_baofa and DT_zhuixing, strictly between DT_dandao
            // and DT_qiyan, plus DT_Reflect, so it depends on the enum's ordering.
            if (kAction.targetWarriors != null)
            {
                int nTipsSkillID = 0;

                for (int i = 0; i < kAction.targetWarriors.Count; i++)
                {
                    // The third HpChangeDecrese argument is true only when the target's
                    // nSkillIndex is 1.
                    GetBattlefield().GetWarriors().GetWarriorByGlobalID(
                        kAction.targetWarriors[i].targetID).HpChangeDecrese(-kAction.targetWarriors[i].detailValue,
                        damageType, (kAction.targetWarriors[i].nSkillIndex == 1 ? true : false), false);

                    // The last target with a positive nParam1 decides which passive skill's tip is
                    // shown.
                    if (kAction.targetWarriors[i].nParam1 > 0)
                    {
                        nTipsSkillID = kAction.targetWarriors[i].nParam1;
                    }
                }

                if (nTipsSkillID > 0)
                {
                    CSVPassiveSkill.Item psitem = CSVPassiveSkill.Instance().GetItem(nTipsSkillID);
                    // Only an effect name longer than five characters is used, prefixed with
                    // "Battlefield/" and attached to the attacker.
                    if (psitem != null && psitem.strFx.Length > 5)
                    {
                        Game.Instance().GetBattlefield().GetFxPool().AddWarriorFx(kAction.warriorID, "Battlefield/"+psitem.strFx, false, true, 0);
                        Game.Instance().GetBattlefield().GetFxPool().ShowFx();
                    }
                }

            }
        }
        else if (damageType == EDamageType.DT_Real || damageType == EDamageType.DT_LossOfHp)
        {
            // Both types apply plain HP loss with false, false flags to every target in the list.
            if (kAction.targetWarriors != null)
            {
                for (int i = 0; i < kAction.targetWarriors.Count; i++)
                {
                    Warrior targetwar = GetBattlefield().GetWarriors().GetWarriorByGlobalID(kAction.targetWarriors[i].targetID);
                    targetwar.HpChangeDecrese(-kAction.targetWarriors[i].detailValue, damageType, false, false);
                }
            }
        }
        else if (damageType == EDamageType.DT_LifeShare)
        {
            // Applies the value with DT_LifeShare explicitly, with false, false flags.
            if (kAction.targetWarriors != null)
            {
                for (int i = 0; i < kAction.targetWarriors.Count; i++)
                {
                    Warrior targetwar = GetBattlefield().GetWarriors().GetWarriorByGlobalID(kAction.targetWarriors[i].targetID);
                    targetwar.HpChangeDecrese(-kAction.targetWarriors[i].detailValue, EDamageType.DT_LifeShare, false, false);
                }
            }
        }
    }


    /// <summary>
    /// Looks up the passive skill by actionValue and, for crit or Chidun types, sets the matching
    /// flag on the data of the first target's warrior; other passive types change nothing.
    /// </summary>
    void setPassive(SCBattleResult.Action kAction)
    {
        Warrior warrior = GetBattlefield().GetWarriors().GetWarriorByGlobalID(kAction.warriorID);
        if (warrior == null)
            return;

        CSVPassiveSkill.Item item = CSVPassiveSkill.Instance().GetItem(kAction.actionValue);

        if (item == null)
        {
            return;
        }
        SCBattleResult.Action.TargetDetail detail = kAction.targetWarriors[0];
        Warrior vectMachineTog = GetBattlefield().GetWarriors().GetWarriorByGlobalID(detail.targetID);
        if (item.nType == (int)EPassiveSkill.ES_Baoji)
        {
            vectMachineTog.GetData().m_bCritDamage = true;
        }
        else if (item.nType == (int)EPassiveSkill.ES_Chidun)
        {
            vectMachineTog.GetData().m_bChidun = true;
        }
    }

    /// <summary>
    /// Order: equipment effects, attribute-change backup, skill fx targets, buff tips, then
    /// presentation. Quiet skills show the fx pool and a small UI; otherwise non-team battles or
    /// boss casters get the full cast effect, team non-boss casters the team UI, and both play cast
    /// audio.
    /// </summary>
    void setSkillCast(SCBattleResult.Action kAction)
    {
        Warrior warrior = GetBattlefield().GetWarriors().GetWarriorByGlobalID(kAction.warriorID);
        if (warrior == null)
            return;

        if (kAction.targetWarriors == null)
        {
            Debug.LogError("skill id = " + kAction.actionValue);
            return;
        }

        _checkEffectSkill(kAction.actionValue, kAction.targetWarriors);

        // 备份被黄飞鸿组合技效果影响的属性
        _saveWeakenStrenthenValue2Warrior(kAction.actionValue, kAction.warriorID, kAction.targetWarriors);

        // 根据skillactiondetail提供的数值进行伤害显示
        prepareSkillFx(kAction);

        //弹出技能提示
        prepareSkillBuff(kAction);

        int nSkillID = kAction.actionValue;
        // The audio call sits only on this non-quiet path.
        if (!MakeSkillCastQuietly.Instance().IsNeedCastQuietly(nSkillID))
        {
            // 将技能信息交给bettleEffectCtrller进行更新
            if (!Singleton<SYSBattleSystem>.Instance().IsTeamBattleType(-1) || warrior.IsBoss())
                GetBattlefield().BattleEffectCtlr.ActivateSkillCast(kAction.actionValue,
                    kAction.warriorID,
                    warrior.GetName(),
                    warrior.GetCommander().GetPos(),
                    warrior.GetCardTexture(), kAction.targetWarriors
                );
            else
            {
                Game.Instance().GetBattlefield().GetSkillFxPoll().ShowFx();
                UISkillCastQuietly.ShowTeamSkillCast(kAction.warriorID, kAction.actionValue);
            }

            Game.Instance().GetBattlefield().GetAudioLogic().PlaySkill(kAction.warriorID);
        }
        else
        {
            Game.Instance().GetBattlefield().GetSkillFxPoll().ShowFx();
            UISkillCastQuietly.Show(kAction.warriorID, kAction.actionValue);
        }
    }

    /// <summary>
    /// For each target with a positive nParam1, uses it as a 1-based index into the skill's
    /// nArrEquipEffectID: with three entries, nParam1 3 reads index 2 and 4 is skipped. The
    /// truncated detailValue is the first AddSkillEquip argument.
    /// </summary>
    void _checkEffectSkill(int nSkillID, List<SCBattleResult.Action.TargetDetail> lTargetDetail)
    {
        if (lTargetDetail == null)
            return;

        for (int i = 0; i < lTargetDetail.Count; i++)
        {
            SCBattleResult.Action.TargetDetail detail = lTargetDetail[i];

            SYSBattleSystem.SkillItem skillItem = Singleton<SYSBattleSystem>.Instance().GetSkill(nSkillID, detail.nSkillIndex);

            if (skillItem != null && detail.nParam1 > 0)
            {
                if (detail.nParam1 < skillItem.nArrEquipEffectID.Length + 1)
                {
                    Singleton<SYSBattleSystem>.Instance().AddSkillEquip((int)detail.detailValue, skillItem.nArrEquipEffectID[detail.nParam1 - 1]);
                }
            }
        }
    }

    /// <summary>
    /// For each target whose skill row has the strengthen or weaken bit, works out how much force
    /// and intelligence moved and stores it on the target's data with a bumped dirty counter.
    /// </summary>
    void _saveWeakenStrenthenValue2Warrior(int nSkillID, int nCasterGID, List<SCBattleResult.Action.TargetDetail> lTargetDetail)
    {
        if (lTargetDetail == null)
            return;

        foreach (var kTargetDetail in lTargetDetail)
        {
            SYSBattleSystem.SkillItem kSkillItem = Singleton<SYSBattleSystem>.Instance().GetSkill(nSkillID, kTargetDetail.nSkillIndex);
            if (kSkillItem == null)
                continue;

            int nType = kSkillItem.nType;
            ESkillTypeBit eType = ESkillTypeBit.STB_None;

            // Strengthen is tested first, so a row with both bits counts as strengthen.
            if (SanguoDef.HasBit(nType, ESkillTypeBit.STB_Strenthen))
            {
                eType = ESkillTypeBit.STB_Strenthen;
            }
            else if(SanguoDef.HasBit(nType, ESkillTypeBit.STB_Weaken))
            {
                eType = ESkillTypeBit.STB_Weaken;
            }

            if (eType == ESkillTypeBit.STB_None)
                continue;

            int nTargetGID = kTargetDetail.targetID;
            int nSide = (int)LogicDllInterface.GetSide(nTargetGID);
            int nTargetID = nTargetGID >= 10000 ? nTargetGID - 10000 : nTargetGID;

            Warrior kTargetWarrior = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(nTargetGID);
            if (kTargetWarrior == null)
                continue;

            float fForceEffect = kSkillItem.fForceEffect;
            float fIntelligenceEffect = kSkillItem.fIntelligenceEffect;

            // 条件影响的属性
            CSVSkillCondition.Item kConditionItem = CSVSkillCondition.Instance().GetItem(kSkillItem.nExCondition);
            // The condition parameter is added to force when nImpactWu is nonzero and to
            // intelligence when nImpactZhi is nonzero; both can apply from the same call result.
            if (kConditionItem != null && kConditionItem.nImpactWu != 0)
                fForceEffect += LogicDllInterface.GetSkillConditionEffectParam(nTargetGID, kSkillItem.id, kSkillItem.nExCondition);
            if (kConditionItem != null && kConditionItem.nImpactZhi != 0)
                fIntelligenceEffect += LogicDllInterface.GetSkillConditionEffectParam(nTargetGID, kSkillItem.id, kSkillItem.nExCondition);

            // force
            if (!Mathf.Approximately(fForceEffect, 0.0f))
            {
                // The effect acts as a ratio to the pre-skill value: force 120 with effect 1.2
                // gives 100 and a change of 20; with effect 0.8 it gives 150 and a change of -30.
                float fForce = LogicDllInterface.GetForce(nTargetGID);
                float fForceRound = fForce / fForceEffect;
                float fForceChange = (float)fForce - fForceRound;

                if (!Mathf.Approximately(fForceChange, 0.0f))
                {
                    // The counter is incremented rather than set, so each new write can be told
                    // apart from the last one.
                    kTargetWarrior.GetData().m_fForceChange = fForceChange;
                    kTargetWarrior.GetData().m_nForceChangeDirtyFlag++;
                }
            }

            // intellignece
            if (!Mathf.Approximately(fIntelligenceEffect, 0.0f))
            {
                // Same ratio calculation as for force, using intelligence and the intelligence
                // effect.
                float fIntelligence = LogicDllInterface.GetIntelligence(nTargetGID);
                float fIntelligenceRound = fIntelligence / fIntelligenceEffect;
                float fIntelligenceChange = (float)fIntelligence - fIntelligenceRound;

                if (!Mathf.Approximately(fIntelligenceChange, 0.0f))
                {
                    kTargetWarrior.GetData().m_fIntelligenceChange = fIntelligenceChange;
                    kTargetWarrior.GetData().m_nIntelligenceChangeDirtyFlag++;
                }
            }
        }
    }

    /// <summary>
    /// Checks the skill row and a non-empty target list, then for each target rounds detailValue,
    /// reduces debuff amounts by the target's ES_WuXia resistance, clamps below at 0 and queues a
    /// buff tip.
    /// </summary>
    void prepareSkillBuff(SCBattleResult.Action kAction)
    {
        SYSBattleSystem.CSVSkillItem csvSkillItem = Singleton<SYSBattleSystem>.Instance().GetCSVSkill(kAction.actionValue);

        if (csvSkillItem == null)
        {
            Debug.LogError("cant find skill, id=" + kAction.actionValue.ToString());
            return;
        }

        if (kAction.targetWarriors == null)
        {
            Debug.LogError("skill must has a target: " + kAction.actionValue.ToString());
            return;
        }

        if (kAction.targetWarriors.Count < 1)
        {
            Debug.LogError("skill must has a target: " + kAction.actionValue.ToString());
            return;
        }

        for (int j = 0; j < kAction.targetWarriors.Count; j++)
        {
            SCBattleResult.Action.TargetDetail targetDetail = kAction.targetWarriors[j];
            if (targetDetail == null)
                continue;

            int ndetailValueTips = Mathf.RoundToInt(targetDetail.detailValue);

            SYSBattleSystem.SkillItem skillItem = Singleton<SYSBattleSystem>.Instance().GetSkill(kAction.actionValue, targetDetail.nSkillIndex);
            if (skillItem == null)
                continue;

            Warrior targetwar = GetBattlefield().GetWarriors().GetWarriorByGlobalID(targetDetail.targetID);
            if (targetwar == null)
                continue;

            // 武侠被动
            CSVPassiveSkill.Item item = Singleton<SYSBattleSystem>.Instance().GetCardPassiveItemByCSVID(targetwar.GetSide(),
                targetwar.GetCSVID(), EPassiveSkill.ES_WuXia);
            if (item != null && skillItem.nDisplayType == (int)SKILLTEXT.SKILLTEXT_DEBUFF)
            {
                // A debuff of 50 with fResistDebuff 0.3 shows as 35.
                ndetailValueTips = Mathf.RoundToInt(ndetailValueTips * (1.0f - item.fResistDebuff));
            }
            // Negative results, e.g. from a resistance above 1, display as 0.
            if (ndetailValueTips < 0) ndetailValueTips = 0;

            GetBattlefield().GetSkillBuffFxManager().AddWarriorSkillBuffEx(
                     targetDetail.targetID,
                     ndetailValueTips,
                     (SKILLTEXT)skillItem.nDisplayType, kAction.actionValue, targetDetail.nSkillIndex);
        }
    }

    /// <summary>
    /// Pairs each side's gid list with the frame's per-warrior arrays by index and stops at the
    /// shorter of gids and force; intelligence is read at the same index. Needs redhp and bluehp
    /// present before anything is applied.
    /// </summary>
    void setWarriorsAttributes(SCBattleResult.Frame kFrame)
    {
        if (kFrame.redhp == null || kFrame.bluehp == null)
            return;

        BattleWarriors warrs = GetBattlefield().GetWarriors();
        List<int> red_gids = Singleton<SYSBattleSystem>.Instance().GetSideGids(ESide.SIDE_Red);
        for (int i = 0; i < red_gids.Count && i < kFrame.redForce.Count; ++i)
        {
            Warrior _warr = warrs.GetWarriorByGlobalID(red_gids[i]);
            if (_warr != null)
            {
                // The same side morale is set once per warrior found, so a side with no found
                // warrior keeps its previous morale.
                GetBattlefield().GetWarriors().SetMorale(ESide.SIDE_Red, kFrame.redSideMorale);

                _warr.SetForce(kFrame.redForce[i]);
                _warr.SetIntel(kFrame.redIntel[i]);
            }
        }

        List<int> blue_gids = Singleton<SYSBattleSystem>.Instance().GetSideGids(ESide.SIDE_Blue);
        for (int i = 0; i < blue_gids.Count && i < kFrame.blueForce.Count; ++i)
        {
            Warrior _warr = warrs.GetWarriorByGlobalID(blue_gids[i]);
            if (_warr != null)
            {
                GetBattlefield().GetWarriors().SetMorale(ESide.SIDE_Blue, kFrame.blueSideMorale);

                _warr.SetForce(kFrame.blueForce[i]);
                _warr.SetIntel(kFrame.blueIntel[i]);
            }
        }
    }
    /// <summary>
    /// Registers each target with the skill fx pool, keyed by skill id, skill index, target and
    /// caster; an empty or null list registers nothing.
    /// </summary>
    void prepareSkillFx(SCBattleResult.Action kAction)
    {
        if (kAction.targetWarriors == null)
        {
            return;
        }

        if (kAction.targetWarriors.Count < 1)
        {
            return;
        }

        for (int j = 0; j < kAction.targetWarriors.Count; j++)
        {
            SCBattleResult.Action.TargetDetail targetDetail = kAction.targetWarriors[j];
            GetBattlefield().GetSkillFxPoll().AddSkillTarget(kAction.actionValue, targetDetail.nSkillIndex,
                targetDetail.targetID, kAction.warriorID);
        }
    }

    /// <summary>
    /// Forces death with a -100000000 hand-to-hand HP change and SetAllDeath, then decides the
    /// presentation: missing warriors and creatures return false, team battles show the team death
    /// UI, others the full death effect. True makes setFrameData break.
    /// </summary>
    bool setDead(SCBattleResult.Action kAction)
    {
        GetBattlefield().GetWarriors().GetWarriorByGlobalID(kAction.warriorID).HpChangeDecrese(-100000000.0f,
            EDamageType.DT_Hand2Hand, true, false);
        GetBattlefield().GetWarriors().GetWarriorByGlobalID(kAction.warriorID).SetAllDeath();

        Warrior warrior = GetBattlefield().GetWarriors().GetWarriorByGlobalID(kAction.warriorID);
        if (warrior == null)
            return false;

        if (warrior.IsCreature())
        {
            warrior.PlayDestroyEffect();
            return false;
        }

        if (Singleton<SYSBattleSystem>.Instance().IsTeamBattleType(-1))
        {
            UISkillCastQuietly.ShowTeamDead(kAction.warriorID);
            return true;
        }

        GetBattlefield().BattleEffectCtlr.ActivateDeath(kAction.actionValue,
                           kAction.warriorID,
                           warrior.GetName(),
                           warrior.GetCommander().GetPos(),
                           warrior.GetCardTexture()
                       );

        return true;
    }
    /// <summary>
    /// Heals each target by detailValue; the second argument is true when nSkillIndex is 1.
    /// </summary>
    void setCure(SCBattleResult.Action kAction)
    {
        Warrior warrior = GetBattlefield().GetWarriors().GetWarriorByGlobalID(kAction.warriorID);
        if (warrior == null)
            return;

        if (kAction == null || kAction.targetWarriors == null)
        {
            return;
        }

        for (int i = 0; i < kAction.targetWarriors.Count; i++)
        {
            SCBattleResult.Action.TargetDetail targetDetail = kAction.targetWarriors[i];
            GetBattlefield().GetWarriors().GetWarriorByGlobalID(targetDetail.targetID).HpChangeIncrease(
                targetDetail.detailValue,
                targetDetail.nSkillIndex == 1);
        }
    }
    /// <summary>
    /// Marks the winner's action and latches m_bOneWinned, which lets the deferred finish start
    /// counting.
    /// </summary>
    void setWin(SCBattleResult.Action kAction)
    {
        Warrior warrior = GetBattlefield().GetWarriors().GetWarriorByGlobalID(kAction.warriorID);
        if (warrior != null)
            warrior.SetAction(Warrior.eGroupAction.GA_WIN);

        if (!m_bOneWinned)
            m_bOneWinned = true;
    }
    /// <summary>
    /// actionValue is a status: 0 triggers the equipment at posx, posy and may add a trap prompt,
    /// -1 calls EnterOver, and other values do nothing.
    /// </summary>
    void setEquipment(SCBattleResult.Action kAction)
    {
        int gid = kAction.warriorID;
        Vector3 pos = new Vector3(kAction.posx, 1.0f, kAction.posy);
        int status = kAction.actionValue;

        if (status == 0)
        {
            int csvid = (int)kAction.targetWarriors[0].detailValue;
            GetBattlefield().GetEquipmentManager().TriggerEquip(gid, kAction.posx, kAction.posy);

            string strIconName = string.Empty;
            int equipCSVID = 1;
            // The icon comes from the equipment effect row; the prompt shows only when
            // showTrapPrompt is set and the first target exists, passing whether that target is on
            // the blue side and whether it is a creature.
            EquipInfo info = Singleton<SYSBattleSystem>.Instance().GetEquipInfo(gid);
            if (info != null)
            {
                CSVEquipmentEffect.Item csv = CSVEquipmentEffect.Instance().GetItem(info.csvid);
                if (csv != null)
                {
                    strIconName = csv.strIcon;
                }
                if (info.showTrapPrompt)
                {
                    Warrior warr = GetBattlefield().GetWarriors().GetWarriorByGlobalID(kAction.targetWarriors[0].targetID);
                    if (warr != null)
                    {
                        equipCSVID = warr.GetCSVID();
                        GetBattlefield().GetEquipmentTriggerInfo().AddInfo(equipCSVID, strIconName,
                            (LogicDllInterface.GetSide(warr.GetGlobalIndex()) == ESide.SIDE_Blue), warr.IsCreature());
                    }
                }

            }

        }
        else if (status == -1)
        {
            GetBattlefield().GetEquipmentManager().EnterOver(gid);
        }
    }

    /// <summary>
    /// Returns before touching targets when the equipment has no info; otherwise runs the trigger
    /// per target, optionally plays the trap fx, then hands all target IDs, in list order, to
    /// TriggerWarrior.
    /// </summary>
    void setEquipmentTrigger(SCBattleResult.Action kAction)
    {
        int gid = kAction.warriorID;
        EquipInfo info = Singleton<SYSBattleSystem>.Instance().GetEquipInfo(gid);
        int triggerType = kAction.actionValue;
        Vector3 pos = new Vector3(kAction.posx, 0.5f, kAction.posy);

        List<int> lstTargets = new List<int>();
        if (info == null)
        {
            return;
        }

        for (int j = 0, num = kAction.targetWarriors.Count; j < num; j++)
        {
            lstTargets.Add(kAction.targetWarriors[j].targetID);
            _RunEquipTrigger(gid, (ETrapEffect)triggerType, pos, kAction.targetWarriors[j]);

			if(info.showTrapZi==true)
			Game.Instance().GetBattlefield().GetUIHPMgr().PlayFx(kAction.targetWarriors[j].targetID, "Effect/Battle/fx_xianjing_zi");
        }

        GetBattlefield().GetEquipmentManager().TriggerWarrior(gid, lstTargets);
    }

    /// <summary>
    /// Applies the numeric result of the equipment effect for each target; the trigger path handles
    /// visuals.
    /// </summary>
    void setEquipmentEffect(SCBattleResult.Action kAction)
    {
        int gid = kAction.warriorID;
        int effectType = kAction.actionValue;
        Vector3 pos = new Vector3(kAction.posx, 0.5f, kAction.posy);

        List<int> lstTargets = new List<int>();

        for (int j = 0, num = kAction.targetWarriors.Count; j < num; j++)
        {
            _RunEquipEffect(gid, (ETrapEffect)effectType, pos, kAction.targetWarriors[j]);
        }
    }

    /// <summary>
    /// Passes each target's detailValue to ChangeTotalSheildPoint.
    /// </summary>
    void setTotalShieldPoint(SCBattleResult.Action kAction)
    {
        for (int i = 0; i < kAction.targetWarriors.Count; i++)
        {
            SCBattleResult.Action.TargetDetail detail = kAction.targetWarriors[i];
            GetBattlefield().GetWarriors().GetWarriorByGlobalID(detail.targetID).ChangeTotalSheildPoint(detail.detailValue);
        }
    }

    /// <summary>
    /// nSkillIndex is reinterpreted as an attribute type, and detailValue is treated as a ratio to
    /// the pre-buff value, the same calculation as skill attribute changes; for any type other than
    /// Wu or Zhi no case matches, so nothing is stored.
    /// </summary>
    void _RunEquipBuff(SCBattleResult.Action.TargetDetail detail)
    {
        Warrior targetWarr = GetBattlefield().GetWarriors().GetWarriorByGlobalID(detail.targetID);
        if (targetWarr == null)
        {
            return;
        }

        float value = 0.0f;

        float newTargetValue = detail.detailValue;
        EWarriorAttrImpact type = (EWarriorAttrImpact)detail.nSkillIndex;
        switch (type)
        {
            case EWarriorAttrImpact.EWAI_Wu:
                value = LogicDllInterface.GetForce(detail.targetID);
                break;
            case EWarriorAttrImpact.EWAI_Zhi:
                value = LogicDllInterface.GetIntelligence(detail.targetID);
                break;
        }

        // Force 90 with a target value of 0.9 gives 100 and a change of -10.
        float fRound = value / newTargetValue;
        float fChange = value - fRound;
        if (!Mathf.Approximately(fChange, 0.0f))
        {
            switch (type)
            {
                case EWarriorAttrImpact.EWAI_Wu:
                    targetWarr.GetData().m_fForceChange = fChange;
                    targetWarr.GetData().m_nForceChangeDirtyFlag++;
                    break;

                case EWarriorAttrImpact.EWAI_Zhi:
                    targetWarr.GetData().m_fIntelligenceChange = fChange;
                    targetWarr.GetData().m_nIntelligenceChangeDirtyFlag++;
                    break;
            }
        }
    }

    void _RunEquipDamage(Vector3 pos, SCBattleResult.Action.TargetDetail detail)
    {
        Warrior targetWarr = GetBattlefield().GetWarriors().GetWarriorByGlobalID(detail.targetID);
        if (targetWarr == null)
        {
            return;
        }
    }

    void _RunEquipAbility(SCBattleResult.Action.TargetDetail detail)
    {
        Warrior targetWarr = GetBattlefield().GetWarriors().GetWarriorByGlobalID(detail.targetID);
        if (targetWarr == null)
            return;
    }

    void _RunEquipBattle(SCBattleResult.Action.TargetDetail detail)
    {
        int targetID = detail.targetID;
    }

    /// <summary>
    /// Builds a golem for the target ID using HP, mili type and side from logic and a model from
    /// the golem table, then registers it with the warriors, the HP UI and the side gid list, so
    /// later setWarriorsAttributes calls include it.
    /// </summary>
    void _RunEquipCreate(int equipID, Vector3 pos, SCBattleResult.Action.TargetDetail detail)
    {
        int targetID = detail.targetID;

        float hp = LogicDllInterface.GetHP(targetID);
        EMiliType milityType = LogicDllInterface.GetMilitype(targetID);
        ESide side = LogicDllInterface.GetSide(targetID);
        EquipInfo info = Singleton<SYSBattleSystem>.Instance().GetEquipInfo(equipID);
        if (info == null)
        {
            Debug.LogError("EquipInfo error:" + equipID);
            return;
        }

        CSVEquipmentEffect.Item csvItem = CSVEquipmentEffect.Instance().GetItem(info.csvid);
        if (csvItem == null)
        {
            Debug.LogError("Effect error:" + info.csvid);
            return;
        }

        // The first of the four effect slots typed TE_Trap_Create supplies the golem id; with no
        // match it stays 0 and is looked up as-is.
        int golemID = 0;
        if (csvItem.nEffectType1 == (int)ETrapEffect.TE_Trap_Create)
        {
            golemID = (int)csvItem.fEffect1;
        }
        else if (csvItem.nEffectType2 == (int)ETrapEffect.TE_Trap_Create)
        {
            golemID = (int)csvItem.fEffect2;
        }
        else if (csvItem.nEffectType3 == (int)ETrapEffect.TE_Trap_Create)
        {
            golemID = (int)csvItem.fEffect3;
        }
        else if (csvItem.nEffectType4 == (int)ETrapEffect.TE_Trap_Create)
        {
            golemID = (int)csvItem.fEffect4;
        }
        CSVEquipmentGolem.Item golem = CSVEquipmentGolem.Instance().GetItem(golemID);
        if (golem == null)
        {
            Debug.LogError("Gelom error:" + info.csvid);
            return;
        }

        WarriorDesc desc = new WarriorDesc(milityType, golem.strModel, string.Empty, hp, pos, 0, golemID, 0, 0.0f, 0, 0, false, 0, true, 1, 0, 0);
        Game.Instance().GetBattlefield().GetWarriors().AddWarrior(detail.targetID, side, desc, false);
        Game.Instance().GetBattlefield().GetUIHPMgr().AddWarrior(detail.targetID, side);
        Singleton<SYSBattleSystem>.Instance().AddSideGids(side, detail.targetID);
    }

    /// <summary>
    /// Visual side of a trap hit: damage and battle types knock the target away from the trap
    /// position, buff types store attribute changes; creation does nothing here because
    /// _RunEquipEffect spawns the golem.
    /// </summary>
    void _RunEquipTrigger(int equipID, ETrapEffect type, Vector3 pos, SCBattleResult.Action.TargetDetail detail)
    {
        Warrior targetWarr = GetBattlefield().GetWarriors().GetWarriorByGlobalID(detail.targetID);
        if (targetWarr == null)
        {
            return;
        }

        // Direction from the trap position (y 0.5) to the target's commander.
        Vector3 dir = targetWarr.GetCommander().GetPos() - pos;
        switch (type)
        {
            case ETrapEffect.TE_Trap_Damage:
                targetWarr.SetSufferTrap(dir.normalized);
                break;

            case ETrapEffect.TE_Trap_Buff:
                _RunEquipBuff(detail);
                break;

            case ETrapEffect.TE_Trap_Ability:
                _RunEquipAbility(detail);
                break;

            case ETrapEffect.TE_Trap_Battle:
                targetWarr.SetSufferTrap(dir.normalized);
                _RunEquipBattle(detail);
                break;

            case ETrapEffect.TE_Trap_Create:
                {
                }
                break;
        }
    }

    /// <summary>
    /// Numeric side of a trap: damage applies DT_Real HP loss, cure heals, creation spawns a golem
    /// even though the target warrior does not exist yet; buff, ability and battle types do nothing
    /// here.
    /// </summary>
    void _RunEquipEffect(int equipID, ETrapEffect type, Vector3 pos, SCBattleResult.Action.TargetDetail detail)
    {
        Warrior targetWarr = GetBattlefield().GetWarriors().GetWarriorByGlobalID(detail.targetID);

        switch (type)
        {
            case ETrapEffect.TE_Trap_Damage:
                if (targetWarr != null)
                {
                    targetWarr.HpChangeDecrese(-detail.detailValue, EDamageType.DT_Real, true, false);
                }
                break;

            case ETrapEffect.TE_Trap_Buff:
                break;

            case ETrapEffect.TE_Trap_Ability:
                break;

            case ETrapEffect.TE_Trap_Battle:
                break;

            case ETrapEffect.TE_Trap_Create:
                _RunEquipCreate(equipID, pos, detail);
                break;

            case ETrapEffect.TE_Trap_Cure:
                if (targetWarr != null)
                {
                    targetWarr.HpChangeIncrease(detail.detailValue, true);
                }
                break;
        }
    }

    /// <summary>
    /// Forces a round with no red caster, fetches its result and runs updateBattleRound with a
    /// delta of 100 to pass the threshold; if that frame finishes, a second round advances too. The
    /// caster and accumulator are then restored.
    /// </summary>
    void OnPKFinished()
    {
		if(!m_bPKStart)
		{
			return ;
		}

        float fStore = m_fFrameTimeAccumulate;
        int nStoreSkillCasterID = m_nRedSkillCaster;

        LogicDllInterface.GoNextRound(-1);
        Singleton<SYSBattleSystem>.Instance().RecieveBattleResult();
        updateBattleRound(100f);

        m_nRedSkillCaster = nStoreSkillCasterID;
        m_fFrameTimeAccumulate = fStore;
    }

    void OnMsgCameraFinished()
    {
        Resume();
    }

    void OnMsgBattlePause(bool bPaused)
    {
        if (bPaused)
            Pause();
        else
            Resume();
    }

    /// <summary>
    /// The first request of a round wins; later ones are ignored until a finished frame resets the
    /// caster to -1.
    /// </summary>
    void OnMSGRequestCastSkill(int nCasterID)
    {
        if (m_nRedSkillCaster == -1)
            m_nRedSkillCaster = nCasterID;
    }

    void _checkSkillTargets()
    {
        GetBattlefield().m_kSkillTargetsUpdater.Update();
    }

    /// <summary>
    /// warriorID carries a CSVLevelWarriors row id here, not a global id; only the first target
    /// detail is used, and the spawn lies on the ground plane at y 0.
    /// </summary>
    void summonWarrior(SCBattleResult.Action kAction)
    {
        if (kAction.targetWarriors.Count == 0)
            return;

        SCBattleResult.Action.TargetDetail detail = kAction.targetWarriors[0];

        Vector3 pos = new Vector3(kAction.posx, 0.0f, kAction.posy);
        int csvID = kAction.warriorID;

        _RunSummonWarrior(csvID, pos, detail);
    }

    /// <summary>
    /// The target ID becomes the new warrior's global id and nParam1 its level; a missing table row
    /// or a mili type at or above MT_Max is logged and nothing spawns.
    /// </summary>
    void _RunSummonWarrior(int csvID, Vector3 pos, SCBattleResult.Action.TargetDetail detail)
    {
        int targetID = detail.targetID;
        int nWarLevel = detail.nParam1;

        float hp = LogicDllInterface.GetHP(targetID);
        EMiliType milityType = LogicDllInterface.GetMilitype(targetID);
        ESide side = LogicDllInterface.GetSide(targetID);

        WarriorDesc desc = null;
        CSVLevelWarriors.Item csvItem = CSVLevelWarriors.Instance().GetItem(csvID);
        if (csvItem == null)
        {
            Debug.LogError("CSVLevelWarriors not find id :" + csvID);
            return;
        }

        if (milityType >= EMiliType.MT_Max)
        {
            Debug.LogError("EMiliType is over range :" + milityType);
            return;
        }

        desc = new WarriorDesc(milityType, WarriorDesc.GetBossModel(milityType), WarriorDesc.GetSoldireModel(milityType),
            hp, pos, nWarLevel, csvID, csvItem.nSkill,
            0.0f, csvItem.nLevel, 0, false, 0, false, 1, -1, 0);

        // Registered with the warriors, the HP UI and the side gid list, in the same pattern as
        // golem creation.
        Game.Instance().GetBattlefield().GetWarriors().AddWarrior(targetID, side, desc, true);
        Game.Instance().GetBattlefield().GetUIHPMgr().AddWarrior(targetID, side);
        Singleton<SYSBattleSystem>.Instance().AddSideGids(side, targetID);
    }
}
