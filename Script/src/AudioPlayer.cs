/*
 * Each channel gets one AudioSource, made on first use. All the sources hang on a single
 * "AudioPlayer" GameObject, which GetSource also creates on first use, and the object itself is a
 * lazily made singleton. Play loads the clip through the Load cache, stops what the channel's
 * source was playing and starts the new clip. Stop, Pause, Resume and IsPlaying act on that same
 * per-channel source.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays sounds by channel. Clips are loaded by path under the resources and kept until
/// Release; a path that does not load falls back to strDefault when one is given.
/// </summary>
public class AudioPlayer
{
    private static AudioPlayer ms_kInstance = null;

    private GameObject m_kRoot = null;
    /// <summary>
    /// Indexed by (int)AUDIO_TYPE and sized by AT_Count, so each real channel has one slot, empty
    /// until GetSource fills it.
    /// </summary>
    private AudioSource[] m_kSources = new AudioSource[(int)AUDIO_TYPE.AT_Count];
    private Dictionary<string, AudioClip> m_kClips = new Dictionary<string, AudioClip>();

    public static AudioPlayer Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new AudioPlayer();
        }
        return ms_kInstance;
    }

    public AudioClip Load(string strPath)
    {
        if (string.IsNullOrEmpty(strPath))
            return null;

        AudioClip kClip;
        // A cached entry that compares to null under Unity's destroyed-object check is loaded
        // again rather than returned.
        if (!m_kClips.TryGetValue(strPath, out kClip) || kClip == null)
        {
            kClip = Resources.Load<AudioClip>(strPath);
            if (kClip == null)
            {
                Debug.LogWarning("AudioPlayer: no clip " + strPath);
                // A failed load is not cached, so every later call for the same path tries
                // Resources.Load again.
                return null;
            }
            m_kClips[strPath] = kClip;
        }
        return kClip;
    }

    public void Release(string strPath)
    {
        // Only the cache entry goes; a source that was given the clip keeps it in its clip field.
        if (strPath != null)
        {
            m_kClips.Remove(strPath);
        }
    }

    private AudioSource GetSource(AUDIO_TYPE eType)
    {
        // An out-of-range channel, including AT_Count itself, gives null, and every caller then
        // does nothing for it.
        if (eType < 0 || eType >= AUDIO_TYPE.AT_Count)
            return null;

        // If the root was destroyed, Unity's null check makes a new one here, and its destroyed
        // sources also compare to null and are added again below.
        if (m_kRoot == null)
        {
            m_kRoot = new GameObject("AudioPlayer");
        }
        if (m_kSources[(int)eType] == null)
        {
            m_kSources[(int)eType] = m_kRoot.AddComponent<AudioSource>();
        }
        return m_kSources[(int)eType];
    }

    public AudioSource Play(AUDIO_TYPE eType, string strPath, bool bLoop = false, float fVolume = 1f, string strDefault = null)
    {
        AudioClip kClip = Load(strPath);
        // Example: Play(AT_NPC, "a", strDefault: "b") with no clip at "a" plays "b"; with
        // strDefault null it plays nothing.
        if (kClip == null && strDefault != null)
        {
            kClip = Load(strDefault);
        }

        AudioSource kSource = GetSource(eType);
        // GetSource runs even when no clip loaded, so a failed Play can still create the root and
        // the channel's source.
        if (kClip == null || kSource == null)
            return null;

        // Stopping first means the clip restarts from its beginning, even when the same clip was
        // already playing.
        kSource.Stop();
        kSource.clip = kClip;
        kSource.loop = bLoop;
        kSource.volume = fVolume;
        kSource.Play();
        return kSource;
    }

    /// <summary>
    /// Plays a sound shipped outside the built-in resources; both come from the same asset folder.
    /// </summary>
    public AudioSource PlayExternal(AUDIO_TYPE eType, string strPath, bool bLoop = false, float fVolume = 1f, string strDefault = null)
    {
        return Play(eType, strPath, bLoop, fVolume, strDefault);
    }

    public void Stop(AUDIO_TYPE eType)
    {
        AudioSource kSource = GetSource(eType);
        if (kSource != null)
            kSource.Stop();
    }

    public void Pause(AUDIO_TYPE eType)
    {
        AudioSource kSource = GetSource(eType);
        if (kSource != null)
            kSource.Pause();
    }

    public void Resume(AUDIO_TYPE eType)
    {
        AudioSource kSource = GetSource(eType);
        // A source that is already playing is skipped so it is not restarted, while a stopped
        // source with a clip starts again too.
        if (kSource != null && kSource.clip != null && !kSource.isPlaying)
            kSource.Play();
    }

    public bool IsPlaying(AUDIO_TYPE eType)
    {
        AudioSource kSource = GetSource(eType);
        // Asking about a channel that has never played creates its source, which then reports
        // false.
        return kSource != null && kSource.isPlaying;
    }
}
