/*
 * Keeps the client's view of server time. OnServerTime, registered by Init, stores the server's
 * UTC seconds, the world-born time and the local clock moment they arrived. GetServerTime adds the
 * local seconds elapsed since that moment, and period and day checks count from the world-born
 * time. Other static and instance helpers turn second counts and DateTimes into clock strings,
 * countdown text and local dates. Until the event is handled, both stored times are zero and the
 * base is 1970-01-01.
 */
using System;
using UnityEngine;
using System.Globalization;
using sanguoprotocol;


public class UT_TimeSystem : Singleton<UT_TimeSystem>
{
    public const int SECOND_OF_DAY = 86400;
    private ulong m_uiServerTime;    // UTC 秒数
    private ulong m_uiWorldBornDate; // UTC 秒数
    /// <summary>
    /// Set from DateTime.Now when server time arrives; changing the device clock afterwards shifts
    /// GetServerTime.
    /// </summary>
    private DateTime m_kNowTimeBase = new DateTime(1970, 1, 1); // 基准时间
    public int m_RegionID = 0;          // 服务器数据中心ID

    // UT_TimeSystem类构造方法
    public UT_TimeSystem()
    {
        
    }

    public void Init()
    {
        // Must run before the server-time event arrives, or the stored times are never updated.
        MessageDispatcher.Instance().RegeditEventFunc(GameEventID.GAME_EVENT_SERVER_TIME, OnServerTime);
    }

    public static DateTime CTimeToDate(ulong CTime)
    {
        // One second is 10,000,000 ticks, so CTime is read as seconds since 1970-01-01; the sum
        // then goes through the current time zone's ToLocalTime.
        TimeSpan _TimeSpan = TimeSpan.FromTicks((long)CTime*10000000);
        DateTime _DateTime;
        DateTime _BaseTime = new DateTime(1970,1,1);
        _DateTime = _BaseTime.Add(_TimeSpan);

        return TimeZone.CurrentTimeZone.ToLocalTime(_DateTime);
    }
    public static DateTime ServerTimeToDate()
    {
        return CTimeToDate(Singleton<UT_TimeSystem>.Instance().GetServerTime() + (ulong)SYSInfoSystem.Instance().GetTimeSpanOffset());
    }
    public static string FormatTime(ulong t, string format)
    {
        return CTimeToDate(t).ToString(format);
    }

    public static double GetTimeSpanFromNon(DateTime kTime)
    {
        return DateTime.Now.Subtract(kTime).TotalSeconds;
    }

    public static string GetFormatTime(ulong uiSpan)
    {
        // For 3725 seconds: seconds 5, minutes (3720/60)%60 = 2, hours (3725-2)/3600 = 1 by
        // integer division, giving "01:02:05". Hours are not capped at 24.
        ulong uiSec = uiSpan % 60;
        ulong uiMin = (uiSpan - uiSec) / 60 % 60;
        ulong uiHor = (uiSpan - uiMin) / 3600;

        return string.Format("{0:D2}:{1:D2}:{2:D2}", uiHor, uiMin, uiSec);
    }

    public static ulong GetTimeDay(ulong uiSpan)
    {
        ulong day = uiSpan / (60 * 60 * 24);

		return day;
    }

    public static string GetFormatTimeByMinPlus(ulong uiSpan)
    {
        string timeStr = string.Empty;
        ulong uiSec = uiSpan % 60;
        ulong uiMin = (uiSpan - uiSec) / 60 % 60;
        ulong uiHor = (uiSpan - uiMin) / 3600;

        // Hours are dropped only when zero: 125 gives "02:05", while 3725 gives "01:02:05".
        if (uiHor == 0)
        {
            timeStr = string.Format("{0:D2}:{1:D2}", uiMin, uiSec);
        }
        else
        {
            timeStr = string.Format("{0:D2}:{1:D2}:{2:D2}", uiHor, uiMin, uiSec);
        }

        return timeStr;
    }

    public static string GetFormatTimeByMin(ulong uiSpan)
    {
        ulong uiSec = uiSpan % 60;
        // Hours are discarded, not folded into minutes: 3725 seconds gives "02:05".
        ulong uiMin = (uiSpan - uiSec) / 60 % 60;

        return string.Format("{0:D2}:{1:D2}", uiMin, uiSec);
    }

    //-------------------------------------------------------------------
    private void OnServerTime()
    {
        GameEvent kEvent = PlayerData.Instance().GetGameEvent();
        // Region ID and the time pair are applied independently. The pair needs two int64 entries,
        // server time then world-born time, and only then are ScriptMgr entered and ShieldPay
        // called.
        if (null != kEvent.intparam && kEvent.intparam.Count >= 1)
        {
            m_RegionID = kEvent.intparam[0];	// 服务器数据中心
        }
        if (null != kEvent.int64param && kEvent.int64param.Count >= 2)
        {
            m_uiServerTime = (ulong)kEvent.int64param[0]; // utc time
            m_kNowTimeBase = DateTime.Now;		// 时间基准
            m_uiWorldBornDate = (ulong)kEvent.int64param[1];
            Singleton<ScriptMgr>.Instance().Enter();		// 开始记录事件
            Singleton<SYSShopSystem>.Instance().ShieldPay();
            Debug.Log("update server time");
        }
        Debug.Log("update server info| time:" + m_uiServerTime + " regionID:" + m_RegionID);
    }


    /// <summary>
    /// 2个时间是否属于同一周期
    /// </summary>
    /// <param name="Time1">utc time</param>
    /// <param name="Time2">utc time</param>
    /// <param name="delta">刷新偏移默认为0</param>
    /// <param name="periodDuration">时间周期</param>
    /// <returns></returns>
    public bool IsSamePeriodByOffset(ulong Time1, ulong Time2, int delta, int periodDuration)
	{
		// Both times must be at or after world-born plus delta, and periodDuration must be
		// positive, or the result is false. Keys count whole periods since that shifted start.
		// With world-born 0, delta 3600 and a day period, 90000 and 172799 both give key 1, while
		// 176400 gives key 2.
		if (Time1 < (ulong)(delta + (long)m_uiWorldBornDate) )
			return false;
		if (Time2 < (ulong)(delta + (long)m_uiWorldBornDate) )
			return false;
		if (periodDuration <= 0)
			return false;
		
		//任意2个时间相减 值保持一致
		int timekey1 = (int)(((ulong)((long)Time1 - delta - (long)m_uiWorldBornDate) / (ulong)periodDuration));
		int timekey2 = (int)(((ulong)((long)Time2 - delta - (long)m_uiWorldBornDate) / (ulong)periodDuration));
		
		if (timekey1 == timekey2)
			return true;
		else
			return false;
	}
	
	/// <summary>
	/// 2个时间是否为同一天 utc+-offset时间
	/// </summary>
	/// <param name="Time1">utc time</param>
	/// <param name="Time2">utc time</param>
	/// <param name="delta">可正可负 秒为单位</param>
	/// <returns></returns>
	public bool IsSameDayByOffset(ulong Time1, ulong Time2, int delta)
	{
		return IsSamePeriodByOffset(Time1, Time2, delta, 60 * 60 * 24);
	}
	
	/// <summary>
	/// 2个时间是否为同一天 utc时间
	/// </summary>
	/// <param name="Time1">UTC time</param>
	/// <param name="Time2">UTC time</param>
	/// <returns></returns>
	public bool IsSameDay(ulong Time1, ulong Time2)
	{
		return IsSamePeriodByOffset(Time1, Time2, 0, 60 * 60 * 24);
	}
	
	/// <summary>
	/// Time1 与msc.Now 是否为同一天 utc时间
	/// </summary>
	/// <param name="Time1"></param>
	/// <returns></returns>
	public bool IsSameDay(ulong Time1)
	{
		return IsSamePeriodByOffset(Time1, GetServerTime(), 0, 60 * 60 * 24);
	}
	public ulong GetServerTime()
	{
		ulong ulPassTime = (ulong)GetTimeSpanFromNon(m_kNowTimeBase);	// 记录函数调用至今过去的秒数
		// The ulong cast truncates fractional seconds.
		return m_uiServerTime + ulPassTime;
	}
    public ulong GetPassSeconds()
    {
        return (ulong)GetTimeSpanFromNon(m_kNowTimeBase);
    }

	public int GetServerTimeSpan(ulong kTime)
	{
        // The difference is taken in ulong, then cast to int. In the default unchecked context, a
        // kTime a few seconds ahead of server time yields a small negative number.
        int m_iDeltaTime = (int)(GetServerTime() - kTime);

        return m_iDeltaTime; //相差多少秒
	}

    public DateTime GetTimeFromString(string strTime)
    {
		// 由于在ios上遇到错误 "DateTime.ParseExact( strTime, "yyyy'|'MM'|'dd'|'HH'|'mm'|'ss", CultureInfo.CurrentCulture )" 
		DateTime ret;
		// Expects six '|'-separated fields with two-digit month, day, hour, minute and second.
		ret = DateTime.ParseExact( strTime, "yyyy|MM|dd|HH|mm|ss", CultureInfo.CurrentCulture );
		return ret;
    }

	public DateTime GetTimeFromStringEx(string strTime)
	{
		// Needs at least six '|'-separated parts. Each of fields 1 to 5 that is a single digit
		// switches to the one-letter pattern, so "5" is read with M, d, H, m or s, and "05" with
		// the two-letter form.
		string[] fmtStr = strTime.Split('|');

		string str1 = "yyyy|";
		string str2 = (fmtStr[1].Length != 1) ? "MM|" : "M|";
		string str3 = (fmtStr[2].Length != 1) ? "dd|" : "d|";
		string str4 = (fmtStr[3].Length != 1) ? "HH|" : "H|";
		string str5 = (fmtStr[4].Length != 1) ? "mm|" : "m|";
		string str6 = (fmtStr[5].Length != 1) ? "ss" : "s";

		string fmt = str1 + str2 + str3 + str4 + str5 + str6;

		DateTime ret = DateTime.ParseExact( strTime, fmt, CultureInfo.CurrentCulture );

		return ret;
	}

    public string DateDiff(DateTime DateTime1, DateTime DateTime2, bool showHour = true)
    {
        string dateDiff = string.Empty;
        TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
        TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
        // Whenever DateTime1 is later, the early return below shows "00:00", so only a span
        // running from DateTime1 forward to DateTime2 is formatted.
        TimeSpan ts = ts1.Subtract(ts2).Duration();

        if (DateTime1 > DateTime2)
        {
            dateDiff = "00:00";
            return dateDiff;
        }

        return GetTimeBySecond(ts, showHour);
    }

    public string GetTimeBySecond(TimeSpan ts, bool showHour)
    {
        string dateDiff = string.Empty;

        if (showHour)
        {
            // Days are folded into hours: 1 day 2 h 3 min 4 s gives "26:03:04", or "1563:04"
            // without showHour.
            int hour = ts.Days * 24 + ts.Hours;
            int minutes = ts.Minutes;
            int seconds = ts.Seconds;

            string h = string.Empty + hour;
            if (h.Length < 2)
            {
                h = "0" + h;
            }

            string m = string.Empty + minutes;
            if (m.Length < 2)
            {
                m = "0" + m;
            }

            string s = string.Empty + seconds;
            if (s.Length < 2)
            {
                s = "0" + s;
            }

            dateDiff += string.Empty + h + ":" + m + ":" + s;
        }
        else
        {
            int hour = ts.Days * 24 + ts.Hours;
            int minutes = ts.Minutes + hour * 60;
            int seconds = ts.Seconds;

            string m = string.Empty + minutes;
            if (m.Length < 2)
            {
                m = "0" + m;
            }

            string s = string.Empty + seconds;
            if (s.Length < 2)
            {
                s = "0" + s;
            }
            dateDiff += string.Empty + m + ":" + s;
        }

        return dateDiff;
    }

	// show file seconds as s/MIN/H/DAY
    /// <summary>
    /// 将时间转字
    /// </summary>
    /// <param name="secondsLeft">剩余秒</param>
    /// <param name="showSeconds">是否显示秒。如果为false，将秒返回分钟1分钟</param>
    /// <returns></returns>
    public string FormatCountdown(int secondsLeft, bool showSeconds)
    {
        // Negative input is clamped to 0, which yields an empty string. Only the largest non-zero
        // unit is shown, so 90061 seconds gives the day text with 1.
        if (secondsLeft < 0)
        {
            secondsLeft = 0;
        }

        int days = secondsLeft / 86400;
        int hours = (secondsLeft % 86400) / 3600;
        int minutes = (secondsLeft % 3600) / 60;
        int seconds = secondsLeft % 60;

        if (days > 0)
        {
            return string.Format(ConstString.UT_TIME_LEFT_DAY, days);
        }
        
        if (hours > 0)
        {
            return string.Format(ConstString.UT_TIME_LEFT_HOUR, hours);
        }
        
        if (minutes > 0)
        {
            return string.Format(ConstString.UT_TIME_LEFT_MINUTE, minutes);
        }

        if (seconds > 0)
        {
            if (showSeconds)
            {
                return string.Format(ConstString.UT_TIME_LEFT_SECOND, seconds);
            }
            else
            {
                // With seconds hidden, a remainder under a minute is shown as one minute.
                return string.Format(ConstString.UT_TIME_LEFT_MINUTE, 1);
            }
        }

        return string.Empty;
    }

    public string FormatCountdownPlus(int secondsLeft, bool showSeconds)
    {
        if (secondsLeft < 0)
        {
            secondsLeft = 0;
        }

        int days = secondsLeft / 86400;
        int hours = (secondsLeft % 86400) / 3600;
        int minutes = (secondsLeft % 3600) / 60;
        int seconds = secondsLeft % 60;

        // Every unit is included, even when zero.
        string str = string.Format(ConstString.UT_TIME_LEFT_DAY, days) +
            string.Format(ConstString.UT_TIME_LEFT_HOUR, hours) +
            string.Format(ConstString.UT_TIME_LEFT_MINUTE, minutes);
        if (showSeconds)
        {
            return str + string.Format(ConstString.UT_TIME_LEFT_SECOND, seconds);
        }
        else
        {
            return str;
        }        
    }

    public DateTime GetServerDateTime()
    {
        DateTime dt = DateTime.MinValue;
        // Converts the epoch to local time first, then adds the server seconds.
        dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(GetServerTime());
        return dt;
    }

    public ETimeZone GetLocalTimeZone()
    {
        // 获取本地时区
        ETimeZone eZone = ETimeZone.ETZ_Default;
        TimeSpan ts = TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now);
        // Only the whole-hour part of the UTC offset is tested, so +5:30 counts as 5. Offsets from
        // -2 to +8 map to Europe, and all others to Unit.
        int times = ts.Hours;
        if (times >= -2 && times <= 8)
        {
            eZone = ETimeZone.ETZ_Europe;
        }
        else
        {
            eZone = ETimeZone.ETZ_Unit;
        }

        return eZone;
    }
}
