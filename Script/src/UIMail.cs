/*
 * Runs the mailbox screen: a list of mail banners sorted newest first, a detail panel for the
 * selected mail with its body and up to seven attachment icons, and one button that claims every
 * unclaimed attachment. refreshUIList rebuilds the screen from SYSMailSystem's mail dictionary. It
 * is called on Start, whenever the mail system's dirty counter changes in Update, and when a
 * banner selects a mail through SetSelectMailID. Banner and attachment widgets are pooled and only
 * grow; surplus ones are hidden. Claiming and marking as read go out as game events that carry the
 * selected mail ID and, for claims, the attachment index.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using sanguoprotocol;
using ProtoBuf;

public class UIMail : MonoBehaviour
{
    private struct ClickAffxRecord
    {
        public int mailID;
        public int index;
    }
    public UIGrid m_kGirdReward;       // 附件格子
    public UIGrid m_kGridBanner;      // 邮件list
    public UILabel m_kLabDetailTitle;  // 标题
    public UILabel m_kLabDetailText;   // 内容
    public UILabel m_kLabCount;        // 邮件数量
    public UnityEngine.GameObject m_kAnchor;
    public UIMailItem m_kItem;
    public UnityEngine.GameObject m_kObjDetail;
    public UnityEngine.GameObject m_kObjEmpty;
    public UnityEngine.GameObject m_kObjAttach;     // 附件部分
    public UILabel m_kLabNotice;

    /// <summary>
    /// 0 means no mail is selected; refreshUIList then shows the empty panel with the select-a-mail
    /// notice.
    /// </summary>
    private int m_iSelectMailID = 0;

    private UICommoneWindow2 m_kCommonWindow;
    private List<UIMailItem> m_kListItem = new List<UIMailItem>();
    private List<UIResIcon> m_ListMailAffix = new List<UIResIcon>();
    private UICommonButton m_kBtnClearReward;

    /// <summary>
    /// Mail shown in the detail panel; refreshUIList sets it when the selected ID is in the
    /// dictionary, and ClearReward reads its claim flags and counts.
    /// </summary>
    private MailData m_kDetailData = null;

    /// <summary>
    /// Seeded from the mail system's counter when the component is created, so Update only
    /// refreshes after a later change.
    /// </summary>
    private int m_nDataDirtyflag = SYSMailSystem.Instance().GetDirty();

    void Start()
    {
        // Creates the shared window frame around the anchor with CloseUI as its close callback,
        // then fills the list once.
        m_kCommonWindow = UIManager.Instance().AddCommonWindow2ToPanel(m_kAnchor, ConstString.AssetAddTitle7, this.CloseUI, null, ECommonWindowSize.EWS_Big_One);
        refreshUIList();

    }

    void Update()
    {
        // Polling: any change in the counter, whatever caused it, rebuilds the whole screen.
        int newDirty = SYSMailSystem.Instance().GetDirty();
        if (m_nDataDirtyflag != newDirty)
        {
            m_nDataDirtyflag = newDirty;
            refreshUIList();
        }
    }

    void refreshUIList()
    {
        m_kItem.gameObject.SetActive(false);

        // The claim button is created once inside the detail panel and reconfigured on every
        // refresh; each refresh starts with it hidden, and it is shown at the end only if
        // something is left to claim.
        if (m_kBtnClearReward == null)
        {
            m_kBtnClearReward = UIManager.Instance().GetCommonButton(m_kObjDetail);
            m_kBtnClearReward.transform.localPosition = new Vector3(352, -230, -3);
            m_kBtnClearReward.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
        }
        m_kBtnClearReward.gameObject.SetActive(false);

        //有邮件才显示
        Dictionary<int, MailData> mails = SYSMailSystem.Instance().GetMails();

        string noticeStr = string.Empty;

        if (null == mails)
        {
            // A null dictionary shows a count of zero and the no-mail notice; 60 is passed as the
            // second format argument here and below.
            m_kLabCount.text = string.Format(ConstString.UI_Mail_Count, 0, 60);
          
            noticeStr = ConstString.UI_MailNotice01;
            m_kLabNotice.text = noticeStr;
            m_kObjDetail.SetActive(false);
            m_kObjEmpty.SetActive(true);
            return;
        }
 
        noticeStr = string.Format(ConstString.UI_Mail_Count, mails.Count.ToString(), 60);
        m_kObjDetail.SetActive(true);
        m_kObjEmpty.SetActive(false);

        // The pool only grows: five mails after eight leaves three banners, which the fill loop
        // below hides. A clone without UIMailItem ends the refresh at once.
        if (m_kListItem.Count < mails.Count)
        {
            int targetNum = mails.Count - m_kListItem.Count;
            for (int i = 0; i < targetNum; i++)
            {
                GameObject go = NGUITools.AddChild(m_kGridBanner.gameObject, m_kItem.gameObject);
                UIMailItem item = go.GetComponent<UIMailItem>();
                if (item == null)
                {
                    return;
                }
                m_kListItem.Add(item);
            }
        }

        List<MailData> listMailData = new List<MailData>();
        foreach (KeyValuePair<int, MailData> kvp in mails)
        {
            listMailData.Add(kvp.Value);
       }

        // Descending send time: the comparer returns 1 when m1 is older, so m1 goes after m2; with
        // send times 100 and 200 the 200 mail is listed first.
        listMailData.Sort((MailData m1, MailData m2) =>
        {
            if (m1.ulSendTime < m2.ulSendTime)
            {
                return 1;
            }
            else if (m1.ulSendTime == m2.ulSendTime)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        });
        

          for (int i = 0; i < m_kListItem.Count; i++)
        {           
            // Every banner beyond the mail count is hidden; SetData reactivates the ones in use.
            if (i < listMailData.Count && mails.ContainsKey((int)listMailData[i].iMailID))
            {
                m_kListItem[i].SetData(listMailData[i]);
            }
            else
            {
                m_kListItem[i].gameObject.SetActive(false);
            }
        }

        // Asks the grid to lay out the banners again, since their number or visibility may have
        // changed.
        m_kGridBanner.repositionNow = true;
        m_kLabCount.text = string.Format(ConstString.UI_Mail_Count, mails.Count.ToString(), 60);

        // A zero selection shows the select notice; the lookup below sets the same state when the
        // ID is not in the dictionary.
        if (m_iSelectMailID == 0)
        {
            noticeStr = ConstString.UI_MailNotice02;
            m_kObjEmpty.SetActive(true);
            m_kObjDetail.SetActive(false);
        }

        // Detail data is loaded only for a selected ID present in the dictionary.
        if (mails.ContainsKey(m_iSelectMailID))
        {
            m_kDetailData = mails[m_iSelectMailID];
        }
        else 
        {
            noticeStr = ConstString.UI_MailNotice02;
            m_kObjDetail.SetActive(false);
            m_kObjEmpty.SetActive(true);
        }
        m_kLabNotice.text = noticeStr;

        if (m_kDetailData == null)
        {
            return;
        }

        string desc, title, body;
        SYSMailSystem.Instance().GetMailInfo((int)m_kDetailData.iMailID, out desc, out title, out body);
        m_kLabDetailTitle.text = ConstString.MailText2 + title;
        m_kLabDetailText.text = body;

        // The body may be a format template; mails with extra parameters fill its placeholders
        // through SafeStringFormat.
        if (m_kDetailData.strUltraParams != null && m_kDetailData.strUltraParams.Count > 0)
        {
            m_kLabDetailText.text = StringHelper.SafeStringFormat(m_kLabDetailText.text, m_kDetailData.strUltraParams.ToArray());
        }

        // Seven attachment icons are created once and reused; each is parented to the reward grid
        // and starts hidden.
        if (m_ListMailAffix.Count < 7)
        {
            int targetNum = 7 - m_ListMailAffix.Count;
            for (int i = 0; i < targetNum; i++)
            {
                UIResIcon icon = SYSInfoSystem.Instance().GetResIcon();
                icon.transform.parent = m_kGirdReward.transform;
                icon.transform.localPosition = Vector3.zero;
                icon.transform.localScale = new Vector3(0.83f, 0.83f, 1.0f);
                icon.gameObject.SetActive(false);
                m_ListMailAffix.Add(icon);
            }
        }
        m_kGirdReward.repositionNow = true;

        // A mail with no attachment list hides the attachment area, and the claim button stays
        // hidden from the start of the refresh.
        if (m_kDetailData.attachments == null)
        {
            m_kObjAttach.SetActive(false);
            return;
        }
        else
        {
            m_kObjAttach.SetActive(true);
        }
        // Points the button at ClearReward and sets its two captions on each refresh.
        m_kBtnClearReward.SetStaticData(EButtonBgType.EBBT_NormalYellow, this.ClearReward, ConstString.UI_MailNotice04, ConstString.UI_BattleRecordHasReceive, string.Empty, false);

        bool bClearRewardState = false;
        int iNumAffix = 0;
        for (int i = 0; i < m_ListMailAffix.Count; i++)
        {
            // Slots past the mail's attachment count, and attachments that are null or of type 0,
            // are hidden and not counted.
            if (i < m_kDetailData.attachments.Count)
            {
                OneAttachment rAttachment = m_kDetailData.attachments[i];
                if (rAttachment == null || rAttachment.iType == 0)
                {
                    m_ListMailAffix[i].gameObject.SetActive(false);                
                }
                else
                {
                    ResData resData;
                    // The first entry of iParam is the resource ID, or 0 when the list is missing
                    // or empty.
                    resData = SYSInfoSystem.Instance().SetNewResData((ERewardType)rAttachment.iType, (rAttachment.iParam == null || rAttachment.iParam.Count <= 0) ? 0 : rAttachment.iParam[0], 0, rAttachment.iCount);
                    // Bit i of iGainFlag marks attachment i as claimed: a flag of 5 (binary 101)
                    // means attachments 0 and 2 are claimed and 1 is not, which enables icon 1 and
                    // shows the claim button.
                    bool bStatus = (((m_kDetailData.iGainFlag) & (1 << i)) == 0 ? false : true);
                    if (bStatus == false)
                    {
                        bClearRewardState = true;
                    }
                    m_ListMailAffix[i].SetResData(resData);
                    m_ListMailAffix[i].SetEnable(!bStatus);
                    m_ListMailAffix[i].SetTip(1, ETipPosititon.ETC_Nomarl);
                    iNumAffix++;
                }
   
            }
            else
            {
                m_ListMailAffix[i].gameObject.SetActive(false);
            }
        }

        float cellWidth = 0;
        float atcScale = 0;
        // Up to five visible attachments use 83-wide cells at scale 0.83; six or seven shrink to
        // 60 and 0.6. Every pooled icon gets the scale, whether visible or not.
        if (iNumAffix <= 5)
        {
            cellWidth = 83;
            atcScale = 0.83f;
        }
        else
        {
            cellWidth = 60;
            atcScale = 0.6f;
            
        }

        for (int i = 0; i < m_ListMailAffix.Count; i++)
        {
            m_ListMailAffix[i].transform.localScale = new Vector3(atcScale, atcScale, 1.0f);
        }

        m_kGirdReward.cellWidth = cellWidth;
        m_kGirdReward.repositionNow = true;

        m_kBtnClearReward.gameObject.SetActive(bClearRewardState);
    }

    void CloseUI()
    {
        UIManager.Instance().CloseUI(FULLSCREENUI.UI_MAIL);
    }

    // 领取附件
    void OnGetReward(int nIndex)
    {
        if (m_iSelectMailID >= 0)
        {
            // Sends one claim event for attachment nIndex of the selected mail.
            SYSEventSystem.Instance().SendGameEvent((int)SYSEventDefine.eMailContent.EMailGrepAffix, m_iSelectMailID, nIndex);
        }
    }

    // 设置选中邮件的id
    public void SetSelectMailID(int iMailID)
    {
        // The ID is stored even when the mail is missing, but then no read event or refresh
        // happens.
        m_iSelectMailID = iMailID;
        MailData mailData = SYSMailSystem.Instance().GetMail(m_iSelectMailID);
        if (mailData == null)
            return;
        // An unread mail (flag 0) sends a read event before the refresh.
        if (mailData.iReadFlag == 0)
            SYSEventSystem.Instance().SendGameEvent((int)SYSEventDefine.eMailContent.EMailRead, m_iSelectMailID);

        refreshUIList();
    }

    public int GetSelectMailId()
    {
        return m_iSelectMailID;
    }

    /// <summary>
    /// 获取邮件附件中对应类型的资源个数
    /// </summary>
    /// <param name="nCardNum">card num in affixes</param>
    /// <param name="nWeaponNum">weapon num</param>
    /// <param name="nRuneNum"></param>
    void GetResNumInAttachments(Dictionary<int, int> dicCard, out int nCardNum, out int nWeaponNum, out int nRuneNum)
    {
        nCardNum = 0;
        nWeaponNum = 0;
        nRuneNum = 0;

        // Counts every attachment of the detail mail, claimed or not, and needs m_kDetailData with
        // a non-null list. Card counts are also summed per card ID from iParam[0]: two card
        // attachments for card 5 with counts 2 and 1 give nCardNum 3 and dicCard[5] = 3.
        for (int i = 0; i < m_kDetailData.attachments.Count; ++i)
        {
            if (m_kDetailData.attachments[i].iType == (int)ERewardType.RT_Card)
            {
                nCardNum += m_kDetailData.attachments[i].iCount;
                int id = m_kDetailData.attachments[i].iParam[0];
                if (dicCard.ContainsKey(id))
                    dicCard[id] += m_kDetailData.attachments[i].iCount;
                else
                    dicCard.Add(id, m_kDetailData.attachments[i].iCount);
            }
            else if (m_kDetailData.attachments[i].iType == (int)ERewardType.RT_Weapon)
            {
                nWeaponNum += m_kDetailData.attachments[i].iCount;
            }
            else if (m_kDetailData.attachments[i].iType == (int)ERewardType.RT_Rune)
            {
                nRuneNum += m_kDetailData.attachments[i].iCount;
            }
        }
    }

    /// <summary>
    /// Claims the unclaimed attachments of the selected mail, one event each, after checking that
    /// the whole mail's cards, weapons or runes fit the player's inventory.
    /// </summary>
    void ClearReward()
    {
        Dictionary<int, int> dicCard = new Dictionary<int, int>();
        int nCardNum = 0;   //card num in attachment
        int nWeaponNum = 0;
        int nRuneNum = 0;
        GetResNumInAttachments(dicCard, out nCardNum, out nWeaponNum, out nRuneNum);

        MailData mailData = SYSMailSystem.Instance().GetMail(m_iSelectMailID);

        // Claim flags come from m_kDetailData, while types are checked on the mail fetched again
        // from the system; a missing mail or a shorter attachment list stops the loop.
        for (int i = 0; i < m_kDetailData.attachments.Count; i++ )
        {
            OneAttachment rAttachment = m_kDetailData.attachments[i];
            if (rAttachment == null || rAttachment.iType == 0)
            {
                continue;
            }

            bool bStatus = (((m_kDetailData.iGainFlag) & (1 << i)) == 0 ? false : true);
            if (bStatus == false)
            {
                if(null == mailData || mailData.attachments.Count <= i)
                {
                    return;
                }
                if (mailData.attachments[i].iType == (int)ERewardType.RT_Card)
                {
                    int iCount = 0;
                    // Only cards for which IsResCard is false count toward the card limit, summed
                    // over every card in the mail, not just this attachment.
                    foreach(KeyValuePair<int, int> kvp in dicCard)
                    {
                        int cardId = kvp.Key;
                        int num = kvp.Value;
                        if (SYSCardSystem.Instance().IsResCard(cardId) == false)
                        {
                            iCount += num;   
                        }
                    }

                    if (SYSCardSystem.Instance().GetAllCardGuid().Count + iCount > SYSCardSystem.MAX_CARD_COUNT)
                    {
                        // A failed check returns at once, so later attachments are not claimed,
                        // while claim events already sent for earlier indexes stay sent.
                        UIManager.Instance().ShowMessageUI(ConstString.CardCopiesFull);
                        return;
                    } 
                }
                else if (mailData.attachments[i].iType == (int)ERewardType.RT_Weapon)
                {
                    // Weapon and rune totals include every such attachment in the mail: with 198
                    // weapons owned and a mail giving 3, the total of 201 exceeds 200 and the
                    // claim stops with a notice.
                    if (SYSMagicWeapon.Instance().GetMagicWeaponList().Count + nWeaponNum > 200)
                    {
                        SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.WeaponFull, 199));
                    
                        return;
                    }
                }
                else if (mailData.attachments[i].iType == (int)ERewardType.RT_Rune)
                {
                    if (SYSRuneSystem.Instance().GetRuneList().Count + nRuneNum > 200)
                    {
                        SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_Rune_Level16));
                        return;
                    }
                }
                OnGetReward(i);
            }
        }
    }
}
