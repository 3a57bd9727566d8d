/*
 * Keeps one scene object named BackgroundAudioManager and its AudioSource for background music.
 * Awake looks the object up by name. When no transform is cached, PlayBGAudio creates the object
 * with a new AudioSource, marks it to survive scene loads, then sets the clip and loop flag and
 * starts playback. OnDestroy destroys the object and clears the cached object and source.
 */
using UnityEngine;

public class BackgroundAudioManager : Singleton<BackgroundAudioManager>
{
	AudioSource audioSource_;
    GameObject gameObject_;
    Transform transform_;

    public void InitBGAudioManager()
	{
        gameObject_ = GameObject.Find("BackgroundAudioManager");
        if (gameObject_)
        {
            audioSource_ = gameObject_.GetComponent<AudioSource>();
            transform_ = gameObject_.transform;
        }
 	}
    
    void DelGameObj()
    {
        if (gameObject_)
        {
            Object.Destroy(gameObject_);             
        }
        gameObject_ = null;
        audioSource_ = null;
    }
	
    public ulong GetLength()
	{
		if (audioSource_ != null)
		{
			// The playback position in seconds, truncated by the cast. For example, 12.7 s returns
			// 12, and no source returns 0.
			return (ulong)audioSource_.time;
		}
		return 0;
	}

	public ulong GetTotalTime()
	{
		if (audioSource_ != null)
		{
			return (ulong)audioSource_.time;
		}
		
		return 0;
	}

	void OnDestroy()
	{
        DelGameObj();
	}
    
    void Awake()
    {
        InitBGAudioManager();
    }
    
    public void PlayBGAudio(AudioClip audioClip, bool bLoop)
    {
        if (transform_ == null)
        {
            gameObject_ = new GameObject("BackgroundAudioManager");
            audioSource_ = gameObject_.AddComponent<AudioSource>();
            transform_ = gameObject_.transform;
            Object.DontDestroyOnLoad(gameObject_);
        }
        
        gameObject_.SetActive(true);
		audioSource_.clip = audioClip;
		audioSource_.playOnAwake = false;
		audioSource_.loop = bLoop;
		audioSource_.Play();
	}

    public void Stop()
    {
		if (audioSource_)
			audioSource_.Stop();
    }
}
