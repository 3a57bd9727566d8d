/*
 * A reusable drag-list row for inviting one friend. The base class calls RefreshData, which passes
 * the row's UIData to Fill. Fill sets the head image, a truncated name and the cooldown button.
 * Each frame, Update hides the default head once the web image finishes and counts down the
 * cooldown. It also checks the Line system's dirty list for this account and, if present, refills
 * the row from the latest invitable data and removes the mark. Clicking the button asks the Line
 * system to invite the account.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIKakaoFriendFiller : UIDragBaseItem {

    /// <summary>
    /// Row data matching Fill's parameters; cdTime is an end timestamp, with 0 meaning no cooldown.
    /// </summary>
    public class UIData
    {
        public string account;
        public string headUrl;
        public string name;
        public bool block;
        public int cdTime;
    }

    public CP_ButtonControl m_kBtnInvite;
    public UISprite m_kSprBtnBG;
    public GameObject m_kDefaultHeadBG;
    public UILabel m_kLabName;
    public GetWebImage m_kWebImage;

    string m_kAccount;

    float m_fDelta;
    int m_nCDTime;

	// Use this for initialization
	void Awake () 
    {

        // The default head stays visible until the web image reports finish.
        m_kDefaultHeadBG.SetActive(true);
	}

    void Start()
    {
        UIEventListener.Get(m_kBtnInvite.gameObject).onClick += OnInviteClick;
    }
	
	// Update is called once per frame
	void Update () 
    {
        if(m_kWebImage.finish)
        {
            m_kDefaultHeadBG.SetActive(false);
        }
        UpdateLeftTime();

        UpdateLine();
	}

    void UpdateLine()
    {
        // The dirty list is shared and the account is removed after handling, so only the first
        // row that sees a mark consumes it. The mark is removed even when the account is no longer
        // invitable.
        List<string> dirty = SYSFriendSystem_Line.Instance().GetInviteDirty();
        if( dirty.Contains(m_kAccount) )
        {
            SYSFriendSystem_Line.InvitableFriends res = SYSFriendSystem_Line.Instance().GetInvite();
            if (res.friends.ContainsKey(m_kAccount))
            {
                SYSFriendSystem_Line.InvitableFriend item = res.friends[m_kAccount];
                //填充数据
                UIData data = Data as UIData;
                if (data == null)
                    return;
                // Writing into the row's UIData keeps later RefreshData calls consistent with
                // these values; block is kept as it was.
                data.account = item.line_id;
                data.name = item.line_name;
                data.headUrl = item.line_profile_url;
                data.cdTime = item.invite_cooldown;
                Fill(data.account, data.headUrl, data.name, data.block, data.cdTime);
            }
            //移除标记
            dirty.Remove(m_kAccount);
        }
    }

    void OnInviteClick(GameObject go)
    {
        SYSFriendSystem_Line.Instance().InviteFriend(m_kAccount);
    }

    public void Fill(string account, string headUrl, string name, bool block, int cdTime)
    {
        m_kAccount = account;
        if (headUrl != string.Empty)
        {
            m_kWebImage.gameObject.SetActive(true);
            m_kWebImage.url = headUrl;
        }
        else
        {
            m_kWebImage.gameObject.SetActive(false);
            m_kDefaultHeadBG.SetActive(true);
        }
		// Names are cut to 5 on Kakao builds and to 15 otherwise.
		if (CSVUtility.IsKakao())
		{
			m_kLabName.text = CSVUtility.TruncName(name, 5);
		}
		else
		{
			m_kLabName.text = CSVUtility.TruncName(name, 15);
		}

        // A cooldown already in the past collapses to 0: cdTime 500 at stamp 600 enables the
        // button at once.
        if( cdTime <= CSVUtility.GetTimeStamp())
        {
            cdTime = 0;
        }
        m_nCDTime = cdTime;

        if(m_nCDTime == 0)
        {
            m_kBtnInvite.isEnabled = true;
            m_kBtnInvite.m_kLabel.text = ConstString.CanInvite;
        }
        else
        {
            m_kBtnInvite.isEnabled = false;
            m_kBtnInvite.m_kLabel.text = ConstString.CannotInvite;
        }
    }

    /// <summary>
    /// Only stores the time; the label and button change on the next UpdateLeftTime, and only if
    /// the value is nonzero.
    /// </summary>
    public void SetCD(int time)
    {
        m_nCDTime = time;
    }

    void UpdateLeftTime()
    {
        if (m_nCDTime == 0)
            return;
        // The button re-enables only once left is negative; at exactly 0 the countdown text is
        // still shown.
        int left = m_nCDTime - CSVUtility.GetTimeStamp();
        if (left < 0)
        {
            m_kBtnInvite.isEnabled = true;
            m_kBtnInvite.m_kLabel.text = ConstString.CanInvite;
            m_nCDTime = 0;
            return;
        }

        // For ChannelType 1300 the countdown text is not rewritten and keeps whatever Fill set.
        if ((int)SdkInterface.Instance().Data.ChannelType >= 1300 && (int)SdkInterface.Instance().Data.ChannelType < 1301)
        {
            return;
        }

        // Example: left 90061 gives day 1, hour 1, min 1, sec 1. Only day, hour and minute go into
        // the format.
        int day = left / (3600 * 24);
        int hour = (left % (3600 * 24)) / 3600;
        int min = (left % 3600) / 60;
        int sec = left % 60;
        m_kBtnInvite.m_kLabel.text = string.Format(ConstString.InviteCDTime, day, hour, min);
    }

    public string GetAccount()
    {
        return m_kAccount;
    }

    /// <summary>
    /// Does nothing when Data is not a UIData; otherwise it refills the row from it.
    /// </summary>
    protected override void RefreshData()
    {
        UIData data = Data as UIData;
        if (data == null)
            return;

        Fill(data.account, data.headUrl, data.name, data.block, data.cdTime);
    }
}
