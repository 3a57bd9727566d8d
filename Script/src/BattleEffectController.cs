/*
 * Runs battle presentation effects through a state machine holding six states, each constructed
 * with this controller. Skill-cast and death requests always append their data to cached lists,
 * then either switch state at once when the machine is in NORMAL or queue the state ID. Update
 * starts queued effects from NORMAL, then ticks the state machine and the camera.
 * ActivateOpeningShow must be the first transition: ActivateSkillCast, ActivateDeath and
 * IsIdleState read the current state's ID and need a current state to exist.
 */
using UnityEngine;
using sanguoprotocol;
using System.Collections.Generic;

public class BattleEffectController
{
    /// <summary>
    /// Resource paths passed to ResourceMgr.LoadUIResources in the constructor, each loaded once
    /// per controller.
    /// </summary>
    private const string SKILL_CAST_UI_RES = "UI/UI_SKILL_CAST_Prefab";
    private const string DEATH_UI = "UI/UI_DEATH_Prefab";

    /// <summary>
    /// One queued request's parameters, used for both skill casts and deaths; death entries leave
    /// Targets null.
    /// </summary>
    public class SkillCastData
    {
        public int SkillId
        {
            get;
            set;
        }

        public int CasterGid
        {
            get;
            set;
        }

        public string CasterName
        {
            get;
            set;
        }

        public Vector3 CasterPos
        {
            get;
            set;
        }

        public string CardTextureName
        {
            get;
            set;
        }

        public List<SCBattleResult.Action.TargetDetail> Targets
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Pairs a caster and target gid with a PkResult; this class only creates the empty
    /// CachedPkData list and never adds to it.
    /// </summary>
    public class PkData
    {
        public int CasterGid
        {
            get;
            set;
        }

        public int TargetGid
        {
            get;
            set;
        }

        public PkResult Result
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Each state receives this controller, so states can reach the cached lists, UIs and camera.
    /// </summary>
    private BattleEffectStateMachine _stateMachine;
	/// <summary>
	/// FIFO of effect states requested while another effect was running; one entry per request,
	/// matching the order of the cached data lists.
	/// </summary>
	private List<BattleEffectStateId> _pendingStateIDs;

    public BattleEffectController()
    {
        CameraCtlr = new BfCameraController();

        _stateMachine = new BattleEffectStateMachine(this);
        _stateMachine.AddState(new BattleEffectState_OpeningShow(this));
        _stateMachine.AddState(new BattleEffectState_Normal(this));
        _stateMachine.AddState(new BattleEffectState_SkillCast(this));
        _stateMachine.AddState(new BattleEffectState_SkillDescription(this));
        _stateMachine.AddState(new BattleEffectState_Death(this));
        _stateMachine.AddState(new BattleEffectState_Backstage(this));

		_pendingStateIDs = new List<BattleEffectStateId> ();

		CachedSkillCastData = new List<BattleEffectController.SkillCastData>();
        CachedPkData = new List<BattleEffectController.PkData>();
        CachedDeathData = new List<BattleEffectController.SkillCastData>();

        // Both pop-ups are created here and deactivated at once, so nothing shows until a state
        // enables them.
        GameObject mUISkillCast = ResourceMgr.LoadUIResources(SKILL_CAST_UI_RES);
        SkillCastUI = mUISkillCast.GetComponent<UISkillCast>();
        SkillCastUI.gameObject.SetActive(false);

        GameObject mUIDeath = ResourceMgr.LoadUIResources(DEATH_UI);
        DeathUI = mUIDeath.GetComponent<UIDeath>();
        DeathUI.gameObject.SetActive(false);
    }

	public BfCameraController CameraCtlr
    {
        get;
        set;
    }

    public Vector3 CachedLookAtPos
    {
        get;
        set;
    }

    // list元素为SkillCastData类型
    public List<SkillCastData> CachedSkillCastData
    {
        get;
        set;
    }

    // list元素为PkData类型
    public List<PkData> CachedPkData
    {
        get;
        private set;    
    }

    public List<SkillCastData> CachedDeathData
    {
        get;
        private set;
    }

    public UISkillCast SkillCastUI
    {
        get;
        private set;
    }

    public UIDeath DeathUI
    {
        get;
        private set;
    }

    /// <summary>
    /// Only valid as the first transition; calling it again throws.
    /// </summary>
    public void ActivateOpeningShow()
    {
        if (_stateMachine.GetCurrentState() != null)
        {
            throw new System.Exception("It's not the right time to activate battle's opening-show effect!");
        }

        _stateMachine.GoToState(BattleEffectStateId.OPENING_SHOW);
    }

    /// <summary>
    /// Unlike skill casts and deaths, this switches immediately from any state and skips the
    /// pending queue.
    /// </summary>
    public void ActivateNormal()
    {
        _stateMachine.GoToState(BattleEffectStateId.NORMAL);
    }

    /// <summary>
    /// The data is cached whether or not the state changes now. Example: during a skill cast, two
    /// more casts add two list entries and make the queue [SKILL_CAST, SKILL_CAST].
    /// </summary>
    public void ActivateSkillCast(int skillId, int casterGid, string casterName, Vector3 casterPos, string cardTextureName, List<SCBattleResult.Action.TargetDetail> targets)
    {
        SkillCastData skillCastData = new SkillCastData();
        skillCastData.SkillId = skillId;
        skillCastData.CasterGid = casterGid;
        skillCastData.CasterName = casterName;
        skillCastData.CasterPos = casterPos;
        skillCastData.CardTextureName = cardTextureName;
        skillCastData.Targets = targets;
        CachedSkillCastData.Add(skillCastData);

		// Effects that arrive mid-effect are queued in arrival order, and their data waits in the
		// cached lists.
		if (_stateMachine.GetCurrentState().ID != BattleEffectStateId.NORMAL) 
		{
			_pendingStateIDs.Add (BattleEffectStateId.SKILL_CAST);
		}
		else
		{
			_stateMachine.GoToState(BattleEffectStateId.SKILL_CAST);
		}
    }

    /// <summary>
    /// Same queue-or-switch pattern as ActivateSkillCast, but caches into CachedDeathData and
    /// stores no targets.
    /// </summary>
    public void ActivateDeath(int skillId, int casterGid, string casterName, Vector3 casterPos, string cardTextureName)
    {
        SkillCastData skillCastData = new SkillCastData();
        skillCastData.SkillId = skillId;
        skillCastData.CasterGid = casterGid;
        skillCastData.CasterName = casterName;
        skillCastData.CasterPos = casterPos;
        skillCastData.CardTextureName = cardTextureName;
        skillCastData.Targets = null;
        CachedDeathData.Add(skillCastData);

        if (_stateMachine.GetCurrentState().ID != BattleEffectStateId.NORMAL)
        {
            _pendingStateIDs.Add(BattleEffectStateId.DEATH);
        }
        else
        {
            _stateMachine.GoToState(BattleEffectStateId.DEATH);
        }
    }

    /// <summary>
    /// Switches immediately from any state, bypassing the pending queue.
    /// </summary>
    public void ActivateBackstage()
    {
        _stateMachine.GoToState(BattleEffectStateId.BACKSTAGE);
    }

    /// <summary>
    /// Starts at most one queued effect per frame, and only from NORMAL, so effects never overlap.
    /// </summary>
    public void Update()
    {
		// Before the opening show no state exists, so neither the queue, the state machine nor the
		// camera is updated.
		if (_stateMachine.GetCurrentState() == null)
			return;

		if (_pendingStateIDs.Count > 0) 
		{
			// The pending entry is removed only after GoToState, so the death state reads
			// CachedDeathData[0] for the matching entry.
			if (_stateMachine.GetCurrentState().ID == BattleEffectStateId.NORMAL) 
			{
				_stateMachine.GoToState (_pendingStateIDs [0]);
				_pendingStateIDs.RemoveAt (0);
			}
		}

        // The state machine ticks after any queued transition, so a newly entered state gets its
        // first update in the same frame.
        _stateMachine.Update();
        CameraCtlr.Update();
    }

    /// <summary>
    /// True only in NORMAL; an effect that is still waiting in the queue does not make this return
    /// false while the machine sits in NORMAL.
    /// </summary>
    public bool IsIdleState()
    {
        if (_stateMachine.GetCurrentState().ID == BattleEffectStateId.NORMAL)
            return true;
        return false;
    }

    /// <summary>
    /// Destroys the pop-up objects; the controller must not be updated afterwards.
    /// </summary>
    public void RelaseResource()
    {
		// Both properties are set to null after destruction, so later use of SkillCastUI or
		// DeathUI finds no object.
		Object.Destroy(SkillCastUI.gameObject);
        SkillCastUI = null;

        Object.Destroy(DeathUI.gameObject);
        DeathUI = null;
    }
}
