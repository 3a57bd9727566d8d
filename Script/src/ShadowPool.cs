/*
 * Draws up to 150 flat blob shadows as quads of one shared mesh whose vertices are kept in world
 * space. Start allocates the vertex, UV and fixed triangle arrays and picks one of two materials.
 * Callers then take a slot index from ApplyShadow, move its quad with UpdateShadowPosition, and
 * free it with ReleaseShadow or ReleaseAll. Those calls only edit the arrays; LateUpdate pushes
 * them all to the mesh and recalculates bounds once per frame. The public calls index arrays that
 * stay null until Start runs, so they must not be used before it.
 */
using UnityEngine;

public class ShadowPool : MonoBehaviour {

	public enum ShadowMaterial
	{
		SM_TEXTURE,
		SM_ATLAS
	}

	/// <summary>
	/// Added to the height in both attach modes, so the quad sits just above the height it marks.
	/// </summary>
	private const float SHADOW_POSITION_Y = 0.01f;         //阴影距离地面高度
	public const float SHADOW_RADIUS = 0.7f;		//半径，不是直径
	private const int SHADOW_COUNT = 150;			//150个阴影最大数量	
	private const int UV_PER_SHADOW = 4;
	private const int VERTICE_PER_SHADOW = 4;		//每个阴影单位所需顶点数量
	private const int TRIANGLE_PER_SHADOW = 2;		//每个阴影单位所需的三角面片数量
	private const int VERTICE_PER_TRIANGLE = 3;		//每个三角面片所需的顶点数量
	/// <summary>
	/// Kept as a float so ResetUV divides without integer truncation: slice 1 of 4 spans u from
	/// 0.25 to 0.5.
	/// </summary>
	private const float COUNT_PER_TEXTURE = 4;		//每个阴影贴图中多少个阴影
	public ShadowMaterial m_eMtlType;
	/// <summary>
	/// Indexed by shadow ID; the position and release calls ignore any slot that is false here.
	/// </summary>
	private bool[] m_bShadowUsed = null;			//每个阴影是否在使用标记
	private int m_ShadowUsegeCount = 0;				//正在使用的数量

	private Vector3[] m_vertices= null;				//顶点数据
	private Vector2[] m_UVTemp = null;				//UV数据

	private int[] m_triangles = null;				//三角面片数据，永远不会变化

	private Mesh m_mesh = null;
	private Material m_textureShadowMtl = null;
	private Material m_atlasShadowMtl = null;
	
	/// <summary>
	/// Matches the -1 that ApplyShadow returns when every slot is taken.
	/// </summary>
	public int INVALID_SHADOW_ID = -1;
	/// <summary>
	/// Vertices stay at zero after allocation, so each unused quad collapses to a point and draws
	/// nothing until its position is set.
	/// </summary>
	void Start () 
	{
		// Vertex data is in world space, so the transform is placed at the origin.
		transform.position = Vector3.zero;

		//添加存在guishadow的gameobject上创建阴影物体
		gameObject.AddComponent<MeshFilter>();
		gameObject.AddComponent<MeshRenderer>();

		//阴影池数据初始
		m_bShadowUsed = new bool[SHADOW_COUNT];
		for (int i = 0; i < SHADOW_COUNT; ++i)
		{
			m_bShadowUsed[i] = false;
		}
		m_ShadowUsegeCount = 0;

		MeshFilter meshfilter = gameObject.GetComponent<MeshFilter>();
		m_mesh = meshfilter.mesh;

		m_vertices = new Vector3[SHADOW_COUNT*VERTICE_PER_SHADOW];
		
		m_UVTemp = new Vector2[SHADOW_COUNT*VERTICE_PER_SHADOW];
		for(int i = 0; i < SHADOW_COUNT; ++i)
		{
			// The default UVs cover the whole texture; given the corner order UpdateShadowPosition
			// writes, u follows x and v follows z.
			m_UVTemp[GetUVIndexByShadowIndex(i)].Set(0, 0);
			m_UVTemp[GetUVIndexByShadowIndex(i) + 1].Set(0, 1);
			m_UVTemp[GetUVIndexByShadowIndex(i) + 2].Set(1, 1);
			m_UVTemp[GetUVIndexByShadowIndex(i) + 3].Set(1, 0);
		}
		m_triangles = new int[SHADOW_COUNT*TRIANGLE_PER_SHADOW*VERTICE_PER_TRIANGLE];
		int iTagArrayIndex = 0;
		int iStartIndexOfVertice = 0;

		for(int i = 0; i < SHADOW_COUNT; ++i)
		{
			iTagArrayIndex = GetTriagleArrayIndexByShadowIndex(i);
			iStartIndexOfVertice = GetVerticeIndexByShadowIndex(i);
			// Each quad is split into triangles (0,1,2) and (0,2,3) of its own four vertices; for
			// shadow 2 these are indices 8,9,10 and 8,10,11.
			m_triangles[iTagArrayIndex] = iStartIndexOfVertice;
			m_triangles[iTagArrayIndex + 1] = iStartIndexOfVertice + 1;
			m_triangles[iTagArrayIndex + 2] = iStartIndexOfVertice + 2;
			
			m_triangles[iTagArrayIndex +3] = iStartIndexOfVertice;
			m_triangles[iTagArrayIndex +4] = iStartIndexOfVertice + 2;
			m_triangles[iTagArrayIndex +5] = iStartIndexOfVertice + 3;
		}

		m_textureShadowMtl = new Material(Shader.Find("Unlit/Transparent"));
		m_textureShadowMtl.mainTexture = Resources.Load(string.Format("P_shadow_1")) as Texture2D;

		m_atlasShadowMtl = new Material(Shader.Find("PPSG/Fake Shadow"));
		m_atlasShadowMtl.mainTexture = Resources.Load("Common/Texture/shadow_soldier") as Texture2D;

		// LateUpdate reapplies this same choice every frame, so changing m_eMtlType at runtime
		// swaps the material.
		if(m_eMtlType == ShadowMaterial.SM_TEXTURE)
		{
			gameObject.renderer.material = m_textureShadowMtl;
		}
		else if(m_eMtlType == ShadowMaterial.SM_ATLAS)
		{
			gameObject.renderer.material = m_atlasShadowMtl;
		}
		//游戏世界中阴影的位置是由顶点描述的，而不是transform.position
		//因此unityframework自动剔除机制会导致*阴影不回正确渲染
		//为了解决这个问题，需要在每帧都update*阴影的boud数据
		//复杂情况下应该确保一个摄像机对应一个 shadowpool根据该摄像机视锥剔除阴影数据来进行优化
		SingleCalcBound();
	}
	
	/// <summary>
	/// Runs after the frame's regular updates, so every position set that frame is uploaded in one
	/// pass; bounds are recalculated because the quads move through their vertices while the
	/// transform stays at the origin.
	/// </summary>
	void LateUpdate () 
	{
		if(m_eMtlType == ShadowMaterial.SM_TEXTURE)
		{
			gameObject.renderer.material = m_textureShadowMtl;
		}
		else if(m_eMtlType == ShadowMaterial.SM_ATLAS)
		{
			gameObject.renderer.material = m_atlasShadowMtl;
		}
		
		UpdateAllDataToMesh();

		m_mesh.RecalculateBounds();
	} 

	/// <summary>
	/// Fills the slots of shadows 0 and 1 with the corners of a box 400 wide, 200 tall and 400 deep
	/// and computes bounds from it. It then zeroes those vertices and uploads again without
	/// recomputing, so the mesh keeps the large bounds until LateUpdate first recalculates them.
	/// </summary>
	void SingleCalcBound()
	{
		m_vertices[0].Set(200, 0, 200);
		m_vertices[1].Set( 200,0, -200);
		m_vertices[2].Set(-200,0, 200);
		m_vertices[3].Set(-200, 0, -200);
		m_vertices[4].Set(200, 200, 200);
		m_vertices[5].Set(200, 200, -200);
		m_vertices[6].Set(-200, 200, 200);
		m_vertices[7].Set(-200, 200, -200);
		
		UpdateAllDataToMesh();
		m_mesh.RecalculateBounds();

		for(int i = 0; i < 8; ++i)
		{
			m_vertices[i] = Vector3.zero;
		}

		UpdateAllDataToMesh();
	}

	void OnDestroy()
	{
	}

	/// <summary>
	/// 	更新混合材质上的所有阴影信息以及其UV
	/// </summary>
	void UpdateAllDataToMesh()
	{
		// Vertices go in before triangles, so all 600 vertices exist when the index list that
		// refers to them arrives; the UV array has one entry per vertex.
		m_mesh.vertices = m_vertices;
		m_mesh.uv = m_UVTemp;
		m_mesh.triangles = m_triangles;
	}

	/// <summary>
	/// 	为阴影赋值使用混合阴影材质中的哪块区域
	/// 	赋值后即刻生效，UV数据和其他阴影数据是紧凑的
	/// </summary>
	public void ResetUV(int miliIndex, int shadowIndex)
	{
		// An out-of-range slice or slot returns silently and leaves the quad's current UVs as they
		// were.
		if(miliIndex < 0 || miliIndex >= COUNT_PER_TEXTURE)
		{
			return;
		}
		if(shadowIndex < 0 || shadowIndex >= SHADOW_COUNT)
		{
			return;
		}
		// In atlas mode the texture holds four shadows side by side; slice 2 maps u from 0.5 to
		// 0.75 over the full v range. Texture mode ignores the slice and maps the whole image.
		if(m_eMtlType == ShadowMaterial.SM_ATLAS)
		{
			m_UVTemp[GetUVIndexByShadowIndex(shadowIndex)].Set(miliIndex / COUNT_PER_TEXTURE, 0);
			m_UVTemp[GetUVIndexByShadowIndex(shadowIndex) + 1].Set(miliIndex / COUNT_PER_TEXTURE, 1);
			m_UVTemp[GetUVIndexByShadowIndex(shadowIndex) + 2].Set((miliIndex + 1) / COUNT_PER_TEXTURE, 1);
			m_UVTemp[GetUVIndexByShadowIndex(shadowIndex) + 3].Set((miliIndex + 1) / COUNT_PER_TEXTURE, 0);
		}
		else if(m_eMtlType == ShadowMaterial.SM_TEXTURE)
		{
			m_UVTemp[GetUVIndexByShadowIndex(shadowIndex)].Set(0, 0);
			m_UVTemp[GetUVIndexByShadowIndex(shadowIndex) + 1].Set(0, 1);
			m_UVTemp[GetUVIndexByShadowIndex(shadowIndex) + 2].Set(1, 1);
			m_UVTemp[GetUVIndexByShadowIndex(shadowIndex) + 3].Set(1, 0);
		}
	}
	/// <summary>
	/// 	申请阴影，赋值miliIndex可以控制不同上的阴影贴图采用蓝色背景还是白色背景
	/// 	参考blob*阴影贴图和为传入的temp.tga
	/// </summary>
	public int ApplyShadow(int miliIndex)
	{	
		// A linear scan takes the lowest free slot, so released IDs are reused first. When all 150
		// are taken it returns -1 and touches no UVs; a granted quad stays collapsed until its
		// position is set.
		for(int i = 0; i < SHADOW_COUNT; ++i)
		{
			if(!m_bShadowUsed[i])
			{
				m_bShadowUsed[i] = true;
				m_ShadowUsegeCount++;
				ResetUV(miliIndex, i);
				return i;
			}
		}
		return -1;
	}
	public enum SHADOWTYPE
	{
		ST_ATTACH_FEET,//阴影的半径位置是从描述的点作为球心，GROUD贴在地面
		ST_ATTACH_GROUND_ZERO//描述的点作为地面上0的位置
	}
	/// <summary>
	/// 	更新阴影位置
	/// </summary>
	public void UpdateShadowPosition(int nShadowID, Vector3 vShadowPosition, SHADOWTYPE eType, float radius = SHADOW_RADIUS)
	{
		if(nShadowID < 0 || nShadowID >= SHADOW_COUNT)
		{
			return ;
		}
		if(!m_bShadowUsed[nShadowID])
		{
			return;
		}

		// Feet mode raises the quad to the given y plus the offset, while ground-zero mode ignores
		// y. For position (5, 2, 3) with radius 0.7 in feet mode, the corners span x 4.3 to 5.7
		// and z 2.3 to 3.7 at height 2.01.
		float fDistanceToGround = 0;
		if(eType == SHADOWTYPE.ST_ATTACH_FEET)
		{
			fDistanceToGround = vShadowPosition.y + SHADOW_POSITION_Y;
		}
		else
		{
			fDistanceToGround = SHADOW_POSITION_Y;
		}
		m_vertices[GetVerticeIndexByShadowIndex(nShadowID)].Set(vShadowPosition.x - radius, fDistanceToGround, vShadowPosition.z - radius);
		m_vertices[GetVerticeIndexByShadowIndex(nShadowID) + 1].Set(vShadowPosition.x - radius, fDistanceToGround, vShadowPosition.z + radius);
		m_vertices[GetVerticeIndexByShadowIndex(nShadowID) + 2].Set(vShadowPosition.x + radius, fDistanceToGround, vShadowPosition.z + radius);
		m_vertices[GetVerticeIndexByShadowIndex(nShadowID) + 3].Set(vShadowPosition.x + radius, fDistanceToGround, vShadowPosition.z - radius);
	}

	public void UpdateShadowPosition(int nShadowID, Vector3 ld, Vector3 rd, Vector3 ru, Vector3 lu, SHADOWTYPE eType)
	{
		if(nShadowID < 0 || nShadowID >= SHADOW_COUNT)
		{
			return ;
		}
		if(!m_bShadowUsed[nShadowID])
		{
			return;
		}

		float fDistanceToGround = 0;
		if(eType == SHADOWTYPE.ST_ATTACH_FEET)
		{
			fDistanceToGround = ld.y + SHADOW_POSITION_Y;
		}
		else
		{
			fDistanceToGround = SHADOW_POSITION_Y;
		}
		// Corners are stored as ld, lu, ru, rd, so the default UVs map ld to (0,0) and ru to
		// (1,1). Only ld.y sets the height of the whole quad; the other y values are dropped.
		m_vertices[GetVerticeIndexByShadowIndex(nShadowID)].Set(ld.x, fDistanceToGround, ld.z);
		m_vertices[GetVerticeIndexByShadowIndex(nShadowID) + 1].Set(lu.x, fDistanceToGround, lu.z);
		m_vertices[GetVerticeIndexByShadowIndex(nShadowID) + 2].Set(ru.x, fDistanceToGround, ru.z);
		m_vertices[GetVerticeIndexByShadowIndex(nShadowID) + 3].Set(rd.x, fDistanceToGround, rd.z);
	}
	/// <summary>
	/// 	释放所有阴影
	/// </summary>
	public void ReleaseAll()
	{
		// Goes through ReleaseShadow, so the in-use count drops only for slots that were actually
		// held.
		for(int i = 0; i < SHADOW_COUNT; ++i)
		{
			ReleaseShadow(i);
		}
	}
	/// <summary>
	/// 	销毁某块阴影
	/// </summary>
	public void ReleaseShadow(int nShadowID)
	{
		if(nShadowID < 0 || nShadowID >= SHADOW_COUNT)
		{
			return ;
		}
		if(!m_bShadowUsed[nShadowID])
		{
			return;
		}

		// Zeroing the four vertices collapses the quad, so it stops drawing at the next upload
		// while its triangle indices stay fixed.
		for(int i = 0; i < VERTICE_PER_SHADOW; ++i)
		{
			m_vertices[GetVerticeIndexByShadowIndex(nShadowID) + i].Set(0,0,0);
		}

		m_bShadowUsed[nShadowID] = false;
		m_ShadowUsegeCount--;
	}

	private int GetVerticeIndexByShadowIndex(int nShadowIndex)
	{
		return nShadowIndex * VERTICE_PER_SHADOW;
	}
	
	private int GetTriagleArrayIndexByShadowIndex(int nShadowIndex)
	{
		return nShadowIndex * TRIANGLE_PER_SHADOW * VERTICE_PER_TRIANGLE;
	}
	
	private int GetUVIndexByShadowIndex(int nShadowIndex)
	{
		//与顶点数据相同
		return nShadowIndex * UV_PER_SHADOW;
	}


	private void PrintShadowCount()
	{
	}
}
