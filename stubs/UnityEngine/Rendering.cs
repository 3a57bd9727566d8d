// Stand-in for the Unity engine's cameras, renderers and render settings: they keep their state; nothing is drawn.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;
		public Rect rect = new Rect(0, 0, 1, 1);

		// The first enabled camera tagged "MainCamera" among active objects.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in EngineLoop.ms_kObjects)
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		float aspect { get { return Screen.width * rect.width / Math.Max(1f, Screen.height * rect.height); } }
		float halfHeight(float z) { return orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f) * z; }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = halfHeight(l.z);
			if (h == 0f) return new Vector3(0.5f, 0.5f, l.z);
			return new Vector3(0.5f + l.x / (2f * h * aspect), 0.5f + l.y / (2f * h), l.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3((rect.x + v.x * rect.width) * Screen.width, (rect.y + v.y * rect.height) * Screen.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float vx = (position.x / Screen.width - rect.x) / rect.width, vy = (position.y / Screen.height - rect.y) / rect.height, h = halfHeight(position.z);
			return transform.position + transform.rotation * new Vector3((vx - 0.5f) * 2f * h * aspect, (vy - 0.5f) * 2f * h, position.z);
		}
		public Ray ViewportPointToRay(Vector3 position)
		{
			float h = halfHeight(1f);
			Vector3 d = new Vector3((position.x - 0.5f) * 2f * h * aspect, (position.y - 0.5f) * 2f * h, 0f);
			if (orthographic) return new Ray(transform.position + transform.rotation * (d + Vector3.forward * nearClipPlane), transform.forward);
			// The perspective ray starts at the camera's position, while the engine starts it on
			// the near clip plane.
			return new Ray(transform.position, transform.rotation * (d + Vector3.forward));
		}
		public Ray ScreenPointToRay(Vector3 position)
		{
			return ViewportPointToRay(new Vector3((position.x / Screen.width - rect.x) / rect.width, (position.y / Screen.height - rect.y) / rect.height, position.z));
		}
	}

	public class Renderer : Component
	{
		Material m_kShared;
		bool m_bInstanced;
		public bool enabled = true;

		public Material sharedMaterial { get { return m_kShared; } set { m_kShared = value; m_bInstanced = false; } }
		// Like the engine, the first read gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				// The copy gets "(Clone)" added to its name, while the engine names an instanced
				// material with " (Instance)".
				if (!m_bInstanced && m_kShared != null) { m_kShared = (Material)m_kShared.CloneAsset(); m_bInstanced = true; }
				return m_kShared;
			}
			set { sharedMaterial = value; }
		}
		public Material[] materials { get { return m_kShared == null ? new Material[0] : new[] { material }; } }
		public Bounds bounds
		{
			get
			{
				MeshFilter f = GetComponent<MeshFilter>();
				Bounds b = f != null && f.sharedMesh != null ? f.sharedMesh.bounds : new Bounds();
				// Rotation is ignored, so this box is the mesh bounds moved and scaled, while the
				// engine's world bounds enclose the rotated mesh.
				return new Bounds(transform.TransformPoint(b.center), Vector3.Scale(b.size, transform.lossyScale));
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
		public Transform[] bones = new Transform[0];
		public Bounds localBounds;
		public bool updateWhenOffscreen;
		/// <summary>
		/// Copies the shared mesh unposed, or empty arrays without one, while the engine bakes the
		/// current skinned pose.
		/// </summary>
		public void BakeMesh(Mesh mesh)
		{
			mesh.vertices = sharedMesh != null ? (Vector3[])sharedMesh.vertices.Clone() : new Vector3[0];
			mesh.uv = sharedMesh != null ? (Vector2[])sharedMesh.uv.Clone() : new Vector2[0];
			mesh.triangles = sharedMesh != null ? (int[])sharedMesh.triangles.Clone() : new int[0];
		}
	}

	public class MeshFilter : Component
	{
		Mesh m_kMesh;
		public Mesh sharedMesh { get { return m_kMesh; } }
		/// <summary>
		/// Gives the same object as sharedMesh, while the engine gives this filter its own copy on
		/// first read.
		/// </summary>
		public Mesh mesh { get { return m_kMesh ?? (m_kMesh = new Mesh()); } set { m_kMesh = value; } }
	}

	public class LightmapData
	{
		public Texture2D lightmapFar, lightmapNear;
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps = new LightmapData[0];
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor = Color.gray;
		public static float fogDensity = 0.01f;
		public static float fogStartDistance;
		public static float fogEndDistance = 300f;
		public static FogMode fogMode = FogMode.ExponentialSquared;
		public static Material skybox;
	}

	public static class QualitySettings
	{
		public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { }
	}

	public static class Graphics
	{
		public static void DrawTexture(Rect screenRect, Texture texture, Material mat) { }
	}

	// Immediate-mode GUI: no buttons are ever pressed.
	public class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin = new GUISkin();
		public static bool Button(Rect position, string text, GUIStyle style) { return false; }
		public static string TextArea(Rect position, string text) { return text; }
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyle() { }
		public GUIStyle(GUIStyle other) { fontSize = other.fontSize; }
	}

	// No GUI pass is ever run; the current event is a layout event.
	public class Event
	{
		public static Event current { get { return new Event(); } }
		public EventType type { get { return EventType.Layout; } }
	}

	public class GUIText : Behaviour
	{
		public string text;
		public Material material;
	}
}
