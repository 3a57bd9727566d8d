/*
 * Versus header. SetData writes each side's power figure, fills two grids with portrait controls
 * from head id lists, and can show an arena buff badge whose tooltip lasts while pressed. Portrait
 * controls are created on demand and kept in per-side lists, so later calls reuse them. The kungfu
 * battle type read from SYSBuzhen changes how the right side is filled.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonHeadInfo
{
	public List<int> kListHead = new List<int>();
	/// <summary>
	/// A value of 0 blanks that side's label.
	/// </summary>
	public int nZhanli = 0;
}

public class ArenaBuffInfo
{
	public int buffType;
	public string strName;
	public string strContent;
}

public class UICommonVS : MonoBehaviour
{
	public UILabel m_kLabLeftInfo;
	public UILabel m_kLabRightInfo;
	public UIGrid m_kGridLeft;
	public UIGrid m_kGridRight;
	public GameObject m_kBuff;
	public UITexture m_kTexBuffIcon;
	public UILabel m_kLabBuffName;

	private List<UIPortraitById> m_kListHeadLeft = new List<UIPortraitById>();
	private List<UIPortraitById> m_kListHeadRight = new List<UIPortraitById>();
	
	private UITip m_kPassiveTip = null;
	private ArenaBuffInfo m_kBuffInfo = null;
	private bool m_bKungfu = false;
	
	void Start () 
	{
		UIEventListener.Get(m_kBuff).onPress += OnShowBuffTip;
	}
	
	public void SetData(CommonHeadInfo kDataLeft, CommonHeadInfo kDataRight, ArenaBuffInfo kBuffInfo = null)
	{
		m_bKungfu = Singleton<SYSBuzhen>.Instance().GetBuzhenBattleType() == EBattleType.EBT_Kungfu;
		
		if(0 == kDataLeft.nZhanli)
		{
			m_kLabLeftInfo.text = string.Empty;
		}
		else
		{
			// The NGUI color tag whitens the number.
			m_kLabLeftInfo.text = ConstString.UI_Buzhen_Notice08 + "    [FFFFFF]" + kDataLeft.nZhanli;
		}
		
		if(0 == kDataRight.nZhanli)
		{
			m_kLabRightInfo.text = string.Empty;
		}
		else
		{
			// The "[-]" tag ends the white color, so the trailing text uses the label's own color.
			m_kLabRightInfo.text = "[FFFFFF]" + kDataRight.nZhanli + "[-]    " + ConstString.UI_Buzhen_Notice08;
		}
				
		if (m_kListHeadLeft.Count < kDataLeft.kListHead.Count)
		{
			// Only the shortfall is created. Example: 3 existing controls and 5 heads creates 2.
			for (int i=0, size=kDataLeft.kListHead.Count-m_kListHeadLeft.Count; i<size; ++i)
			{
				UIPortraitById kCtrl = UICardFactory.GetUIPortraitById();
				kCtrl.transform.parent = m_kGridLeft.transform;
				kCtrl.transform.localScale = new Vector3(0.45f, 0.45f, 1);
				kCtrl.transform.localPosition = new Vector3(0, 0, 0);
				m_kListHeadLeft.Add(kCtrl);
			}
			m_kGridLeft.repositionNow = true;
		}

		if (m_kListHeadRight.Count < kDataRight.kListHead.Count)
		{
			int size = kDataRight.kListHead.Count-m_kListHeadRight.Count;
			// In kungfu battles, each shortfall adds exactly 5 controls. Example: 0 existing and 3
			// heads gives 5 controls.
			size = !m_bKungfu ? size : 5;
			
			for (int i=0; i<size; ++i)
			{
				UIPortraitById kCtrl = UICardFactory.GetUIPortraitById();
				kCtrl.transform.parent = m_kGridRight.transform;
				kCtrl.transform.localScale = new Vector3(0.45f, 0.45f, 1);
				kCtrl.transform.localPosition = new Vector3(0, 0, 0);
				m_kListHeadRight.Add(kCtrl);
			}
			m_kGridRight.repositionNow = true;
		}

		for (int i=0; i<m_kListHeadLeft.Count; ++i)
		{
			if (i < kDataLeft.kListHead.Count)
			{
				m_kListHeadLeft[i].SetId(kDataLeft.kListHead[i]);
			}else
			{
				m_kListHeadLeft[i].gameObject.SetActive(false);
			}
		}
		
		for (int i=0; i<m_kListHeadRight.Count; ++i)
		{
			if (i < kDataRight.kListHead.Count)
			{
				m_kListHeadRight[i].SetId(kDataRight.kListHead[i]);
			}else
			{
				// In kungfu battles, slots beyond the head list stay visible; otherwise they are
				// hidden.
				m_kListHeadRight[i].gameObject.SetActive(m_bKungfu);
			}
		}
		
		// Hidden first, so a call without buff info clears an earlier badge.
		m_kBuff.SetActive(false);
		if (kBuffInfo != null)
		{
			m_kBuffInfo = kBuffInfo;
			ShowBuff();
		}
		
		gameObject.SetActive(true);
	}
	
	void ShowBuff()
	{
		bool showBuff = false;
		// Only the strong and revenge types show the badge; other types leave it hidden although
		// the name is set.
		switch((ARENA_BUFF_TYPE)m_kBuffInfo.buffType)
		{
		case ARENA_BUFF_TYPE.EA_STRONG_BUFF:
			showBuff = true;
			RenderUtility.LoadUITexture(m_kTexBuffIcon, "UI/Arena/icon_Strong01_Tex");
			break;
		case ARENA_BUFF_TYPE.EA_REVENGE_BUFF:
			showBuff = true;
			RenderUtility.LoadUITexture(m_kTexBuffIcon, "UI/Arena/icon_Revenge01_Tag_Tex");
			break;
		}
		
		m_kLabBuffName.text = m_kBuffInfo.strName;
		m_kBuff.SetActive(showBuff);
	}

	/// <summary>
	/// Press and hold creates the tip and release destroys it, so at most the latest tip is
	/// tracked.
	/// </summary>
	void OnShowBuffTip(GameObject kGo, bool bPress)
	{
		// 离开
		if (!bPress)
		{
			if (m_kPassiveTip != null)
				Destroy(m_kPassiveTip.gameObject);
			
			return ;
		}
		
		// 显示
		GameObject kObject = UIManager.Instance().ShowTip();
		if (kObject == null)
			return ;
		
		// The tip becomes a sibling of the badge at unit scale.
		kObject.transform.parent = m_kBuff.transform.parent;
		kObject.transform.localScale = new Vector3(1f, 1f, 1f);
		
		m_kPassiveTip = kObject.GetComponent<UITip>();
		if (m_kPassiveTip == null)
			return ;

		m_kPassiveTip.SetCommonText(SYSInfoSystem.Instance().GetNormalTextData(m_kBuffInfo.strName, m_kBuffInfo.strContent));
	}
}
