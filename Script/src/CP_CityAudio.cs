/*
 * Plays a looping clip loaded from m_strAudio when a CityPlayer enters the trigger and whenever
 * the component is enabled. Leaving the trigger or disabling the component stops it.
 */
using UnityEngine;

public class CP_CityAudio : MonoBehaviour {

	public string m_strAudio = "";
    void Awake()
    {
		// Added here so the trigger and enable handlers find a source through GetComponent.
		gameObject.AddComponent<AudioSource>();
    }

	void OnTriggerEnter(Collider other)
	{
		CityPlayer con = other.GetComponent<CityPlayer>();
		if(con == null)
			return;
		AudioSource source = gameObject.GetComponent<AudioSource>();
		if(source != null)
		{
			source.clip = Resources.Load(m_strAudio) as AudioClip;
		}	
		source.loop = true;
		source.Play();
	}
	
	void OnTriggerExit(Collider other)
	{
		CityPlayer con = other.GetComponent<CityPlayer>();
		if(con == null)
			return;
		stop();
	}

	public void OnDisable()
	{
		stop ();
	}

	public void OnEnable()
	{
		AudioSource source = gameObject.GetComponent<AudioSource>();
		if(source != null)
		{
			source.clip = Resources.Load(m_strAudio) as AudioClip;
		}	
		source.loop = true;
		source.Play();
	}

	/// <summary>
	/// Acts only on a playing source: it stops it, drops the clip and asks Resources to unload
	/// unused assets so the loaded clip can be freed.
	/// </summary>
	void stop()
	{
		AudioSource source = gameObject.GetComponent<AudioSource>();
		if(source != null)
		{
			if(source.isPlaying)
			{
				source.Stop ();
			source.clip = null;

			Resources.UnloadUnusedAssets ();
			}   
		}
	}
}
