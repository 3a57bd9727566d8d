/*
 * Handles a CityPlayer that has a Rigidbody entering this trigger. It turns up to ten assigned
 * objects on and up to ten off, then broadcasts a camera yaw. When a map id is set, it sends a
 * move request for that map, resets remote player info and sets a flag so that Update loads the
 * scene. Finally it plays one non-empty clip chosen at random from six audio slots.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class CP_AreaTrigger : MonoBehaviour
{
    public float m_fCameraTargetYRot;
	public int m_iChangeMapID;
	/// <summary>
	/// OnTriggerEnter reads indices 0 to 5, so the array must keep at least six entries.
	/// </summary>
	public string[] m_kAudio = new string[6];
	/// <summary>
	/// Set on entry and cleared in Update, so the scene load runs on a later frame than the move
	/// request.
	/// </summary>
	private bool m_bChangeMap;
	public GameObject m_kObjShow1;
	public GameObject m_kObjShow2;
	public GameObject m_kObjShow3;
	public GameObject m_kObjShow4;
	public GameObject m_kObjShow5;
	public GameObject m_kObjShow6;
	public GameObject m_kObjShow7;
	public GameObject m_kObjShow8;
	public GameObject m_kObjShow9;
	public GameObject m_kObjShow10;
	public GameObject m_kObjHide1;
	public GameObject m_kObjHide2;
	public GameObject m_kObjHide3;
	public GameObject m_kObjHide4;
	public GameObject m_kObjHide5;
	public GameObject m_kObjHide6;
	public GameObject m_kObjHide7;
	public GameObject m_kObjHide8;
	public GameObject m_kObjHide9;
	public GameObject m_kObjHide10;
	void Start()
    {
	}
	
	
	void Update()
    {
		if(m_bChangeMap)
		{
			if(m_iChangeMapID > 0)
			{
				m_bChangeMap = false;
				 Game.Instance().LoadScene((ELevel)m_iChangeMapID,false,false,0);
			}
		}
		
	}
	
	 void OnTriggerEnter(Collider other)
	{
		CityPlayer con = other.GetComponent<CityPlayer>();
		if (con == null)
		{
			return;
		}		
		
		Rigidbody body = other.GetComponent<Rigidbody>();
		if (body == null)
		{
			return;			
		}

		// The show list runs before the hide list, so an object in both ends up hidden.
		SetOBJShow(m_kObjShow1 , true);
		SetOBJShow(m_kObjShow2 , true);
		SetOBJShow(m_kObjShow3 , true);
		SetOBJShow(m_kObjShow4 , true);
		SetOBJShow(m_kObjShow5 , true);
		SetOBJShow(m_kObjShow6 , true);
		SetOBJShow(m_kObjShow7 , true);
		SetOBJShow(m_kObjShow8 , true);
		SetOBJShow(m_kObjShow9 , true);
		SetOBJShow(m_kObjShow10 , true);

		SetOBJShow(m_kObjHide1 , false);
		SetOBJShow(m_kObjHide2 , false);
		SetOBJShow(m_kObjHide3 , false);
		SetOBJShow(m_kObjHide4 , false);
		SetOBJShow(m_kObjHide5 , false);
		SetOBJShow(m_kObjHide6 , false);
		SetOBJShow(m_kObjHide7 , false);
		SetOBJShow(m_kObjHide8 , false);
		SetOBJShow(m_kObjHide9 , false);
		SetOBJShow(m_kObjHide10 , false);
		
		MessageHelper.Broadcast(MessageName.MN_SetCameraYRot, m_fCameraTargetYRot);

		if(m_iChangeMapID > 0)
		{
			m_bChangeMap = true;
			CSMove req = new CSMove();
			req.prototype = (int)ProtocolType.CS_MOVE;
			// Positions go out as zero; only mapid carries a value.
			req.posx = 0f;
			req.posz = 0f;
			req.destposx = 0f;
			req.destposz = 0f;
			req.mapid = m_iChangeMapID;
			Game.Instance().GetNetMsgSender().Send(req,ProtocolType.CS_MOVE);
			Singleton<SYSRemotePlayerSystem>.Instance().ResetPlayerInfo();
		}

		// Null and empty names are skipped, so the pick lands only on real clips. For example,
		// slots "a", "" and "b" give a list of two, and Range(0,2) returns 0 or 1.
		List<string> kPlayList = new List<string>();
		for(int i=0;i<6;++i)
		{
			if(m_kAudio[i] != null && m_kAudio[i] != "")
			{
				kPlayList.Add(m_kAudio[i]);
			}
		}
		if(kPlayList.Count > 0)
		{
			int iIndex = UnityEngine.Random.Range(0,kPlayList.Count);
			AudioPlayer.Instance().PlayExternal(AUDIO_TYPE.AT_NPC, kPlayList[iIndex], false, 0.5f, kPlayList[0]);
		}
	}
	
	/// <summary>
	/// Unassigned slots are ignored.
	/// </summary>
	void SetOBJShow(GameObject m_kObj ,bool bShow)
	{
		if (m_kObj != null)
			m_kObj.SetActive(bShow);
	}

}
