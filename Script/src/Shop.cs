using System;
using System.Collections.Generic;
using System.Linq;

/************************************************************************/
/* gamebase
 亦是store。是装备，卡牌，的仓库*/
/************************************************************************/
public class Shop
{
    /// <summary>
    /// Shared single instance. The constructor is private.
    /// </summary>
    static public Shop Instance = new Shop();
    Shop()
    {
    }

    /// <summary>
    /// Holds the helper friends the card shop shows. The starting capacity is 3.
    /// </summary>
    List<ShopFriend> m_PDetail = new List<ShopFriend>(3);

    /// <summary>
    /// When more friends arrive than DEFAULT_FRIENDS_COUNT, that many are picked at random with no
    /// repeats. Otherwise the whole list is copied and an error is logged. The existing list is
    /// cleared before picked friends are added.
    /// </summary>
    public void SetFriendList(List<ShopFriend> pBriefList)
    {
        if (pBriefList.Count > CardShopTable.DEFAULT_FRIENDS_COUNT)
        {
            List<ShopFriend> pList;

            Random kRandom = new Random();

            // Works on a copy so that removing picks leaves the caller's list unchanged.
            pList = pBriefList.ToList();

            m_PDetail.Clear();

            for (int i = 0; i < CardShopTable.DEFAULT_FRIENDS_COUNT; i++)
            {
                // Next(n) returns 0 to n-1. The list shrinks by one each pass, so no entry is
                // chosen twice.
                int nIndex = kRandom.Next(pList.Count);

                m_PDetail.Add(pList[nIndex]);

                pList.RemoveAt(nIndex);
            }
        }
        else
        {
            // Replaces the list with a copy of the input. If the input is empty, so is the result.
            m_PDetail = pBriefList.ToList();
            LogModule.ErrorLog("use all freind");
        }
    }

    public List<ShopFriend> GetFriendList()
    {
        return m_PDetail;
    }

    /// <summary>
    /// Linear search by card id compared as uint. Returns null if no entry matches.
    /// </summary>
    public ShopFriend GetFriendByID(uint nShopFriendID)
    {
        for (int i = 0; i < m_PDetail.Count; i++)
        {
            // The cast lets a negative id match a large uint value.
            if ((uint)m_PDetail[i].vCard_id == nShopFriendID)
            {
                return m_PDetail[i];
            }
        }

        return null;
    }
}
