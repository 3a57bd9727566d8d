/*
 * Keeps a pool of gift box items, cloned from the template m_kItem, in step with the holiday box
 * ids that SYSHoliday reports for the current scene. RefreshGiftBox runs at Start and on every
 * MN_Holiday_GiftInfo message, then broadcasts MN_Holiday_GiftInfoCity. An MN_Holiday_ReqGiftBox
 * message plays the hide animation on the matching box and sends the server request 0.1 s later.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class CityGiftBox : MonoBehaviour 
{
    public CityGiftBoxItem m_kItem;

    private SCHolidayGiftBoxInfo m_kGiftData;
    private int m_nMapId = 0;
    private List<CityGiftBoxItem> m_kListBoxItem = new List<CityGiftBoxItem>();
    private int m_nBoxID = 0;

	void Start ()
	{
        m_nMapId = (int)Game.Instance().GetCurScene();
        RefreshGiftBox();

        MessageHelper.AddListener(MessageName.MN_Holiday_GiftInfo, new MessageHandler(RefreshGiftBox));
        MessageHelper.AddListener<int>(MessageName.MN_Holiday_ReqGiftBox, new MessageHandler<int>(GetGiftBox));
	}

    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_Holiday_GiftInfo, new MessageHandler(RefreshGiftBox));
        MessageHelper.RemoveListener<int>(MessageName.MN_Holiday_ReqGiftBox, new MessageHandler<int>(GetGiftBox));
    }
	
    void GetGiftBox(int nId)
    {
        // Kept in a field because the delayed call made by Invoke by name cannot take arguments.
        m_nBoxID = nId;

        for (int i = 0; i < m_kListBoxItem.Count; ++i)
        {
            if (m_kListBoxItem[i].GetBoxID() == m_nBoxID)
            {
                m_kListBoxItem[i].HideBox();
            }
        }

        Invoke("ReqGiftBox", 0.1f);
    }

    void ReqGiftBox()
    {
        Singleton<SYSHoliday>.Instance().OnReqGetGiftBox(m_nBoxID);
    }

    void RefreshGiftBox()
    {
        List<int> kList = new List<int>();
        m_kGiftData = Singleton<SYSHoliday>.Instance().GetGiftBoxInfo();
        if (m_kGiftData != null && m_kGiftData.box_ids != null)
        {
            kList = m_kGiftData.box_ids;
        }

        // The template stays hidden. The pool only grows: with 2 items and 5 ids, 3 clones are
        // added, and with 5 items and 2 ids, the last 3 are hidden. A failed clone stops the
        // refresh early.
        m_kItem.gameObject.SetActive(false);
        if (m_kListBoxItem.Count < kList.Count)
        {
            int nCount = kList.Count - m_kListBoxItem.Count;
            for (int i = 0; i < nCount; ++i)
            {
                GameObject kObj = NGUITools.AddChild(this.gameObject, m_kItem.gameObject);
                if (kObj == null) { return; };

                CityGiftBoxItem kBoxScript = kObj.GetComponent<CityGiftBoxItem>();
                if (kBoxScript == null) { return; };

                m_kListBoxItem.Add(kBoxScript);
            }
        }

        for (int i = 0; i < m_kListBoxItem.Count; ++i)
        {
            // While the holiday is closed, every item is hidden even if ids exist; SetData may
            // still hide an item whose NPC row does not match.
            if (i < kList.Count && Singleton<SYSHoliday>.Instance().IsHolidayOpen())
            {
                m_kListBoxItem[i].name = "Item_GiftBox" + kList[i];
                m_kListBoxItem[i].gameObject.layer = 12;
                m_kListBoxItem[i].SetData(kList[i], m_nMapId);
            }
            else
            {
                m_kListBoxItem[i].gameObject.layer = 0;
                m_kListBoxItem[i].gameObject.SetActive(false);
            }
        }
        MessageHelper.Broadcast(MessageName.MN_Holiday_GiftInfoCity);
    }
}
