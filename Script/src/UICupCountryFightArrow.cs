/*
 * Builds a flat arrow from two quads at a given height: a square head of side arrowWidth at the +Z
 * end, and a body filling the rest of arrowLength, centered on the local origin along Z. SetData
 * overwrites the vertices, triangles and UVs of both mesh filters' meshes each time it is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICupCountryFightArrow : MonoBehaviour 
{
    public MeshFilter m_kHeadMeshFilter;
    public MeshFilter m_kBodyMeshFilter;

    public List<int> m_kMoveTeamIDList = new List<int>();

    int VERTICES_COUNT = 4; // 4个顶点
    
	/// <summary>
	/// For example, length 10, width 2 and height 0.5 give a head from z 5 to 3 and a body from z 3
	/// to -5, both 2 wide at y 0.5. The body has positive length only when arrowLength exceeds
	/// arrowWidth.
	/// </summary>
	public void SetData(float arrowLength, float arrowWidth, float arrowHeight)
    {
        Mesh head_mesh = m_kHeadMeshFilter.mesh;
        Mesh body_mesh = m_kBodyMeshFilter.mesh;
        Vector3[] head_vertices = new Vector3[VERTICES_COUNT];  // 头部顶点
        Vector3[] body_vertices = new Vector3[VERTICES_COUNT];  // 主杆顶点
        // Both quads share these UVs, so each one maps the whole texture onto itself.
        Vector2[] uv = new Vector2[4];
        
        // Four vertices give two triangles, so each index array holds six entries.
        int trianglesCount = VERTICES_COUNT - 2;    // 三角形片数
        int[] head_trianglesIndexs = new int[trianglesCount * 3];
        int[] body_trianglesIndexs = new int[trianglesCount * 3];

        head_vertices[0] = new Vector3(-arrowWidth/2, arrowHeight, arrowLength/2);
        head_vertices[1] = new Vector3(arrowWidth/2, arrowHeight, arrowLength/2);
        head_vertices[2] = new Vector3(-arrowWidth/2, arrowHeight, arrowLength/2 - arrowWidth);
        head_vertices[3] = new Vector3(arrowWidth/2, arrowHeight, arrowLength/2 - arrowWidth);

        body_vertices[0] = new Vector3(-arrowWidth/2, arrowHeight, arrowLength/2 - arrowWidth);
        body_vertices[1] = new Vector3(arrowWidth/2, arrowHeight, arrowLength/2 - arrowWidth);
        body_vertices[2] = new Vector3(-arrowWidth/2, arrowHeight, -arrowLength/2);
        body_vertices[3] = new Vector3(arrowWidth/2, arrowHeight, -arrowLength/2);

        uv[0] = new Vector2(0.0f, 1.0f);
        uv[1] = new Vector2(1.0f, 1.0f);
        uv[2] = new Vector2(0.0f, 0.0f);
        uv[3] = new Vector2(1.0f, 0.0f);

        // Triangles 0-1-3 and 0-3-2 split each quad along its diagonal. They are wound clockwise
        // as seen from +Y, so under Unity's front-face rule the faces point up.
        head_trianglesIndexs[0] = 0;
        head_trianglesIndexs[1] = 1;
        head_trianglesIndexs[2] = 3;
       
        head_trianglesIndexs[3] = 0;
        head_trianglesIndexs[4] = 3;
        head_trianglesIndexs[5] = 2;

        
        body_trianglesIndexs[0] = 0;
        body_trianglesIndexs[1] = 1;
        body_trianglesIndexs[2] = 3;
       
        body_trianglesIndexs[3] = 0;
        body_trianglesIndexs[4] = 3;
        body_trianglesIndexs[5] = 2;

        head_mesh.vertices = head_vertices;
        head_mesh.triangles = head_trianglesIndexs;
        head_mesh.uv = uv;

        body_mesh.vertices = body_vertices;
        body_mesh.triangles = body_trianglesIndexs;
        body_mesh.uv = uv;
	}
}
