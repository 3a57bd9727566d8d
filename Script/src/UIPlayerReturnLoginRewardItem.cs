/*
 * Shows one day of a returning-player login reward list: its numbered title, whether that day's
 * reward was already given, and an arrow toward the next day that is hidden on the last entry.
 */
using UnityEngine;

public class UIPlayerReturnLoginRewardItem : MonoBehaviour {

	public UILabel	 m_kRewardTitle;
	public GameObject	 m_kRewardFx;
	public GameObject	 m_kArrow; 

	public GameObject    m_kRewarded;
	sanguoprotocol.PlayerReturnItem m_returnItem;

	public void SetData( int dayIndex, int loginDays, bool isLastReward ) {
		m_kArrow.SetActive(!isLastReward);

		// dayIndex is zero-based and loginDays is a count, so dayIndex 2 counts as sent once
		// loginDays reaches 3.
		bool isSent = (loginDays >= dayIndex + 1);
		m_kRewarded.SetActive(isSent);
		m_kRewardTitle.text = string.Format(ConstString.UI_PLAYER_RETURN_DAILY_REWARD, dayIndex + 1);

		if (isSent)
		{
			m_kRewarded.GetComponentInChildren<UILabel>().text = ConstString.UI_PLAYER_RETURN_REWARD_SENT;
		}
	}
	public void SetActive( bool bActive ) {
		this.gameObject.SetActive( bActive );
	}
};
