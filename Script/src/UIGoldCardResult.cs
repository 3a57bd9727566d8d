/*
 * Shows the card won from a gold card activity and animates its percent. After Init creates the
 * card view and wires the buttons, WaitResult names the activity and Update polls it each frame
 * until a result appears. The result is read and deleted from the activity. showResult then builds
 * the card from the activity's table ID at the result's card index and starts a coroutine that
 * counts the percent up one step at a time. The final percent decides the buttons: 100 or more
 * leads to confirm, anything lower offers change and continue.
 */
using UnityEngine;
using System.Collections;

public class UIGoldCardResult : MonoBehaviour 
{
    public UIActivityGoldCard m_kParent = null;
    public UICardShow m_kCardShowUI = null;

    public GameObject m_kGotCardPanel = null;
    private UIRemoteCard m_kGotCard = null;
    public GameObject m_kGotDesc = null;
    public UILabel m_lblGetDesc = null;
    public GameObject m_kChangeBtn = null;
    public GameObject m_kContinueBtn = null;
    public GameObject m_kConfirm = null;

    public UILabel m_lblGotPercent = null;
    public UITexture m_kGotPercentTex = null;

    private bool m_bWatingResult = false;
    private int m_nActivityID = 0;

    private GoldCardResult m_kResult = null;

    void Start()
    {
    }

    /// <summary>
    /// Each call creates another remote card under m_kGotCardPanel and adds another handler to each
    /// button, so it runs once before WaitResult.
    /// </summary>
    public void Init()
    {
        initCardUI();
        uiListen();
    }

    private void initCardUI()
    {
        m_kGotCard = UICardFactory.GetUIRemoteCard();
        UIManager.AddChild(m_kGotCardPanel, m_kGotCard.gameObject);
        m_kGotCard.gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        m_kGotCard.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

    private void uiListen()
    {
        UIEventListener.Get(m_kChangeBtn).onClick    += new UIEventListener.VoidDelegate(onChange);
        UIEventListener.Get(m_kContinueBtn).onClick  += new UIEventListener.VoidDelegate(onContinue);
        // Confirm reuses onChange, so both return the parent to its title view and hide this
        // panel.
        UIEventListener.Get(m_kConfirm).onClick      += new UIEventListener.VoidDelegate(onChange);
    }

    private void onChange(GameObject kGo)
    {
        m_kParent.OnTitleReturnL();
        gameObject.SetActive(false);
    }

    private void onContinue(GameObject kGo)
    {
        // Continue puts the parent back in select mode with the just-drawn card index selected and
        // centred in the card show.
        m_kParent.SetSelectIndex(m_kResult.m_nCardIndex);
        m_kParent.SetPanelSelectMode();
        m_kCardShowUI.CenterToIndex(m_kResult.m_nCardIndex);
        gameObject.SetActive(false);
    }

	void Update () 
    {
        if (!m_bWatingResult)
        {
            return;
        }

        SYSActivityGoldCard kGoldCardActivity = Singleton<SYSActivitySystem>.Instance().GetAcivity(m_nActivityID) as SYSActivityGoldCard;
        if (kGoldCardActivity != null)
        {
            GoldCardResult kResult = kGoldCardActivity.GetResult();
            if (kResult != null)
            {
                m_kResult = kResult;
                // Deleting the result right after reading it stops the same result from being
                // shown twice, and clearing the flag stops polling until WaitResult is called
                // again.
                kGoldCardActivity.DeleteResult();
                m_bWatingResult = false;
                showResult();
            }
        }
	}

    public void WaitResult(int nActivityID)
    {
        m_nActivityID = nActivityID;
        m_bWatingResult = true;
    }

    private void showResult()
    {
        if (m_kResult == null)
        {
            return;
        }

        SYSActivityGoldCard kGoldCardActivity = Singleton<SYSActivitySystem>.Instance().GetAcivity(m_nActivityID) as SYSActivityGoldCard;
        if (kGoldCardActivity == null)
        {
            return;
        }

        // The card index is mapped to a table ID through the activity, so the activity must still
        // be registered under m_nActivityID at this point.
        int nCardCsvID = kGoldCardActivity.GetCardCsvID(m_kResult.m_nCardIndex);
        Card kCard = new Card(nCardCsvID, 1, 0);

        m_kGotCard.SetReomoteCard
        (
            kCard,
            null,
            null,
            EBigCardDisplayType.DT_Big
        );

        m_kGotCard.gameObject.SetActive(true);
        m_lblGotPercent.gameObject.SetActive(true);
        m_kGotPercentTex.gameObject.SetActive(true);

        m_lblGetDesc.text = ConstString.CongratulationsToGet + kCard.Name();

        Debug.Log("ori percent: " + m_kResult.m_nOriPercent);
        Debug.Log("cur percent: " + m_kResult.m_nCurPercent);

        StartCoroutine(_playPercentAnim(m_kResult.m_nOriPercent, m_kResult.m_nCurPercent));
    }

    private IEnumerator _playPercentAnim(int nOriPercent, int nCurPercent)
    {
        setPercentDisplay(nOriPercent);
        // The starting percent is shown for one frame before counting begins.
        yield return null;

        int nCurAnimPercent = nOriPercent;
        // Adds one percent per half second until the current value is reached; 40 to 43 takes
        // three increments plus one more wait before the loop ends, about two seconds. If the
        // original value is not below the current one, the display stays at the original value.
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            if (nCurAnimPercent < nCurPercent)
            {
                ++nCurAnimPercent;
                setPercentDisplay(nCurAnimPercent);
            }
            else
            {
                break;
            }
        }

        // A current percent of 100 or more counts as a full card: the percent display and the
        // continue button are hidden and only confirm remains.
        if (nCurPercent >= 100)
        {
            m_kGotDesc.SetActive(true);
            m_kGotPercentTex.gameObject.SetActive(false);
            m_lblGotPercent.gameObject.SetActive(false);
            m_kConfirm.SetActive(true);
            m_kContinueBtn.SetActive(false);
        }
        else
        {
            m_kGotDesc.SetActive(false);
            m_kChangeBtn.SetActive(true);
            m_kContinueBtn.SetActive(true);
        }
    }

    private void setPercentDisplay(int nPercent)
    {
        m_lblGotPercent.text = UTF8String.ActivityGoldCardPercentDesc(nPercent);
        // The shader's _AlphaCutoff follows the percent as a 0 to 1 fraction, so 43 percent sets
        // 0.43.
        m_kGotPercentTex.material.SetFloat("_AlphaCutoff", nPercent / 100.0f);
    }
}
