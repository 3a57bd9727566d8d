/*
 * When a CameraCtrl enters, saves its yaw target, height limits and height-change speed. It then
 * applies this trigger's yaw, height range, rotation speed and height-change speed. On exit it
 * writes back only the saved yaw and height limits.
 */
using UnityEngine;

class CP_CameraTrigger : MonoBehaviour
{
	public float m_fCameraTargetYRot = 85;
	public float m_fTargetMaxHeight = 2;
	public float m_fTargetMinHeight;
	public float m_fRotSpeed = 1;
	public float m_fHeightChangeSpeed = 1;
	/// <summary>
	/// These are overwritten on every entry, so exit restores what the camera had at its latest
	/// entry.
	/// </summary>
	float m_fPrevCameraYRot;
	float m_fPrevMinHeight;
	float m_fPrevMaxHeight;
	float m_fPrevHeightChangeSpeed;
	
	 void OnTriggerEnter(Collider other)
	{
		CameraCtrl con = other.GetComponent<CameraCtrl>();
		if (con == null)
		{
			return;
		}
		m_fPrevCameraYRot = con.m_fTargetYRot;
		m_fPrevMaxHeight = con.m_fCamHeightMax;
		m_fPrevMinHeight = con.m_fCamHeightMin;
		m_fPrevHeightChangeSpeed = con.m_fHeightChangeSpeed;
		con.m_fCamHeightMin = m_fTargetMinHeight;
		con.m_fCamHeightMax = m_fTargetMaxHeight;
		con.m_fTargetYRot = m_fCameraTargetYRot;
		con.m_fDeltaRot = m_fRotSpeed;
		con.m_fHeightChangeSpeed = m_fHeightChangeSpeed;
	}
	
	 void OnTriggerExit(Collider other)
	{
		CameraCtrl con = other.GetComponent<CameraCtrl>();
		if(con == null)
			return;
		con.m_fTargetYRot = m_fPrevCameraYRot;
		con.m_fCamHeightMax = m_fPrevMaxHeight;
		con.m_fCamHeightMin = m_fPrevMinHeight;
	}
}
