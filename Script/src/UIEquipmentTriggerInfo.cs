/*
 * Queues equipment and skill trigger notices and shows them through a fixed pool of filler rows.
 * AddInfo and AddSkillInfo only add to the queue. Update runs every 0.2 s in team-skill mode and
 * every second otherwise. It returns rows whose animation has stopped to the free pool and scrolls
 * the content up one interval per freed row. It then fills free rows from the front of the queue,
 * placing each new row one interval below the last.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEquipmentTriggerInfo : MonoBehaviour
{
	enum TriggerType
	{
		Equipment = 0,
		Skill =  1,
	}

	private class TriggerInfo
	{
		public TriggerType	mType;
		public bool			mEnemy;
		public bool			mCreature;
		public int			mCardID;
		public string		mEquipIcon;
		public bool			bTeam;
	}

	private const float FIXED_FRAME_TIME = 0.2f;

	public GameObject				m_kContent;
	public Vector3					m_vInterval = new Vector3(0, 60, 0);
	public float					m_kPanelMoveDuration = 0.2f;
	public UIEquipmentTriggerInfoFiller[] m_kItem;

	/// <summary>
	/// Pending notices in arrival order, taken from the front.
	/// </summary>
	private List<TriggerInfo>		mInfoList = new List<TriggerInfo>();
	private List<UIEquipmentTriggerInfoFiller> mFreeFiller = new List<UIEquipmentTriggerInfoFiller>();
	private List<UIEquipmentTriggerInfoFiller> mUsingFiller = new List<UIEquipmentTriggerInfoFiller>();
	/// <summary>
	/// Local position for the next row; it only moves down, while the content panel moves up as
	/// rows are freed.
	/// </summary>
	private Vector3					m_vEndPosition = Vector3.zero;

	private bool m_bTeamSkillCast;
	private float m_fRefreshTime;

	void Start()
	{
		// The pool is filled in Start, so notices added earlier wait in the queue until the first
		// Update that finds free rows.
		mFreeFiller.AddRange(m_kItem);
	}

	private float deltaTime;
	void Update()
	{
		deltaTime += Time.deltaTime;

		m_fRefreshTime = m_bTeamSkillCast ? FIXED_FRAME_TIME : 1.0f;

		if(deltaTime < m_fRefreshTime)
			return;

		deltaTime = 0;

		int removeCount = 0;
		mUsingFiller.RemoveAll
			(filler => 
			 {
				if(!filler.IsPlaying())
				{
					filler.gameObject.SetActive(false);
					mFreeFiller.Add(filler);
					removeCount++;
				}
				return !filler.IsPlaying();
			 });

		if(removeCount > 0)
		{
			// With two freed rows and the default interval of (0, 60, 0), the content tweens 120
			// units up.
			TweenPosition.Begin(m_kContent, m_kPanelMoveDuration, m_kContent.transform.localPosition + removeCount * m_vInterval);
		}

		if(mFreeFiller.Count == 0)
			return;

		// index stays 0 and both lists drop their first entry on each pass, so the loop takes
		// notices oldest first until the queue or the pool runs out.
		for(int index = 0; index < mInfoList.Count && mFreeFiller.Count > 0;)
		{
			UIEquipmentTriggerInfoFiller filler = mFreeFiller[0];
			TriggerInfo info = mInfoList[index];	

			filler.Fill(info.mCardID, info.mEquipIcon, info.mEnemy, info.mCreature, info.bTeam);

			filler.transform.localPosition = m_vEndPosition;
			filler.gameObject.SetActive(true);
			m_vEndPosition -= m_vInterval;

			ResourceMgr.ReplayAnimatioinForwards(filler.gameObject);
			mUsingFiller.Add(filler);

			mInfoList.RemoveAt(0);
			mFreeFiller.RemoveAt(0);
		}
	}
	
	public void AddInfo(int cardID, string equipIcon, bool enemy, bool creatrue)
	{
		TriggerInfo info = new TriggerInfo();
		info.mType = TriggerType.Equipment;
		info.mCardID = cardID;
		info.mEquipIcon = equipIcon;
		info.mEnemy = enemy;
		info.mCreature = creatrue;
		info.bTeam = false;
		mInfoList.Add(info);
	}

	public void AddSkillInfo(int cardID, string skillIcon, bool enemy, bool creatrue, bool team = false)
	{
		TriggerInfo info = new TriggerInfo();
		info.mType			= TriggerType.Skill;
		info.mCardID		= cardID;
		info.mEquipIcon		= skillIcon;
		info.mEnemy			= enemy;
		info.mCreature		= creatrue;
		info.bTeam			= team;
		mInfoList.Add(info);
	}

	public void SetTeamSkillMode(bool bTeam)
	{
		m_bTeamSkillCast = bTeam;
	}
}
