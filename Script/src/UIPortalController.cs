using UnityEngine;

public class UIPortalController : MonoBehaviour 
{
	public GameObject m_kPanel;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () 
	{
		// This is checked every frame, and SetActive is called only when the state has to change.
		if( Singleton<SYSCardSystem>.Instance().CollectCount() > 0 )
		{
			if( !m_kPanel.activeSelf )
				m_kPanel.SetActive(true);
		}
		else
		{
			if( m_kPanel.activeSelf )
				m_kPanel.SetActive(false);
		}
	}
}
