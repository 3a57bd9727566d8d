/*
 * Runs the card lottery screen shown from the battlefield. Start hides the exit button, builds the
 * lottery prefab, title bar and card item inside m_kPanel, and subscribes to lottery responses. A
 * click on the card item broadcasts the level's lottery type and a count of one, then sends the
 * request. The MN_LotteryCardRsp response reaches OnLotteryCardFinish, which shows the real card
 * together with the lieCards list. When the card item reports it has finished, the exit button
 * appears, and pressing it broadcasts MN_BattleLotteryUIClose.
 */
using System.Collections.Generic;
using UnityEngine;


public class UIBattlefieldLottery : MonoBehaviour
{
    public GameObject m_kLabelGet;
    public GameObject m_kPanel;
    public GameObject m_kExitButton;

    UILotteryShow m_kUILotteryCardItem;

    private void ActiveExitButton()
    {
        m_kExitButton.SetActive(true);
    }

    void OnTitleReturn()
    {
        MessageHelper.Broadcast(MessageName.MN_ExitBattlefield);
    }
    // Use this for initialization
    void Start()
    {
        // 卡包窗口
        m_kExitButton.SetActive(false);

        GameObject go5 = ResourceMgr.LoadUIResources("UI/UI_LOTTERY_BASE_Prefab");

        UIManager.AddChild(m_kPanel, go5);
        UIEventListener.Get(m_kExitButton).onClick += onExit;

        Singleton<UIManager>.Instance().AddTitleToPanel(m_kPanel, false, ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);

        m_kUILotteryCardItem = UICardFactory.GetUILotteryCardItem(false);
        m_kUILotteryCardItem.AddToPanel(m_kPanel);
        m_kUILotteryCardItem.SetClicker(OnCSLottery);
        m_kUILotteryCardItem.SetFinishDealer(ActiveExitButton);

        MessageHelper.AddListener<Card, List<Card>>(MessageName.MN_LotteryCardRsp, OnLotteryCardFinish);
        this.gameObject.AddComponent<UT_CaptureCamera>();
    }
    void OnDestroy()
    {
        // Matches the AddListener in Start, so a later response is not delivered to this destroyed
        // component.
        MessageHelper.RemoveListener<Card, List<Card>>(MessageName.MN_LotteryCardRsp, OnLotteryCardFinish);
    }
    private bool OnCSLottery(GameObject go)
    {
        string sMessage = null;
        // Type and count are broadcast before the request is sent.
        MessageHelper.Broadcast<int>(MessageName.MN_LotteryTypeChange, GetLotteryType());
        MessageHelper.Broadcast<int>(MessageName.MN_LotteryTimesChange, 1);
        sMessage = MessageDispatcher.Instance().FireSendLotteryRequest();				// 是在发送抽取卡牌请求
        // A non-null string is shown as a notice and makes the method return false; a null string
        // returns true.
        if (sMessage != null)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(sMessage);
            return false;
        }
        return true;
    }

    int GetLotteryType()
    {
        CSVLevel.Item pkLevelInfo = CSVLevel.Instance().GetItem(Singleton<GameGlobalData>.Instance().GetSelectedLevel());
        if (pkLevelInfo != null)
        {
            return pkLevelInfo.nCardLotteryType;
        }
        // -1 is returned when the selected level has no row, and it is broadcast as is.
        return -1;
    }

    #region Lottery Card Finish
    public void OnLotteryCardFinish(Card realCard, List<Card> lieCards)
    {
        if (m_kUILotteryCardItem != null)
        {
            // The last argument tells the card display whether the drawn card's csv id is already
            // collected.
            m_kUILotteryCardItem.LotteryCardsShow(realCard, lieCards, false, Singleton<SYSCardSystem>.Instance().Collected(realCard.GetCsvId()));
        }
    }
    #endregion
    //------------------------------
    private void onExit(GameObject go)
    {
        MessageHelper.Broadcast(MessageName.MN_BattleLotteryUIClose);
    }
};
