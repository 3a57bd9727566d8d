/*
 * On enable, plays the clip at AudioPath once, on an AudioSource added the first time. It reloads
 * only when the current clip's name differs, and stops on disable.
 */
using UnityEngine;

public class CP_WeatherAudio : MonoBehaviour
{
	public string AudioPath { get; set; }

	private AudioSource _audioSource;

	void OnEnable()
	{
		// AudioPath must be set before the object is enabled, or nothing plays.
		if (string.IsNullOrEmpty(this.AudioPath))
		{
			return;
		}

		if (this._audioSource == null)
		{
			this._audioSource = gameObject.AddComponent<AudioSource>();
			this._audioSource.loop = false;
		}
			
		if (this._audioSource != null)
		{
			if (_audioSource.clip == null || _audioSource.clip.name != this.AudioPath)
			{
				this._audioSource.clip = Resources.Load(this.AudioPath) as AudioClip;
			}
			if (_audioSource.clip == null)
			{
				Debug.LogError(string.Format("fail to load {0}", AudioPath));
			}
			this._audioSource.Play();
		}
		else
		{
			Debug.LogError(string.Format("AudioSource component is not found in weatherAudio gameobject"));
		}
	}

	void OnDisable()
	{
		if (this._audioSource != null)
		{
			this._audioSource.Stop();
		}
	}

}
