/*
 * On Awake, adds an AudioSource with the clip from the audio table entry for AudioID. It plays at
 * once when AutoPlay is set.
 */
using UnityEngine;

public class CP_AudioLoader : MonoBehaviour 
{
	public int		AudioID;
	public bool		AutoPlay;
	// Use this for initialization
	void Awake()
	{
		CSVAudioLoader.Item kItem = CSVAudioLoader.Instance().GetItem( AudioID );

		if( kItem != null )
		{
			AudioSource source = gameObject.AddComponent<AudioSource>();

			source.clip = Resources.Load(kItem.strPath) as AudioClip;

			if( AutoPlay )
			{
				source.Play();
			}
		}
	}
}
