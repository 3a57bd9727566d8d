/*
 * Tracks the luck number, level and power ratio of the rich card activity and sends its requests
 * to the server. Requests go out as activity events carrying the activity id and a request type of
 * 1, 5 or 6. Replies arrive in OnAcivityEvent, where the second parameter picks the case. Reply 1
 * builds a single level entry and opens the info UI. Replies 2 and 5 store luck and ratio, and 5
 * also opens the rich card UI. The getters expose the stored values, and Clear zeroes them.
 */
using System.Collections.Generic;

public class SYSAcivityRichCard : SYSAcivityBase
{
	private int		m_nLuckNum;
	private float	m_fLevelRatio;
	private int		m_nLevel;
	
	public SYSAcivityRichCard()
	{
		
	}

	public override void OnAcivityEvent(sanguoprotocol.GameEvent kGameEvent)
	{
		if (kGameEvent == null)
			return;

		if (kGameEvent.intparam.Count < 2)
		{
			UnityEngine.Debug.LogError("Activity RichCard GameEvent param not enough. server error");
			return;
		}

		// Index 0 carries the activity id, which is looked up below, and index 1 the reply type.
		int nReqType = kGameEvent.intparam[1];
		switch (nReqType)
		{
		//招财神
		case 1:				//=1表示 返回结果 剩1个值表示招财神结果
		{
			if (kGameEvent.intparam.Count > 2)
			{
				// -1 in place of a level id means not enough military orders, so only a notice is
				// shown.
				if (kGameEvent.intparam[2] == -1)	// 军令不足
				{
					SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.MilitaryOrdersNotEnough);
				}
				else
				{
					// The level is stored before the table checks, so it is kept even if a later
					// lookup returns early.
					m_nLevel = kGameEvent.intparam[2];
					LevelInfo kInfo = new LevelInfo();
					kInfo.m_nLevelId = kGameEvent.intparam[2];

					CSVLevel.Item rItem = CSVLevel.Instance().GetItem(kInfo.m_nLevelId);
					if (rItem == null)
					{
						return;
					}
					
					kInfo.m_strLevelName = ConstString.UI_LevelInfo_Notice07;
					kInfo.m_strDropDesc = ConstString.UI_LevelInfo_Notice05;
					
					RepeatConsumeInfo kConsumeRepeat = new RepeatConsumeInfo();
					kInfo.m_kListConsumeInfo.Add(kConsumeRepeat);
					
					RepeatConditionInfo kConditionRepeat = new RepeatConditionInfo();
					CSVActivity.Item rActItem = CSVActivity.Instance().GetItem(kGameEvent.intparam[0]);
					if (rActItem == null)
						return;

					int nNum = rActItem.nParam11;
					// The repeat condition takes its limit from column nParam11 of this activity's
					// row.
					kConditionRepeat.m_nRepeatTypeParam1 = 1;
					kConditionRepeat.m_nRepeatTypeParam2 = nNum;
					kInfo.m_kListConditionInfo.Add(kConditionRepeat);
					
					
					ResData resData = new ResData();
					resData.eType = ERewardType.RT_None;
					resData.resIconData = new ResIconData();
					resData.resIconData.strName = ConstString.UI_RichCard01;
					
					resData.resIconData.strIcon = SYSInfoSystem.Instance().GetResourceTextureName(ERewardType.RT_CardSoul, 0, -1, 0);
					resData.resIconData.strBorder = SYSInfoSystem.Instance().GetResourceTextureBorder(ERewardType.RT_CardSoul, 0);
					resData.resIconData.strDesc = SYSInfoSystem.Instance().GetResourceDesc(2, 0);
					// The single reward entry uses the card soul icon and border with a count of
					// zero.
					resData.nCount = 0;
					kInfo.m_kListRewardItem.Add(resData);
					
					UnityEngine.GameObject uiObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Activity_RichCardInfo, 0, 0);
					if (uiObj == null)
						return;
					uiObj.transform.localPosition = new UnityEngine.Vector3(0, 0, -1.0f);
					
					UIActivityLevelInfo kInfoUI = uiObj.GetComponent<UIActivityLevelInfo>();
					List<LevelInfo> kInfoList = new List<LevelInfo>();
					kInfoList.Add(kInfo);
					
					kInfoUI.SetData(kInfoList,kGameEvent.intparam[0]);
				}
			}
		}
			break;
		
		case 2:				//! =2表示 武将升级结果 2为倍率
			{
				if(kGameEvent.intparam.Count > 3)
				{
					m_nLuckNum = kGameEvent.intparam[2];
					// The ratio arrives scaled by 1000, so 1500 becomes 1.5.
					m_fLevelRatio = kGameEvent.intparam[3] / 1000.0f;
				}
			}
			break;
		
		case 3:// =3表示 重置活动
			break;
		case 5:
			{
				if (kGameEvent.intparam.Count > 3)
				{
					m_nLuckNum = kGameEvent.intparam[2];
					m_fLevelRatio = kGameEvent.intparam[3] / 1000.0f;
					
					UnityEngine.GameObject uiObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_RichCard, 0, 0);
				}
			}
			break;
		}
	}
	
	public void OnBattleRestartUpdate(sanguoprotocol.GameEvent kGameEvent)
	{
		if (kGameEvent == null)
			return;
		
		// Here the level comes from index 1 and luck from index 2. The ratio is the table row for
		// the current power level plus one, e.g. an fExtra of 0.2 gives 1.2.
		m_nLevel = kGameEvent.intparam[1];
		m_nLuckNum = kGameEvent.intparam[2];
		
		int nZhanLiLevel = SYSInfoSystem.Instance().GetZhanliLevel();
		CSVActivityRichCard.Item rItem = CSVActivityRichCard.Instance().GetItem(nZhanLiLevel);
		m_fLevelRatio = rItem.fExtra + 1.0f;
		
	}
	
	private void SendActivityReq()
	{
		sanguoprotocol.GameEvent ev = new sanguoprotocol.GameEvent();
		ev.intparam = new System.Collections.Generic.List<int>();
		// The parameters are the activity id and then request type 1; the other two senders use
		// types 5 and 6 in the same layout.
		ev.intparam.Add(m_iAcivityID);
		ev.intparam.Add(1);								//req 1表示 招财神
		
		Game.Instance().GetNetMsgSender().Send(ev, ProtocolType.CS_ACTIVITY_EVENT);
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForGameEvent(15, 0.5f, 5.0f, 0, 0);
	}

	public override bool JoinIn()
	{
		SendActivityReq();
		return true;
	}
	
	public int GetLuckNum()
	{
		return m_nLuckNum;
	}
	
	public int GetLevel()
	{
		return m_nLevel;
	}
	
	public float GetZhanRatio()
	{
		return m_fLevelRatio;
	}

	
	public void Clear()
	{
		m_nLuckNum = 0;
		m_fLevelRatio = 0;
		m_nLevel = 0;
	}
	
	public void OnReqRepeatRichCard()
	{
		sanguoprotocol.GameEvent ev = new sanguoprotocol.GameEvent();
		ev.intparam = new System.Collections.Generic.List<int>();
		ev.intparam.Add(m_iAcivityID);
		ev.intparam.Add(5);
		
		Game.Instance().GetNetMsgSender().Send(ev, ProtocolType.CS_ACTIVITY_EVENT);
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForGameEvent(15, 0, 5.0f, 0, 0);
	}
	
	public void OnReqDeductOrder()
	{
		sanguoprotocol.GameEvent ev = new sanguoprotocol.GameEvent();
		ev.intparam = new System.Collections.Generic.List<int>();
		ev.intparam.Add(m_iAcivityID);
		ev.intparam.Add(6);
		
		// Unlike the other two senders, no SYSMsgWaitSystem call follows this send.
		Game.Instance().GetNetMsgSender().Send(ev, ProtocolType.CS_ACTIVITY_EVENT);
	}
}
