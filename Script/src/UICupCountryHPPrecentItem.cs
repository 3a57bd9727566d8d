/*
 * Shows one warrior's name and troop bar in the country battle, reading the warrior's live troop
 * count every frame. SetData binds the warrior, caches its max troops and builds the name label.
 * SetPos then places the item in a left or right column by side and index, and loads a rank badge
 * for the top slots. PlayTween slides the item from its offscreen hide position to its show
 * position. Update does nothing until a warrior is bound; after that, the first frame at zero
 * troops turns on the death effect once and greys the name.
 */
using UnityEngine;
using sanguoprotocol;
// 国家战内攻方防方兵力显示Item



public class UICupCountryHPPrecentItem : MonoBehaviour
{
    public UILabel m_kLabName;
    public UISprite m_kSprHP;
    public UITexture m_kTexRank;
    public TweenPosition m_kTwePosition;

    public GameObject m_kFxDead;

    /// <summary>
    /// Warrior whose data is polled each frame; while it is null, Update skips all work.
    /// </summary>
    private CupCountryBattleWarrior m_kWarrior =null;
    private ESide m_eSide = ESide.SIDE_Red;
    /// <summary>
    /// Cached from the warrior's max troops in SetData and used as the bar's denominator.
    /// </summary>
    private int m_nMaxHP = 0;

    /// <summary>
    /// Vertical step between rows: each index moves the item 35 units further down.
    /// </summary>
    private Vector3 m_vOffsetPos = new Vector3(0, 35, 0);
    private Vector3 m_vShowPos;
    private Vector3 m_vHidePos;

    /// <summary>
    /// Latch so the death effect plays only once per binding; SetData clears it when the item is
    /// reused.
    /// </summary>
    private bool bDead = false;

    //---------------------------------------------------------
    public void SetData(ESide side, CupCountryBattleWarrior data)
    {
        m_kWarrior = data;
        m_eSide = side;
        m_nMaxHP = m_kWarrior.GetWarriorData().m_nMaxBingli;
        m_kLabName.text = Singleton<SYSCupCountrySystem>.Instance().GetCreatureName(m_kWarrior.GetWarriorData().m_playerId,(int)m_eSide, m_kWarrior.GetWarriorMiliType(), m_kWarrior.GetIndex());
        // On a LAN connection the name also carries the raw troop count for debugging.
        if (SYSServerSystem.Instance().BeConnectLan)
            m_kLabName.text = m_kLabName.text + " debug:" + m_kWarrior.GetWarriorData().m_nBingli.ToString();
        bDead = false;
        // Clears any death effect left over from a previous warrior before the item is shown
        // again.
        HideFx();
        gameObject.SetActive(true);
    }
    private void Update()
    {
        if ( m_kWarrior == null)
        {
            return;
        }

        _updateHP();
    }

    void _updateHP()
    {
        int nHp = m_kWarrior.GetWarriorData().m_nBingli;
        // The fill is current over max troops; for example, 300 of 1200 gives 0.25.
        m_kSprHP.fillAmount = nHp / (float)m_nMaxHP;
        if (nHp <= 0)
        {
            // HideFx runs first so the effect object goes from off to on, and Invoke turns it off
            // again one second later.
            if (!bDead)
            {
                HideFx();
                m_kFxDead.SetActive(true);
                bDead = true;
                Invoke("HideFx",1.0f);
            }
            // Grey is reapplied every frame while dead; a positive count restores white, but bDead
            // stays set, so the effect will not replay.
            m_kLabName.color = new Color(20.0f / 255.0f, 20.0f / 255.0f, 20.0f / 255.0f);//死亡变灰
        }
        else
        {
            m_kLabName.color = Color.white;
        }
    }
    void HideFx()
    {
        m_kFxDead.SetActive(false);
    }
    //-------------------------------
    public CupCountryBattleWarrior GetWarrior()
    {
        return m_kWarrior;
    }
    //-------------------
    public void SetPos(int nIndex ,ESide eSide)
    {
        ESide _eSide = eSide;
        switch (_eSide)
        {
            case ESide.SIDE_Red://居左
                {
                    // Red side: the show slot is x -385, moved 35 down per index, so index 2 gives
                    // (-385, 65, -1); the hide position is 300 further left.
                    m_vHidePos = new Vector3(-395 + 10, 135, -1);
                    m_vHidePos -= m_vOffsetPos * nIndex;
                    this.m_vShowPos = m_vHidePos;
                    m_vHidePos -= new Vector3(300, 0, 0);

                    this.gameObject.transform.localPosition = m_vHidePos;
                    // The tween runs from the hidden offscreen point to the column slot, so
                    // PlayTween slides the item inward.
                    m_kTwePosition.from = this.gameObject.transform.localPosition;
                    m_kTwePosition.to = m_vShowPos;

                    this.m_kLabName.pivot = UIWidget.Pivot.Left;
                    this.m_kLabName.transform.localPosition = new Vector3(-50 + 5, 0, 0);

                    this.m_kSprHP.pivot = UIWidget.Pivot.Left;
                    this.m_kSprHP.transform.localPosition = new Vector3(-50 + 5, -13, 0);

                    // Red and blue use opposite fill directions, which mirrors the bars across the
                    // screen.
                    this.m_kSprHP.invert = false; // 反方向掏空

                    // 美术渲染
                    this.m_kTexRank.transform.localPosition = new Vector3(-65, 0 , 0);
                    break;
                }

            // Blue, and any other side value, anchors at x 335 with the hide point 300 to the
            // right, and the name, bar and badge are mirrored to a right pivot.
            case ESide.SIDE_Blue:// 居右  x 是居右，右移300
            default:
                {
                    m_vHidePos = new Vector3(335, 135, -1);
                    m_vHidePos -= m_vOffsetPos * nIndex;
                    this.m_vShowPos = m_vHidePos;
                    m_vHidePos += new Vector3(300, 0, 0);

                    this.gameObject.transform.localPosition = m_vHidePos;
                    m_kTwePosition.from = this.gameObject.transform.localPosition;
                    m_kTwePosition.to = m_vShowPos;
                    this.m_kLabName.pivot = UIWidget.Pivot.Right;
                    this.m_kLabName.transform.localPosition = new Vector3(85, 0, 0);

                    this.m_kSprHP.pivot = UIWidget.Pivot.Right;
                    this.m_kSprHP.transform.localPosition = new Vector3(85, -13, 0);

                    this.m_kSprHP.invert = true;

                    // 美术渲染
                    this.m_kTexRank.transform.localPosition = new Vector3(105, 0, 0);
                    break;
                }
        }

        // Indexes below the rank max get a badge. The switch loads gold, silver or copper art; an
        // index with no case loads nothing, but the badge is still shown.
        if (nIndex < (int)ECUPCOUNTRY_RANK.ECOCR_MAX)
        {
            switch (nIndex)
            {
                case (int)ECUPCOUNTRY_RANK.ECOCR_GOLD:
                    {
                        RenderUtility.LoadUITexture(m_kTexRank, "UI/Ranking/Badge_11", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
                            "Common/Bg/Transparent");
                        break;
                    }
                case (int)ECUPCOUNTRY_RANK.ECOCR_SIVER:
                    {
                        RenderUtility.LoadUITexture(m_kTexRank, "UI/Ranking/Badge_12", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
                            "Common/Bg/Transparent");

                        break;
                    }
                case (int)ECUPCOUNTRY_RANK.ECOCR_COPPER:
                    {
                        RenderUtility.LoadUITexture(m_kTexRank, "UI/Ranking/Badge_13", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
                            "Common/Bg/Transparent");

                        break;
                    }

            }
            m_kTexRank.gameObject.SetActive(true);
        }
        else
        {
            m_kTexRank.gameObject.SetActive(false);
        }
    }

    public void PlayTween()
    {
        // Returns quietly when no tween is wired in the inspector.
        if (m_kTwePosition == null)
        {
            return;
        }
        m_kTwePosition.Play(true);
    }
}
