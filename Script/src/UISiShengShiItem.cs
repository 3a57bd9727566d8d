/*
 * Shows one stone slot of a card and handles upgrading it. SetGuid reads the stone's level and
 * star from the card, lights the stars, and fills the costs and description from the stone CSV
 * row. It then shows either the max marker or the upgrade controls. A button click asks for
 * confirmation, and OnConfirmUpgrade checks card soul and sends the upgrade request. After one
 * send the dialog is skipped until ResetNoticeFlag is called.
 */
using UnityEngine;

public class UISiShengShiItem : MonoBehaviour
{
    public UILabel m_kLabStoneDesc;
    public UILabel m_kNeedStone;
    public UILabel m_kNeedCardSoul;
    public UnityEngine.GameObject m_kTexNeedStone; 
    public UnityEngine.GameObject m_kUpgradeBtn;
    public UITexture m_kTexMax;
    public UITexture[] m_kStar = new UITexture[3];
    public UnityEngine.GameObject m_kUpgradeObj;
    public UnityEngine.GameObject m_kVfx;
    public UnityEngine.GameObject m_kCardFx;

    private const int MAX_STONE_STAR = 3;
    private const int MAX_STONE_LEVEL = 6;

    private int m_nGuid = SYSCardSystem.INVALID_GUID;
    private int m_nStoneType;
    private Card m_kCard;
    /// <summary>
    /// Last level seen by SetGuid. It starts at 0, so a first call with level 0 does not toggle
    /// m_kTexNeedStone.
    /// </summary>
    private int m_nStoneLevel = 0;
    /// <summary>
    /// Set after an upgrade request is sent; while it is true, clicks upgrade without the confirm
    /// dialog.
    /// </summary>
    private bool bShowNotice = false;


	// Use this for initialization
	void Start () 
    {
        UIEventListener.Get(m_kUpgradeBtn).onClick += OnUpgradeStone;
	}

    public void SetGuid(int nGuid,int nType)
    {
        m_nStoneType = nType;
        m_nGuid = nGuid;
        // SetGuid must run before any click, because the upgrade handlers read m_kCard and
        // m_nGuid.
        m_kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nGuid);
        if (m_kCard == null)
        {
            Debug.LogError("Error card guid");
            return;
        }

        int level = m_kCard.GetStoneLevel(m_nStoneType);
        int star = m_kCard.GetStoneStar(m_nStoneType);

        if( m_nStoneLevel != level)
        {
            // Turning the object off and on again makes Unity call OnDisable and OnEnable on it
            // whenever the level changes.
            m_kTexNeedStone.SetActive(false);
            m_kTexNeedStone.SetActive(true);
            m_nStoneLevel = level;
        }

        for(int i = 0 ; i < MAX_STONE_STAR ; ++i)
        {
            // Shows the first star icons up to the star count; for example, star 2 shows indices 0
            // and 1.
            m_kStar[i].gameObject.SetActive(i < star);
        }

        CSVStone.Item item = Singleton<SYSCardSystem>.Instance().GetStoneCSV(m_nStoneType, level);
        if (item == null)
        {
            return;
        }

        m_kNeedStone.text = "x" + item.nUseStone.ToString();
        m_kNeedCardSoul.text = "x" + item.nNeedCardSoul.ToString();
        int nStoneCount = Singleton<SYSCardSystem>.Instance().GetStoneCount(m_nStoneType);

        // Level 9 with 3 stars is treated as the cap: the upgrade controls are hidden and the max
        // texture is shown.
        if (level == 9 && star == 3)
        {
            m_kTexMax.gameObject.SetActive(true);
            m_kUpgradeObj.SetActive(false);
            m_kUpgradeBtn.SetActive(false);
        }
        else
        {
            if(star == 3)
            {
                m_kVfx.SetActive(true);
            }
            else
            {
                m_kVfx.SetActive(false);
            }

            // The button appears only when enough stones are held; card soul is checked later, in
            // OnConfirmUpgrade.
            if (nStoneCount >= item.nUseStone)
            {
                m_kUpgradeBtn.SetActive(true);
            }
            else
            {
                m_kUpgradeBtn.SetActive(false);
            }

            m_kTexMax.gameObject.SetActive(false);
            m_kUpgradeObj.SetActive(true);
        }

        m_kLabStoneDesc.text = UTF8String.GetStoneDesc(item.strName, level, star, item.nWuli, item.nZhili, item.nBingli);
    }

    void OnUpgradeStone(GameObject kGo)
    {
        // Ignores clicks while the card effect object is active.
        if (m_kCardFx.activeSelf == true)
        {
            return;
        }

        int level = m_kCard.GetStoneLevel(m_nStoneType);
        int star = m_kCard.GetStoneStar(m_nStoneType);

        if (level == 9 && star == 3)
        {
            return;
        }

        CSVStone.Item item = Singleton<SYSCardSystem>.Instance().GetStoneCSV(m_nStoneType, level);
        if (item == null)
        {
            return;
        }

        // Builds the next-step preview. The star goes up by one, and past 3 it wraps to star 0 of
        // the next level: level 2 star 3 becomes level 3 star 0, while level 2 star 1 becomes star
        // 2. Costs still come from the current level's row.
        star = star + 1;
        if (star > 3)
        {
            level += 1;
            star = 0;
        }
        if (bShowNotice == false)
        {
            string strDesc = UTF8String.GetStoneUpgradeDesc((ECardStoneType)m_nStoneType, level, star, item.nUseStone, item.nNeedCardSoul);
            Singleton<UIManager>.Instance().ShowConfirmAskUI(strDesc, OnConfirmUpgrade, OnCancel);
        }
        else
        {
            OnConfirmUpgrade();
        }
    }

    void OnConfirmUpgrade()
    {
        // Re-reads the card state instead of using the values from the click, then repeats the cap
        // and CSV checks.
        int level = m_kCard.GetStoneLevel(m_nStoneType);
        int star = m_kCard.GetStoneStar(m_nStoneType);

        if (level == 9 && star == 3)
        {
            return;
        }

        CSVStone.Item item = Singleton<SYSCardSystem>.Instance().GetStoneCSV(m_nStoneType, level);
        if (item == null)
        {
            return;
        }

        int nCardSoul = SYSInfoSystem.Instance().GetCardSoul();
        // With too little card soul, a notice is shown and nothing is sent.
        if (nCardSoul < item.nNeedCardSoul)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.CardSoulNotEnough);
            return;
        }

        Singleton<SYSCardSystem>.Instance().SendStoneUpgrade(m_nGuid, m_nStoneType);
        bShowNotice = true;
    }

    void OnCancel()
    {

    }

    /// <summary>
    /// Brings back the confirm dialog for the next upgrade click.
    /// </summary>
    public void ResetNoticeFlag()
    {
        bShowNotice = false;
    }
}
