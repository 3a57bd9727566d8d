/*
 * Offers the local player three actions during a guild or global battle: continue, pay to clear a
 * debuff, or go back. Each frame Update reads the player's warrior data and the tired value from
 * SYSGuildAndGlobleInterface, shows a countdown, and looks up the clear price in the guild or
 * global buy table. When the countdown reaches zero, Update sends the go-back action itself. Each
 * button sends its request and then hides the panel.
 */
using UnityEngine;

public class UIGuildWarFinishBattle : MonoBehaviour
{
    #region properties

    public GameObject m_kBtn01;           // 暂不攻击
    public GameObject m_kBtn02;           // 驱散debuff
    public GameObject m_kBtn03;           // 停止攻击
    public UILabel m_kLabDesc01;          // 描述
    public UILabel m_kLabDesc02;          // 描述
    public UILabel m_kLabDesc03;          // 描述
    public UILabel m_kLabMsg;             // 信息
    public UILabel m_kLabPrice;           // 价格

    /// <summary>
    /// Price from the last successful table lookup, used by the money check and by the confirm
    /// text.
    /// </summary>
    int m_nPrice = 0;                   // 消耗价格
    EChatMsgType m_eWarType;
    /// <summary>
    /// Set after the first confirmed clear, so later clicks skip the confirm dialog.
    /// </summary>
    bool bNotice = false;               // 提醒过

    #endregion

    #region system

    void Start()
    {
        UIEventListener.Get(m_kBtn01).onClick += OnAttack;
        UIEventListener.Get(m_kBtn02).onClick += OnClearDebuff;
        UIEventListener.Get(m_kBtn03).onClick += OnStop;

        m_kLabDesc03.text = ConstString.UI_GlobalBattleNotice05;
        // Guild battles use the group type and read CSVGuildBuy; anything else uses the team type
        // and reads CSVGlobalBuy.
        m_eWarType = Singleton<SYSGuildAndGlobleInterface>.Instance().isInGuildBattle ? EChatMsgType.CMT_Group : EChatMsgType.CMT_Team;
    }

    void Update()
    {
        T_BattleWarriorData data = Singleton<SYSGuildAndGlobleInterface>.Instance().
            GetWarriorData((int)PlayerData.Instance().GetPlayerID());
        // Remaining seconds are truncated and clamped at 0. Once they reach 0, the go-back action
        // is sent and the panel is hidden.
        int iTime = (int)(data.m_fEndTime - Time.time);
        if (iTime < 0)
        {
            iTime = 0;
        }
        m_kLabDesc01.text = ConstString.UI_GlobalBattleNotice06;
        if (iTime == 0)
        {
            OnStop(null);
        }

        uint iTired = Singleton<SYSGuildAndGlobleInterface>.
            Instance().GetTired();

        // The displayed value is ten times the tired value, so a tired value of 3 shows 30.
        int iPower = (int)iTired * 10;

        m_kLabMsg.text = string.Format(ConstString.UI_GlobalBattleNotice02, iPower) + string.Format(ConstString.UI_GlobalBattleNotice03, iTime);

        // The price row is 10000 plus the tired value, so a tired value of 3 reads row 10003. A
        // missing row returns early and keeps the previous price and m_nPrice.
        int iID = 10000 + (int)iTired;
        string sPrice = string.Empty;
        int iPrice = 0;
        if (m_eWarType == EChatMsgType.CMT_Team)
        {
            CSVGlobalBuy.Item kItem = CSVGlobalBuy.Instance().GetItem(iID);
            if (kItem == null)
            {
                return;
            }

            sPrice = kItem.nCost.ToString();
            iPrice = kItem.nCost;
        }
        else
        {
            CSVGuildBuy.Item kItem = CSVGuildBuy.Instance().GetItem(iID);
            if (kItem == null)
            {
                return;
            }

            sPrice = kItem.nCost.ToString();
            iPrice = kItem.nCost;
        }

        m_kLabDesc02.text = ConstString.UI_GlobalBattleNotice04;
        // A price above the player's money is wrapped in NGUI colour markup, which [-] closes.
        if (iPrice > SYSInfoSystem.Instance().GetMoney())
        {
            sPrice = "[DB0004]" + sPrice + "[-]";
        }
        m_kLabPrice.text = sPrice;

        m_nPrice = iPrice;
    }

    void OnAttack(GameObject kGo)
    {
        Singleton<SYSGuildAndGlobleInterface>.Instance().ReqBattleWarAct(player_act_type.ACT_CONTINUE_MOVE,
             PlayerData.Instance().GetPlayerID());
        gameObject.SetActive(false);
    }

    void OnClearDebuff(GameObject kGo)
    {
        string sText = CheckCondition();
        if (sText != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(sText);
            return;
        }

        // The first time, a confirm dialog shows the price. Confirm runs OnConfirmClearDebuff, and
        // cancel only closes the dialog.
        if (!bNotice)
        {
            GameObject kObj = Singleton<UIManager>.Instance().ShowConfirmAskUI(
                 string.Format(ConstString.UI_GlobalBattleNotice01, m_nPrice));
            kObj.gameObject.transform.localPosition += new Vector3(0f, 0f, -1f);

            UIMessageBoxConfirm kConfirm = kObj.GetComponent<UIMessageBoxConfirm>();
            kConfirm.m_eventOnConfirm += OnConfirmClearDebuff;
            kConfirm.m_eventOnCancel += OnCloseAskUI;
        }
        else
        {
            OnConfirmClearDebuff();
        }
    }

    /// <summary>
    /// Returns string.Empty when money covers m_nPrice; otherwise returns the not-enough-money text
    /// that OnClearDebuff shows as a notice.
    /// </summary>
    string CheckCondition()
    {
        string sText = string.Empty;
        if (SYSInfoSystem.Instance().GetMoney() < m_nPrice)
        {
            sText = ConstString.MoneyNotEnough;
        }

        return sText;
    }

    void OnConfirmClearDebuff()
    {
        Singleton<SYSGlobalBattleSystem>.Instance().OnReqClearDebuff(m_eWarType);
        bNotice = true;
        gameObject.SetActive(false);
    }

    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    void OnStop(GameObject kGo)
    {
        Singleton<SYSGuildAndGlobleInterface>.Instance().ReqBattleWarAct(player_act_type.ACT_GO_BACK,
            PlayerData.Instance().GetPlayerID());
        gameObject.SetActive(false);
    }
    #endregion
}
