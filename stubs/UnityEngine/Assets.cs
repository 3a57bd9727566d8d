// Stand-in for the Unity engine's asset types: text, textures, materials, shaders, meshes, clips and curves.
// Nothing is drawn or played; the objects keep their fields (shader properties set by name are not kept).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] m_kBytes;
		internal TextAsset(byte[] kBytes) { m_kBytes = kBytes; }
		public byte[] bytes { get { return m_kBytes; } }
		public string text { get { return new UTF8Encoding(false).GetString(m_kBytes).TrimStart('\uFEFF'); } }
		public override string ToString() { return text; }
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, int> ms_kIds = new Dictionary<string, int>();
		/// <summary>
		/// Any name gives a new shader here, while Unity returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
		public static int PropertyToID(string name)
		{
			int n;
			if (!ms_kIds.TryGetValue(name, out n)) ms_kIds[name] = n = ms_kIds.Count + 1;
			return n;
		}
		public static void EnableKeyword(string keyword) { }
		public static void DisableKeyword(string keyword) { }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public int renderQueue = -1;
		public Color color = Color.white;
		public Material(Shader shader) { this.shader = shader; name = ""; }
		public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; color = source.color; renderQueue = source.renderQueue; name = source.name; }
		public void SetColor(string propertyName, Color color) { }
		public void SetColor(int nameID, Color color) { }
		public void SetFloat(string propertyName, float value) { }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public TextureWrapMode wrapMode;
	}

	public class Texture2D : Texture
	{
		Color[] m_kPixels;
		public Texture2D(int width, int height) { Resize(width, height); }
		void Resize(int w, int h) { this.width = w; this.height = h; m_kPixels = new Color[w * h]; }
		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) m_kPixels[y * width + x] = color; }
		/// <summary>
		/// Coordinates out of range clamp to the edge whatever wrapMode says, while Unity wraps
		/// them when the wrap mode is Repeat.
		/// </summary>
		public Color GetPixel(int x, int y) { return m_kPixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		public Color GetPixelBilinear(float u, float v)
		{
			if (width == 0 || height == 0) return Color.clear;
			float x = u * width - 0.5f, y = v * height - 0.5f;
			int x0 = Mathf.FloorToInt(x), y0 = Mathf.FloorToInt(y);
			float fx = x - x0, fy = y - y0;
			return Color.Lerp(Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), fx), Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), fx), fy);
		}
		public void Apply() { }
		// Nothing is rendered, so the pixels read from the screen are black.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++) for (int x = 0; x < (int)source.width; x++) SetPixel(destX + x, destY + y, Color.black);
		}
		// Takes the size from a PNG or JPEG header; the pixels are not decoded.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24) return false;
			if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				// Resize makes a fresh pixel array, so every pixel reads as transparent black
				// after a successful load, where Unity would hold the decoded image.
				Resize(BigEndian(data, 16), BigEndian(data, 20));
				return true;
			}
			for (int i = 2; data[0] == 0xFF && data[1] == 0xD8 && i + 9 < data.Length; i += 2 + (data[i + 2] << 8 | data[i + 3]))
			{
				if (data[i + 1] >= 0xC0 && data[i + 1] <= 0xC2) { Resize(data[i + 7] << 8 | data[i + 8], data[i + 5] << 8 | data[i + 6]); return true; }
			}
			return false;
		}
		static int BigEndian(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }
		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++) { Color32 c = m_kPixels[y * width + x]; raw.Write(new[] { c.r, c.g, c.b, c.a }, 0, 4); }
			}
			MemoryStream z = new MemoryStream();
			using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			PutBigEndian(ihdr, 0, width); PutBigEndian(ihdr, 4, height);
			ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void PutBigEndian(byte[] b, int i, int v) { b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			PutBigEndian(head, 0, data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
			s.Write(head, 0, 8); s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			byte[] c = new byte[4];
			PutBigEndian(c, 0, (int)~crc);
			s.Write(c, 0, 4);
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public BoneWeight[] boneWeights = new BoneWeight[0];
		public Matrix4x4[] bindposes = new Matrix4x4[0];
		public Bounds bounds;
		public void RecalculateBounds()
		{
			bounds = vertices.Length == 0 ? new Bounds() : new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices) bounds.Encapsulate(v);
		}
		public void CombineMeshes(CombineInstance[] combine)
		{
			List<Vector3> kVerts = new List<Vector3>();
			List<Vector2> kUv = new List<Vector2>();
			List<int> kTris = new List<int>();
			foreach (CombineInstance c in combine)
			{
				if (c.mesh == null) continue;
				int nBase = kVerts.Count;
				foreach (Vector3 v in c.mesh.vertices) kVerts.Add(c.transform.MultiplyPoint(v));
				kUv.AddRange(c.mesh.uv);
				foreach (int t in c.mesh.triangles) kTris.Add(nBase + t);
			}
			vertices = kVerts.ToArray(); uv = kUv.ToArray(); triangles = kTris.ToArray();
			RecalculateBounds();
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
	}

	[Serializable]
	public class AnimationCurve
	{
		/// <summary>
		/// Here keys is a plain array field, so changing an element changes the curve at once,
		/// while Unity's keys property returns a copy that must be assigned back.
		/// </summary>
		public Keyframe[] keys = new Keyframe[0];
		public int length { get { return keys.Length; } }
		// Hermite between the keys around time, clamped outside them.
		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				if (time > keys[i].time) continue;
				Keyframe a = keys[i - 1], b = keys[i];
				float dt = b.time - a.time, t = dt > 0f ? (time - a.time) / dt : 0f, t2 = t * t, t3 = t2 * t;
				return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * a.outTangent * dt + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * b.inTangent * dt;
			}
			return keys[keys.Length - 1].value;
		}
	}
}
