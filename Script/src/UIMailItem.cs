/*
 * Draws one mail banner: its title, the age of the mail, a read or unread icon, a
 * pending-attachment marker and a background that is highlighted while its mail is selected in the
 * owning UIMail. SetData binds the banner to a mail ID and refreshes; after that, Update polls the
 * mail system's dirty counter and redraws on each change, reading the mail fresh by ID. Clicking
 * the banner tells the UIMail to select this mail.
 */
using UnityEngine;
using sanguoprotocol;

public class UIMailItem : MonoBehaviour
{
    public UILabel m_kLabTitle;       // 标题
    public UILabel m_kLabTime;        // 发送时间
    public UISprite m_kSpriteBg;      // 背景
    public UITexture m_kTexIcon;      // 邮件图标
    public UnityEngine.GameObject m_kObjAtt;     // 有附件图标
    public UIMail m_kUIMail;
    public UnityEngine.GameObject m_kObjRead;
    
    private int m_nMailID = 0;

    /// <summary>
    /// Starts at 0, so the first Update redraws again if the mail system's counter is nonzero.
    /// </summary>
    private int m_nDataDirtyflag = 0;

    void Start()
    {

    }

    void Update()
    {
        int newDirty = SYSMailSystem.Instance().GetDirty();
        if (m_nDataDirtyflag != newDirty)
        {
            m_nDataDirtyflag = newDirty;
            refreshUI();
        }
    }

    // 刷新UI
    void refreshUI()
    {
        string desc, title, body;
        SYSMailSystem.Instance().GetMailInfo(m_nMailID, out desc, out title, out body);
        m_kLabTitle.text = title;

        MailData rData = SYSMailSystem.Instance().GetMail(m_nMailID);
        // For a mail no longer in the system only the title is updated.
        if (rData == null)
        {
            return;
        }

        string strTexPath = string.Empty;
        bool isHasAtc = false;
        {
            //附件
            if (rData.attachments == null)
            {
                m_kObjAtt.gameObject.SetActive(false);
            }
            else
            {
                // The marker shows only when at least one attachment of nonzero type has its bit
                // in iGainFlag clear; types [3, 0] with flag 1 count as all claimed and hide it.
                bool bGetAll = true, empty = true;
                for (int i = 0; i < rData.attachments.Count; ++i)
                {
                    int status = rData.iGainFlag & (1 << i);
                    if(rData.attachments[i].iType != 0)
                    {
                        empty = false;
                        if (status == 0)
                        {
                            bGetAll = false;
                        }
                    }
                }
                if (empty)
                {
                    m_kObjAtt.gameObject.SetActive(false);
                }
                else if (bGetAll)
                {
                    m_kObjAtt.gameObject.SetActive(false); ;
                }
                else
                {
                    m_kObjAtt.gameObject.SetActive(true);
                    isHasAtc = true;
                }
            }
        }
        //时间
        {
            // The text comes from the span between server time and the send time.
            int spanTime = Singleton<UT_TimeSystem>.Instance().GetServerTimeSpan(rData.ulSendTime);
            m_kLabTime.text = UTF8String.GetTimeDes(spanTime);
        }

        //是否已读

        if (rData.iReadFlag != 0)
        {
            m_kLabTitle.text = m_kLabTitle.text;
            m_kLabTime.text = m_kLabTime.text;
            strTexPath = "Common/Button/icon_Mail02_Tex";   // 邮件已读封面

        }
        else
        {
            m_kLabTitle.text = m_kLabTitle.text;
            m_kLabTime.text = m_kLabTime.text;
            strTexPath = "Common/Button/icon_Mail01_Tex";  // 邮件未读封面
        }

        RenderUtility.LoadUITexture(m_kTexIcon, strTexPath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        // Both cases use the same position; only without a pending marker is the icon first
        // resized to its texture's pixel size.
        if (isHasAtc)
        {
            m_kTexIcon.transform.localPosition = new Vector3(-85, 0, -4);
        }
        else
        {
            m_kTexIcon.MakePixelPerfect();
            m_kTexIcon.transform.localPosition = new Vector3(-85, 0, -4);
        }

        // Only a read flag of exactly 1 shows the read marker, while any nonzero flag picks the
        // read icon above.
        m_kObjRead.SetActive(rData.iReadFlag == 1);

        //设置选中
        m_kSpriteBg.spriteName = SYSInfoSystem.Instance().GetCommonSpriteBgName(ECommonSpriteBgType.ECSBT_HorizontalBanner, m_kUIMail.GetSelectMailId() == m_nMailID);
    }

    public void SetData(MailData rData)
    {
        m_nMailID = (int)rData.iMailID;
        this.gameObject.SetActive(true);

        refreshUI();
    }

    void OnClick()
    {
        // Selecting rebuilds the whole UIMail list, which also redraws this banner's highlight.
        if (m_nMailID >= 0)
        {
            m_kUIMail.SetSelectMailID(m_nMailID);
        }
    }
}
