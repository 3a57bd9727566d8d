/*
 * A single reward cell that shows a resource, a card or a weapon. Each SetData overload clears the
 * other two kinds, creates its icon under this object, sets the name label, records the kind in
 * m_eType and activates the cell. A press reads m_eType: only weapons open a tooltip, and
 * releasing the press destroys it.
 */
using UnityEngine;

public class UIRepeatResultGetItem : MonoBehaviour {
    private RepeatResultResource m_kResourceData;
    private Card m_kCardData;
    private MagicWeapon m_kWeaponData;
    private EDataType m_eType;
    /// <summary>
    /// Tooltip instance kept while the press lasts; if still present on the next press it is reused
    /// instead of created.
    /// </summary>
    private GameObject m_kTip;
    public GameObject m_kObjParant;
    public UILabel m_kLabCount;
    public UILabel m_kLabName;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(this.gameObject).onPress += OnShowTip;
    }

    public void SetData(RepeatResultResource data)
    {
        Clear();
        m_kResourceData = data;
        UIResIcon kIcon = SYSInfoSystem.Instance().GetResIcon();
        kIcon.transform.parent = this.gameObject.transform;
        kIcon.transform.localScale = new Vector3(0.85f, 0.85f, 1);
        kIcon.transform.localPosition = new Vector3(0, 0, -1);
        // The icon gets the type and the first two subtypes, with 0 in place of the third; the
        // name below uses only the first subtype.
        kIcon.SetResData(SYSInfoSystem.Instance().SetNewResData((ERewardType)m_kResourceData.m_nResourceType, m_kResourceData.m_nResourceSubType1, m_kResourceData.m_nResourceSubType2, 0));
        // A count above zero reads like "x 5"; zero or less hides the count label.
        if (data.m_nResourceNum > 0)
        {
            m_kLabCount.text = "x " + data.m_nResourceNum;
            m_kLabCount.gameObject.SetActive(true);
        }
        else
        {
            m_kLabCount.gameObject.SetActive(false);
        }
        m_kLabName.text = SYSInfoSystem.Instance().GetResourceName((ERewardType)m_kResourceData.m_nResourceType, m_kResourceData.m_nResourceSubType1, 0, 0);
        m_kLabName.gameObject.SetActive(true);
        m_eType = EDataType.EDT_Res;
        this.gameObject.SetActive(true);
    }

    public void SetData(Card data)
    {
        Clear();
        m_kCardData = data;
        UIPortraitById kPortrait = UICardFactory.GetUIPortraitById();
        kPortrait.transform.parent = this.gameObject.transform;
        kPortrait.transform.localPosition = new Vector3(0, 0, -1);
        kPortrait.transform.localScale = new Vector3(0.85f, 0.85f, 1);
        kPortrait.SetCard(m_kCardData);
        kPortrait.gameObject.SetActive(true);
        m_kLabCount.gameObject.SetActive(false);
        m_kLabName.text = m_kCardData.Name();
        m_kLabName.gameObject.SetActive(true);
        m_eType = EDataType.EDT_Card;
        this.gameObject.SetActive(true);
    }

    public void SetData(MagicWeapon data)
    {
        Clear();
        m_kWeaponData = data;
        UIMagicWeapon kWeapon = SYSMagicWeapon.GetUIWeaponIcon();
        kWeapon.transform.parent = this.gameObject.transform;
        kWeapon.transform.localScale = new Vector3(0.95f, 0.95f, 1);
        kWeapon.transform.localPosition = new Vector3(0, 0, -1);
        kWeapon.SetWeapon(data);
        kWeapon.gameObject.SetActive(true);
        m_kLabCount.gameObject.SetActive(false);
        m_kLabName.text = m_kWeaponData.GetPassiveSkillName();
        m_kLabName.gameObject.SetActive(true);
        m_eType = EDataType.EDT_Weapon;
        this.gameObject.SetActive(true);
    }
    /// <summary>
    /// Nulls all three data fields so only the kind set by the current SetData remains.
    /// </summary>
    private void Clear()
    {
        m_kResourceData = null;
        m_kCardData = null;
        m_kWeaponData = null;
    }

    private void OnShowTip(GameObject kGo, bool bPress)
    {
        // Releasing destroys any open tooltip and does nothing else.
        if (!bPress)
        {
            if (m_kTip != null)
            {
                GameObject.Destroy(m_kTip);
            }
            return;
        }

        if (m_kTip == null)
        {
            switch (m_eType)
            {
                case EDataType.EDT_Res:
                case EDataType.EDT_Card:
                    break;
                case EDataType.EDT_Weapon:
                    m_kTip = Singleton<UIManager>.Instance().ShowTip();
                    m_kTip.transform.parent = m_kObjParant.transform;
                    // A cell right of local x 105 puts the tip at x -240 in the parent's space;
                    // other cells put it at x 230.
                    if (this.transform.localPosition.x > 105)
                    {
                        m_kTip.transform.localPosition = new Vector3(-240, -25, -20);
                    }
                    else
                    {
                        m_kTip.transform.localPosition = new Vector3(230, -25, -20);
                    }
                    break;
            }
        }

       // Runs on every press, so an existing tip is refilled with the current weapon; resources
       // and cards show no tip.
       switch (m_eType)
        {
            case EDataType.EDT_Res:
                break;
            case EDataType.EDT_Card:
                break;
            case EDataType.EDT_Weapon:
                UITip kWeaponTip = m_kTip.GetComponent<UITip>();
                // A tip without a UITip component returns here without being filled or activated.
                if( kWeaponTip == null )
                {
                    return;
                }
                kWeaponTip.SetWeapon(m_kWeaponData);
                m_kTip.SetActive(true);
                break;
        }
    
    }
}
