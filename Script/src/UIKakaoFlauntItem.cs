/*
 * One friend row in the flaunt list. Fill stores the account and shows the head image, name and
 * power value. Every frame, Update sets the send button from shared SYSFriendSystemKK state: it is
 * enabled only when no send is in progress and m_nFlauntTime is 0, and otherwise it is disabled
 * with a seconds countdown.
 */
using UnityEngine;

public class UIKakaoFlauntItem : MonoBehaviour {

    public CP_ButtonControl m_kButton;
    public UILabel m_kZhanli;
    public UILabel m_kName;
    public GetWebImage m_kHead;
    string m_kAcccount;

    public void Fill(string account,string headurl, string name, int zhanli)
    {
        m_kAcccount = account;
        // An empty URL leaves whatever head image URL was set before.
        if(headurl!=string.Empty)
        {
            m_kHead.url = headurl;
        }
        m_kName.text = name;
        m_kZhanli.text = zhanli.ToString();
    }

    void Update()
    {
        int time = SYSFriendSystemKK.Instance().m_nFlauntTime;
        if(!SYSFriendSystemKK.Instance().m_bFlauntSending && time == 0)
        {
            m_kButton.isEnabled = true;
            m_kButton.m_kLabel.text = ConstString.UI_KAKAOFLAUNT_BUTTON;
        }
        else
        {
            m_kButton.isEnabled = false;
            if (time != 0)
            {
                // m_nFlauntTime is compared as an end timestamp: time 1000 at stamp 990 shows
                // "10s", and past times clamp to "0s". While sending with time 0, the label is
                // left as it was.
                int left = time - CSVUtility.GetTimeStamp();
                if (left < 0)
                    left = 0;
                m_kButton.m_kLabel.text = left.ToString() + "s";
            }
        }
    }

    public string GetAccount()
    {
        return m_kAcccount;
    }
}
