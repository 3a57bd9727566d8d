/*
 * Shows scrolling battle comments one at a time. Start loads the comment list from the battle
 * system and subscribes to MN_GetNewDateMsg, so new messages are appended to it. While the comment
 * switch is open, Update takes the first queued comment once per server second and spawns a
 * UICommentItem for it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using sanguoprotocol;

public class UIComment : MonoBehaviour
{
    public GameObject m_kParent;
    public UICommentItem m_kItem;

    private float m_fDefaultY = 215f;
    /// <summary>
    /// Server time in whole seconds; Update spawns a comment only after this has advanced by at
    /// least one.
    /// </summary>
    private int m_nCurSecond = (int)Singleton<UT_TimeSystem>.Instance().GetServerTime();
    List<string> strListContent = new List<string>();

    void Update()
    {
        // The parent follows the switch every frame; while the switch is closed, the queue is left
        // untouched.
        m_kParent.SetActive(Singleton<SYSBattleSystem>.Instance().GetBattleCommentSwitch() == EBattleComment.EBC_Open);
        if (Singleton<SYSBattleSystem>.Instance().GetBattleCommentSwitch() != EBattleComment.EBC_Open)
        {
            return;
        }

        int nTime = (int)Singleton<UT_TimeSystem>.Instance().GetServerTime();
        if (nTime >= m_nCurSecond + 1)
        {
            m_nCurSecond = nTime;
            ShowItem();
        }
    }

	// Use this for initialization
	void Start () 
    {
        if (m_kItem.gameObject.activeSelf)
        {
            m_kItem.gameObject.SetActive(false);
        }

        MessageHelper.AddListener<string>(MessageName.MN_GetNewDateMsg, AddNewChatMsg);
        OnUpdateContent();
    }

    void OnDestroy()
    {   
        MessageHelper.RemoveListener<string>(MessageName.MN_GetNewDateMsg, AddNewChatMsg);
    }

    void OnUpdateContent()
    {
        strListContent = Singleton<SYSBattleSystem>.Instance().GetComment();
    }

    void AddNewChatMsg(string strContent)
    {
        if (strListContent == null)
        {
            return;
        }
        strListContent.Add(strContent);
    }

    void ShowItem()
    {
        if (strListContent == null || strListContent.Count == 0)
        {
            return;
        }

        // An empty entry is dropped without spawning anything, which uses up that second.
        if (string.IsNullOrEmpty(strListContent[0]))
        {
            strListContent.RemoveAt(0);
            return;
        }

        var go = NGUITools.AddChild(m_kParent.gameObject, m_kItem.gameObject);
        // Random.Range with integer bounds gives 0 to 4, so rows land at y 215, 195, 175, 155 or
        // 135.
        float fPosY = m_fDefaultY - UnityEngine.Random.Range(0, 5) * 20f;
        UICommentItem item = go.GetComponent<UICommentItem>();
        if (item != null)
        {
            item.SetData(strListContent[0], fPosY);
            strListContent.RemoveAt(0);
        }
    }
}
