/*
 * A rolling name-and-portrait display that cycles through a shuffled list of card ids. Run builds
 * m_nCount random ids and can swap in a player marker, then rotates the list every fInterval
 * seconds with InvokeRepeating, drawing the front entry each tick. Stop cancels the rotation and
 * settles either on the player or on a card. Calling Run while it is already running, or Stop
 * while it is not, only logs an error.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILantern : MonoBehaviour
{
    private const int PLAYER_ID = -1;

    public UITexture m_kHeadTexture;
    public UILabel m_kRewardName;
    public UISprite m_kHeadSpr;
    public UILabel m_kName;

    private bool m_bResetWithPlayer;
    private bool m_bStopWithPlayer;
    private int m_nCount;
    private int m_nMinID;
    private int m_nMaxID;
    private List<int> m_kCardList;

    private void Awake()
    {
        m_kCardList = new List<int>();
    }

    public void SetActive(bool bActive)
    {
        gameObject.SetActive(bActive);
    }

    public string GetCurName()
    {
        // Needs at least one entry; Run with nCount 0 leaves the list empty.
        int nCurID = m_kCardList[0];
        if (nCurID == PLAYER_ID)
        {
            return PlayerData.Instance().GetPlayerName();
        }
        else
        {
            return CSVCard.Instance().GetItem(nCurID).strName;
        }
    }

    //调用接口
    public void Run
        (bool bResetWithPlayer, bool bStopWithPlayer, int nCount, int nMinID, int nMaxID, float fInterval, string strRewardName)
    {
        m_bResetWithPlayer = bResetWithPlayer;
        m_bStopWithPlayer = bStopWithPlayer;
        m_nCount = nCount;
        m_nMinID = nMinID;
        m_nMaxID = nMaxID;
        m_kRewardName.text = strRewardName;
        // The fields and the list are replaced before the running check. A second Run while
        // cycling therefore still swaps in a new list but keeps the old interval.
        GenNewNpcList();
        if (IsInvoking("LanternRepeated"))
        {
            Debug.LogError("you have to stop lantern first");
            return;
        }
        InvokeRepeating("LanternRepeated", 0.0f, fInterval);
    }

    //调用接口
    public void Stop()
    {
        if (!IsInvoking("LanternRepeated"))
        {
            Debug.LogError("you have to run lantern first");
            return;
        }
        CancelInvoke("LanternRepeated");
        if (m_bStopWithPlayer)
        {
            // Remove then Insert(0) leaves exactly one player marker at the front. If the marker
            // was absent (bResetWithPlayer false), the list grows by one.
            m_kCardList.Remove(PLAYER_ID);
            m_kCardList.Insert(0, PLAYER_ID);
        }
        else if (m_kCardList[0] == PLAYER_ID)
        {
            // One rotation moves the player off the front so that a card is shown instead.
            UpsetCardList();
        }
        UpdateTexture();
        UpdateName();
    }

    private void GenNewNpcList()
    {
        m_kCardList.Clear();
        for (int i = 0; i < m_nCount; ++i)
        {
            // Random.Range with int arguments excludes the maximum, e.g. (1, 5) yields 1 to 4.
            m_kCardList.Add(UnityEngine.Random.Range(m_nMinID, m_nMaxID));
        }
        if (m_bResetWithPlayer)
        {
            // The player replaces the first random id and goes to the end, so the count stays
            // nCount and the player appears after nCount-1 rotations.
            m_kCardList.RemoveAt(0);
            m_kCardList.Add(PLAYER_ID);
        }
    }

    private void UpsetCardList()
    {
        // Rotates by one: the front entry moves to the back.
        int nFirst = m_kCardList[0];
        m_kCardList.RemoveAt(0);
        m_kCardList.Add(nFirst);
    }

    private void LanternRepeated()
    {
        UpsetCardList();
        UpdateTexture();
        UpdateName();
    }

    private void UpdateName()
    {
        m_kName.text = GetCurName();
    }

    private void UpdateTexture()
    {
        if (m_kCardList[0] == PLAYER_ID)
        {
            // The avatar id is offset by one, so avatar 0 uses sprite "player1".
            m_kHeadSpr.spriteName = "player" + (PlayerData.Instance().GetCharAvatarID() + 1).ToString();
        }
        else
        {
            m_kHeadSpr.spriteName = CSVCard.Instance().GetItem(m_kCardList[0]).strSprite;
        }
    }
}
