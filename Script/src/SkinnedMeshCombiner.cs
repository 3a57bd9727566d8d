using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Merges several skinned meshes into one renderer so they draw as one.
/// </summary>
public static class SkinnedMeshCombiner
{
    public static GameObject Combine(List<SkinnedMeshRenderer> skinnedMeshRenderers, Bounds localBounds)
    {
        GameObject kCombinedObject = new GameObject("CombinedSkinnedMesh");
        // An empty list gives an empty object with no renderer.
        if (skinnedMeshRenderers.Count == 0)
            return kCombinedObject;

        // The bone weight for each vertex in the combined mesh. The bone weights are copied from the original models.
        List<BoneWeight> kCombinedBoneWeight = new List<BoneWeight>();
        // The bones for the combined model. They are copied from the original models.
        List<Transform> kCombinedBone = new List<Transform>();
        // The material indices for the submeshes: As we want to merge all meshes into one mesh, we need to copy the
        // original material indices which point to the material array of the original objects into our new material
        // array
        List<CombineInstance> kCombineInstance = new List<CombineInstance>();

        // Only the first renderer's material is used; every other material is dropped.
        Material kMaterial = skinnedMeshRenderers[0].sharedMaterial;// 策划要求用第一个sharedMaterial来用（会不会漏掉部份角色没有阴影？
        int boneOffset = 0; // The offset into the boneWeights array to use.

        // ... for each model ...
        for (int i = 0; i < skinnedMeshRenderers.Count; i++)
        {
            SkinnedMeshRenderer skinnedMeshRenderer = skinnedMeshRenderers[i];

            // Copy bone weights ...
            BoneWeight[] boneWeights = skinnedMeshRenderer.sharedMesh.boneWeights;
            Transform[] bones = skinnedMeshRenderer.bones;

            for (int j = 0; j < boneWeights.Length; j++)
            {
                BoneWeight boneWeight = boneWeights[j];

                // Each mesh's bone indices are shifted past the bones of the meshes before it.
                // Example: with 20 bones in mesh 0, index 3 of mesh 1 becomes 23.
                boneWeight.boneIndex0 += boneOffset;
                boneWeight.boneIndex1 += boneOffset;
                boneWeight.boneIndex2 += boneOffset;
                boneWeight.boneIndex3 += boneOffset;

                kCombinedBoneWeight.Add(boneWeight);
            }

            // The offset must grow by this renderer's bone count after its weights are shifted, or
            // indices would point at the wrong bones.
            boneOffset += bones.Length;

            // ... bones ...
            for (int j = 0; j < bones.Length; j++)
            {
                kCombinedBone.Add(bones[j]);
            }
            // ... and bake a mesh for for submesh combining.
            CombineInstance kTempCombineInstance = new CombineInstance();
            kTempCombineInstance.mesh = skinnedMeshRenderer.sharedMesh;
            // Vertices are baked into world space using each renderer's current transform.
            kTempCombineInstance.transform = skinnedMeshRenderer.transform.localToWorldMatrix;
            kCombineInstance.Add(kTempCombineInstance);

            // Don't render the object!!
            skinnedMeshRenderer.enabled = false;
        }

        // The bind poses: They are required for some shader effects so we need to copy and combine them from the
        // original models.
        List<Matrix4x4> kCombinedBindPose = new List<Matrix4x4>(); 
        for (int i = 0; i < kCombinedBone.Count; i++)
        {
            Transform kTransform = kCombinedBone[i];

            // Bind poses come from the bones' current pose, so the parts must be in their rest
            // pose when this runs.
            kCombinedBindPose.Add(kTransform.worldToLocalMatrix * kCombinedObject.transform.worldToLocalMatrix);
        }

        // Create model...
        // ... and copy settings.
        SkinnedMeshRenderer kCombinedSkinnedMeshRenderer = kCombinedObject.AddComponent<SkinnedMeshRenderer>();
        // Bounds come from the caller and are not recomputed off screen, so they must cover the
        // whole animated body.
        kCombinedSkinnedMeshRenderer.updateWhenOffscreen = false;
        kCombinedSkinnedMeshRenderer.localBounds = localBounds;

        // Combine all meshes into one mesh ...
        Mesh kCombinedMesh = new Mesh();
        kCombinedMesh.CombineMeshes(kCombineInstance.ToArray());

        // ... and set all the combined components for our combined mesh.
        kCombinedSkinnedMeshRenderer.sharedMesh = kCombinedMesh;
        kCombinedSkinnedMeshRenderer.sharedMaterial = kMaterial;
        kCombinedSkinnedMeshRenderer.bones = kCombinedBone.ToArray();
        // Bone weights and bind poses are set after CombineMeshes, which replaces the mesh data.
        kCombinedSkinnedMeshRenderer.sharedMesh.boneWeights = kCombinedBoneWeight.ToArray();
        kCombinedSkinnedMeshRenderer.sharedMesh.bindposes = kCombinedBindPose.ToArray();

        // Recalculate bounds for the new mesh!
        kCombinedSkinnedMeshRenderer.sharedMesh.RecalculateBounds();

        return kCombinedObject;
    }
}
