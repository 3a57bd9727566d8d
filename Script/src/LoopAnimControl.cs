/*
 * Plays every clip of the object's legacy Animation one after another and restarts the sequence
 * once their summed lengths have elapsed. Start collects the states and the total length, and
 * Update counts frame time.
 */
using UnityEngine;
using System.Collections.Generic;

class LoopAnimControl : MonoBehaviour {
    private List<AnimationState> m_states;
    private float m_totalLength = 0.0f;
    private float m_elapsedTime = 0.0f;

	// Use this for initialization
	void Start () {
        if (animation != null) {
            m_states = new List<AnimationState>();
            foreach (AnimationState state in animation) {
                m_states.Add(state);
                m_totalLength += state.length;
            }

            _PlayLoop();
        }
	}

    private void _PlayLoop() {
        m_elapsedTime = 0.0f;
        animation.Play(m_states[0].name);
        for (int i = 1; i < m_states.Count; i++) {
            animation.PlayQueued(m_states[i].name);
        }
    }

    void Update() {
        if (m_states == null)
            return;
        m_elapsedTime += Time.deltaTime;
        // States of 1.5 s and 2 s sum to 3.5 s, so the sequence restarts after 3.5 s of frame
        // time.
        if (m_elapsedTime >= m_totalLength) {
            _PlayLoop();
        }
    }
}
