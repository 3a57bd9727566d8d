/*
 * Counts a label from an old value up to a new one, may play a level-up effect, and destroys
 * itself a few seconds later. Start registers SetData for MN_Zhanli_Upgrade and raises the
 * UICameraManager count; OnDestroy undoes both and notifies UIManager. SetData starts the count
 * and sets a server-time deadline that Update polls once counting ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class UIZhanliUpgrade : MonoBehaviour
{
	public UILabel m_kLabZhanli;
	public GameObject m_kObjLevelUp;

	private UIZhanliTitle m_kTitleLevelUp = null;

	private int m_nTargetZhanli;
	private int m_nCurZhanli;
	private bool m_bStart;
	private float m_fSpeed;
	private int m_nNewLevel;
	private float m_fTimePerSecond = 8f;
	private int m_nLifeMaxTime = 2;
	/// <summary>
	/// -1 means no deadline is armed, so Update cannot destroy the object before SetData runs.
	/// </summary>
	private int m_nCurSecond = -1;
	private int m_nCloseTime = -1;

	void Start()
	{
		Singleton<UICameraManager>.Instance().AddCount();

		MessageHelper.AddListener<int, int>(MessageName.MN_Zhanli_Upgrade, SetData);
	}

	public void SetData(int nCurZhanli, int nNewZhanli)
	{
		m_nCurSecond = (int)Singleton<UT_TimeSystem>.Instance().GetServerTime();
		m_nCloseTime = (int)Singleton<UT_TimeSystem>.Instance().GetServerTime() + m_nLifeMaxTime;
		m_nCurZhanli = nCurZhanli;
		m_nTargetZhanli = nNewZhanli;
		// Spreads the gap over about eight frames: 100 to 200 gives 12.5; a smaller or negative
		// gap is raised to 1.
		m_fSpeed = (m_nTargetZhanli - m_nCurZhanli) / 8.0f;
		if (m_fSpeed < 1)
			m_fSpeed = 1;
		m_bStart = true;

		if (m_kTitleLevelUp == null)
		{
			m_kTitleLevelUp = SYSInfoSystem.Instance().GetZhanliItem();
			m_kTitleLevelUp.transform.parent = m_kObjLevelUp.transform;
			m_kTitleLevelUp.transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);
			m_kTitleLevelUp.transform.localPosition = new Vector3(0, 0, -2);
		}

		int nCurLevel = SYSInfoSystem.Instance().GetZhanliLevel(nCurZhanli);
		m_nNewLevel = SYSInfoSystem.Instance().GetZhanliLevel(nNewZhanli);

		this.gameObject.SetActive(true);

		// A level increase adds two seconds of lifetime and starts the delayed title reveal.
		if (m_nNewLevel > nCurLevel)
		{
			m_nCloseTime = (int)Singleton<UT_TimeSystem>.Instance().GetServerTime() + m_nLifeMaxTime + 2;
			StartCoroutine("ShowLevelUp");
		}
	}

	IEnumerator ShowLevelUp()
	{
		GameObject kFx = ResourceMgr.LoadUIResources("UI/Star_FX_ouline_Prefab");
		kFx.SetActive(true);
		kFx.transform.parent = this.gameObject.transform;

		yield return new WaitForSeconds(1);

		m_kObjLevelUp.gameObject.SetActive(true);
		m_kTitleLevelUp.SetData(m_nNewLevel, 2);
	}

	void Update()
	{
		if (m_bStart)
		{
			// Adding 0.875 (1 - 1/8) before truncating rounds the step up: 12.5 becomes 13, so 100
			// reaches 200 in eight frames, with the overshoot snapped to the target.
			m_nCurZhanli += (int)(m_fSpeed + (1 - 1.0f / m_fTimePerSecond));
			if (m_nCurZhanli >= m_nTargetZhanli)
			{
				m_nCurZhanli = m_nTargetZhanli;
				m_bStart = false;
			}
			m_kLabZhanli.text = m_nCurZhanli.ToString();

		}
		else
		{
			if (m_nCurSecond > 0)
			{
				m_nCurSecond = (int)Singleton<UT_TimeSystem>.Instance().GetServerTime();
				if (m_nCurSecond >= m_nCloseTime)
				{
					// Cleared so polling stops once destruction is requested.
					m_nCurSecond = -1;

					Destroy(this.gameObject);
				}
			}
		}
	}

	void OnDestroy()
	{
		Singleton<UICameraManager>.Instance().SubCount();
		Singleton<UIManager>.Instance().OnCloseZhanliUpUI();

		MessageHelper.RemoveListener<int, int>(MessageName.MN_Zhanli_Upgrade, SetData);
	}
}
