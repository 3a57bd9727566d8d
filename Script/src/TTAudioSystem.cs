/*
 * Owns a GameObject named TTAudio, created in the constructor; Init adds its AudioSource and must
 * run before TTAudio_GetCurrentTime or TTAudio_SetCurrentTime. TTAudio_GetTotalTime returns
 * milliseconds, so a 2.5 s clip gives 2500. TTAudio_GetCurrentTime returns whole seconds.
 */
using UnityEngine;

public class TTAudioSystem:Singleton<TTAudioSystem>
{
	GameObject gameObject_;

	UnityEngine.AudioSource audioSource_;

	public TTAudioSystem()
	{
		gameObject_ = new GameObject("TTAudio");
	}

	public void Init()
	{
		audioSource_ = gameObject_.AddComponent<UnityEngine.AudioSource>();
		audioSource_.enabled = true;
	}

	public void DelGameObj()
	{
		if (gameObject_)
		{
			UnityEngine.GameObject.Destroy(gameObject_);
		}
		gameObject_ = null;
	}
	public void PlayAudio(int index, float vol)
	{
		if (audioSource_ != null)
			audioSource_.Play();

	}
	public void TTAuidoStop()
	{ }
	public ulong TTAudio_GetTotalTime()
	{
		if (audioSource_ != null && audioSource_.clip != null)
		{
			return (ulong)(audioSource_.clip.length * 1000);
		}

		return 0;
	}
	public void TTAudio_setTotalTime(ulong iTotalTime)
	{ }
	public ulong TTAudio_GetCurrentTime()
	{
		return (ulong)audioSource_.time;
	}
	public void TTAudio_SetCurrentTime(ulong iCurrentTime)
	{
		audioSource_.time = iCurrentTime + 0.001f;
	}
}
