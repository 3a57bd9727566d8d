/*
 * Shows a card tip popup with a remote card view, a detail panel, an optional full-art image and a
 * discussion web page. SetData supplies the card and creates the view and detail panel on first
 * use. In editor mode it wires three buttons that redisplay the card at base level, at its given
 * level, or with rebel fate. The base view works on a clone of the given SingleCard, while all
 * three buttons change the given Card through its setters. Start sets the shared special-UI flag
 * and, on layer 17, raises a camera count that OnDestroy lowers.
 */
using UnityEngine;
using sanguoprotocol;

public class UICardTip : MonoBehaviour
{

    public GameObject m_kBtnClose;

    //大卡部分
    private UIRemoteCard m_kBigCard;
    public GameObject m_kPanelCard;
    public GameObject m_kPanelBigCard;
    public UITexture m_kTexLogo;
    public UITexture m_kTexBigCard;
    public GameObject m_kLogo;
    public GameObject m_kBtnShow;
    public GameObject m_kBottomRoot;
    public GameObject m_kPanelEditor;
    public GameObject m_kBtnMax;
    public GameObject m_kObjSelectMax;
    public GameObject m_kBtnBase;
    public GameObject m_kObjSelectBase;
    public GameObject m_kObjSelectRebelFate;
    public GameObject m_kObjLogo;
    public GameObject m_kBtnDiscuss;
    public GameObject m_kBtnRebelFate;
    private UICardDetail m_kPanelDetail;

    /// <summary>
    /// Card data as given to SetData; the base view clones it, so the max and rebel fate views can
    /// return to it.
    /// </summary>
    private SingleCard m_kOriCard;
    /// <summary>
    /// Card handed to the detail panel; the editor buttons change its level, advancement and rebel
    /// fate state.
    /// </summary>
    private Card m_kCard;
    private int m_nGuid;
    private bool m_bGet;

    private bool m_bEditor;
    /// <summary>
    /// Read by ShowCard to decide whether the displayed card is marked as having finished rebel
    /// fate.
    /// </summary>
    private bool m_bIsClickedRebelFate = false;

    void Start()
    {
        SYSInfoSystem.Instance().m_bShowSpecialUI = true;

        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
        UIEventListener.Get(m_kBtnShow).onClick += OnShowBigCard;
        UIEventListener.Get(m_kTexBigCard.gameObject).onClick += OnShowBigCard;
        // Assigned with = rather than +=, so it replaces any earlier click handler on this button.
        UIEventListener.Get(m_kBtnDiscuss).onClick = OnShowDiscuss;

        
        m_kTexLogo.MakePixelPerfect();
        float fOffset = SYSInfoSystem.Instance().GetCommOffset(false, false);
        m_kTexLogo.transform.localPosition = new Vector3(fOffset, m_kTexLogo.transform.localPosition.y, m_kTexLogo.transform.localPosition.z);

        // The discussion button appears only when a comment URL is set and the LI_Card_Discuss
        // limit is open.
        bool bIsOpenDiscuss = (!string.IsNullOrEmpty(Singleton<SdkInterface>.Instance().Data.CardCommentUrl) && SYSInfoSystem.Instance().IsOpened((int)ELimitIndex.LI_Card_Discuss, false));
        m_kBtnDiscuss.SetActive(bIsOpenDiscuss);
        if (bIsOpenDiscuss)
        {
            Debug.Log("open the card comment:" + Singleton<SdkInterface>.Instance().Data.CardCommentUrl);
        }
        else
        {
            Debug.Log("close the card comment");
        }

        m_kObjSelectMax.SetActive(true);
        m_kObjSelectBase.SetActive(false);
        m_kObjSelectRebelFate.SetActive(false);
        
        // Paired with the same layer test in OnDestroy, which lowers the count again.
        if (gameObject.layer == 17)
        {
            Singleton<UICameraManager>.Instance().AddCount();
        }
    }

    public void SetData(SingleCard kSingleCard, Card kCard, int nGuid, bool bGet = false, bool bEditor = false)
    {
        // Created once and reused by later calls, placed with a small offset and scaled by 1.05
        // inside the card panel.
        if (m_kBigCard == null)
        {
            m_kBigCard = UICardFactory.GetUIRemoteCard();
            UIManager.AddChild(m_kPanelCard, m_kBigCard.gameObject);
            m_kBigCard.transform.localPosition = new Vector3(5, -5, -5);
            m_kBigCard.transform.localScale = new Vector3(1.05f, 1.05f, 1f);
        }

        m_bEditor = bEditor;
        m_kOriCard = kSingleCard;
        m_kCard = kCard;
        m_nGuid = nGuid;
        m_bGet = bGet;

        ShowCard(kSingleCard, kCard, nGuid);

        // Quality 5 with sub-quality 3 shows the rebel fate button and moves the editor panel to x
        // -155; other cards keep it at x 0.
        if (kCard.Quality() == 5 && kCard.SubQuality() == 3)
        {
            m_kPanelEditor.transform.localPosition = new Vector3(-155, -320, 0);
            m_kBtnRebelFate.SetActive(true);
        }
        else
        {
            m_kPanelEditor.transform.localPosition = new Vector3(0, -320, 0);
            m_kBtnRebelFate.SetActive(false);
        }

        // The editor buttons are wired only in editor mode; otherwise the bottom area stays
        // hidden.
        if (m_bEditor == true)
        {
            m_kBottomRoot.SetActive(true);

            UIEventListener.Get(m_kBtnMax).onClick += OnEditorCard;
            UIEventListener.Get(m_kBtnBase).onClick += OnEditorCard;
            UIEventListener.Get(m_kBtnRebelFate).onClick += OnEditorCard;
        }
        else
        {
            m_kBottomRoot.SetActive(false);
        }
    }

    private void ShowCard(SingleCard kSingleCard, Card kCard, int nGuid)
    {
        // The big card draws from the card that SetFakeCard returns, which is marked as rebel fate
        // only for quality 5, sub-quality 3 while the rebel fate view is selected.
        Card kFakeCard = SYSCardSystem.Instance().SetFakeCard(kSingleCard);

        if (kFakeCard.Quality() == 5 && kFakeCard.SubQuality() == 3 && m_bIsClickedRebelFate)
        {
            kFakeCard.SetIsFinishRebelFate(true);
        }
        else
        {
            kFakeCard.SetIsFinishRebelFate(false);
        }


        MagicWeapon kWeapon = SYSMagicWeapon.Instance().ParseWeapon(kSingleCard.iWeapon);

        // 显示大卡
        m_kBigCard.SetReomoteCard(kFakeCard, kWeapon, null, EBigCardDisplayType.DT_Big);
        m_kBigCard.gameObject.SetActive(true);

        CSVCard.Item kCsvCard = CSVCard.Instance().GetItem(kFakeCard.GetCsvId());
        // If the CSV entry is missing, the full-art texture keeps whatever it showed before.
        if (kCsvCard != null)
        {
            RenderUtility.LoadUITexture(m_kTexBigCard, kCsvCard.strCard, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }

        //失忆卡的显示参数硬编码
        if (kFakeCard.Quality() == 5 && kFakeCard.SubQuality() == 3)
        {
            // These cards anchor the art on the right at 658 wide; others centre it at 575 wide,
            // and both are 960 high.
            m_kTexBigCard.pivot = UIWidget.Pivot.Right;
            m_kTexBigCard.gameObject.transform.localScale = new Vector3(658, 960, 1);
        }
        else
        {
            m_kTexBigCard.pivot = UIWidget.Pivot.Center;
            m_kTexBigCard.gameObject.transform.localScale = new Vector3(575, 960, 1);
        }

        if (m_kPanelDetail == null)
        {
            m_kPanelDetail = Singleton<UIManager>.Instance().ShowCardDetail();
            UIManager.AddChild(m_kPanelCard, m_kPanelDetail.gameObject);
            m_kPanelDetail.transform.localPosition = new Vector3(480, 80, -1);
        }

        // The detail panel receives the SingleCard actually displayed, so in the base view it
        // shows the clone.
        m_kPanelDetail.SetCardData(kCard, nGuid, kSingleCard, true);
    }

    private void OnClose(GameObject kGo)
    {
        // The flag is cleared here and again in OnDestroy, which also covers destruction by other
        // paths.
        SYSInfoSystem.Instance().m_bShowSpecialUI = false;
        GameObject.Destroy(gameObject);
    }

    void OnDestroy()
    {
        if (gameObject.layer == 17)
        {
            Singleton<UICameraManager>.Instance().SubCount();
        }

        SYSInfoSystem.Instance().m_bShowSpecialUI = false;
    }

    private void OnShowBigCard(GameObject kGo)
    {
        // Works only in editor mode; for a card that is not owned, a notice appears instead.
        if (m_bEditor == false)
            return;

        if (m_bGet == false)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_CardTip_Notice01);
            return;
        }

        //隐藏表示正在执行动作
        if (m_kTexBigCard.alpha != 1)
            return;

        // The show button opens the art and replays the alpha tween. A click on the art hides it
        // and sets alpha back to 1, so the alpha guard lets the next click through.
        if (kGo == m_kBtnShow)
        {
            m_kPanelBigCard.SetActive(true);
            m_kTexBigCard.gameObject.SetActive(true);
            m_kLogo.gameObject.SetActive(true);

            m_kTexBigCard.GetComponent<TweenAlpha>().Reset();
            m_kTexBigCard.GetComponent<TweenAlpha>().Play(true);
        }
        else
        {
            m_kPanelBigCard.SetActive(false);
            m_kTexBigCard.gameObject.SetActive(false);
            m_kLogo.gameObject.SetActive(false);

            m_kTexBigCard.GetComponent<TweenAlpha>().Reset();
            m_kTexBigCard.alpha = 1;
        }
    }


    /// <summary>
    /// Redraws the card in one of three views; each branch shows its own selection marker and hides
    /// the other two.
    /// </summary>
    private void OnEditorCard(GameObject kGo)
    {
        // To Base
        if (kGo == m_kBtnBase)
        {
            m_bIsClickedRebelFate = false;
            // 把属性还原到csv数据
            SingleCard kCard = new SingleCard();

            kCard = SYSCardSystem.Instance().CloneSingleCard(m_kOriCard);
            // The base view uses level 1, advancement 0, and the CSV force, intelligence and
            // troops as the first attribute entry.
            kCard.caredLevel = 1;
            kCard.cardAdvLevel = 0;

            if (kCard.iBaseAtt != null && kCard.iBaseAtt.Count > 0)
            {
                CSVCard.Item kCsv = CSVCard.Instance().GetItem(kCard.cardID);

                // A missing CSV entry returns before m_kCard or the display changes.
                if (kCsv == null)
                    return;

                kCard.iBaseAtt[0].iWuli = kCsv.fForce;
                kCard.iBaseAtt[0].iZhili = kCsv.fIntelligence;
                kCard.iBaseAtt[0].iBingli = kCsv.fTroops;
            }

            // m_kCard itself drops to level 1 and advancement 0, so the max branch restores both
            // from m_kOriCard.
            m_kCard.SetLevel(kCard.caredLevel);
            m_kCard.SetAdvancedLevel(kCard.cardAdvLevel);
            m_kCard.SetIsFinishRebelFate(false);
            ShowCard(kCard, m_kCard, m_nGuid);

            m_kObjSelectBase.gameObject.SetActive(true);
            // Resetting and then enabling the tween replays the scale animation on every
            // selection.
            m_kObjSelectBase.GetComponent<TweenScale>().Reset();
            m_kObjSelectBase.GetComponent<TweenScale>().enabled = true;
            
            m_kObjSelectMax.gameObject.SetActive(false);
            m_kObjSelectRebelFate.gameObject.SetActive(false);
            m_kObjSelectMax.GetComponent<TweenScale>().Reset();
        }
        //To Max
        else if (kGo == m_kBtnMax)
        {
            m_bIsClickedRebelFate = false;
            m_kCard.SetLevel(m_kOriCard.caredLevel);
            m_kCard.SetAdvancedLevel(m_kOriCard.cardAdvLevel);
            m_kCard.SetIsFinishRebelFate(false);
            ShowCard(m_kOriCard, m_kCard, m_nGuid);

            m_kObjSelectBase.gameObject.SetActive(false);
            m_kObjSelectRebelFate.gameObject.SetActive(false);
            m_kObjSelectBase.GetComponent<TweenScale>().Reset();
            
            m_kObjSelectMax.gameObject.SetActive(true);
            m_kObjSelectMax.GetComponent<TweenScale>().Reset();
            m_kObjSelectMax.GetComponent<TweenScale>().enabled = true;
        }
        //To Rebel Fate
        else if (kGo == m_kBtnRebelFate)
        {
            // The flag is set before ShowCard so the drawn card is marked as rebel fate; the skill
            // id comes from the card's CSV id.
            m_bIsClickedRebelFate = true;
            m_kCard.SetLevel(m_kOriCard.caredLevel);
            m_kCard.SetAdvancedLevel(m_kOriCard.cardAdvLevel);
            m_kCard.SetIsFinishRebelFate(true);
            m_kCard.SetRebelFateSkill(SYSCardSystem.Instance().GetCSVCardRebelFateSkillId(m_kCard.GetCsvId()));
            ShowCard(m_kOriCard, m_kCard, m_nGuid);

            m_kObjSelectBase.gameObject.SetActive(false);
            m_kObjSelectMax.gameObject.SetActive(false);
            m_kObjSelectRebelFate.gameObject.SetActive(true);
            m_kObjSelectRebelFate.GetComponent<TweenScale>().Reset();
            m_kObjSelectRebelFate.GetComponent<TweenScale>().enabled = true;
        }
    }

    void _AdjustBackgroundImage(GameObject bg)
    {
        float fCameraHorizontalScale = Screen.width / 960.0f;   // 其中960和640为UICamera的参数
        float fCameraVerticleScale = Screen.height / 640.0f;

        if (fCameraHorizontalScale < fCameraVerticleScale)
        {
            GameObject kUICamera = GameObject.Find("UI_CAMERA_Prefab");
            UISingleCamera kSCamera = kUICamera.GetComponent("UISingleCamera") as UISingleCamera;

            bg.transform.localScale = new Vector3(960 * kSCamera.m_kCam.orthographicSize, 640 * kSCamera.m_kCam.orthographicSize, 1);
        }
        else
        {
            int nHorizontal = Screen.width * 640 / Screen.height;
            int nVerticle = nHorizontal * 640 / 960;

            bg.transform.localScale = new Vector3(nVerticle, nHorizontal, 1);
        }
    }

    private void OnShowDiscuss(GameObject kGo)
    {
        // Without a card there is no CSV id for the comment arguments, so the click does nothing.
        if (m_kCard == null)
        {
            return;
        }

        // Opens the web view at the comment URL with arguments built from the card's CSV id.
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_WebView, true, 0, 0, Singleton<SdkInterface>.Instance().Data.CardCommentUrl, Singleton<SYSActivitySystem>.Instance().GetCardCommentArgs(m_kCard.GetCsvId()));
    }
}
