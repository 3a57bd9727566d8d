/*
 * Shows a passive skill's name and tints its background by the skill's big type. Id 1000 shows a
 * fixed label instead.
 */
using UnityEngine;

public class UICardPassiveSkillItem : MonoBehaviour
{
    private int m_kSkillId;
    public UILabel m_kLabSkillName;
    public UITexture m_kTexBg;
	public void SetSkillID(int nId)
    {
        m_kSkillId = nId;
        gameObject.SetActive(true);
        CSVPassiveSkill.Item cData = CSVPassiveSkill.Instance().GetItem(nId);
		// The 1000 check runs before the null check, so this id works even without a CSV entry.
		if(nId == 1000)
		{
			m_kLabSkillName.text = ConstString.UI_SourceItemOthers;
			return;
		}
        // An unknown id posts a notice and keeps whatever name and colour were there before.
        if (cData == null)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice("Skill error");
            return;
        }
				
        m_kLabSkillName.text = SYSCardSystem.Instance().GetPassiveSkillName(nId);
		int nType = cData.nType;
		int nLv = cData.nLevel;
		int nBigType = SYSCardSystem.Instance().GetPassiveSkillBigType(nType);
		// Big type 1 gets a blue tint, and every other big type gets a red one.
		if(nBigType == 1)
		{
			m_kTexBg.color = new Color(73f / 255f,115f / 255f,163f / 255f);
		}
		else
		{
			m_kTexBg.color = new Color(176f / 255f,62f / 255f,93f / 255f);
		}

    }

	public int GetPassiveSkillId()
	{
		return m_kSkillId;
	}
}
