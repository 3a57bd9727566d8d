/*
 * Drives a weekly activity calendar. RefreshWeekDate picks the CSVCalendar items running in
 * mShowDate's week, sorts them, builds drag-panel rows, fills the labels and moves the highlight
 * to today's column. Buttons move mShowDate forward by weeks or back to the server date. Update
 * redraws when the SYSActivitySystem dirty flag changes or the day rolls over.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIZhengTao : MonoBehaviour
{
	public GameObject m_kObjParent;

	private EZhengtaoShowType m_eShowType;

	//day活动
	public GameObject m_kPanelCalendar;
	public GameObject m_kBtnCloseCalendar;

	public UILabel m_kLabMajorAct;
	public UILabel m_kLabWeekDate; //年月日 - 年月日
	public GameObject m_kBtnNextWeek;
	public GameObject m_kBtnBackWeek;

	public UT_UIDragPanel m_kWeekDrag;

	public GameObject m_kWeekBg;

	/// <summary>
	/// Snapshot of the activity dirty flag; Update compares against it to detect changes.
	/// </summary>
	private int mDirty = Singleton<SYSActivitySystem>.Instance().GetDirtyFlag();
	private DateTime mShowDate = UT_TimeSystem.CTimeToDate(Singleton<UT_TimeSystem>.Instance().GetServerTime());

	/// <summary>
	/// World x of the seven day columns; a zero first entry means they are not cached yet.
	/// </summary>
	private float[] ItemPosX = new float[7];
	void Start()
	{
		SYSInfoSystem.Instance().AddBtnCount(EBtnClickCount.EBCC_ActivityBtnCount);
		//calendar
		UIEventListener.Get(m_kBtnCloseCalendar).onClick += OnBtnCloseCalendar;
		UIEventListener.Get(m_kBtnNextWeek).onClick += OnBtnNextWeek;
		UIEventListener.Get(m_kBtnBackWeek).onClick += OnBackWeek;

		List<CommonWindowData> kDatas = new List<CommonWindowData>();
		List<string> items = new List<string>
		{
			ConstString.UI_Tip_NormalActivity,
			ConstString.UI_Tip_MajorActivity
		};
		for (int n = 0; n < 2; n++)
		{
			CommonWindowData kData = new CommonWindowData();
			kData.nId = n;
			kData.strName = items[n];
			kDatas.Add(kData);
		}

		RefreshUI();
	}

	void Update()
	{
		if (mDirty != Singleton<SYSActivitySystem>.Instance().GetDirtyFlag())
		{
			mDirty = Singleton<SYSActivitySystem>.Instance().GetDirtyFlag();
			RefreshUI();
		}

		// Fires only when the shown date is exactly yesterday; a date moved ahead by next-week is
		// left alone.
		DateTime nDateTime = mShowDate.AddDays(1);
		if (DateTime.Equals(nDateTime.Date, UT_TimeSystem.CTimeToDate(Singleton<UT_TimeSystem>.Instance().GetServerTime()).Date))
		{
			mShowDate = UT_TimeSystem.CTimeToDate(Singleton<UT_TimeSystem>.Instance().GetServerTime());
			RefreshWeekDate(mShowDate);
		}
	}

	private void OnBtnNextWeek(GameObject go)
	{
		m_kBtnBackWeek.gameObject.SetActive(true);
		// Each press moves one more week ahead; going back always returns to the current week.
		mShowDate = mShowDate.AddDays(7);
		RefreshWeekDate(mShowDate);
	}

	private void OnBackWeek(GameObject go)
	{
		m_kBtnBackWeek.gameObject.SetActive(false);
		mShowDate = UT_TimeSystem.CTimeToDate(Singleton<UT_TimeSystem>.Instance().GetServerTime());
		RefreshWeekDate(mShowDate);
	}

	void OnBtnCloseCalendar(GameObject go)
	{
		Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Activity_ZhengTao_Calendar);
	}
		
	void RefreshUI()
	{
		if (ItemPosX[0] == 0)
		{
			for (int i = 0; i < 7; i++)
			{
				string str = "Grid_Activity/Item_Activity/Label_Name" + (i + 1);
				GameObject _go = GameObject.Find(str);
				ItemPosX[i] = _go.transform.position.x;
			}
		}
		RefreshWeekDate(mShowDate);
	}

	void RefreshWeekDate(DateTime kNowTime)
	{
		List<CSVCalendar.Item> list = new List<CSVCalendar.Item>();
		string strMajorAct = string.Empty;
		foreach (KeyValuePair<int, CSVCalendar.Item> item in CSVCalendar.Instance().m_kItems)
		{
			CSVCalendar.Item _item = item.Value;
			if (_item == null)
			{
				continue;
			}
			else if (_item.nloopNum == 1)
			{
				if (_item.bisMajorAct == 1)
				{
					strMajorAct += _item.sname;
				}
				list.Add(_item);
			}
			else
			{
				// Shown only in weeks whose whole-week distance from sloopStart is a multiple of
				// nloopNum: with nloopNum 2, day 10 is week 1 and skipped, day 15 is week 2 and
				// shown.
				DateTime _loopStart = Singleton<UT_TimeSystem>.Instance().GetTimeFromString(_item.sloopStart);
				TimeSpan _sp = kNowTime.Subtract(_loopStart);
				int _diffDay = (int)_sp.TotalSeconds / 86400;
				if ((_diffDay / 7) % _item.nloopNum == 0)
				{
					if (_item.bisMajorAct == 1)
					{
						strMajorAct += _item.sname;
					}
					list.Add(_item);
				}
			}
		}

		list.Sort(CompareByTime);
		bool bIsAllDay = false;
		List<object> data = new List<object>();
		UIActivityWeekItem.UIData title = new UIActivityWeekItem.UIData();
		title.isFirstLine = true;
		data.Add(title);
		foreach (CSVCalendar.Item item in list)
		{
			UIActivityWeekItem.UIData item_Data = new UIActivityWeekItem.UIData();
			item_Data.isFirstLine = false;
			// Sorted all-day items (ntime -1) come last; only the first carries the all-day label,
			// so it heads the group.
			if (bIsAllDay && item.ntime == -1)
			{
				string[] isShow = item.sshowday.Split('|');
				item_Data.time = string.Empty;
				SetWeekItemData(item_Data, isShow, item);
			}
			else if (!bIsAllDay && item.ntime == -1)
			{
				bIsAllDay = true;
				item_Data.time = ConstString.UI_Activity_Allday;
				string[] isShow = item.sshowday.Split('|');
				SetWeekItemData(item_Data, isShow, item);
			}
			else
			{
				string[] isShow = item.sshowday.Split('|');
				string _cTime;
				// Integer part is the hour and fraction times 100 the minutes: 20.3 gives 20:30,
				// 18 gives 18:00.
				if (item.ntime % 1 == 0)
				{
					_cTime = "00";
				}
				else
				{
					_cTime = Math.Round(item.ntime % 1 * 100).ToString();
				}
				item_Data.time = ((int)(item.ntime / 1)).ToString() + ":" + _cTime;
				
				SetWeekItemData(item_Data, isShow, item);
			}
			data.Add(item_Data);
		}

		m_kLabMajorAct.text = ConstString.UI_Activity_ThisMajor + strMajorAct;
		DateTime z;
		DateTime d;
		// DayOfWeek counts Sunday as 0, so a Wednesday (3) gives Monday at -2 days and Sunday at
		// +4.
		if (kNowTime.DayOfWeek == DayOfWeek.Sunday)
		{
			z = kNowTime.AddDays(-6);
			d = kNowTime.AddDays(0);
		}
		else
		{
			z = kNowTime.AddDays(1-(int)kNowTime.DayOfWeek);
			d = kNowTime.AddDays(7-(int)kNowTime.DayOfWeek);
		}
		string weekDate = string.Format(ConstString.UI_Activity_DueDate, z.Year,z.Month,z.Day) + "-" + string.Format(ConstString.UI_Activity_DueDate, d.Year,d.Month,d.Day);
		m_kLabWeekDate.text = string.Format(ConstString.UI_Activity_WeekDate, weekDate);
		m_kWeekDrag.SetData(data, false);

		// Sunday maps to column 7, other days to their DayOfWeek number.
		if (DateTime.Equals(kNowTime.Date, UT_TimeSystem.CTimeToDate(Singleton<UT_TimeSystem>.Instance().GetServerTime()).Date))
		{
			m_kWeekBg.SetActive(true);
			int _dayofWeek = 1;
			if(kNowTime.DayOfWeek == DayOfWeek.Sunday)
			{
				_dayofWeek = 7;
			}else
			{ 
				_dayofWeek = (int)kNowTime.DayOfWeek;
			}
			m_kWeekBg.transform.position = new Vector3(ItemPosX[_dayofWeek-1], m_kWeekBg.transform.position.y, m_kWeekBg.transform.position.z);
		}
		else
		{
			m_kWeekBg.SetActive(false);
		}
	}

	/// <summary>
	/// Timed items go by ascending ntime, all-day items after them.
	/// </summary>
	public static int CompareByTime(CSVCalendar.Item item1, CSVCalendar.Item item2)
	{
		if (item1.ntime == -1 && item2.ntime != -1)
			return 1;
		else if (item1.ntime != -1 && item2.ntime != -1)
		{
			if (item1.ntime > item2.ntime)
				return 1;
			else if (item1.ntime < item2.ntime)
				return -1;
			else
				return 0;
		}
		else if (item1.ntime != -1 && item2.ntime == -1)
			return -1;
		return 0;
	}

	void SetWeekItemData(UIActivityWeekItem.UIData data, string[] isShow, CSVCalendar.Item item)
	{
		// Needs seven '|'-separated flags, else strWeek stays unchanged.
		if (isShow.Length < 7)
			return;
		for (int i = 0; i < 7; i++)
		{
			if (isShow[i] == "1")
			{
				data.strWeek[i] = item.sname;
			}
			else
			{
				data.strWeek[i] = string.Empty;
			}
		}
	}
}
