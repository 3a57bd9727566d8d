/*
 * Keeps an equipment activity's settings from its CSVActivity row and opens the activity's level
 * screen on joining. InitEx must run before JoinIn, because JoinIn passes the stored activity id
 * to UIActivityLevel.SetData.
 */
using sanguoprotocol;
using UnityEngine;

public class SYSActivityEquipment : SYSAcivityBase
{
	public int m_iMaxBattleNum;

	private int m_iResNum;

	private int m_iTicketNum;

	public CInt3ParamList m_kResList = new CInt3ParamList();

	public CInt3ParamList m_kTicketList = new CInt3ParamList();

	public int[] m_kZhanliList = new int[3];

	public int m_iLevelID1;

	public int m_iLevelID2;

	public int m_iLevelID3;

	public int m_nActivityId;

	public override bool InitEx(CSVActivity.Item rItem)
	{
		this.m_iMaxBattleNum = rItem.nParam1;
		this.m_kTicketList.SetData(rItem.strParam1);
		this.m_kResList.SetData(rItem.strParam2);
		string[] array = rItem.strParam4.Split(new char[]
		{
			'|'
		});
		// strParam4 needs at least three '|' pieces, each read with int.Parse. With fewer pieces
		// the three entries stay 0, and a non-numeric piece throws FormatException.
		if (array != null && array.Length >= 3)
		{
			this.m_kZhanliList[0] = int.Parse(array[0]);
			this.m_kZhanliList[1] = int.Parse(array[1]);
			this.m_kZhanliList[2] = int.Parse(array[2]);
		}
		this.m_iLevelID1 = rItem.nParam2;
		this.m_iLevelID2 = rItem.nParam3;
		this.m_iLevelID3 = rItem.nParam4;
		this.m_nActivityId = rItem.id;
		return true;
	}

	public override void OnAcivityEvent(GameEvent kGameEvent)
	{
		if (kGameEvent == null)
		{
			return;
		}
		// A server event needs at least two slots. Slot 1 holds the event type, which is read but
		// not acted on here.
		if (kGameEvent.intparam.Count < 2)
		{
			Debug.LogError("Activity Equipment GameEvent param not enough. server error");
			return;
		}
		int num = kGameEvent.intparam[1];
	}

	public override bool JoinIn()
	{
		UIActivityLevel component = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Activity_Equipment, false, 0, 0, null, null).GetComponent<UIActivityLevel>();
		if (component == null)
		{
			return false;
		}
		component.SetData(this.m_nActivityId);
		return true;
	}
}
