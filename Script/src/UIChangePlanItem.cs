/*
 * Draws one plan button from its zero-based index. SetData works out whether the slot is unlocked,
 * shows the 1-based plan number as one or two digit textures, and picks highlight textures when
 * the slot is the plan in use. A locked slot always gets the plain button texture. The item is
 * activated at the end, which makes the inactive clones of the template visible.
 */
using UnityEngine;

public class UIChangePlanItem : MonoBehaviour {
	// 切换编队按钮
	public UILabel		m_kChangePlanLabel;		// 切换按钮
	public UITexture	m_kPlanNumTex;			// 编队编号，纹理
    public UITexture    m_kPlanTenNumTex;
	public UITexture	m_kPlanBtnTex;			// 编队编号背景纹理
   	public UITexture	m_kPlanBgTex;			// 编队人物背景

	private int			m_nPlanIndex;		// 组队的索引	
	private bool bUnLock;
	/// <summary>
	/// Last loaded texture paths, compared on each call to spot a change of look.
	/// </summary>
	string strPlanBtnTex = string.Empty;
	string strPlanBgTex = string.Empty;

	public void SetData(int index)
	{
		m_nPlanIndex = index;
		bUnLock = (m_nPlanIndex < Singleton<SYSBuduiSystem>.Instance().GetCurPlanTroopsCount()) ? true : false;

		// For index 11 the plan number is 12, so num is 2 and tenNum is 1; for index 3 the number
		// is 4 and tenNum is 0, hiding the tens digit.
		int num = ((m_nPlanIndex + 1) / 1) % 10;
        int tenNum = ((m_nPlanIndex + 1) / 10) % 10;

		RenderUtility.LoadUITexture(m_kPlanNumTex, "UI/BuZhen/icon_0" + num + "_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        RenderUtility.LoadUITexture(m_kPlanTenNumTex, "UI/BuZhen/icon_0" + tenNum + "_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		m_kPlanNumTex.gameObject.transform.localPosition = new Vector3(-1, -1, -6);
        m_kPlanTenNumTex.gameObject.SetActive((tenNum > 0));
        // With two digits, the units digit moves right and the tens digit goes to its left.
        if(tenNum > 0 )
        {
            m_kPlanNumTex.gameObject.transform.localPosition = new Vector3(8, -1, -6);
            m_kPlanTenNumTex.gameObject.transform.localPosition = new Vector3(-10, -1, -6);
        }
		
		string strBtnTex;
		string strBgTex;
		if(Singleton<SYSBuduiSystem>.Instance().GetUsingPlan() == m_nPlanIndex)
		{
			m_kChangePlanLabel.text = ConstString.UI_TagItemZhenRong;
            strBtnTex = "UI/BuZhen/button_Ss_tex";
            strBgTex = "UI/BuZhen/bg_battle05_tex";
		}
		else
		{
			m_kChangePlanLabel.text = string.Empty;
            strBtnTex = "UI/BuZhen/button_S_tex";
            strBgTex = "UI/BuZhen/bg_battle01_tex";
		}

		// Lock overrides only the button texture; the background still follows the in-use check.
		if(bUnLock == false)
		{
            strBtnTex = "UI/BuZhen/button_tex";
		}

		// When a path changes, the texture object is hidden and is turned back on only after the
		// new texture is loaded below.
		if(strPlanBtnTex != strBtnTex)
		{
			strPlanBtnTex = strBtnTex;
			m_kPlanBtnTex.gameObject.SetActive(false);
		}
		if(strPlanBgTex != strBgTex)
		{
			strPlanBgTex = strBgTex;
			m_kPlanBgTex.gameObject.SetActive(false);
		}
		RenderUtility.LoadUITexture(m_kPlanBtnTex, strPlanBtnTex, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		RenderUtility.LoadUITexture(m_kPlanBgTex, strPlanBgTex, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		m_kPlanBtnTex.gameObject.SetActive(true);
		m_kPlanBgTex.gameObject.SetActive(true);
		gameObject.SetActive(true);
	}
}
