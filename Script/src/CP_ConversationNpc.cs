/*
 * Adds a capsule collider when the NPC has none, sized against its own X scale, and caches its
 * table entry for m_nNpcId. For an activity NPC with a positive activity id, Start wraps the
 * object in a new parent. That parent runs a one-second loop that shows or hides the NPC according
 * to whether the activity is open.
 */
using UnityEngine; 
using System.Collections; 
using System.Collections.Generic; 

public class CP_ConversationNpc : MonoBehaviour
{ 
	public int m_nNpcId;

	private CSVNPC.Item m_kCSVNPCItem;
	
	private GameObject m_kObjParent;

	void Awake() { 
		// 如果npc上没有合适的collider, 则自动添加一个capsulecollider
		if (gameObject.GetComponent<CapsuleCollider>() == null) {
			CapsuleCollider kCapsuleCollider = gameObject.AddComponent<CapsuleCollider>();
			// Dividing by the X scale keeps the world size fixed; at scale 2 the local radius is
			// 0.25, which is 0.5 in the world.
			float fScaleRatio = 1.0f / gameObject.transform.localScale.x;
			
			kCapsuleCollider.radius = 0.5f * fScaleRatio;
			kCapsuleCollider.height = 1.7f * fScaleRatio;
			kCapsuleCollider.center = new Vector3(0.0f, 0.9f * fScaleRatio, 0.0f);
		}	

		CSVNPC.Item kCSVNPC = CSVNPC.Instance().GetItem(m_nNpcId);
		if (kCSVNPC == null) { 
			return; 
		} 

		// Any function other than -1 makes the collider 3.5 times taller.
		if (kCSVNPC.nFunction != -1) {
		    gameObject.GetComponent<CapsuleCollider>().height *= 3.5f;		    
		}

		m_kCSVNPCItem = kCSVNPC;		
	}

	void Start()
	{
		if (m_kCSVNPCItem != null && m_kCSVNPCItem.iType == (int)ENPCTYPE.EActivityNPC && m_kCSVNPCItem.nActivityID > 0)
		{
			GameObject kGameObject = new GameObject();
			kGameObject.transform.localPosition = new Vector3(0, 0, 0);
			kGameObject.transform.localEulerAngles = new Vector3(0, 0, 0);
			kGameObject.transform.localScale = new Vector3(1, 1, 1);
			kGameObject.transform.parent = gameObject.transform.parent;
			// The loop lives on the parent because the NPC deactivates itself. An inactive
			// object's coroutines stop, while the parent keeps running and can reactivate it.
			gameObject.transform.parent = kGameObject.transform;

			UpdateCtr kGameObjectScript = kGameObject.AddComponent<UpdateCtr>();
			kGameObjectScript.voidDelegate = delegate() { RefreshNPC(); };

			m_kObjParent = kGameObject;
		}
	}
	
	void Update()
	{
		
	}
	
	void RefreshNPC()
	{
		if (m_kCSVNPCItem != null && m_kCSVNPCItem.iType == (int)ENPCTYPE.EActivityNPC && m_kCSVNPCItem.nActivityID > 0)
		{
			
			if (!Singleton<SYSActivitySystem>.Instance ().IsActivtiyOpen (m_kCSVNPCItem.nActivityID)) {
				gameObject.SetActive(false);
			} else {
				gameObject.SetActive(true);
			}
		}
	}

	private class UpdateCtr : MonoBehaviour
	{
		public delegate void VoidDelegate();

		public VoidDelegate voidDelegate;
		
		void Start ()
		{
			StartCoroutine(ExternalUpdate(1.0f));
		}
		
		IEnumerator ExternalUpdate(float nInterval)
		{
			while(true)
			{
				voidDelegate();
				
				yield return new WaitForSeconds(nInterval);
			}
		}
	}
}
