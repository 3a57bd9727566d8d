/*
 * Plays a UI open sound when this object starts and a close sound when it is destroyed.
 */
using UnityEngine;

public class CP_FullScreenAudio : MonoBehaviour
{
	// Use this for initialization
	void Start() 
	{
		AudioPlayer.Instance().Play(AUDIO_TYPE.AT_UI_OPEN_CLOSE, "UIAudio/UIOpen");
	}

	void OnDestroy()
	{
		AudioPlayer.Instance().Play(AUDIO_TYPE.AT_UI_OPEN_CLOSE, "UIAudio/UIClose");
	}
}
