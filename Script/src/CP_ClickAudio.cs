/*
 * Plays a clip m_fTime seconds after a click. Clicks while a delayed play is pending are ignored.
 */
using UnityEngine;

public class CP_ClickAudio : MonoBehaviour 
{
	public float m_fTime;
	public string m_strAudioClip = "";

	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get(gameObject).onClick += OnBtnClick;	
	}

	void OnBtnClick(GameObject kGo)
	{
		if( IsInvoking("Play") )
		{
			return;
		}

		Invoke("Play",m_fTime);
	}

	void Play()
	{
		AudioPlayer.Instance().Play(AUDIO_TYPE.AT_DELAY,m_strAudioClip);
	}
}
