/*
 * Plays the button-click UI sound each time this object is clicked.
 */
using UnityEngine;

public class CP_BtnAudio : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get(gameObject).onClick += OnPlay; 
	}

	void OnPlay(GameObject kGo)
	{
		AudioPlayer.Instance().Play(AUDIO_TYPE.AT_UI_WIDGET,"UIAudio/ButtonClick");
	}
}
