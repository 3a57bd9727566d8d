using System.Collections.Generic;

/// <summary>
/// Kakao friends: the signed-in user and friends the channel SDK gives, the friends' game ranking,
/// and the shared cooldown of showing off to a friend.
/// </summary>
public class SYSFriendSystemKK : Singleton<SYSFriendSystemKK>
{
    private const int FlauntCDSeconds = 60;

    public class FriendsAsset
    {
        public UserInfo_KK userInfo;
        public List<Friend_KK> friends = new List<Friend_KK>();
    }

    public FriendsAsset m_friendsAsset_KK = new FriendsAsset();
    public bool m_bFlauntSending = false;
    /// <summary>
    /// Time stamp the show-off cooldown ends at, 0 without one.
    /// </summary>
    public int m_nFlauntTime = 0;

    private List<FriendPlayer_KK> m_kFriendRanks = new List<FriendPlayer_KK>();

    public List<FriendPlayer_KK> GetFriendRanks()
    {
        return m_kFriendRanks;
    }

    public Friend_KK GetFriendAccountByAid(string strAccountId)
    {
        return m_friendsAsset_KK.friends.Find(f => f.user_id == strAccountId);
    }

    public void SetFlauntCD(bool bStart)
    {
        m_bFlauntSending = false;
        m_nFlauntTime = bStart ? CSVUtility.GetTimeStamp() + FlauntCDSeconds : 0;
    }
}
