/*
 * On enable, walks every descendant below this object, but not the object itself. For each
 * particle system or mesh renderer that has a shared material, it ensures a UIMesh is attached and
 * copies shareMaterial to it, then swaps that material's shader. The looked-up replacement shader
 * is cached in a field.
 */
using UnityEngine;

[AddComponentMenu("NGUI/UI/MeshParent")]
[ExecuteInEditMode]
public class UIMeshParent : MonoBehaviour {
    private const string CHANGE_SHADER_NAME = "Particles/AdditiveTransparent";
    private const string TARGET_SHADER_NAME = "Particles/Additive";

    private Shader shader;
    /// <summary>
    /// This value is copied to each UIMesh only when the scene is scanned, so later edits take
    /// effect on the next enable.
    /// </summary>
    public bool shareMaterial = true;

    public void OnEnable () {
        _FindAndAddComponent( transform );
    }

    public void SetShader ( Material mat ) {
        if ( mat == null ) {
            return;
        }
        // A material with no shader is also replaced; any other shader is left untouched.
        if (mat.shader == null || mat.shader.name.Equals(TARGET_SHADER_NAME)) { 
            if ( shader == null ) {
                shader = Shader.Find( CHANGE_SHADER_NAME );
            }
            // A failed lookup leaves the cache null, so the next call searches again.
            if (shader == null) {
                return;
            }
            // This edits the shared material, so every renderer using it changes.
            mat.shader = shader;
        }
    }

    private void _FindAndAddComponent ( Transform transform ) {
        // Enumerating a Transform yields direct children only; the recursion below reaches deeper
        // levels.
        foreach ( Transform t in transform ) {
            ParticleSystem particle = t.GetComponent<ParticleSystem> ();
            if ( particle != null && particle.gameObject.renderer != null && particle.gameObject.renderer.sharedMaterial != null ) {
                UIMesh mesh = particle.gameObject.GetComponent<UIMesh>();
                if ( mesh == null ) {
                    mesh = particle.gameObject.AddComponent<UIMesh>();
                }
                if ( mesh != null ) {
                    mesh.shareMaterial = shareMaterial;
                }

                SetShader(particle.gameObject.renderer.sharedMaterial);
            }

            // An object with both components passes through twice, but the second pass reuses the
            // existing UIMesh.
            MeshRenderer meshRenderer = t.GetComponent<MeshRenderer> ();
            if ( meshRenderer != null && meshRenderer.sharedMaterial != null) {
                UIMesh mesh = meshRenderer.gameObject.GetComponent<UIMesh>();
                if ( mesh == null ) {
                    mesh = meshRenderer.gameObject.AddComponent<UIMesh>();
                }
                if ( mesh != null ) {
                    mesh.shareMaterial = shareMaterial;
                }

                SetShader(meshRenderer.sharedMaterial);
            }

            if ( t.childCount != 0 ) {
                _FindAndAddComponent( t );
            }
        }
    }

}
