/*
 * Each visit handles one queued skill cast. Enter broadcasts the battle pause and shows the pop-up
 * for entry 0 of CachedSkillCastData, and Update returns NORMAL once UI_ANIM_DURATION seconds have
 * passed. Exit hides the pop-up and removes that entry. Enter reads entry 0 directly, so the queue
 * must hold at least one cast when this state is entered.
 */
using UnityEngine;

/// <summary>
/// Pauses the battle and shows the skill-cast pop-up for the oldest queued cast, then returns to
/// NORMAL.
/// </summary>
class BattleEffectState_SkillCast : BattleEffectStateBase
{
    private const float UI_ANIM_DURATION = 1.8f;

    private float _startTime;

    public BattleEffectState_SkillCast(BattleEffectController controller)
        : base(BattleEffectStateId.SKILL_CAST, controller)
    {
    }

    public override void Enter()
    {
        MessageHelper.Broadcast<bool>(MessageName.MN_BattlePause, true);

        _startTime = Time.time;
        BattleEffectController.SkillCastData data = Controller.CachedSkillCastData[0];

        Warrior warrior = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(data.CasterGid);
        int warriorCSVID = 0;
        // A caster no longer found by its global id still gets the pop-up, shown with card id 0.
        if (warrior != null)
        {
            warriorCSVID = warrior.GetCSVID();
        }
        Controller.SkillCastUI.gameObject.SetActive(true);
        Controller.SkillCastUI.Show(warriorCSVID, data.CardTextureName, data.SkillId, data.CasterGid, data.CasterName, UI_ANIM_DURATION);
    }

    public override void Exit()
    {
        Controller.SkillCastUI.gameObject.SetActive(false);
        // The entry is removed only on Exit, so the next visit to this state shows the next queued
        // cast.
        Controller.CachedSkillCastData.RemoveAt(0);
    }

    public override BattleEffectStateId Update()
    {
        // Example: entering at 10.0s, the first Update after 11.8s returns NORMAL.
        if (Time.time - _startTime > UI_ANIM_DURATION)
        {
            return BattleEffectStateId.NORMAL;
        }
        return ID;
    }
}
