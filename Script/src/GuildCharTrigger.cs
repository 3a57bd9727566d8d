/*
 * Fades a character that sits inside a trigger and then hides it while any collider stays inside,
 * restoring it when they leave. The first collider to enter swaps the shader of every material
 * under this object to one shared alpha shader and records each original. While colliders stay, a
 * timer drives the material alpha; once it passes the fade time, the renderers, FakeShadow and
 * Animation are switched off. When the last collider leaves, the recorded shaders come back and
 * all three are switched on again.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 用于公会建筑物的触发器。包含似有方法为, 当角色接近达到一定距离时, 角色逐渐透明，使角色始终可见
/// </summary>
public class GuildCharTrigger : MonoBehaviour {

    private const float MAX_ALPHA = 0.4f;    // 最大不透明度
    private const float FADE_DURATION = 1.0f;    // 变化尽力的时间

    /// <summary>
    /// Shared by every instance: the first Start that finds it null looks the shader up, and later
    /// instances reuse it.
    /// </summary>
    public static Shader m_overrideShader;
    struct MatShaderPair {
        public Material _material;
        public Shader _shader;
        public MatShaderPair(Material mtl, Shader shader) {
            _material = mtl;
            _shader = shader;
        }
    }

    /// <summary>
    /// Material/shader pairs recorded on first entry; exit writes each shader back and then empties
    /// the list.
    /// </summary>
    private List<MatShaderPair> m_prevMtls;
    private float m_triggerStayTime;    // 记录触发器滞留的时间
    private Renderer[] m_renderers;
    private int m_insideCount;    // number of colliders currently inside the trigger

	// Use this for initialization
	void Start () {
        if (m_overrideShader == null)
            m_overrideShader = Shader.Find("PPSG/Player Custom Alpha");
        m_prevMtls = new List<MatShaderPair>();
        m_triggerStayTime = 0.0f;
	}

    /// <summary>
    /// 滞留时, 经过一段时间, 隐藏角色
    /// </summary>
    void OnTriggerStay(Collider other) {
        // Unity calls this for each collider inside, so with two colliders the timer advances
        // twice per physics step.
        m_triggerStayTime += Time.deltaTime;
        if (m_renderers != null) {
            if (m_triggerStayTime > FADE_DURATION) {
                for (int i = 0; i < m_renderers.Length; ++i) {
                    m_renderers[i].enabled = false;
                }

                FakeShadow shadow = gameObject.GetComponent<FakeShadow>();
                if (shadow != null)
                {
                    shadow.HideShadow();

                }


                // 另外动画也要停
                Animation anim = gameObject.GetComponent<Animation>();
                if (anim) {
                    anim.enabled = false;
                }
            }
            else {
                // 滞留时, 经过一段时间, 也要逐渐显示
                for (int i = 0; i < m_renderers.Length; ++i) {
                    Material[] mats = m_renderers[i].materials;
                    foreach (Material mat in mats) {
                        // Alpha grows linearly up to MAX_ALPHA: after 0.5 s it is 0.5 / 1.0 * 0.4
                        // = 0.2.
                        mat.SetFloat("_Alpha", m_triggerStayTime / FADE_DURATION * MAX_ALPHA);
                    }
                }
            }
        }
    }

    void OnTriggerEnter(Collider other) {
        // Post-increment: only the collider that finds the count at zero resets the timer and
        // swaps shaders; later ones are only counted.
        if (m_insideCount++ > 0)
            return;
        m_triggerStayTime = 0.0f;
        m_renderers = gameObject.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < m_renderers.Length; ++i) {
            // 修改角色shader
            Material[] mats = m_renderers[i].materials;
            for (int j = 0; j < mats.Length; ++j) {
                // Each material is recorded with its shader so exit can put it back; only the
                // first collider to enter records them.
                m_prevMtls.Add(new MatShaderPair(mats[j], mats[j].shader));
                mats[j].shader = m_overrideShader;
            }
        }
    }

    void OnTriggerExit(Collider other) {
        // Restores only when the count drops to zero; an exit with the count already at zero also
        // restores, because the decrement is then skipped.
        if (m_insideCount > 0 && --m_insideCount > 0)
            return;
        for (int i = 0; i < m_prevMtls.Count; ++i) {
            MatShaderPair pair = m_prevMtls[i];
            pair._material.shader = m_prevMtls[i]._shader;
        }

        m_prevMtls.Clear();

        for (int i = 0; i < m_renderers.Length; ++i) {
            m_renderers[i].enabled = true;
        }

        FakeShadow shadow = gameObject.GetComponent<FakeShadow>();
        if (shadow != null)
        {
            shadow.ShowShadow();
        }

        Animation anim = gameObject.GetComponent<Animation>();
        if (anim) {
            anim.enabled = true;
        }
    }
}
