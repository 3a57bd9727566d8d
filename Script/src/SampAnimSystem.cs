/*
 * Pre-bakes skinned-mesh animations into per-frame vertex arrays so they can be played back later
 * without skinning. Add loads a prefab, bakes all its skinned renderers into one combined mesh for
 * shared UV and triangle data, then steps each named clip at a fixed interval and copies the
 * combined vertices of every sample. The results are kept per prefab in a pool owned by a lazily
 * created singleton. GetPrefabAnimInfo reads that pool and Remove drops an entry, so Add must run
 * for a prefab first.
 */
using UnityEngine;
using System.Collections.Generic;

public class SampAnimSystem {
	
	/// <summary>
	/// An animation event that fires at a time in seconds with one integer argument.
	/// </summary>
	public class AnimEventInfo
	{
		public float fTime;
		public int intParam;
	};
	
	public class MeshAnimInfo
	{
		public string m_strAnimation;						// 动作名称
		public WrapMode m_eWrapMode;						// 动作播放模式
		
		public AnimEventInfo[] kAnimationEvent;				// 动作事件
		
		/// <summary>
		/// All frames laid end to end: frame f holds vertices f*m_iNumVertices up to
		/// (f+1)*m_iNumVertices-1.
		/// </summary>
		public Vector3[] m_kMeshList;						// 所有动作数据
		public Vector3[] m_kVertexList;						// 单帧动作数据
		
		public int m_iNumFrames;							// 总共帧数
		public int	m_iNumVertices;							// 顶点数
	};
	
	public class PrefabAnimInfo
	{
		public float m_fFrequency;							// 采样频率
		
		public string m_strPrefab;							// 动作来源
		
		public int[] m_kTriangles;							// 三角形索引
		public Vector2[] m_kUV;								// uv
		
		/// <summary>
		/// Keyed by clip name; only the first bake of a name is kept.
		/// </summary>
		public Dictionary<string, MeshAnimInfo> m_kVertices = new Dictionary<string, MeshAnimInfo>();	// 动作数据
	};
	
	private static SampAnimSystem kInstance;
	/// <summary>
	/// Created on first call and never released.
	/// </summary>
	public static SampAnimSystem Instance()
	{
		if (null == kInstance)
		{
			kInstance = new SampAnimSystem();
		}
		return kInstance;
	}
	
	/// <summary>
	/// Baked data keyed by prefab path.
	/// </summary>
	private Dictionary<string, PrefabAnimInfo> m_kMeshPool;
	
	private SampAnimSystem()
	{
		m_kMeshPool = new Dictionary<string, PrefabAnimInfo>();
	}
	
	
	/// <summary>
	/// fFrequency is the sampling step in seconds and must be positive, otherwise the frame loops
	/// never end.
	/// </summary>
	public void Add(string strPrefab, float fFrequency, List<string> kAnimName)
	{
		GameObject kGameObject = ResourceMgr.LoadResources(strPrefab);
		if (null == kGameObject)
		{
			Debug.LogError("Load prefab: [" + strPrefab + "] failed");
			return;
		}
		
		// 查找animation
		Animation kAnimation = kGameObject.animation;
		if (null == kAnimation)
		{
			kAnimation = kGameObject.GetComponentInChildren<Animation>();
			if (null == kAnimation)
			{
				Debug.LogError("Prefab: [" + strPrefab + "] no component: [Animation]");
				return;
			}
		}
		
		// 查找skinnedmeshrender
		SkinnedMeshRenderer[] kSkinnedMeshRenderer = kGameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		if (null == kSkinnedMeshRenderer)
		{
			Debug.LogError("Prefab: [" + strPrefab + "] no component: [SkinnedMeshRenderer]");
			return;
		}
		
		//不先停止的话，锁定面板，等待界面为显示或者显示，动画没有停止可能会出问题。
		kAnimation.Stop();
		
		// Keeps the loaded object across scene loads while it is being sampled; it is destroyed at
		// the end of Add.
		GameObject.DontDestroyOnLoad(kGameObject);
		
		PrefabAnimInfo kPrefabAnimInfo;
		// An existing entry is reused, so its original frequency is kept and later frames are
		// added to it.
		if (!m_kMeshPool.TryGetValue(strPrefab, out kPrefabAnimInfo))
		{
			kPrefabAnimInfo = new PrefabAnimInfo();
			kPrefabAnimInfo.m_strPrefab = strPrefab;
			kPrefabAnimInfo.m_fFrequency = fFrequency;
		}
		
		// Bakes all renderers in their current pose into one mesh; only its UV and triangle data
		// are kept, and they are shared by every clip.
		Mesh kSkinMesh = new Mesh();
		CombineInstance[] arrColliders = new CombineInstance[kSkinnedMeshRenderer.Length];
		
		for(int i = 0 ; i < kSkinnedMeshRenderer.Length; i++)
		{
			Mesh kMesh = new Mesh();
			Debug.Log("kMesh.uv length: " + kMesh.uv.Length);
			Debug.Log("kMesh.triangles length: " + kMesh.triangles.Length);
			kSkinnedMeshRenderer[i].BakeMesh(kMesh);
			arrColliders[i].mesh = kMesh;
			arrColliders[i].transform = kSkinnedMeshRenderer[i].transform.localToWorldMatrix;
		}
		//combine obj
		kSkinMesh.CombineMeshes(arrColliders);
		
		kPrefabAnimInfo.m_kUV = kSkinMesh.uv;
		kPrefabAnimInfo.m_kTriangles = kSkinMesh.triangles;
			
		foreach (string strAnimName in kAnimName)
		{
			AnimationState kAnimationState = kAnimation[strAnimName];
			if (null == kAnimationState)
			{
				Debug.LogError(strAnimName + " " + strPrefab);
				continue;
			}
			
			MeshAnimInfo kMeshAnimInfo = new MeshAnimInfo();
			kMeshAnimInfo.m_strAnimation = kAnimationState.name;
			kMeshAnimInfo.m_eWrapMode = kAnimationState.wrapMode;
			
			kAnimation.Play(kAnimationState.name);
			
			// 动作事件
			if (strPrefab.Contains("gongbing") && kAnimationState.name.Contains("attack2"))
			{
				AnimEventInfo kAnimEventInfo = new AnimEventInfo();
				kAnimEventInfo.fTime = 0.95f;
				kAnimEventInfo.intParam = 1;
				
				kMeshAnimInfo.kAnimationEvent = new AnimEventInfo[1];
				kMeshAnimInfo.kAnimationEvent[0] = kAnimEventInfo;
			}

			int iFrame = 0;
			int numFrames = 0;
			int iVertices = 0;
			
			// Counts samples first to size the buffer. For example, a length of 1.0 with a step of
			// 0.25 samples at 0, 0.25, 0.5, 0.75 and 1.0, giving 5 frames, though float rounding
			// can drop the last step.
			for (float fTime = 0; fTime <= kAnimationState.length; fTime += fFrequency)
			{
				++numFrames;
			}
			
			for (float fTime = 0; fTime <= kAnimationState.length; fTime += fFrequency)
			{
				Mesh meshA = new Mesh();
				// Sets the clip time and samples it, so the renderers take that pose before
				// baking.
				kAnimationState.time = fTime;
				kAnimation.Sample();
				CombineInstance[] combineInstances = new CombineInstance[kSkinnedMeshRenderer.Length];
				for(int i = 0 ; i < kSkinnedMeshRenderer.Length; i++)
				{
					Mesh kMesh = new Mesh();
					kSkinnedMeshRenderer[i].BakeMesh(kMesh);
					combineInstances[i].mesh = kMesh;
					combineInstances[i].transform = kSkinnedMeshRenderer[i].transform.localToWorldMatrix;
				}
				//combine obj
				meshA.CombineMeshes(combineInstances);
				// The per-renderer meshes are only temporaries for the combine, so they are
				// destroyed once meshA holds the result.
				for(int i = 0 ; i < combineInstances.Length; i++)
				{
					GameObject.Destroy(combineInstances[i].mesh);
				}
				
				// Buffer sizes come from the first frame, which assumes every frame bakes to the
				// same vertex count.
				if (iFrame == 0)
				{
					iVertices = meshA.vertices.Length;
					kMeshAnimInfo.m_kMeshList = new Vector3[iVertices * numFrames];
					kMeshAnimInfo.m_kVertexList = new Vector3[iVertices];
					
					kMeshAnimInfo.m_iNumFrames = numFrames;
					kMeshAnimInfo.m_iNumVertices = iVertices;
				}
				
				// For example, with 500 vertices, frame 2 starts at index 1000.
				int index = iVertices * iFrame;
				
				System.Array.Copy(meshA.vertices, 0, kMeshAnimInfo.m_kMeshList, index, iVertices);
				GameObject.Destroy(meshA);
				++iFrame;
			}
			
			if (!kPrefabAnimInfo.m_kVertices.ContainsKey(kMeshAnimInfo.m_strAnimation))
			{
				kPrefabAnimInfo.m_kVertices.Add(kMeshAnimInfo.m_strAnimation, kMeshAnimInfo);
			}
			
			kAnimation.Stop();
		}
		
		// Assigned by indexer, so a new entry is added and an existing one is overwritten.
		m_kMeshPool[kPrefabAnimInfo.m_strPrefab] = kPrefabAnimInfo;
		
		GameObject.Destroy(kGameObject);
	}
	
	public void Remove(string strPrefab)
	{
		if (!m_kMeshPool.ContainsKey(strPrefab))
		{
			Debug.LogWarning("prefab: [" + strPrefab + "] not loaded");
			return;
		}
		
		m_kMeshPool.Remove(strPrefab);
	}
	
	/// <summary>
	/// Returns null, with an error logged, for a prefab that Add has not stored.
	/// </summary>
	public PrefabAnimInfo GetPrefabAnimInfo(string strPrefab)
	{
		if (!m_kMeshPool.ContainsKey(strPrefab))
		{
			Debug.LogError("prefab: [" + strPrefab + "] not loaded");
			return null;
		}
		
		return m_kMeshPool[strPrefab];
	}
	
	
}
