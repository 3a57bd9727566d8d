/*
 * One row of the room list, showing a room's id, leader name, average power and member count
 * against the room capacity. The join button appears only while the room has space and sends a
 * join request for the stored room id.
 */
using UnityEngine;
using sanguoprotocol;
public class UITeamBattleListItem : MonoBehaviour
{
    public UILabel m_kLabId;
    
    public UILabel m_kLabLeaderName;
    
    public UILabel m_kLabZhanli;
    
    public UILabel m_kLabMemberCount;
    
    public GameObject m_kBtnJoin;

    private uint m_nTeamId;

    public void SetData(GlobalWarRoomInfo data)
    {
        if (data == null)
        {
            return;
        }

        // The id is stored before any other check so OnJoin always targets the room last shown.
        m_nTeamId = data.room_id;
        m_kLabId.text = m_nTeamId.ToString();
        m_kLabLeaderName.text = data.master_name;
        m_kLabZhanli.text = data.avg_fighting.ToString();
        // Capacity comes from row 1 of the global war settings; without that row the method
        // returns before the count, the join button and activating the row.
        CSVGlobalWar.Item temp = CSVGlobalWar.Instance().GetItem(1);
        if (temp == null)
        {
            return;
        }
        int totalNum = temp.nPlayerCountPerRoom;
        m_kLabMemberCount.text = data.mem_count + "/" + totalNum;
        // With a capacity of 5, a room with 3 members shows 3/5 and a join button, while 5/5 hides
        // it.
        if (data.mem_count < totalNum)
        {
            m_kBtnJoin.SetActive(true);
            // Removing before adding keeps one handler when a pooled row is filled again.
            UIEventListener.Get(m_kBtnJoin).onClick -= OnJoin;
            UIEventListener.Get(m_kBtnJoin).onClick += OnJoin;
        }
        else
        {
            m_kBtnJoin.SetActive(false);
        }

        this.gameObject.SetActive(true);
    }
    
    void OnJoin(GameObject kGo)
    {
        Singleton<SYSGuildTeamBattleSystem>.Instance().OnReqJoinTeam(m_nTeamId);        
    }
}
