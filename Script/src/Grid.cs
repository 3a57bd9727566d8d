/*
 * Draws a rectangular cell grid on the ground as two meshes under one root object, placed at
 * (xStart, Y_COORD, zStart) and turned fRot degrees about Y. Cells are numbered index = x * zCount
 * + z. The grid mesh gives each free cell a quad and collapses occupied cells to nothing. The
 * occupied mesh, raised slightly, draws one quad per area registered with SetOccupied. Each
 * SetOccupied or ClearOccupied call rebuilds both meshes from m_kOccupied. FindGridItemIndex,
 * IsOnGrid and GetClickItemIndex map world points back to cell indices by undoing the rotation and
 * start offset.
 */
using UnityEngine;
using System.Collections.Generic;

public class Grid
{
	/// <summary>
	/// Height of the root object and of the plane used for click picking.
	/// </summary>
	private const float Y_COORD = 0.4f;
    private int m_nZCount;
    private int m_nXCount;
    private float m_fXStart;
    private float m_fZStart;
    private float m_fxStep;
    private float m_fzStep;
    private float m_fRot;
    private GameObject m_kGridRoot;

    private GameObject m_kGridObj;
    private Mesh m_kGridMesh;
    private Material m_kGridMtl;
    private Color m_kColor;

    private GameObject m_kOccupiedObj;
    private Mesh m_kOccupiedMesh;
    private Material m_kOccupiedMtl;
    private Color m_OccupiedColor = new Color(90.0f / 255, 204.0f / 255, 90.0f / 255, 1f);

    /// <summary>
    /// Occupied areas keyed by the caller's id. Each one stores its anchor cell and its size in
    /// cells, and both meshes and IsOccupied(x, z) are built from it.
    /// </summary>
    private Dictionary<int, OccupiedArea> m_kOccupied = new Dictionary<int, OccupiedArea>();
    /// <summary>
    /// Grid index given on the first SetOccupied call for each id. Only the anchor cell is
    /// recorded, and the entry is not updated when that id is set again.
    /// </summary>
    private List<int> m_kListOccupied = new List<int>();

    /// <summary>
    /// Last position passed to SetGridPos, starting at zero. The first call therefore shifts the
    /// root by the full new position, on top of its start position.
    /// </summary>
    Vector3 m_lastPos = Vector3.zero;

    private bool _useGridTex = true;

    public Grid(int index, int xCount, int zCount, float xStart, float zStart, float xStep, float zStep, float fRot, Color color, bool useGridTex = true)
    {
        m_nXCount = xCount;
        m_nZCount = zCount;
        m_fXStart = xStart;
        m_fZStart = zStart;
        m_fxStep = xStep;
        m_fzStep = zStep;
        m_kColor = color;
        m_fRot = fRot;
        _useGridTex = useGridTex;

        // The root is created first because both builders parent their child objects under it.
        m_kGridRoot = new GameObject("GridRoot"+index);

        _buildGridObj();
        _buildOccupiedObj();

        // The root is positioned after the children are built. The children keep their local
        // positions and move with it.
        m_kGridRoot.transform.position = new Vector3(xStart, Y_COORD, zStart);
        m_kGridRoot.transform.rotation = Quaternion.Euler(0.0f, fRot, 0.0f);
    }

    void _buildGridObj()
    {
        m_kGridObj = UnityTools.AddChild(m_kGridRoot);
        m_kGridObj.name = "grid";
        // The first build must use buildAll = true, because later partial rebuilds reuse this mesh
        // and its UV and triangle arrays.
        _buildGridMesh(true);
        if (null == m_kGridMesh)
        {
            GameObject.Destroy(m_kGridObj);
            return;
        }

        _buildGridMaterial();
        if (null == m_kGridMtl)
        {
            GameObject.Destroy(m_kGridObj);
            return;
        }

        MeshFilter kMeshFilter = m_kGridObj.AddComponent<MeshFilter>();
        kMeshFilter.mesh = m_kGridMesh;
        MeshRenderer kMeshRender = m_kGridObj.AddComponent<MeshRenderer>();
        kMeshRender.material = m_kGridMtl;
    }

    void _buildGridMaterial()
    {
        m_kGridMtl = new Material(Shader.Find("PPSG/UI-Unlit"));
        if (_useGridTex == true)
        {
            // If loading fails, an error is logged and mainTexture is set to null. Repeat wrapping
            // is set only on a texture that loaded.
            Texture kTexture = ResourceMgr.LoadTexture("Battlefield/shade_01_tex");
			if(kTexture == null){
				Debug.LogError(" Load Failed ! Battlefield/shade_01_tex");	
			}
			else{
				kTexture.wrapMode = TextureWrapMode.Repeat;
			}
            m_kGridMtl.mainTexture = kTexture;
        }

        m_kGridMtl.SetColor("_Color", m_kColor);
        m_kGridMtl.renderQueue = 3010;
    }

    void _buildGridMesh(bool buildAll = true)
    {
        // Six vertices per cell form two triangles with no shared vertices. For example, 4 x 5
        // cells give 120 vertices.
        int nVertexCount = m_nXCount * m_nZCount * 6;
        Vector3[] arrVerts = new Vector3[nVertexCount];
        Vector2[] arrUV = null;
        int[] arrIndex = null;

        // With buildAll false, only the vertex positions of the existing mesh are rewritten. The
        // vertex count is unchanged, so the old UV and triangle arrays stay valid.
        if (true == buildAll)
        {
            m_kGridMesh = new Mesh();
            arrUV = new Vector2[nVertexCount];
            arrIndex = new int[nVertexCount];
        }

        int nVertIndex = 0;
        int nUVIndex = 0;
        int nIndex = 0;
        for (int x = 0; x < m_nXCount; ++x)
        {
            float fX = x * m_fxStep;
            for (int z = 0; z < m_nZCount; ++z)
            {
                float fZ = z * m_fzStep;
                // An occupied cell's six vertices all sit at the origin, which gives zero-area
                // triangles that draw nothing while the index layout stays fixed.
                if (true == IsOccupied(x, z))
                {
                    arrVerts[nVertIndex++] = new Vector3(0.0f, 0.0f, 0.0f);
                    arrVerts[nVertIndex++] = new Vector3(0.0f, 0.0f, 0.0f);
                    arrVerts[nVertIndex++] = new Vector3(0.0f, 0.0f, 0.0f);
                    arrVerts[nVertIndex++] = new Vector3(0.0f, 0.0f, 0.0f);
                    arrVerts[nVertIndex++] = new Vector3(0.0f, 0.0f, 0.0f);
                    arrVerts[nVertIndex++] = new Vector3(0.0f, 0.0f, 0.0f);
                }
                else
                {
                    arrVerts[nVertIndex++] = new Vector3(fX, 0.0f, fZ);
                    arrVerts[nVertIndex++] = new Vector3(fX, 0.0f, fZ + m_fzStep);
                    arrVerts[nVertIndex++] = new Vector3(fX + m_fxStep, 0.0f, fZ + m_fzStep);
                    arrVerts[nVertIndex++] = new Vector3(fX, 0.0f, fZ);
                    arrVerts[nVertIndex++] = new Vector3(fX + m_fxStep, 0.0f, fZ + m_fzStep);
                    arrVerts[nVertIndex++] = new Vector3(fX + m_fxStep, 0.0f, fZ);
                }

                if (true == buildAll)
                {
                    arrUV[nUVIndex++] = new Vector2(1.0f, 0.0f);
                    arrUV[nUVIndex++] = new Vector2(1.0f, 1.0f);
                    arrUV[nUVIndex++] = new Vector2(0.0f, 1.0f);
                    arrUV[nUVIndex++] = new Vector2(1.0f, 0.0f);
                    arrUV[nUVIndex++] = new Vector2(0.0f, 1.0f);
                    arrUV[nUVIndex++] = new Vector2(0.0f, 0.0f);

                    // The index buffer is the identity (index i points to vertex i), because every
                    // triangle has its own three vertices.
                    arrIndex[nIndex] = nIndex; ++nIndex;
                    arrIndex[nIndex] = nIndex; ++nIndex;
                    arrIndex[nIndex] = nIndex; ++nIndex;
                    arrIndex[nIndex] = nIndex; ++nIndex;
                    arrIndex[nIndex] = nIndex; ++nIndex;
                    arrIndex[nIndex] = nIndex; ++nIndex;
                }
            }
        }

        m_kGridMesh.vertices = arrVerts;
        if (true == buildAll)
        {
            m_kGridMesh.uv = arrUV;
            m_kGridMesh.triangles = arrIndex;
        }
        m_kGridMesh.RecalculateBounds();
    }

    void _buildOccupiedObj()
    {
        m_kOccupiedObj = UnityTools.AddChild(m_kGridRoot);
        m_kOccupiedObj.name = "occupied";
        // Raised 0.1 above the grid plane so occupied quads lie on top of the grid quads.
        m_kOccupiedObj.transform.localPosition = new Vector3(0.0f, 0.1f, 0.0f);

        _buildOccupiedMesh(true);
        if (null == m_kOccupiedMesh)
        {
            GameObject.Destroy(m_kOccupiedObj);
            return;
        }

        _buildOccupiedMaterial();
        if (null == m_kOccupiedMtl)
        {
            GameObject.Destroy(m_kOccupiedObj);
            return;
        }

        MeshFilter kMeshFilter = m_kOccupiedObj.AddComponent<MeshFilter>();
        kMeshFilter.mesh = m_kOccupiedMesh;
        MeshRenderer kMeshRender = m_kOccupiedObj.AddComponent<MeshRenderer>();
        kMeshRender.material = m_kOccupiedMtl;
    }

    void _buildOccupiedMaterial()
    {
        m_kOccupiedMtl = new Material(Shader.Find("PPSG/UI-Unlit"));
        Texture kTexture = ResourceMgr.LoadTexture("Battlefield/shade_tex");
		if(kTexture == null){
			Debug.LogError(" Load Failed ! Battlefield/shade_tex");	
		}
		else{
			kTexture.wrapMode = TextureWrapMode.Repeat;
		}
        m_kOccupiedMtl.mainTexture = kTexture;
        m_kOccupiedMtl.SetColor("_Color", m_OccupiedColor);
        m_kOccupiedMtl.renderQueue = 3010;
    }

    void _buildOccupiedMesh(bool buildAll = true)
    {
        // The vertex count follows the number of areas. When an area is added, the mesh must be
        // rebuilt with buildAll = true and set on the MeshFilter again.
        int nVertexCount = m_kOccupied.Count * 6;
        Vector3[] arrVerts = new Vector3[nVertexCount];
        Vector2[] arrUV = null;
        int[] arrIndex = null;

        if (true == buildAll)
        {
            m_kOccupiedMesh = new Mesh();
            arrUV = new Vector2[nVertexCount];
            arrIndex = new int[nVertexCount];
        }

        int nVertIndex = 0;
        int nUVIndex = 0;
        int nIndex = 0;

        int nXOffest = 0;
        int nZOffest = 0;
        foreach (OccupiedArea kArea in m_kOccupied.Values)
        {
            // An area spanning two or more cells on an axis is shifted back one cell on that axis.
            // Example: _x=3, _xLength=2 covers columns 2..3, while _x=3, _xLength=1 covers column
            // 3 only. IsOccupied(x, z) applies the same rule.
            if(kArea._xLength >= 2)
            {
                nXOffest = 1;
            }
            if(kArea._zLength >= 2)
            {
                nZOffest = 1;
            }
            // Local grid coordinates are used because this mesh is a child of the rotated root.
            arrVerts[nVertIndex++] = GetLocalGridPos(kArea._x - nXOffest, kArea._z - nZOffest);
            arrVerts[nVertIndex++] = GetLocalGridPos(kArea._x - nXOffest, kArea._z + kArea._zLength - nZOffest);
            arrVerts[nVertIndex++] = GetLocalGridPos(kArea._x + kArea._xLength - nXOffest, kArea._z + kArea._zLength - nZOffest);
            arrVerts[nVertIndex++] = GetLocalGridPos(kArea._x - nXOffest, kArea._z - nZOffest);
            arrVerts[nVertIndex++] = GetLocalGridPos(kArea._x + kArea._xLength - nXOffest, kArea._z + kArea._zLength - nZOffest);
            arrVerts[nVertIndex++] = GetLocalGridPos(kArea._x + kArea._xLength - nXOffest, kArea._z - nZOffest);
            // The offsets are reset so that the next area starts without them.
            nXOffest = 0;
            nZOffest = 0;

            if (true == buildAll)
            {
                arrUV[nUVIndex++] = new Vector2(0.0f, 0.0f);
                arrUV[nUVIndex++] = new Vector2(1.0f, 0.0f);
                arrUV[nUVIndex++] = new Vector2(1.0f, 1.0f);
                arrUV[nUVIndex++] = new Vector2(0.0f, 0.0f);
                arrUV[nUVIndex++] = new Vector2(1.0f, 1.0f);
                arrUV[nUVIndex++] = new Vector2(1.0f, 0.0f);

                arrIndex[nIndex] = nIndex; ++nIndex;
                arrIndex[nIndex] = nIndex; ++nIndex;
                arrIndex[nIndex] = nIndex; ++nIndex;
                arrIndex[nIndex] = nIndex; ++nIndex;
                arrIndex[nIndex] = nIndex; ++nIndex;
                arrIndex[nIndex] = nIndex; ++nIndex;
            }
        }

        m_kOccupiedMesh.vertices = arrVerts;
        if (true == buildAll)
        {
            m_kOccupiedMesh.uv = arrUV;
            m_kOccupiedMesh.triangles = arrIndex;
        }
        m_kOccupiedMesh.RecalculateBounds();
    }

    private bool _IsPositionValid(int xIndex, int zIndex, int xLengh, int zLength)
    {
        // Indices here are 1-based. An area of length L fits when its start lies in
        // 1..count-(L-1). Example: xCount=4, L=2 allows starts 1..3.
        int maxValidIndex_X = Mathf.Max(0, xLengh - 1);
        int maxValidIndex_Z = Mathf.Max(0, zLength - 1);


        if (xIndex >= 1 && xIndex <= m_nXCount - maxValidIndex_X &&
            zIndex >= 1 && zIndex <= m_nZCount - maxValidIndex_Z)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool IsOccupied(int x, int z)
    {
        int nXOffest = 0;
        int nZOffest = 0;
        // Each area is tested with the same offset rule as _buildOccupiedMesh. The first area that
        // covers (x, z) returns true.
        foreach (OccupiedArea kArea in m_kOccupied.Values)
        {
            if(kArea._xLength >= 2)
            {
                nXOffest = 1;
            }
            if(kArea._zLength >= 2)
            {
                nZOffest = 1;
            }
            if (x >= (kArea._x - nXOffest) &&
                x < (kArea._x + kArea._xLength - nXOffest) &&
                z >= (kArea._z - nZOffest) &&
                z < (kArea._z + kArea._zLength - nZOffest))
            {
                return true;
            }
            nXOffest = 0;
            nZOffest = 0;
        }
        return false;
    }

    public void SetGridPos(Vector3 newPos)
    {
        if(m_kGridRoot!=null)
        {
            // Only the change since the last call is applied, in world space. The cell-position
            // helpers below still use m_fXStart and m_fZStart and do not include this move.
            m_kGridRoot.transform.Translate(newPos - m_lastPos,Space.World);
        }
        m_lastPos = newPos;
    }

    public void ShowGrid(bool showState)
    {
        if (showState)
        {
            if(m_kGridRoot != null)
            {
                m_kGridRoot.SetActive(true);
            }
        }
        else
        {
            if(m_kGridRoot != null)
            {
                m_kGridRoot.SetActive(false);
            }
        }
    }

    public void SetOccupiedColor(Color color)
    {
        m_OccupiedColor = color;
        if(m_kOccupiedMtl != null)
        {
            m_kOccupiedMtl.SetColor("_Color", color);
        }
    }

    public void ClearOccupied()
    {
        m_kOccupied.Clear();
        m_kListOccupied.Clear();

        // The grid mesh is rebuilt after the areas are cleared, so every cell gets its quad back.
        // The occupied mesh is rebuilt as a new, empty mesh and has to be set on the MeshFilter
        // again.
        _buildGridMesh(false);
        _buildOccupiedMesh(true);
        m_kOccupiedObj.GetComponent<MeshFilter>().mesh = m_kOccupiedMesh;
    }

    /// <summary>
    /// Matches only anchor indices recorded in m_kListOccupied, not every cell an area covers.
    /// </summary>
    public bool IsOccupied(int nIndex)
    {
        return m_kListOccupied.Contains(nIndex);
    }

    public bool IsOccupied(Vector3 vec)
    {
        // The world point is first mapped to a cell with FindGridItemIndex, so points off the grid
        // are clamped to an edge cell.
        int nIndex = FindGridItemIndex(vec.x, vec.z);
        return m_kListOccupied.Contains(nIndex);
    }

    public void SetOccupied(int id, int gridIndex, int xLength, int zLength)
    {
        // Decodes index = x * zCount + z. Example: zCount=5, gridIndex=13 gives z=3, x=2.
        int z = gridIndex % m_nZCount;
        int x = (gridIndex - z) / m_nZCount;
        if (true == m_kOccupied.ContainsKey(id))
        {
            m_kOccupied[id]._x = x;
            m_kOccupied[id]._z = z;
            m_kOccupied[id]._xLength = xLength;
            m_kOccupied[id]._zLength = zLength;
            // The existing id keeps the area count, so only the vertices of the same mesh need
            // rewriting.
            _buildOccupiedMesh(false);
        }
        else
        {
            m_kOccupied.Add(id, new OccupiedArea(x, z, xLength, zLength));
            // A new area changes the vertex count, so a new mesh is built and set on the
            // MeshFilter again.
            _buildOccupiedMesh(true);
            m_kOccupiedObj.GetComponent<MeshFilter>().mesh = m_kOccupiedMesh;
            m_kListOccupied.Add(gridIndex);
        }

        // Runs in both branches so the cells under the new or moved area stop being drawn on the
        // grid.
        _buildGridMesh(false);
    }

    public void SetGridColor(Color color)
    {
        // If the material was never built, the stored colour is not updated either.
        if (m_kGridMtl)
        {
            m_kColor = color;
            m_kGridMtl.SetColor("_Color", color);
        }
    }

    public void ReleaseResource()
    {
        if (m_kGridObj != null)
        {
            GameObject.Destroy(m_kGridObj);
        }
        m_kGridObj = null;
        m_kGridMesh = null;
        m_kGridMtl = null;

        GameObject.Destroy(m_kOccupiedObj);
        m_kOccupiedMesh = null;
        m_kOccupiedMtl = null;

        GameObject.Destroy(m_kGridRoot);
        m_kGridRoot = null;
    }

    public void SetScale(float scale)
    {
        if (m_kGridRoot != null)
        {
            m_kGridRoot.transform.localScale = new Vector3(scale, scale, scale);
        }
    }

    /// <summary>
    /// Corner of cell (x, z) relative to the root, without rotation or Y_COORD.
    /// </summary>
    public Vector3 GetLocalGridPos(int x, int z)
    {
        return new Vector3(x * m_fxStep, 0.0f, z * m_fzStep);
    }

    public Vector3 GetGlobalGridPos(float x, float z)
    {
        // Rotates the scaled cell coordinates and adds the start. Y is 0, not Y_COORD, and any
        // SetGridPos move or SetScale is left out.
        return Quaternion.Euler(0.0f, m_fRot, 0.0f) * new Vector3(x * m_fxStep, 0.0f, z * m_fzStep) + new Vector3(m_fXStart, 0.0f, m_fZStart);
    }

    public Vector3 GetGridPos(int index)
    {
        int z = index % m_nZCount;
        int x = (index - z) / m_nZCount;
        return Quaternion.Euler(0.0f, m_fRot, 0.0f) * new Vector3(x * m_fxStep, 0.0f, z * m_fzStep) + new Vector3(m_fXStart, 0.0f, m_fZStart);
    }

    public Vector3 GetGridCenterPos(int index)
    {
        // The half-step is rotated by the grid's Y rotation, so it gives the cell centre for any
        // fRot.
        return GetGridPos(index) + Quaternion.Euler(0.0f, m_fRot, 0.0f) * new Vector3(m_fxStep / 2, 0.0f, m_fzStep / 2);
    }

    public int GetGridCount()
    {
        return m_nZCount * m_nXCount;
    }

    public int FindGridItemIndex(float x, float z)
    {
        Vector3 vInvertG = Quaternion.Euler(0.0f, -m_fRot, 0.0f) * new Vector3(x - m_fXStart, 0.0f, z - m_fZStart);
        // Absolute step sizes are used, together with the absolute local coordinates below, so
        // cells are counted the same way whatever the sign of the steps.
        float fAbsXStep = Mathf.Abs(m_fxStep);
        float fAbsZStep = Mathf.Abs(m_fzStep);
        // Clamping keeps each coordinate inside the grid. Since (n·s − 0.15 + 0.1)/s = n − 0.05/s,
        // which is below n, the row and column always stay under their counts.
        vInvertG.x = Mathf.Clamp(Mathf.Abs(vInvertG.x), 0.15f, fAbsXStep * m_nXCount - 0.15f);
        vInvertG.z = Mathf.Clamp(Mathf.Abs(vInvertG.z), 0.15f, fAbsZStep * m_nZCount - 0.15f);
        //这样子，如果X为0的话，计算出来的就是0，1就吧列号弄成了1和0一样
        //暂时先通过 offset（就是0.1）这样强制吧站位处理成第0列和第0行来处理吧。。。
        int nIndex = (int)((vInvertG.x + 0.1f) / fAbsXStep) * m_nZCount + (int)((vInvertG.z + 0.1f) / fAbsZStep);
        // Example: steps 2, xCount=4, zCount=5, local point (3.0, 0.05). Z is clamped to 0.15,
        // then x=(3.1/2)→1 and z=(0.25/2)→0, so the index is 1*5+0 = 5.
        return nIndex;
    }

    public bool IsNeighborGrid(int curIndex, int otherGridIndex)
    {

        int currZ = curIndex % m_nZCount;
        int currX = curIndex / m_nZCount;

        int otherZ = otherGridIndex % m_nZCount;
        int otherX = otherGridIndex / m_nZCount;

        int dirX = Mathf.Abs(currX - otherX);
        int dirZ = Mathf.Abs(currZ - otherZ);

        // True for the eight surrounding cells and for the cell itself.
        if (dirX <= 1 && dirZ <= 1)
        {
            return true;
        }
        return false;
    }

    public bool IsOnGrid(float x, float z)
    {
        // The Y component plays no part in the bounds test.
        Vector3 vInvertGrid = Quaternion.Euler(0.0f, -m_fRot, 0.0f) * new Vector3(x - m_fXStart, Y_COORD, z - m_fZStart);
        // Bounds are inclusive, so a point exactly on the far edge counts as on the grid.
        // FindGridItemIndex then clamps it into the last cell.
        if (vInvertGrid.x >= 0.0f &&
            vInvertGrid.x <= m_fxStep * m_nXCount &&
            vInvertGrid.z >= 0.0f &&
            vInvertGrid.z <= m_fzStep * m_nZCount)
        {
            return true;
        }
        return false;
    }

    public bool IsGridValid(int index)
    {
        // Checks that the decoded column lies in 0..xCount-1. Example: xCount=4, zCount=3 gives
        // index 11 valid (x=3) and 12 invalid (x=4). A negative index gives a negative z, which
        // fails.
        int z = index % m_nZCount;
        int x = (index - z) / m_nZCount;
        return _IsPositionValid(x + 1, z + 1, 1, 1);
    }

    public int GetClickItemIndex()
    {
        Vector3 vClickPoint;
        // Returns -1 when the pick ray misses the plane or the hit point is off the grid.
        if (false == UnityTools.GetPickByPlane(out vClickPoint, Y_COORD))
            return -1;
        if (false == IsOnGrid(vClickPoint.x, vClickPoint.z))
        {
            Debug.Log("Not On Grid");
            return -1;
        }

        int nIndex = FindGridItemIndex(vClickPoint.x, vClickPoint.z);
        return nIndex;
    }

    public void SetGridMaterialRenderQueue(int renderQueue)
    {
        if (m_kGridMtl != null)
        {
            m_kGridMtl.renderQueue = renderQueue;
        }

        if(m_kOccupiedMtl != null)
        {
            m_kOccupiedMtl.renderQueue = renderQueue;
        }
    }

    public GameObject GetRootObj()
    {
        return m_kGridRoot;
    }

    private class OccupiedArea
    {
        /// <summary>
        /// Anchor cell and size in cells of one occupied area. The fields are changed in place when
        /// SetOccupied is called again with the same id.
        /// </summary>
        public OccupiedArea(int xPos ,int zPos ,int xLength ,int zLength)
        {
            _x = xPos;
            _z = zPos;
            _xLength = xLength;
            _zLength = zLength;
        }
        public int _x, _z, _xLength, _zLength;
    }
}
