/*
 * Fills the title and three attribute labels of one card detail row from a CardAttrDetailInfo,
 * then shows the row.
 */
using UnityEngine;

public class UICardDetailAttItem : MonoBehaviour
{
	public UILabel m_kLabTitle;
	public UILabel m_kLabAttr1;
	public UILabel m_kLabAttr2;
	public UILabel m_kLabAttr3;

	public void SetData(CardAttrDetailInfo info)
	{
		m_kLabTitle.text = info.strTitle;
		m_kLabAttr1.text = info.strWuli;
		m_kLabAttr2.text = info.strZhili;
		m_kLabAttr3.text = info.strBingli;
		gameObject.SetActive(true);
	}
}
