// 战斗状态机,活动阶段
using UnityEngine;

/// <summary>
/// Battle state that opens the result UI matching the current activity's type. It waits until the
/// activity reports it is done, then moves to the exit state.
/// </summary>
public class BattleStateActivity : FSMState
{
    /// <summary>
    /// Set by the MN_BattleActivityFinish listener, or directly in Enter when there is nothing to
    /// wait on. Nothing in this class resets it.
    /// </summary>
    private bool m_bActivityFinish = false;

    public BattleStateActivity(StateID eID, FSMControl kControl)
        : base(eID, kControl)
    {
    }

    public override StateID CheckTransitions()
    {
        if (m_bActivityFinish)
        {
            return StateID.BT_SID_EXIT;
        }
        return m_eID;
    }

    public override void Update(float fDelta)
    {

    }

    public override void Enter()
    {
        // Registered before any UI opens, so a finish message broadcast while the UI opens is
        // still caught.
        MessageHelper.AddListener(MessageName.MN_BattleActivityFinish, OnActivityFinish);

        int nActivityID = SYSBattleSystem.Instance().GetActivityID();
        CSVActivity.Item item = CSVActivity.Instance().GetItem(nActivityID);

        // With no activity row for this ID there is nothing to show, so the next transition check
        // leaves the state.
        if (item == null)
        {
            m_bActivityFinish = true;
            return;
        }


        if (item.nType == (int)EActivityType.EAT_RichCard)
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_RichCard, 0, 0);
        }
        else if (item.nType == (int)EActivityType.EAT_GoldCard)
        {
            GameObject winUI = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_ACTIVITY_GOLD_CARD, 0, 0);
            UIActivityGoldCard winUIScript = winUI.GetComponent<UIActivityGoldCard>();
            winUIScript.SetActivityID(nActivityID);
            winUIScript.SetResult();
        }
        else if (item.nType == (int)EActivityType.EAT_YellowBattle)
        {
            // This type has no result screen and leaves at once. A type not listed here opens
            // nothing and waits for the finish message.
            m_bActivityFinish = true;
        }
        else if (item.nType == (int)EActivityType.EAT_Equipment)//装备掉落
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Activity_Equipment_Finish, 0, 0);
        }
    }
    public override void Exit()
    {
        int nActivityID = SYSBattleSystem.Instance().GetActivityID();
        CSVActivity.Item item = CSVActivity.Instance().GetItem(nActivityID);
        if (item != null && item.nType == (int)EActivityType.EAT_RichCard)
        {
            // The cast assumes the activity registered under this ID is a SYSAcivityRichCard
            // whenever its type is rich card.
            SYSAcivityRichCard activity = (SYSAcivityRichCard)(Singleton<SYSActivitySystem>.Instance().GetAcivity(nActivityID));
            activity.Clear();
        }
        MessageHelper.RemoveListener(MessageName.MN_BattleActivityFinish, OnActivityFinish);
    }

    public void OnActivityFinish()
    {
        m_bActivityFinish = true;
    }
}
