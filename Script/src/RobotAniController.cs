/*
 * Switches a robot model's effect objects on and off and plays its UI sounds. Each Run method
 * activates effects and plays a clip, and the matching Hide method turns those effects off.
 * SetLevel chooses which pair in m_kFxs is visible, and Start applies level 2.
 */
using UnityEngine;
using System.Collections;

public class RobotAniController : MonoBehaviour {
	public GameObject m_kSmallAni;
	public GameObject m_kBigAni;

	public GameObject m_kBrick;
	public GameObject m_kBrickFx;

	public GameObject[] m_kFxs;
	public GameObject m_kFxDecompose;
	
	void Awake(){
		if(m_kFxDecompose != null){
			// The decompose effect starts hidden until RunDecompose shows it.
			m_kFxDecompose.SetActive(false);
		}
	}
	
	// Use this for initialization
	void Start () {
		SetLevel(2);
	}
	
	void PlayTreeBranch(){
		// Objects tagged "NPC" play no sound here or in RunSmallBlood.
		if(gameObject.tag != "NPC") AudioPlayer.Instance().Play(AUDIO_TYPE.AT_UI_WIDGET, "UIAudio/Robot/Robotaudio01", false);
	}
	
	void StopTreeBranch(){
	}
	
	void RunSmallBlood(){
		m_kSmallAni.SetActive(true);

		if(gameObject.tag != "NPC") AudioPlayer.Instance().Play(AUDIO_TYPE.AT_UI_WIDGET, "UIAudio/Robot/Robotaudio02", false);

	}
	void HideSmallBlood(){
		m_kSmallAni.SetActive(false);
	}
	
	void RunBrick(){
		AudioPlayer.Instance().Play(AUDIO_TYPE.AT_UI_WIDGET, "UIAudio/Robot/Robotaudio04", false);

		if(m_kBrick != null){
			m_kBrick.SetActive(true);
			// Deactivating and then reactivating the effect makes it start again, even if it was
			// already active.
			m_kBrickFx.SetActive(false);
			m_kBrickFx.SetActive(true);
		}
	}
	void HideBrick(){
		if(m_kBrick != null) {
			m_kBrick.SetActive(false);
			m_kBrickFx.SetActive(false);
		}
	}

	public float m_fDelay = 1.5f;
	void RunBigBlood(){
		AudioPlayer.Instance().Play(AUDIO_TYPE.AT_UI_WIDGET, "UIAudio/Robot/Robotaudio04", false);

		// The big animation changes state only after m_fDelay seconds, while the brick changes at
		// once. If Run and Hide are called close together, both coroutines wait the same delay, so
		// the one started later sets the final state.
		StartCoroutine(BigBlood(true));
		if(m_kBrick != null){
			m_kBrick.SetActive(true);
			m_kBrickFx.SetActive(false);
			m_kBrickFx.SetActive(true);
		}
	}
	void HideBigBlood(){
		StartCoroutine(BigBlood(false));
		if(m_kBrick != null) {
			m_kBrick.SetActive(false);
			m_kBrickFx.SetActive(false);
		}
	}
	
	IEnumerator BigBlood(bool benable){
		yield return new WaitForSeconds(m_fDelay);
		
		if(m_kBigAni != null){
			m_kBigAni.SetActive(benable);
		}
	}
	
	void RunDecompose(){
		AudioPlayer.Instance().Play(AUDIO_TYPE.AT_UI_WIDGET, "UIAudio/Robot/Robotaudio03", false);

		if(m_kFxDecompose != null){
			m_kFxDecompose.SetActive(false);
			m_kFxDecompose.SetActive(true);
		}
	}
	void HideDecompose(){
		if(m_kFxDecompose != null){
			m_kFxDecompose.SetActive(false);
		}
	}
	
	
	public void SetLevel(int level)
	{
		for(int i = 0; i < m_kFxs.Length;i++){
			// Level n enables only indices 2n and 2n+1. For example, level 2 enables m_kFxs[4] and
			// m_kFxs[5]. A level whose pair is outside the array hides every effect.
			if(i >= level * 2 && i <= level * 2 + 1){
				m_kFxs[i].SetActive(true);
			}else{
				m_kFxs[i].SetActive(false);
			}
		}
	}
}
