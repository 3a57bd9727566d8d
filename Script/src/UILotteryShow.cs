/*
 * Drives a card lottery reveal. In multi-card mode four card backs are dealt, and a click on one
 * is passed to an external clicker callback. Once LotteryCardsShow supplies the result, the chosen
 * slot shows the real card and the other slots show the supplied decoy cards. Both modes then show
 * the real card enlarged with collection stats, and a later background click leads to the finish
 * step. For sheet-type lotteries that step first shows a reward sheet, animates newly obtained
 * cells and lines, then calls the finish dealer. The steps are chained with Invoke delays, and the
 * share button sends a capture request whose success message fills the share panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
 

public class UILotteryShow : MonoBehaviour
{
    public delegate void Dealer();

    public delegate bool OnClick(GameObject go);

    /// <summary>
    /// Every per-slot loop and the three fixed-size arrays below rely on this count of four slots.
    /// </summary>
    private const int ShowCardNum = 4;
    public GameObject[] m_kAnimation = new GameObject[4];
    public GameObject m_kBtnPanelGeneral;
    public GameObject m_kBtnShare;
    public GameObject m_kSpriteBigCardNew;
    public GameObject m_kSpriteBigCardNormal;
    public GameObject m_kSpriteNewTxt;
    public GameObject m_kCardDetail;
    public GameObject m_kLabel0;
    public GameObject m_kLabel1;
    public GameObject m_kLabel2;
    public GameObject m_kLabelName;
    private UIRemoteCard m_kRemoteCard = null;
    private GameObject goChildBigCard = null;
    private bool m_bNewCard = false;
    private bool m_bSingleCardBgrEnable = false;

    public GameObject m_kSelectEffect;
    public GameObject _openEffect;
    public GameObject m_kCardBackSeed;

    public GameObject m_kFXLine1;
    public GameObject m_kFXLine2;
    public GameObject m_kConnectFX1;
    public GameObject m_kConnectFX2;
    private Dictionary<int, string> m_kDicCondition = new Dictionary<int, string>();

    private bool isWaiting = false;
    private GameObject[] m_kCardBackList = new GameObject[4];
    private GameObject[] m_kCardList = new GameObject[4];

    /// <summary>
    /// Slot x positions are 230 apart (-345, -115, 115, 345); the select effect formula in
    /// ShowSelectResult reproduces these x values from a slot index.
    /// </summary>
    private Vector3[] CardPos = new Vector3[]{new Vector3(-345, -10, -1),
                                             new Vector3(-115, -10, -1), 
                                             new Vector3(115, -10, -1), 
                                             new Vector3(345, -10, -1)};

    private Vector3 CardScale = new Vector3(0.65f, 0.65f, 1);
    private Vector3 BtnSharePos = new Vector3(370, -260, -1);

    /// <summary>
    /// Slot the player clicked, or -1; it is set in OnSelectBgrClick and reset only when
    /// PrepareClick replaces that slot's card back.
    /// </summary>
    private int m_nCurSelectIndex = -1;
    /// <summary>
    /// Snapshot of the selected slot taken for the delayed cutoff animation, so DelayCutOff reads a
    /// fixed index even if the selection changes.
    /// </summary>
    private int m_nAniCardIndex = -1;

    // 卡牌背移动中，禁止点击
    private bool m_bCardBackMoving = false;

    /// <summary>
    /// Copies of the LotteryCardsShow arguments, kept so the delayed ShowSingleCard can read them
    /// later.
    /// </summary>
    private bool m_bShowGotCard = false;
    private bool m_bGotCard = false;
    private Card m_kRealCard = null;
    private Dealer m_kFinishDealer = null;
    private OnClick m_kClicker = null;

    public GameObject m_kSelectPanel = null;
    public GameObject m_kSingleCardPanel = null;
    public GameObject m_kSheetPanel = null;

    public List<GameObject> m_kSheetItemSlot = new List<GameObject>();
    // 5条线
    public List<GameObject> m_kListLine = new List<GameObject>();
    public List<GameObject> m_kListLineSingleFX = new List<GameObject>();
    public List<GameObject> m_kListSingleFX = new List<GameObject>();

    public List<GameObject> m_kListHideSheetItemObj = new List<GameObject>();
    private List<UIResIcon> m_kSheetItems = new List<UIResIcon>();

    private GameObject m_kCaptureCamera;
    private UIShareHide m_kUIShareHide;

    /// <summary>
    /// OnCaptureCamera compares incoming capture keys against this value; OnBtnShareClick sends it
    /// as the request key.
    /// </summary>
    private string CAPTURE_KEY = "WCSSingle.png";

    private const string CAPTURE_NAME = "WCSSingle.png";
    /// <summary>
    /// Captured when the component is created and advanced in DoSheetFinish, so it holds the sheet
    /// id seen before the latest reset.
    /// </summary>
    private int m_SheetIdPre = Singleton<SYSLotteryCard>.Instance().GetCurSheetId();

    private bool m_bSingleCardShowMode = false;

    /// <summary>
    /// The listener registered here is removed in OnDestroy; InitShareHide must run before any
    /// share click or capture callback touches m_kUIShareHide.
    /// </summary>
    void Awake()
    {
        m_kSingleCardPanel.SetActive(false);
        m_kBtnShare.SetActive(false);
        MessageHelper.AddListener<string, string>(MessageName.MN_CAPTURE_SCREEN_SUCCESS, OnCaptureCamera);
       
        InitShareHide();
    }
    void OnDestroy()
    {
        MessageHelper.RemoveListener<string, string>(MessageName.MN_CAPTURE_SCREEN_SUCCESS, OnCaptureCamera);
        if (m_kRemoteCard != null && m_kRemoteCard.gameObject != null)
        {
            Destroy(m_kRemoteCard.gameObject);
            m_kRemoteCard = null;
            goChildBigCard = null;
        }
        // A face card and its card back are destroyed as a pair, keyed on the face card at that
        // slot.
        for (int i = 0; i < ShowCardNum; ++i)
        {
            if (m_kCardList[i] != null)
            {
                Destroy(m_kCardList[i]);
                m_kCardList[i] = null;

                Destroy(m_kCardBackList[i]);
                m_kCardBackList[i] = null;
            }
        }
    }

    /// <summary>
    /// Only a capture whose key matches CAPTURE_KEY updates the share panel texture and path, but
    /// the share button is re-offered for any capture key.
    /// </summary>
    private void OnCaptureCamera(string strKey, string strPath)
    {
        if (strKey == CAPTURE_KEY)
        {
            m_kUIShareHide.SetShareBtns(UT_CaptureCamera.GetCaptureTexture(CAPTURE_KEY), new Vector3(601.5f, 400, 1));
            m_kUIShareHide.SetSharePicturePath(strPath);
        }
        ShowBtnShare();
    }

    /// <summary>
    /// Face cards are created on first use only and reused on later calls; each is re-parented,
    /// placed at its slot position and scaled down.
    /// </summary>
    private void CreateBigCard()
    {
        for (int i = 0; i < ShowCardNum; ++i)
        {
            if (m_kCardList[i] == null)
            {
                m_kCardList[i] = UICardFactory.GetUIRemoteCard().gameObject;
            }

            UIManager.AddChild(m_kSelectPanel, m_kCardList[i]);

            m_kCardList[i].transform.localPosition = CardPos[i];
            m_kCardList[i].transform.localScale = CardScale;
        }
    }

    /// <summary>
    /// Deals the four card backs into their animation holders and blocks clicks for one second
    /// while they move.
    /// </summary>
    private void PrepareClick()
    {
        for (int i = 0; i < ShowCardNum; ++i)
        {
            if (m_kCardBackList[i] == null)
            {
                m_kCardBackList[i] = Instantiate(m_kCardBackSeed);
            }
            // The back from the previous selection has had its cutoff animation played, so it is
            // replaced by a fresh instance and the selection is cleared.
            if (m_nCurSelectIndex == i)
            {
                Destroy(m_kCardBackList[i]);
                m_kCardBackList[i] = Instantiate(m_kCardBackSeed);
                m_nCurSelectIndex = -1;
            }
            // Reused backs keep their handler, so it is added only when none is set, which avoids
            // double calls.
            if (UIEventListener.Get(m_kCardBackList[i]).onClick == null)
            {
                UIEventListener.Get(m_kCardBackList[i]).onClick += OnSelectBgrClick;
            }

            UIManager.AddChild(m_kAnimation[i], m_kCardBackList[i]);

            m_kCardBackList[i].transform.localPosition = Vector3.zero;
            m_kCardBackList[i].transform.localScale = new Vector3(1.61f, 1.633f, 1);
            // Turning the holder off and back on restarts its animation even when it was already
            // active.
            if (m_kAnimation[i].activeSelf)
            {
                m_kAnimation[i].SetActive(false);
            }
            m_kAnimation[i].SetActive(true);
        }
        m_kSelectEffect.SetActive(false);
        ShowCardBack();

        // 开始流程
        m_bCardBackMoving = true;
        // Clears m_bCardBackMoving after one second; clicks are ignored until then.
        this.Invoke("EnableSelectClick", 1f);
    }

    private void EnableSelectClick()
    {
        m_bCardBackMoving = false;
    }

    /// <summary>
    /// Clears the lock set by a click; ShowSelectResult schedules this 1.5 seconds after the result
    /// is shown.
    /// </summary>
    private void OnEnableSelectClick()
    {
        isWaiting = false;
    }

    private void HideCardBack()
    {
        for (int i = 0; i < ShowCardNum; ++i)
        {
            m_kCardBackList[i].SetActive(false);
        }
    }

    /// <summary>
    /// Also sets each back's cutoff percent back to 1, resetting any cutoff played on a previous
    /// round.
    /// </summary>
    private void ShowCardBack()
    {
        for (int i = 0; i < ShowCardNum; ++i)
        {
            m_kCardBackList[i].SetActive(true);
            m_kCardBackList[i].GetComponent<UITexCutoff>().SetPercent(1);
        }
    }

    /// <summary>
    /// Ignored while backs are still moving or a previous click is pending; otherwise the click is
    /// handed to m_kClicker, whose return value decides the outcome.
    /// </summary>
    private void OnSelectBgrClick(GameObject kGo)
    {
        if(isWaiting||m_bCardBackMoving)
        {
            return;
        }
       
        for (int i = 0; i < ShowCardNum;++i )
        {
            // A click on an object that is not one of the four backs leaves the selection
            // unchanged and sets no lock.
            if (kGo == m_kCardBackList[i]) 
            {
                isWaiting = true;
                m_nCurSelectIndex = i;
                break;
            }
        }
        
        // A false result from the clicker releases the lock at once so the player can pick again;
        // a true result keeps it until OnEnableSelectClick runs.
        if(m_kClicker!=null)
        {
            bool res = m_kClicker(kGo);
            if (!res)
            {
                isWaiting = false;
            }
            else
            {
                AudioPlayer.Instance().PlayExternal(AUDIO_TYPE.AT_NPC, "Audio/Lottery/open", false);
            }
        }
    }

    /// <summary>
    /// Reveals all face cards behind the backs, then after 0.1 seconds plays the cutoff on the
    /// selected back; at 1.5 seconds it releases the click lock and hides all backs.
    /// </summary>
    private void ShowSelectResult()
    {
        for (int i = 0; i < ShowCardNum; ++i)
        {
            m_kCardList[i].SetActive(true);
        }

        // Places the effect over the selected slot: index 0 gives 230*0-345 = -345 and index 3
        // gives 345, matching CardPos x.
        m_kSelectEffect.transform.localPosition = new Vector3(230 * m_nCurSelectIndex - 345, -10, -10);

        m_nAniCardIndex = m_nCurSelectIndex;

        this.Invoke("DelayCutOff", 0.1f);

        _openEffect.SetActive(true);
        m_kSelectEffect.SetActive(true);

        this.Invoke("OnEnableSelectClick", 1.5f);
        this.Invoke("HideCardBack", 1.5f);
    }

    private void DelayCutOff()
    {
        // Cancels any other pending DelayCutOff calls, so one cutoff plays per reveal.
        CancelInvoke("DelayCutOff");
        m_kCardBackList[m_nAniCardIndex].GetComponent<UITexCutoff>().PlayAnimation(1.0f);
        m_nAniCardIndex = -1;
    }

    /// <summary>
    /// Out-of-range indices, including -1 when nothing was selected, are ignored, so no slot gets
    /// the real card.
    /// </summary>
    private void SetSelectCard(Card kCard)
    {
        if (m_nCurSelectIndex < 0 || m_nCurSelectIndex >= ShowCardNum)
        {
            return;
        }
        m_kCardList[m_nCurSelectIndex].GetComponent<UIRemoteCard>().SetReomoteCard(kCard, null, null, EBigCardDisplayType.DT_Big);
    }

    /// <summary>
    /// Fills the non-selected slots in order from kCards: with slot 2 selected, slots 0, 1 and 3
    /// get kCards[0], [1] and [2]. kCards must hold at least three cards, or four when no slot is
    /// selected.
    /// </summary>
    private void SetOtherCards(List<Card> kCards)
    {
		int iSetCard = 0;
        for (int i = 0; i < ShowCardNum; ++i)
        {
            if (m_nCurSelectIndex == i)
            {
                continue;
            }

            m_kCardList[i].GetComponent<UIRemoteCard>().SetReomoteCard(kCards[iSetCard], null, null, EBigCardDisplayType.DT_Big);
            iSetCard++;
        }
    }

    /// <summary>
    /// Prepares the enlarged single-card view: the remote card is created once and reused, and
    /// background clicks stay disabled until ShowCardCenter enables them.
    /// </summary>
    private void InitSingleCard()
    {
        UIEventListener.Get(m_kBtnPanelGeneral).onClick += OnCardGeneralClick;
        if (m_kRemoteCard == null)
        {
            m_kRemoteCard = UICardFactory.GetUIRemoteCard();
        }
        goChildBigCard = m_kRemoteCard.gameObject;
        if (!goChildBigCard.activeSelf)
        {
            goChildBigCard.SetActive(true);
        }
 
        UIManager.AddChild(m_kSingleCardPanel, goChildBigCard);

        goChildBigCard.transform.localScale = new Vector3(1, 1, 1);
        UIEventListener.Get(m_kBtnShare).onClick += OnBtnShareClick;
        m_bSingleCardBgrEnable = false;
    }

    /// <summary>
    /// Re-parents the enlarged card under the new-card or normal-card holder, then resets its scale
    /// and blocks background clicks.
    /// </summary>
    private void InitSingleCardShow(bool bNewCard)
    {
        m_bNewCard = bNewCard;
        if (m_bNewCard)
        {
            UIManager.AddChild(m_kSpriteBigCardNew,goChildBigCard);
        }
        else
        {
            UIManager.AddChild(m_kSpriteBigCardNormal, goChildBigCard);
        }

        goChildBigCard.transform.localScale = new Vector3(1, 1, 1);
        DisableSingleCardBgrClick();
    }

    /// <summary>
    /// The share-hide panel is loaded here and attached under this object.
    /// </summary>
    private void InitShareHide()
    {
        GameObject shareHideGo = ResourceMgr.LoadUIResources("UI/UI_Share_Hide_Prefab");
        m_kUIShareHide = shareHideGo.GetComponent<UIShareHide>();

        m_kUIShareHide.transform.parent = this.gameObject.transform;
    }

    public UIShareHide GetShareHide()
    {
        return m_kUIShareHide;
    }


    /// <summary>
    /// Refreshes the share panel, then broadcasts a 960x640 capture request; the share button is
    /// hidden until the capture message arrives and OnCaptureCamera shows it again.
    /// </summary>
    private void OnBtnShareClick(GameObject go)
    {
        m_kUIShareHide.RefreshUI((int)ShareHideType.SHT_Card);
        // Layer mask with bits 8 and 23 set (256 + 8388608).
        double layerMask = Math.Pow(2, 8) + Math.Pow(2, 23);

        UT_CaptureCameraParam param = new UT_CaptureCameraParam(m_kUIShareHide.gameObject,
                                                                new Vector2(960f, 640),
                                                                CAPTURE_NAME,
                                                                (int)layerMask,
                                                                CAPTURE_KEY);
        MessageHelper.Broadcast(MessageName.MN_CAPTURE_SCREEN, param);
        m_kBtnShare.SetActive(false);
    }

    public void SetCaptureCamera(GameObject obj)
    {
        m_kCaptureCamera = obj;
    }

    /// <summary>
    /// Does nothing until EnableSingleCardBgrClick has run, which is 1.5 seconds after
    /// ShowCardCenter.
    /// </summary>
    private void OnCardGeneralClick(GameObject btn)
    {
        if(!m_bSingleCardBgrEnable)
        {
            return;
        }

        m_kSingleCardPanel.SetActive(false);
        DoFinshDealerContainsSheet();
    }

    /// <summary>
    /// The button appears only when the share feature is open and social sharing is possible.
    /// </summary>
    private void ShowBtnShare()
    {
        if (SYSInfoSystem.Instance().IsOpened((int)ELimitIndex.LI_Share, false)&& SYSInfoSystem.Instance().CanSocialShare())
        {
            m_kBtnShare.transform.localPosition = BtnSharePos;
            m_kBtnShare.SetActive(true);
        }
    }

    private void EnableSingleCardBgrClick()
    {
        m_bSingleCardBgrEnable = true;
    }
    private void DisableSingleCardBgrClick()
    {
        m_bSingleCardBgrEnable = false;
    }

    /// <summary>
    /// Only cards whose quality is 4 play their skill voice; unknown ids play nothing.
    /// </summary>
    private void PlayCardSound(int nId)
    {
        CSVCard.Item kItem = CSVCard.Instance().GetItem(nId);
        if (kItem == null)
            return;
        if (kItem.nQuality == 4)
        {
            AudioPlayer.Instance().Play(AUDIO_TYPE.AT_CARD, kItem.strSkillVoice);
        }
    }

    /// <summary>
    /// bNew is true when the card was not already owned; only then are the new badge, details and
    /// collection figures shown.
    /// </summary>
    private void ShowCardCenter(Card newCard, bool bNew)
    {
        InitSingleCardShow(bNew);
        m_kSingleCardPanel.SetActive(true);

        UILabel nameLabel = m_kLabelName.GetComponent<UILabel>();
        // The quality array index is Quality() minus 1, so quality is expected to start at 1.
        nameLabel.text = ConstString.Get + UTF8String.ms_arrCardQuality[newCard.Quality() - 1] + " " + newCard.Name().ToString();

        if (m_bNewCard)
        {
            m_kRemoteCard.SetReomoteCard(newCard, null, null, EBigCardDisplayType.DT_Big);

            // Counts are read before the card is recorded, so a card not yet collected adds one to
            // the count and one card's share to the percent; with 200 card rows that is 100/200 =
            // 0.5 percent.
            int unlock = Singleton<SYSCardSystem>.Instance().CollectCount();
            float percent = Singleton<SYSCardSystem>.Instance().GetCardCollectPercent() * 100f;

            if (!Singleton<SYSCardSystem>.Instance().Collected(newCard.GetCsvId()))
            {
                unlock += 1;
                percent += 100f / CSVCard.Instance().m_kItems.Count;
            }

            UILabel collectLabel = m_kLabel1.GetComponent<UILabel>();
            if (collectLabel != null)
            {
                collectLabel.text = ConstString.CardCollect + unlock + ConstString.Piece;
            }

            UILabel piece = m_kLabel2.GetComponent<UILabel>();
            if (piece != null)
            {
                piece.text = string.Format(ConstString.Label2TextFormat, ConstString.CardCollectPercent, percent.ToString("f2"));
            }

        }
        else
        {
            m_kRemoteCard.SetReomoteCard(newCard, null, null, EBigCardDisplayType.DT_Big);
        }
       
        if (m_bNewCard)
        {
            m_kSpriteNewTxt.SetActive(true);
            m_kCardDetail.SetActive(true);
        }
        else
        {
            m_kSpriteNewTxt.SetActive(false);
            m_kCardDetail.SetActive(false);
        }
        

        // Background clicks, which lead to the finish step, open 1.5 seconds after the card
        // appears.
        this.Invoke("EnableSingleCardBgrClick", 1.5f);
    }

    /// <summary>
    /// Must run before LotteryCardsShow. The multi-card mode deals face cards and backs;
    /// single-card mode hides the selection panel and uses only the enlarged card.
    /// </summary>
    public void Init(bool singlecard)
    {
        m_bSingleCardShowMode = singlecard;
        if(!m_bSingleCardShowMode)
        {
            CreateBigCard();
            PrepareClick();
        }
        else
        {
            m_kSelectPanel.SetActive(false);
        }

        InitSingleCard();
    }
    public void AddToPanel(GameObject panel)
    {
        UIManager.AddChild(panel, gameObject.gameObject);
    }

    /// <summary>
    /// Deals the backs again for another pick; a back that was opened is replaced by a fresh one.
    /// </summary>
    public void TurnBackCards()
    {
        PrepareClick();
    }

    /// <summary>
    /// The clicker receives the clicked card back and returns whether the pick is accepted.
    /// </summary>
    public void SetClicker(OnClick clicker)
    {
        m_kClicker = clicker;
    }

    public void SetFinishDealer(Dealer dealer)
    {
        m_kFinishDealer = dealer; 
    }
    public void LotteryCardsShow(Card realCard, List<Card> lieCards, bool bShowGotCard, bool bGotCard)
    {
        ShowLotteryResult(realCard, lieCards, bShowGotCard, bGotCard);
    }

    /// <summary>
    /// Reveals the result in the slots right away in multi-card mode; the enlarged card follows at
    /// 1.5 seconds and the share button check at 1 second.
    /// </summary>
    private void ShowLotteryResult(Card realCard, List<Card> lieCards, bool bShowGotCard, bool bGotCard)
    {
        m_kRealCard = realCard;
        m_bShowGotCard = bShowGotCard;
        m_bGotCard = bGotCard;
        if (!m_bSingleCardShowMode)
        {
            SetSelectCard(realCard);
            SetOtherCards(lieCards);
            ShowSelectResult();
        }
        
        this.Invoke("ShowSingleCard", 1.5f);
        this.Invoke("ShowBtnShare", 1f);
    }

    /// <summary>
    /// Cards are shown enlarged when the caller asks for it or when the card is not already owned;
    /// an owned card without that request goes straight to the finish step.
    /// </summary>
    private void ShowSingleCard()
    {
        if (m_kRealCard != null)
        {
            PlayCardSound(m_kRealCard.GetCsvId());
        }
        
        if(m_bShowGotCard||!m_bGotCard)
        {
            ShowCardCenter(m_kRealCard, !m_bGotCard);
        }
        else
        {
            DoFinshDealerContainsSheet();
        }
    }


    /// <summary>
    /// Hides the sheet objects and panel before calling the finish dealer; DoSheetFinish schedules
    /// this 3.5 seconds after the sheet appears.
    /// </summary>
    private void DoFinishDealer()
    {
       for (int i = 0; i < m_kListHideSheetItemObj.Count;++i )
       {
            m_kListHideSheetItemObj[i].SetActive(false);
       }

        m_kSheetPanel.SetActive(false);

       if (m_kFinishDealer != null)
       {
           m_kFinishDealer();
       }
    }

    /// <summary>
    /// Only sheet-type lotteries show the reward sheet before finishing; the other lottery types
    /// finish at once.
    /// </summary>
    private void DoFinshDealerContainsSheet()
    {
        if (Singleton<SYSLotteryCard>.Instance().GetLotType() == (int)SYSLotteryCard.Type.SHEET)
        {
            DoSheetFinish();
        }
        else
        {
            DoFinishDealer();
        }
    }

    /// <summary>
    /// Shows the sheet in its state before this draw, then at 1.1 seconds adds the new cells and at
    /// 3.5 seconds finishes.
    /// </summary>
    private void DoSheetFinish()
    {
        List<int> fxList = Singleton<SYSLotteryCard>.Instance().SheetGetObtainPreList();
        List<int> obtainList = Singleton<SYSLotteryCard>.Instance().SheetGetObtainCurList();
        int SheetId = Singleton<SYSLotteryCard>.Instance().GetCurSheetId();

        // A cell from the previous list that is missing from the current one means the sheet
        // ended, so the previous sheet id is shown and the stored id moves to the current sheet.
        if (fxList.Except(obtainList).Count() > 0)  // the sheet is end    
        {
            SheetId = m_SheetIdPre;
            m_SheetIdPre = Singleton<SYSLotteryCard>.Instance().GetCurSheetId();
        }

    
        // Icons are created once, one per slot, and reused on later draws.
        if (m_kSheetItems.Count <= 0)
        {
            for (int i = 0; i < m_kSheetItemSlot.Count; ++i)
            {
                m_kSheetItems.Add(SYSInfoSystem.Instance().GetResIcon());
                UIManager.AddChild(m_kSheetItemSlot[i], m_kSheetItems[i].gameObject);
                m_kSheetItems[i].gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, -5.0f);
                m_kSheetItems[i].gameObject.SetActive(true);
            }
        }

        m_kDicCondition.Clear();
        int index = 0;
        
        foreach (var item in CSVSheetLottery.Instance().m_kItems.Values)
        {
            // Cells 1 to 9 map to icon index cell minus 1, so the slot list must cover every cell
            // index used by the sheet rows.
            if (item.nSheetId == SheetId && item.nCellIdx > 0 && item.nCellIdx < 10)
            {
                int i = item.nCellIdx - 1;
                ResData resData = SYSInfoSystem.Instance().FillResData(item.strReward);
                bool select = fxList.Contains(item.nCellIdx);

                m_kSheetItems[i].SetResData(resData);
                if (resData.eType == ERewardType.RT_WeaponItem)
                {
                    m_kSheetItems[i].SetGameObjectScale(1.1025641f);
                }
                else
                {
                    m_kSheetItems[i].SetGameObjectScale(1.0f);
                }
                // Cells obtained before this draw are shown selected without animation and
                // disabled.
                m_kSheetItems[i].SetSelect(select, false);
                m_kSheetItems[i].SetEnable(!select);
            }

            // A limit of "0" means no line condition. Otherwise adjacent entries become pairs:
            // "1|5|9" adds "1|5" and "5|9" under the next two keys.
            if (item.nSheetId == SheetId && item.strLineRewardLimit != "0")
            {
                string[] sp = item.strLineRewardLimit.Split('|');
                if (sp.Length > 1)
                {
                    m_kDicCondition[index] = sp[0] + "|" + sp[1];
                    index++;
                }

                if (sp.Length > 2)
                {
                    m_kDicCondition[index] = sp[1] + "|" + sp[2];
                    index++;
                }
            }
        }

        // Assumes m_kListLineSingleFX has at least as many entries as m_kListLine; all lines and
        // both full-line effects start off before the earlier state is drawn.
        for (int i = 0; i < m_kListLine.Count; ++i)
        {
            m_kListLine[i].SetActive(false);
            m_kListLineSingleFX[i].SetActive(false);
        }
        
        m_kFXLine1.SetActive(false);
        m_kFXLine2.SetActive(false);

        ShowLines(fxList);
        m_kSheetPanel.SetActive(true);
        this.Invoke("DoSheetObtain", 1.1f);
        this.Invoke("DoFinishDealer", 3.5f);
    }

    /// <summary>
    /// Adds the cells won in this draw to the sheet, animates them, and starts a connect effect for
    /// any full line completed by this draw; the obtain lists are updated last.
    /// </summary>
    private void DoSheetObtain()
    { 
        List<int> list = Singleton<SYSLotteryCard>.Instance().SheetGetObtainPos();
        List<int> fxList = Singleton<SYSLotteryCard>.Instance().SheetGetObtainPreList();
        // Records which full-line effects were off before this draw, so only lines completed now
        // trigger connect effects.
        bool isFX1 = !m_kFXLine1.activeSelf;
        bool isFX2 = !m_kFXLine2.activeSelf;

        foreach (int item in list)
        {
            if (!fxList.Contains(item))
            {
                fxList.Add(item);
            }
        }

        ShowLines(fxList);

        int idx = -1;
        List<int> sIndex = new List<int>();

        // Positions are 1-based cell numbers, hence item - 1 as the icon index.
        foreach (int item in list)
        {
            m_kSheetItems[item - 1].SetSelect(true, true);
            m_kSheetItems[item - 1].SetEnable(false);
            idx = Singleton<SYSLotteryCard>.Instance().GetSheetFxIndex(item);
            if (idx != -1)
            {
                m_kListSingleFX[idx].SetActive(true);
            }
        }
        
        if (isFX1 && m_kFXLine1.activeSelf)
        {
            sIndex.Add(0);
            m_kConnectFX1.SetActive(true);
        }

        if (isFX2 && m_kFXLine2.activeSelf)
        {
            sIndex.Add(1);
            m_kConnectFX2.SetActive(true);
        }
        
        // sIndex holds 0 for the first line and 1 for the second; HideSheetItemForFX hides the
        // objects at those indices.
        HideSheetItemForFX(sIndex);
        Singleton<SYSLotteryCard>.Instance().SheetObtainListUpdate();
    }

    /// <summary>
    /// Turns on the effects for obtained cells and the line segments whose cells are all obtained.
    /// Segments are never turned off here, so callers reset them first.
    /// </summary>
    private void ShowLines(List<int> sObtain)
    {
        // The segment indices used below go up to 4, so fewer than five segments skips drawing.
        if (m_kListLine.Count < 5)
	    {
	        return;	
	    }

        int idx = -1;
        for (int i = 0; i < sObtain.Count; ++i )
        {
            idx = Singleton<SYSLotteryCard>.Instance().GetSheetFxIndex(sObtain[i]);
            if (idx != -1)
            {
                m_kListLineSingleFX[idx].SetActive(true);
            }
        }

        // Each condition is met only when every cell it names is obtained; cell strings are parsed
        // as integers.
        foreach (var item in m_kDicCondition)
        {
            string[] items = item.Value.Split('|');
            bool condition = true;
            int indexA = -1;
            int indexB = -1;
            for (int i = 0; i < items.Length; ++i)
            {
                if (!sObtain.Contains(int.Parse(items[i])))
                {
                    condition = false;
                }
            }
            if (condition && items.Length > 1)
            {
                indexA = int.Parse(items[0]);
                indexB = int.Parse(items[1]);

                // Segment 4 is shared by all four pairs; the pair picks the second segment:
                // (1,5)→0, (3,5)→1, (5,7)→2, (5,9)→3.
                if (indexA == 1 && indexB == 5)
                {
                    m_kListLine[0].SetActive(true);
                    m_kListLine[4].SetActive(true);
                }
                else if (indexA == 3 && indexB == 5)
                {
                    m_kListLine[4].SetActive(true);
                    m_kListLine[1].SetActive(true);
                }
                else if (indexA == 5 && indexB == 7)
                {
                    m_kListLine[4].SetActive(true);
                    m_kListLine[2].SetActive(true);
                }
                else if (indexA == 5 && indexB == 9)
                {
                    m_kListLine[4].SetActive(true);
                    m_kListLine[3].SetActive(true);
                }

            }

        }

        // Segments 0, 4 and 3 come from pairs 1-5 and 5-9, so cells 1, 5 and 9 light the first
        // full line; segments 1, 4 and 2 (cells 3, 5 and 7) light the second.
        if (m_kListLine[0].activeSelf && m_kListLine[4].activeSelf && m_kListLine[3].activeSelf)
        {
            m_kFXLine1.SetActive(true);
        }

        if (m_kListLine[1].activeSelf && m_kListLine[4].activeSelf && m_kListLine[2].activeSelf)
        {
            m_kFXLine2.SetActive(true);
        }

    }

    /// <summary>
    /// Needs at least three objects and a non-empty index list. Each object is hidden when its
    /// index is listed and shown otherwise, so {0} hides object 0 and shows the rest.
    /// </summary>
    private void HideSheetItemForFX(List<int> sIndex)
    {
        if (m_kListHideSheetItemObj.Count < 3|| sIndex.Count == 0)
	    {
	        return;	
	    }
        for (int i = 0; i < m_kListHideSheetItemObj.Count; ++i )
        {
            m_kListHideSheetItemObj[i].SetActive(!sIndex.Contains(i));
        }
    }
}
