// Stand-in for the Unity engine's Animation, Animator, audio and particle components: they keep their state and time
// but pose, sound and emit nothing. A played clip counts as playing until its length has passed.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> m_kStates = new List<AnimationState>();
		List<string> m_kQueued = new List<string>();
		public AnimationClip clip;

		public AnimationState this[string name] { get { return m_kStates.Find(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return m_kStates.ToArray().GetEnumerator(); }
		public void AddClip(AnimationClip clip, string newName)
		{
			m_kStates.RemoveAll(s => s.name == newName);
			m_kStates.Add(new AnimationState { clip = clip, name = newName });
		}
		public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s != null ? s.clip : null; }
		public int GetClipCount() { return m_kStates.Count; }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) { Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
			foreach (AnimationState o in m_kStates) o.enabled = false;
			s.enabled = true;
			s.time = 0f;
			return true;
		}
		// Queued after what is playing: it starts when playing state is next asked for and nothing else plays.
		public void PlayQueued(string animation) { m_kQueued.Add(animation); }
		void PlayNextQueued()
		{
			while (m_kQueued.Count > 0 && !m_kStates.Exists(s => s.playing))
			{
				string strName = m_kQueued[0];
				m_kQueued.RemoveAt(0);
				Play(strName);
			}
		}
		/// <summary>
		/// The new state takes over at once here, while Unity fades it in over 0.3 seconds by
		/// default.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		// Stopping also rewinds.
		public void Stop() { m_kQueued.Clear(); foreach (AnimationState s in m_kStates) Stop(s); }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) Stop(s); }
		static void Stop(AnimationState s) { s.enabled = false; s.time = 0f; }
		public bool IsPlaying(string name) { PlayNextQueued(); AnimationState s = this[name]; return s != null && s.playing; }
		public bool isPlaying { get { PlayNextQueued(); return m_kStates.Exists(s => s.playing); } }
		public void Sample() { }

		internal override Component CloneFor(GameObject go)
		{
			Animation a = (Animation)base.CloneFor(go);
			a.m_kStates = new List<AnimationState>();
			a.m_kQueued = new List<string>();
			foreach (AnimationState s in m_kStates) a.AddClip(s.clip, s.name);
			return a;
		}
	}

	public sealed class AnimationState
	{
		float m_fStart, m_fOffset;
		bool m_bEnabled;
		public AnimationClip clip;
		public string name;
		public WrapMode wrapMode;
		public float speed = 1f;

		// The time runs while enabled and holds while not.
		public bool enabled
		{
			get { return m_bEnabled; }
			set { if (value != m_bEnabled) { m_fOffset = time; m_fStart = Time.time; m_bEnabled = value; } }
		}
		public float length { get { return clip != null ? clip.length : 0f; } }
		public float time { get { return m_bEnabled ? m_fOffset + (Time.time - m_fStart) * speed : m_fOffset; } set { m_fOffset = value; m_fStart = Time.time; } }
		public float normalizedTime { get { return length > 0f ? time / length : 1f; } }
		/// <summary>
		/// Playing ends once time passes the clip length, whatever wrapMode says, while in Unity a
		/// Loop state keeps playing.
		/// </summary>
		internal bool playing { get { return m_bEnabled && time < length; } }
	}

	public class Animator : Behaviour
	{
		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer, float normalizedTime) { }
		public void Update(float deltaTime) { }
	}

	public class AudioSource : Behaviour
	{
		float m_fStart = -1f;
		public AudioClip clip;
		/// <summary>
		/// playOnAwake starts nothing here, though Unity plays the clip on awake when it is set.
		/// </summary>
		public bool loop, playOnAwake = true;
		public float volume = 1f;

		public void Play() { m_fStart = Time.time; }
		public void PlayDelayed(float delay) { m_fStart = Time.time + delay; }
		public void Stop() { m_fStart = -1f; }
		/// <summary>
		/// Pause forgets the position just as Stop does, so time reads 0 afterwards, while Unity
		/// keeps the paused position.
		/// </summary>
		public void Pause() { m_fStart = -1f; }
		public bool isPlaying { get { return m_fStart >= 0f && clip != null && (loop || Time.time - m_fStart < clip.length); } }
		public float time
		{
			get { return m_fStart < 0f || clip == null || clip.length <= 0f ? 0f : Math.Max(0f, Time.time - m_fStart) % clip.length; }
			set { if (m_fStart >= 0f) m_fStart = Time.time - value; }
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1f;
	}

	public class ParticleEmitter : Behaviour
	{
		public bool emit = true;
	}
}
