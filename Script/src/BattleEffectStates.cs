/*
 * Runs the battle's presentation modes as states of a state machine keyed by BattleEffectStateId,
 * each tied to one BattleEffectController. Backstage and the opening show hide the skill-cast
 * buttons, warrior buttons and HP bars on Enter and restore them on Exit. Death pauses the battle,
 * shows the front queued death record in the death UI with the camera focused on the caster, and
 * after a fixed time asks for NORMAL. Normal returns the camera to its normal mode and resumes the
 * battle. Only Death's Update ever names another state; the others stay put until switched from
 * outside.
 */
using ProtoBuf;
using sanguoprotocol;
using UnityEngine;

#region Battle-Effect State Base
/// <summary>
/// Each state receives the controller once at construction. The private setter lets subclasses read
/// the controller but not replace it.
/// </summary>
abstract class BattleEffectStateBase : StateMachineStateBase<BattleEffectStateId>
{
    public BattleEffectStateBase(BattleEffectStateId id, BattleEffectController controller)
        : base(id)
    {
        Controller = controller;
    }

    protected BattleEffectController Controller
    {
        get;
        private set;
    }
}
#endregion

#region Battle-Effect State Machine
class BattleEffectStateMachine : StateMachineBase<BattleEffectStateId>
{
    public BattleEffectStateMachine(BattleEffectController controller)
    {
    }
}
#endregion

#region Backstage
class BattleEffectState_Backstage : BattleEffectStateBase
{
    public BattleEffectState_Backstage(BattleEffectController controller)
        : base(BattleEffectStateId.BACKSTAGE, controller)
    {
    }

    /// <summary>
    /// Hides the same three UI groups that Exit shows again, so entry and exit must stay paired or
    /// the battle HUD stays hidden.
    /// </summary>
    public override void Enter()
    {
        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowSkillCastBtnRoot(false);
        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowWarriorsBtnRoot(false);
        Game.Instance().GetBattlefield().GetUIHPMgr().HideAll();
    }

    public override void Exit()
    {
        Game.Instance().GetBattlefield().GetUIHPMgr().ShowAll();
        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowSkillCastBtnRoot(true);
        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowWarriorsBtnRoot(true);
    }

    /// <summary>
    /// Never asks to leave, so something outside this state has to switch the machine away.
    /// </summary>
    public override BattleEffectStateId Update()
    {
        return ID;
    }
}
#endregion

#region Death
class BattleEffectState_Death : BattleEffectStateBase
{
    /// <summary>
    /// Seconds the death UI stays up before Update returns NORMAL.
    /// </summary>
    private const float UI_ANIM_DURATION = 1.8f;

    private float _startTime;

    public BattleEffectState_Death(BattleEffectController controller)
        : base(BattleEffectStateId.DEATH, controller)
    {
    }

    public override void Enter()
    {
        // The matching resume is broadcast in BattleEffectState_Normal.Enter, which is the state
        // Update leads to once the animation time is over.
        MessageHelper.Broadcast<bool>(MessageName.MN_BattlePause, true);

        _startTime = Time.time;
        // Reads the front of the queued death data without removing it; Exit does the RemoveAt(0).
        // The list must therefore hold an entry on each Enter, and each visit consumes exactly one
        // entry.
        BattleEffectController.SkillCastData data = Controller.CachedDeathData[0];

        // Saves where the camera stood before it turns to focus on the caster.
        Controller.CachedLookAtPos = Camera.main.transform.position;
        Controller.CameraCtlr.ActivateFocusOnTarget(data.CasterPos);

        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowSkillCastBtnRoot(false);
        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowWarriorsBtnRoot(false);
        Game.Instance().GetBattlefield().GetUIHPMgr().HideAll();

        Warrior warrior = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(data.CasterGid);

        // Stays 0 when no warrior matches the caster's global ID, and is passed to the death UI
        // unchanged.
        int warriorCSVID = 0;
        if (warrior != null)
        {
            warriorCSVID = warrior.GetCSVID();
        }
        Controller.DeathUI.gameObject.SetActive(true);
        Controller.DeathUI.Show(warriorCSVID, data.CardTextureName, data.SkillId, data.CasterGid, data.CasterName);
    }

    public override void Exit()
    {
        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowSkillCastBtnRoot(true);
        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowWarriorsBtnRoot(true);
        Game.Instance().GetBattlefield().GetUIHPMgr().ShowAll();
        Controller.DeathUI.gameObject.SetActive(false);

        Controller.CachedDeathData.RemoveAt(0);
    }

    public override BattleEffectStateId Update()
    {
        BattleEffectStateId nextState = ID;

        // Timed from Enter, not from the UI itself. For example, if the state is entered at
        // t=10.0, the first frame after t=11.8 switches to NORMAL.
        if (Time.time - _startTime > UI_ANIM_DURATION)
        {
            nextState = BattleEffectStateId.NORMAL;
        }
        return nextState;
    }
}
#endregion

#region Normal
class BattleEffectState_Normal : BattleEffectStateBase
{
    public BattleEffectState_Normal(BattleEffectController controller)
        : base(BattleEffectStateId.NORMAL, controller)
    {
    }

    public override void Enter()
    {
        Controller.CameraCtlr.ActivateNormal();
        Game.Instance().GetBattlefield().GetUIHPMgr().ShowAll();
        MessageHelper.Broadcast<bool>(MessageName.MN_BattlePause, false);
    }

    public override void Exit()
    {
    }

    public override BattleEffectStateId Update()
    {
        return ID;
    }
}
#endregion

#region Opening Show
class BattleEffectState_OpeningShow : BattleEffectStateBase
{
    private float _startTime;
    /// <summary>
    /// Length of the camera clip that the camera controller picked and started.
    /// </summary>
    private float _duration;
    /// <summary>
    /// Keeps the completion event and the bird's-eye switch to a single run per visit; Enter clears
    /// it again.
    /// </summary>
    private bool _birdsEyeViewPlayed;
    public BattleEffectState_OpeningShow(BattleEffectController controller)
        : base(BattleEffectStateId.OPENING_SHOW, controller)
    {
    }

    public override void Enter()
    { 
        _startTime = Time.time;
        _duration =Controller.CameraCtlr.ActivateOpeningShow();
        _birdsEyeViewPlayed = false;
        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowSkillCastBtnRoot(false);
        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowWarriorsBtnRoot(false);
        Game.Instance().GetBattlefield().GetUIHPMgr().HideAll();
    }

    public override void Exit()
    {
        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowSkillCastBtnRoot(true);
        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowWarriorsBtnRoot(true);
        Game.Instance().GetBattlefield().GetUIHPMgr().ShowAll();
    }

    public override BattleEffectStateId Update()
    {
        // Update always returns OPENING_SHOW, so the state is left from outside. Once the clip
        // length has passed, this block runs exactly once.
        if (Time.time - _startTime > _duration &&
            !_birdsEyeViewPlayed)
        {
            // Fire the event AFTER the game is entered & the speed key & btn are initialized!
            EventCenter.Battlefield.RaiseOpeningShowCompletedEvent();

            Controller.CameraCtlr.ActivateBirdsEyeView();
            _birdsEyeViewPlayed = true;
        }
        return ID;
    }
}
#endregion
