/*
 * A MonoBehaviour that adds an AudioSource in Awake when the field is empty, and stores the
 * wave-file list passed to SetWaveFiles.
 */
using UnityEngine;
using System.Collections.Generic;

public class TTAudioRef : MonoBehaviour
{
    public AudioSource audioSource;
    WaveFile currentFile_;
    List<WaveFile> wavFiles_;
    
	public TTAudioRef()
	{
	}

	void Awake()
	{
        if(!audioSource)
		    audioSource = this.gameObject.AddComponent<AudioSource>();
	}
	
    public void SetWaveFiles(List<WaveFile> pwavFiles)
    {
        wavFiles_ = pwavFiles;
    }

    public void OnAudioStatus(int pid)
    {

    }
    
}
