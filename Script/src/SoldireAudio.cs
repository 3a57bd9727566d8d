using UnityEngine;

public class SoldireAudio : MonoBehaviour
{
    /// <summary>
    /// Order is priority: PlaySound lets a higher value interrupt a lower one.
    /// </summary>
    public enum AudioType
    {
        AT_BOW,             // 弓箭
        AT_SPEAR_MOVE,      // 长枪行进
        AT_SPEAR_STRIKE,    // 长枪刺击
        AT_SPEAR_FIGHTING,  // 长枪格斗
        AT_CAVALRY_MOVE,    // 骑兵行进
        AT_CAVALRY_STRIKE,  // 骑兵冲锋
        AT_SPEAR_QIANGJI,   // 矛击
        AT_Tower,           // 箭塔
        AT_COUNT
    }

    /// <summary>
    /// Indexed by AudioType, so slots must follow the enum order.
    /// </summary>
    public AudioClip[] m_kAudioArray = new AudioClip[(int)AudioType.AT_COUNT];

    AudioType m_curAudio;

	// Use this for initialization
	void Start ()
    {
	}

	// Update is called once per frame
	void Update ()
    {
	}

    public void PlaySound(AudioType eType)
    {

        // A lower or equal priority sound is dropped while another is playing.
        if (eType > m_curAudio || !audio.isPlaying)
        {
            audio.clip = m_kAudioArray[(int)eType];
            audio.Play();
            m_curAudio = eType;
        }
    }
}
