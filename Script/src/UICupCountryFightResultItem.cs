/*
 * Fills one battle record row: the date and time, a battle type text chosen from side and type,
 * and the record's damage and zhangong figures, then activates the row.
 */
using UnityEngine;
using sanguoprotocol;

public class UICupCountryFightResultItem : MonoBehaviour 
{
    public UILabel m_kLabTime;
    public UILabel m_kLabType;
    public UILabel m_kLabKill;
    public UILabel m_kLabDestroy;
    public UILabel m_kLabReward;

    private CCSelfBRecord m_kData;

    // Use this for initialization
    void Start () 
    {
	
	}

	#region public method
    public void SetData(CCSelfBRecord data)
    {
        m_kData = data;
        System.DateTime kDt = UT_TimeSystem.CTimeToDate((ulong)m_kData.time);
        // Only the minute is zero-padded, so 5 March at 9:07 reads "3/5 9:07".
        string timeStr = kDt.Month + "/" + kDt.Day + " " + kDt.Hour + ":" + FormatTime(kDt.Minute);
        m_kLabTime.text = timeStr;
        
        m_kLabType.text = GetBattleTypeDesc(m_kData.side, m_kData.battleType);
        m_kLabKill.text = m_kData.playerDmgs.ToString();
        m_kLabDestroy.text = m_kData.chengfangDmgs.ToString();
        m_kLabReward.text = m_kData.zhangong.ToString();
        this.gameObject.SetActive(true);
    }
	#endregion


	#region private method
    /// <summary>
    /// Type 1 picks Text08 for side 0 and Text09 for any other side. Type 0 gives Text10 on either
    /// side. Any other type returns an empty string.
    /// </summary>
    private string GetBattleTypeDesc(int nSide, int nType)
    {
        string strTypeDesc = string.Empty;
        if (nSide == 0)
        {
            switch (nType)
            {
                case 1:
                    strTypeDesc = ConstString.UI_GuildFlag_Text08;
                    break;
                case 0:
                    strTypeDesc = ConstString.UI_GuildFlag_Text10;
                    break;
            }
        }
        else
        {
            switch (nType)
            {
                case 1:
                    strTypeDesc = ConstString.UI_GuildFlag_Text09;
                    break;
                case 0:
                    strTypeDesc = ConstString.UI_GuildFlag_Text10;
                    break;
            }
        }
        return strTypeDesc;
    }
    /// <summary>
    /// Pads values below 10 with a leading zero: 7 becomes "07", while 45 stays "45".
    /// </summary>
    private string FormatTime(int nNum)
    {
        string strNum = string.Empty;
        if (nNum < 10)
        {
            strNum = "0" + nNum;
        }
        else
        {
            strNum = nNum.ToString();
        }
        return strNum;
    }
	#endregion
}
