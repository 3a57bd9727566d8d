/*
 * Renders one task condition in the detail panel. SetData looks up the condition row, loads its
 * icon and text through SysResProduce, tints and places them by condition type, and shows whether
 * the current cards meet it. Clicking shows the condition's description as a tip.
 */
using UnityEngine;

public class UIResProduceTaskeDetailItem : MonoBehaviour
{
    public UITexture m_kTexIcon;
    public UILabel m_kLabDesc;
    public GameObject m_kObjGet;

    private int m_nConditionId;

    private CSVResProductTaskCondition.Item m_kItem;
    /// <summary>
    /// bGet says whether the selected cards meet this condition. A missing table row hides the
    /// widget.
    /// </summary>
    public void SetData(int nId, bool bGet)
    {
        m_nConditionId = nId;
        m_kItem = CSVResProductTaskCondition.Instance().GetItem(m_nConditionId);
        if (m_kItem == null)
        {
            gameObject.SetActive(false);
            return;
        }

        // Icon and text come from the same lookup with selectors 1 and 2, and an empty result
        // hides the matching widget.
        string strIcon = Singleton<SysResProduce>.Instance().GetConditionIcon(m_nConditionId, 1);
        string strDesc = Singleton<SysResProduce>.Instance().GetConditionIcon(m_nConditionId, 2);
        if (m_kItem.nType == 7)
        {
            // Type 7 conditions store a passive skill type in strValue. int.Parse throws
            // FormatException if that is not a whole number. The icon is tinted by the skill's big
            // type: 1 gets one colour and any other value a second.
            int nSkillType = int.Parse(m_kItem.strValue);
            CSVPassiveSkill.Item passItem = CSVPassiveSkill.Instance().GetItem(Singleton<SYSCardSystem>.Instance().GetPassiveSkillIdByType(nSkillType));
            if (passItem != null)
            {
                int nType = Singleton<SYSCardSystem>.Instance().GetPassiveSkillBigType(passItem.nType);
                if (nType == 1)
                {
                    m_kTexIcon.color = new Color(0x49 / 255f, 0x73 / 255f, 0xa3 / 255f);
                }
                else
                {
                    m_kTexIcon.color = new Color(0xb0 / 255f, 0x3e / 255f, 0x5d / 255f);
                }
            }
        }
        else
        {
            m_kTexIcon.color = Color.white;
        }
        m_kTexIcon.gameObject.SetActive(strIcon != string.Empty);
        if (strIcon != string.Empty)
        {
            RenderUtility.LoadUITexture(m_kTexIcon, strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }

        m_kLabDesc.gameObject.SetActive(strDesc != string.Empty);
        m_kLabDesc.text = strDesc;

        // Type 2 moves the text down to y -22 instead of -4, and type 5 uses label scale 30
        // instead of 20.
        if (m_kItem.nType == 2)
        {
            m_kLabDesc.gameObject.transform.localPosition = new Vector3(0f, -22f, -5f);
        }
        else
        {
            m_kLabDesc.gameObject.transform.localPosition = new Vector3(0f, -4f, -5f);
        }

        if (m_kItem.nType == 5)
        {
            m_kLabDesc.gameObject.transform.localScale = new Vector3(30f, 30f, 1f);
        }
        else
        {
            m_kLabDesc.gameObject.transform.localScale = new Vector3(20f, 20f, 1f);
        }

        m_kObjGet.SetActive(bGet);
        gameObject.SetActive(true);
    }

    private void OnClick()
    {
        GameObject tipObj = Singleton<UIManager>.Instance().ShowTip();
        UITip tip = tipObj.GetComponent<UITip>();
        tip.SetCommonText(SYSInfoSystem.Instance().GetNormalTextData(ConstString.UI_ResProduceNotice40, m_kItem.StrDesc));
    }
}
