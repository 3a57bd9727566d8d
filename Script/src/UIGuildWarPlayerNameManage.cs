/*
 * Keeps one floating name label per warrior ID, each cloned from the template m_kItem under a
 * UIRoot, and moves the labels apart so they do not cover each other. AddName creates or reuses a
 * label, colours the name by group, joined side and local player, and measures the label.
 * SetNameInfo then takes each new world position and projects it to UI space. It either snaps the
 * label there or gives it a new target, pushed clear by _SetNewPos. _SetNewPos tests against the
 * target positions of the other active labels. Update slides every label toward its m_kTargetPos,
 * UpdatePos snaps all of them at once, and ShowAll gates visibility through m_bShowAll.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Per-warrior label state: m_kPos is the last world position given to SetNameInfo, m_kTargetPos is
/// the UI point Update slides toward, and m_fLengh/m_fHight are the measured label box used in
/// overlap tests.
/// </summary>
public class GuildBattleWarriorNameData
{
	public string m_strName = "unknown";
	public uint m_iID;
	public int m_iGroupType;
	public Vector3 m_kPos = Vector3.zero;
	public Vector3 m_kTargetPos = Vector3.zero;
	public GameObject m_kItem;
	/// <summary>
	/// Time.time when m_kTargetPos was last set; SetNameInfo waits 3 s from it before a label
	/// offset of more than 10 units alone may retarget.
	/// </summary>
	public float m_fSetTargetTime;
	public bool m_bShow = false;
	public float m_fFactor = 0f;
	public float m_fLengh;
	public float m_fHight;
	public int m_iLevel = 0;
	/// <summary>
	/// False until the label has been placed; while false, the next SetNameInfo snaps the label
	/// straight to its projected point. AddName clears it on every call.
	/// </summary>
	public bool m_bSetPos = false;
}

public class UIGuildWarPlayerNameManage : MonoBehaviour {
	
	public GameObject m_kItem;
	public GameObject m_kPanel;
	public UIRoot m_kRoot;
	
	/// <summary>
	/// m_kIDList repeats the dictionary keys in insertion order, so every loop visits labels in the
	/// order they were added, which decides how pushes add up in _SetNewPos and UpdatePos.
	/// </summary>
	Dictionary<uint, GuildBattleWarriorNameData> m_kNameDict = new Dictionary<uint, GuildBattleWarriorNameData>();
	List<uint> m_kIDList = new List<uint>();
	float m_fUpdateTime = 0f;
	
	
	/// <summary>
	/// NGUI colour tags; each name is wrapped as tag + name + "[-]", where "[-]" closes the colour.
	/// </summary>
	string strColor1 = "[ff0000]";	
	string strColor2 = "[7a96ff]";
	string strColor3 = "[00ff00]";
	string strColor4 = "[ffffff]";
	/// <summary>
	/// Set by ShowAll; SetNameInfo activates a label only when both its own flag and this one are
	/// true.
	/// </summary>
	bool m_bShowAll = true;
	
	public UIGuildWarPlayerNameManage()
	{
	}
	
	/// <summary>
	/// Returns false only when the label object for this ID is missing; an ID already present
	/// reuses its label and just gets new text, a new size and a pending snap.
	/// </summary>
	public bool AddName(uint iID, int iGroupType, string strName)
	{
		// By default group 1 gets strColor2 and other groups strColor1. After GetJoin, if my team
		// ID equals the red ID, group 1 gets strColor1 and the rest strColor4; otherwise group 0
		// gets strColor1 and the rest strColor4. The local player's own ID always ends with
		// strColor3.
		string strTxt = strColor1 + strName + "[-]";
		if (iGroupType == 1)
		{
			strTxt = strColor2 + strName + "[-]";
		}
		if (Singleton<SYSGuildAndGlobleInterface>.Instance().GetJoin())
		{
			if (Singleton<SYSGuildAndGlobleInterface>.Instance().GetMyTeamID() == Singleton<SYSGuildAndGlobleInterface>.Instance().GetIDRed())
			{
				strTxt = strColor4 + strName + "[-]";
				if (iGroupType == 1)
				{
					strTxt = strColor1 + strName + "[-]";
				}
			}
			else
			{
				strTxt = strColor4 + strName + "[-]";
				if (iGroupType == 0)
				{
					strTxt = strColor1 + strName + "[-]";
				}
			}
		}
		if (iID == PlayerData.Instance().GetPlayerID())
		{
			strTxt = strColor3 + strName + "[-]";
		}
		GuildBattleWarriorNameData kData = null;
		if (!m_kNameDict.TryGetValue(iID, out kData))
		{
			kData = new GuildBattleWarriorNameData();
			// Clones the template under the template's own parent and copies its scale, so new
			// labels share its layout space.
			GameObject newBuffItem = NGUITools.AddChild(m_kItem.transform.parent.gameObject, m_kItem);
			newBuffItem.transform.localScale = m_kItem.transform.localScale;
			kData.m_kItem = newBuffItem;
			m_kNameDict.Add(iID, kData);
			m_kIDList.Add(iID);
		}
		Debug.Log(string.Format(" AddName the same ID:{0} Name:{1}|{2}",iID.ToString(), strName, kData.m_strName));
		if (kData.m_kItem == null)
		{
			return false;
		}
		kData.m_iID = iID;
		kData.m_iGroupType = iGroupType;
		kData.m_strName = strTxt;
		// The item is active only long enough for GetComponentInChildren, which skips inactive
		// objects by default, to find the UILabel; it stays hidden until SetNameInfo shows it.
		kData.m_kItem.SetActive(true);
		UILabel kNameLabel = kData.m_kItem.GetComponentInChildren<UILabel>();	
		kData.m_kItem.SetActive(false);
		if (kNameLabel != null)
		{ 
			kNameLabel.text = kData.m_strName;
			// Label box is NGUI relativeSize times the label's local scale, e.g. relativeSize 5 by
			// 1 at scale 20 gives a 100 by 20 box.
			kData.m_fLengh = kNameLabel.relativeSize.x * kNameLabel.transform.localScale.x;
			kData.m_fHight = kNameLabel.relativeSize.y * kNameLabel.transform.localScale.y;		
		}
		kData.m_bSetPos = false;
		return true;
	}
	
	/// <summary>
	/// Unknown IDs are ignored. A strName of the literal text "null" leaves the name unchanged.
	/// </summary>
	public void SetNameInfo(uint iID, bool bShow, Vector3 vPos, string strName)
	{
		GuildBattleWarriorNameData kData = null;
		if (!m_kNameDict.TryGetValue(iID, out kData) || kData == null || kData.m_kItem == null)
		{
			return;
		}
		bool bSetData = true;
		// A change of visibility skips the overlap pass for this call (bSetData false).
		if (kData.m_kItem.gameObject.activeSelf != bShow)
		{
			kData.m_kItem.SetActive(bShow && m_bShowAll);
			bSetData = false;
		}
		kData.m_bShow = bShow;
		Vector3 vPosTmp = Vector3.zero;
		// fDis is how far the warrior moved in world units since the last call; over 100 it places
		// the label at once instead of sliding it.
		float fDis = Vector3.Distance(kData.m_kPos, vPos); 
		kData.m_kPos = vPos;
		// Labels hang 8 world units above the given position before projection to UI space.
		vPos.y += 8f;
		Vector3 vUIPos = m_kRoot.TransformToUIPos(Camera.main, vPos);
		// Snap without sliding when the label has just been shown or has not been placed since
		// AddName; the target equals the position, so Update leaves it still.
		if ((bSetData == false && bShow == true) || kData.m_bSetPos == false)
		{
			kData.m_bSetPos = true;
			vUIPos = m_kRoot.TransformToUIPos(Camera.main, vPos);
			kData.m_kItem.transform.localPosition = vUIPos;
			kData.m_fSetTargetTime = Time.time;
			kData.m_kTargetPos = vUIPos;
			kData.m_fFactor = 0f;
			return; 
		}
		if (!bShow) 
		{
			return;
		}
		
		bool bOverlaps = false;
		vPosTmp = _SetNewPos(vUIPos, kData.m_fLengh, kData.m_fHight, iID, out bOverlaps);
		float fDisTarget = Vector3.Distance(vUIPos, vPosTmp);
	
		// Because && binds tighter than ||, the target moves in three cases: the pushed-out point
		// is more than 10 units from the raw point and 3 s have passed since the last retarget,
		// nothing overlapped, or the warrior jumped more than 100 units.
		if (Mathf.Abs(fDisTarget) > 10f && 
			(Time.time - kData.m_fSetTargetTime) > 3.0f || 
			(!bOverlaps || fDis > 100f))
		{
			kData.m_fSetTargetTime = Time.time;
			kData.m_kTargetPos = vPosTmp;
			kData.m_fFactor = 0f;
		}
		// Otherwise the label keeps its place, and Update slides it one unit per tick toward the
		// target.
		if (!bOverlaps || fDis > 100f)
		{
			kData.m_bSetPos = true;
			kData.m_kItem.transform.localPosition = vPosTmp;
		} 
		
		// Stores the plain name and rebuilds the coloured text with the same rules as AddName.
		if(strName != "null") 
		{
			kData.m_strName = strName;
			string strTxt = strColor1 + kData.m_strName + "[-]";
			if (kData.m_iGroupType == 1)
			{
				strTxt = strColor2 + kData.m_strName + "[-]";
			}
			if (Singleton<SYSGuildAndGlobleInterface>.Instance().GetJoin())
			{
				if (Singleton<SYSGuildAndGlobleInterface>.Instance().GetMyTeamID() == Singleton<SYSGuildAndGlobleInterface>.Instance().GetIDRed())
				{
                    strTxt = strColor4 + kData.m_strName + "[-]";
					if (kData.m_iGroupType == 1)
					{
						strTxt = strColor1 + kData.m_strName + "[-]";
					}
				}
				else
				{
					strTxt = strColor4 + kData.m_strName + "[-]";
					if (kData.m_iGroupType == 0)
					{
						strTxt = strColor1 + kData.m_strName + "[-]";
					}
				}
			}
			if (iID == PlayerData.Instance().GetPlayerID())
			{
				strTxt = strColor3 + kData.m_strName + "[-]";
			}
			UILabel kNameLabel = kData.m_kItem.GetComponentInChildren<UILabel>();	
			if (kNameLabel != null)
			{
				kNameLabel.text = strTxt;
			}
		}
	}
	
	/// <summary>
	/// Pushes vPos out of each other active label's box in m_kIDList order; shifts add up, so later
	/// boxes are tested against the already moved point. Example: this box spans x -50 to 50 and
	/// another spans -20 to 80, both 20 high at the same y. Then f1 = 130, f2 = -70, and fxLeng 130
	/// beats fyLeng 20, so x moves by the smaller gap: -70 × 1.06 = -74.2, leaving a 4.2 unit gap.
	/// </summary>
	private Vector3 _SetNewPos(Vector3 vPos, float fLength, float fHight, uint iID, out bool bOverlaps)
	{
		bOverlaps = false;
		for(int i = 0; i < m_kIDList.Count; ++ i)
		{
			uint iIDTmp = m_kIDList[i];
			if (iIDTmp == iID)
			{
				continue;
			}
			GuildBattleWarriorNameData kDataTmp = null;
			if (!m_kNameDict.TryGetValue(iIDTmp, out kDataTmp) || kDataTmp == null || kDataTmp.m_kItem == null)
			{
				continue;
			}
			if (!kDataTmp.m_kItem.activeSelf)
			{
				continue;
			}
			float fPosMinX = vPos.x - fLength / 2.0f;
			float fPosMaxX = vPos.x + fLength / 2.0f;
			float fPosMinY = vPos.y - fHight / 2.0f;
			float fPosMaxY = vPos.y + fHight / 2.0f;
			
			Vector3 vLocalPos = kDataTmp.m_kItem.transform.localPosition;
			// Other labels count at their target position, not where they are mid-slide.
			float fPosX = kDataTmp.m_kTargetPos.x;
			float fPosY = kDataTmp.m_kTargetPos.y;
			float fPosMinX2 = fPosX - kDataTmp.m_fLengh / 2.0f;
			float fPosMaxX2 = fPosX + kDataTmp.m_fLengh / 2.0f;
			float fPosMinY2 = fPosY - kDataTmp.m_fHight / 2.0f;
			float fPosMaxY2 = fPosY + kDataTmp.m_fHight / 2.0f;
			
			Rect rect1 = new Rect(fPosMinX, fPosMaxY, fLength, fHight); 
			Rect rect2 = new Rect(fPosMinX2, fPosMaxY2, kDataTmp.m_fLengh, kDataTmp.m_fHight);
			
			float fOverlapsMinX = Mathf.Max(fPosMinX , fPosMinX2);
			float fOverlapsMaxX = Mathf.Max(fPosMaxX, fPosMaxX2);
			float fOverlapsMinY = Mathf.Max(fPosMinY, fPosMinY2);
			float fOverlapsMaxY = Mathf.Max(fPosMaxY, fPosMaxY2);
			if(!rect1.Overlaps(rect2)) 
			{
				continue;
			}
			bOverlaps = true;
			float f1 = fPosMaxX2 - fPosMinX;
			float f2 = fPosMinX2 - fPosMaxX;
			
			float fxLeng = Mathf.Max(Mathf.Abs(f1), Mathf.Abs(f2));
			float fyL = fPosMaxY2 - fPosMinY;
			float fyL2 = fPosMinY2 - fPosMaxY;
			float fyLeng = Mathf.Max(Mathf.Abs(fyL), Mathf.Abs(fyL2));
			
			// The axis with the larger far-edge gap is chosen; the shift uses the nearer edge gap,
			// padded by 6% on x or 15% on y, so the boxes end apart.
			if (fxLeng > fyLeng)
			{
				if (Mathf.Abs(f1) < Mathf.Abs(f2))
				{
					vPos.x += f1*1.06f;
				}
				else
				{
					vPos.x += f2*1.06f;
				}
			}else 
			{
				if (Mathf.Abs(fyL) < Mathf.Abs(fyL2))
				{
					vPos.y += fyL*1.15f;
				}
				else
				{
					vPos.y += fyL2*1.15f;
				}				
			}
		}
		return vPos;
	}
	

	
	/// <summary>
	/// Runs at most once per 0.01 s and moves each label one UI unit toward m_kTargetPos per run,
	/// so a 50-unit retarget takes 50 runs.
	/// </summary>
	void Update()
	{
		m_fUpdateTime += Time.deltaTime;
		if (m_fUpdateTime < 0.01f)
		{
			return;
		}
		m_fUpdateTime = 0f;
		for(int i = 0; i < m_kIDList.Count; ++ i)
		{
			uint iID = m_kIDList[i];
			GuildBattleWarriorNameData kData = null;
			if (!m_kNameDict.TryGetValue(iID, out kData) || kData == null || kData.m_kItem == null)
			{
				continue;
			}
			Vector3 vPos = kData.m_kPos;
			
			vPos.y += 8f;
			if (kData.m_kItem.transform.localPosition != kData.m_kTargetPos)
			{
				Vector3 vPos2 = Vector3.MoveTowards(kData.m_kItem.transform.localPosition, kData.m_kTargetPos, 1f);
				kData.m_kItem.transform.localPosition = vPos2;
			}
		}
	}
	
	/// <summary>
	/// Re-projects every stored world position and places each label at once. Each new target is
	/// written before the next label is placed, so later labels avoid the earlier ones' new spots.
	/// </summary>
	public void UpdatePos()
	{
		for(int i = 0; i < m_kIDList.Count; ++ i)
		{
			uint iID = m_kIDList[i];
			GuildBattleWarriorNameData kData = null;
			if (!m_kNameDict.TryGetValue(iID, out kData) || kData == null || kData.m_kItem == null)
			{
				continue;
			}
			Vector3 vPos = kData.m_kPos;
			vPos.y += 8f;
			Vector3 vUIPos = m_kRoot.TransformToUIPos(Camera.main, vPos);
			bool bOverlaps = false; 
			kData.m_kItem.transform.localPosition = _SetNewPos(vUIPos, kData.m_fLengh, kData.m_fHight, iID, out bOverlaps);
			kData.m_kTargetPos = kData.m_kItem.transform.localPosition;
			kData.m_fFactor = 1f;
			kData.m_fSetTargetTime = Time.time;
		}
	}
	
	/// <summary>
	/// Turning on restores only labels whose last SetNameInfo asked to be shown; turning off hides
	/// active labels but keeps m_bShow for the next ShowAll(true).
	/// </summary>
	public void ShowAll(bool bShow)
	{
		m_bShowAll = bShow;
		for(int i = 0; i < m_kIDList.Count; ++ i)
		{
			
			uint iID = m_kIDList[i];
			GuildBattleWarriorNameData kData = null;
			if (!m_kNameDict.TryGetValue(iID, out kData) || kData == null || kData.m_kItem == null)
			{
				continue;
			}
			if (bShow && kData.m_bShow)
			{
				kData.m_kItem.SetActive(true);
				
			}
			if (!bShow && kData.m_kItem.gameObject.activeSelf)
			{
				kData.m_kItem.SetActive(false);	
				
			}
		}
	}
}
