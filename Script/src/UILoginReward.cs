/*
 * Holds a login-reward panel's labels, grids and buttons. InitUI writes the day of month of the
 * current server time into the title label. Start is empty.
 */
using System;
using UnityEngine;

public class UILoginReward : MonoBehaviour
{
	public UILabel m_kLabTitle;

	public UILabel m_kLabDesc;

	public UILabel m_kLabDate;

	public GameObject m_kBtnClose;

	public UIGrid m_kGridReward;

	public UIGrid m_kGridSpecial;

	public GameObject m_kBtnGetReward;

	public UILabel m_kLabGetReward;

	public UILabel m_kLabCurPoint;

	private void Start()
	{
	}

	private void InitUI()
	{
		DateTime dateTime = UT_TimeSystem.CTimeToDate(Singleton<UT_TimeSystem>.Instance().GetServerTime());
		this.m_kLabTitle.text = dateTime.Day.ToString();
	}
}
