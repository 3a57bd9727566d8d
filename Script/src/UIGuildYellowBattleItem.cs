using UnityEngine;

/// <summary>
/// The guild's yellow battle entry: how many members joined, and a button into the battle while
/// the activity runs.
/// </summary>
public class UIGuildYellowBattleItem : MonoBehaviour
{
    public UILabel m_kLabMemberCount;
    public GameObject m_kBtnJoin;

    private SYSActivityYellowBattle m_kActivity;

    void Start()
    {
        UIEventListener.Get(m_kBtnJoin).onClick += OnBtnJoin;
    }

    /// <summary>
    /// A null activity means it is not running; the join button then hides.
    /// </summary>
    public void SetData(SYSActivityYellowBattle kActivity, int nMemberCount)
    {
        m_kActivity = kActivity;
        m_kLabMemberCount.text = nMemberCount.ToString();
        m_kBtnJoin.SetActive(kActivity != null);
    }

    void OnBtnJoin(GameObject go)
    {
        if (m_kActivity != null)
        {
            m_kActivity.JoinIn();
        }
    }
}
