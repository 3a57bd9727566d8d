/*
 * A draggable list entry for one scheduled activity, filled through RefreshData from a UIData
 * object in Data. RefreshData copies the times, id and index, then loads the mini picture and
 * texts from CSVActivity and writes the open-time label. Update rewrites that label about once a
 * second and watches the texture's loaded flag. Clicking the background tells SYSActivitySystem
 * which index is selected, and drag selection toggles the selected sprite.
 */
using System;
using System.IO;

using UnityEngine;

public class UIActivityItem : UIDragBaseItem
{
    /// <summary>
    /// Payload read by RefreshData. mOpenTime is compared with GetServerTime as a number of
    /// seconds.
    /// </summary>
    public class UIData
    {
        public long mOpenTime;
        public long mCloseTime;
        public int mActivityID;
        public int mIndex;
    }

    public UITexture m_kTexActivity;

    public UILabel m_kLabActivity;

    public UILabel m_kLabActivityCost;

    public UILabel m_kLabOpenTime;

    public GameObject m_kBtnBG;

    public GameObject m_kSpriteSelected;

    UITip m_kTip;

    long mOpenTime;
    long mCloseTime;
    int mActivityID;
    int mIndex;
    bool mLoadTex = false;
    float mTimer = 0.0f;
    EActivityType[] mJoinActivity = {
                                        EActivityType.EAT_RichCard,
                                        EActivityType.EAT_GoldCard,
                                        EActivityType.EAT_YellowBattle,
                                        EActivityType.EAT_Challenge,
                                        EActivityType.EAT_Equipment,
                                        EActivityType.EAT_TeamBattle,
                                        EActivityType.EAT_LotteryStone
                                    };

    void Start()
    {
        UIEventListener.Get(m_kBtnBG).onClick += OnBtnBG;
    }

    void Update()
    {
        mTimer += UnityEngine.Time.deltaTime;
        // The timer resets to zero instead of subtracting one, so each refresh comes slightly more
        // than one second after the last.
        if (mTimer > 1)
        {
            mTimer = 0.0f;
            RefreshTime();
        }

        // mLoadTex makes SetTexEnable(true) run only once per loaded texture. RefreshData clears
        // both this flag and m_bLoaded before starting a new load.
        if (!mLoadTex && m_kTexActivity.m_bLoaded)
        {
            mLoadTex = true;
            SetTexEnable(true);
        }
    }

    void OnBtnBG(GameObject go)
    {
        Singleton<SYSActivitySystem>.Instance().SetCurrentShowIndex(mIndex);
    }

    void SetTexEnable(bool enable)
    {
    }

    protected override void RefreshData()
    {
        UIData data = Data as UIData;

        // When Data is not a UIData, the stored fields keep their old values and nothing is
        // redrawn.
        if (data == null)
            return;

        mOpenTime = data.mOpenTime;
        mCloseTime = data.mCloseTime;
        mActivityID = data.mActivityID;

        mIndex = data.mIndex;

        CSVActivity.Item activityCSV = CSVActivity.Instance().GetItem(mActivityID);

        if (activityCSV != null)
        {
            mLoadTex = false;
            SetTexEnable(false);
            m_kTexActivity.m_bLoaded = false;
            RenderUtility.LoadUITexture(m_kTexActivity, Path.Combine("UI/Activity", activityCSV.strMiniPic), RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kTexActivity.MakePixelPerfect();
            m_kLabActivity.text = activityCSV.strDefaultTitle;
            m_kLabActivityCost.text = activityCSV.strDefaultTimeDes;
        }

        RefreshTime();
    }

    void RefreshTime()
    {
        long now = (long)Singleton<UT_TimeSystem>.Instance().GetServerTime();

        // Adds (mOpenTime - now) seconds to the current server date, which gives the open time as
        // a date. For example, with now 1000 and open time 4600, one hour is added.
        DateTime openTime = UT_TimeSystem.CTimeToDate(Singleton<UT_TimeSystem>.Instance().GetServerTime()).AddSeconds(mOpenTime - now);

        string sec = openTime.Minute.ToString();

        // Only the minutes are zero-padded, so an open time shows as 9:05, not 09:05.
        if (openTime.Minute < 10)
        {
            sec = "0" + openTime.Minute.ToString();
        }

        m_kLabOpenTime.text = openTime.Hour + ":" + sec + ConstString.UI_Activity_Open;
    }

    protected override void OnDragSelect(bool selected)
    {
        m_kSpriteSelected.SetActive(selected);
    }
}
