/*
 * Shows one team battle record with the attacker in slot 0 and the defender in slot 1, dimming and
 * crossing out the loser. A list sets each entry's position with SetIndex; SetCenter then keeps
 * active only entries within two positions of the centre. Fill sets the names, avatars and the win
 * or lose look.
 */
using UnityEngine;

public class UIRecordAbstract : MonoBehaviour
{

    public GameObject m_kBtnWatch;
    public GameObject[] m_kTexCross = new GameObject[2];
    public UITexture[] m_kTexHead = new UITexture[2];
    public UILabel[] m_kName = new UILabel[2];
    public GameObject[] m_kPlayer = new GameObject[2];
    private UIPlayerAvatarIcon[] m_kHeadIcon = new UIPlayerAvatarIcon[2];
    private int m_nIndex = -1;

	public int m_nRound
    {
        get;
        private set;
    }
    public int m_nTeamid
    {
        get;
        private set;
    }
    public SYSTeamBattleSystem.RecordAbstract m_kRecord
    {
        get;
        private set;
    }

    public void SetIndex(int index)
    {
        m_nIndex = index;
    }

    public void SetCenter(int center)
    {
        // Index 5 stays active for centre 3 or 7 but hides for centre 2; an entry never given an
        // index keeps -1.
        if ( Mathf.Abs( m_nIndex - center) > 2 )
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
        }
    }

    public void Fill(SYSTeamBattleSystem.RecordAbstract record)
    {
        m_kRecord = record;
        m_kName[0].text = record.attackname;
        m_kName[1].text = record.defencename;
        ShowPlayersAvatarIcon(record);
        int nIndex = 0;
        // A win makes the attacker in slot 0 white and uncrossed; otherwise the defender in slot 1
        // gets that look and the attacker is dimmed and crossed.
        if (record.win)
            nIndex = 0;
        else
            nIndex = 1;

        m_kTexHead[nIndex].color =  Color.white;
        m_kTexCross[nIndex].SetActive(false);
        m_kTexHead[1 - nIndex].color = new Color(0.39607844f, 0.39607844f, 0.39607844f, 1.0f);
        m_kTexCross[1 - nIndex].SetActive(true);
    }

    void ShowPlayersAvatarIcon(SYSTeamBattleSystem.RecordAbstract record)
    {
        for (int i = 0; i < m_kHeadIcon.Length; i++)
        {
            // Avatar icons are fetched once per slot and reused by later Fill calls.
            if (m_kHeadIcon[i] == null)
            {
                m_kHeadIcon[i] = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(m_kPlayer[i]);
                m_kHeadIcon[i].gameObject.transform.localPosition = new Vector3(5, 0, -1);
                m_kHeadIcon[i].gameObject.SetActive(true);
            }
        }
        sanguoprotocol.SelfAvatar[] avatarInfos = new sanguoprotocol.SelfAvatar[2];
        avatarInfos[0] = record.attackavatarInfo;
        avatarInfos[1] = record.defenceavatarInfo;

        for (int i = 0; i < m_kHeadIcon.Length; i++)
        {
            m_kHeadIcon[i].SetData(avatarInfos[i]);
        }
    }
}
