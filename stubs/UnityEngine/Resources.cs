// Stand-in for the Unity engine's Resources and AssetBundle: assets are files under EngineLoop.AssetRoot/Resources.
// Resources.Load("a/b") reads the file Resources/a/b.<any extension>; images give a Texture2D, sounds an AudioClip,
// anything else a TextAsset of the file's bytes. An AssetBundle read from the file d/n.uab loads its asset x from
// the file d/n/x.<any extension>, and its main asset is the bundle file itself as a TextAsset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> ms_kLoaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string strKey = EngineLoop.AssetRoot + "|" + path + "|" + systemTypeInstance.FullName;
			Object o;
			if (ms_kLoaded.TryGetValue(strKey, out o) && o) return o;
			o = LoadFile(path, systemTypeInstance);
			if (o != null) ms_kLoaded[strKey] = o;
			return o;
		}

		internal static Object LoadFile(string path, Type type)
		{
			return LoadFrom(Path.Combine(EngineLoop.AssetRoot, "Resources", path.Replace('\\', '/')), type);
		}

		internal static Object LoadFrom(string strFull, Type type)
		{
			string strDir = Path.GetDirectoryName(strFull), strName = Path.GetFileName(strFull);
			if (strName.Length == 0 || !Directory.Exists(strDir)) return null;
			foreach (string f in Directory.GetFiles(strDir, strName + ".*"))
			{
				if (Path.GetFileNameWithoutExtension(f) != strName) continue;
				Object o = FromFile(f);
				if (o != null && type.IsInstanceOfType(o)) return o;
			}
			return null;
		}

		internal static Object FromFile(string strFile)
		{
			byte[] kBytes = File.ReadAllBytes(strFile);
			Object o;
			switch (Path.GetExtension(strFile).ToLowerInvariant())
			{
				case ".png": case ".jpg": case ".jpeg":
					Texture2D t = new Texture2D(2, 2);
					t.LoadImage(kBytes);
					o = t;
					break;
				case ".wav": case ".ogg": case ".mp3":
					o = new AudioClip();
					break;
				default:
					o = new TextAsset(kBytes);
					break;
			}
			o.name = Path.GetFileNameWithoutExtension(strFile);
			return o;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (KeyValuePair<string, Object> kv in new List<KeyValuePair<string, Object>>(ms_kLoaded))
			{
				if (ReferenceEquals(kv.Value, assetToUnload)) ms_kLoaded.Remove(kv.Key);
			}
		}
		public static void UnloadUnusedAssets() { }
	}

	public class AssetBundle : Object
	{
		readonly string m_strFile;
		internal AssetBundle(string strFile) { m_strFile = strFile; name = Path.GetFileNameWithoutExtension(strFile); }
		public Object mainAsset { get { return File.Exists(m_strFile) ? Resources.FromFile(m_strFile) : null; } }
		public Object Load(string name)
		{
			return Resources.LoadFrom(Path.Combine(Path.ChangeExtension(m_strFile, null), name.Replace('\\', '/')), typeof(Object));
		}
		public void Unload(bool unloadAllLoadedObjects) { m_bDestroyed = true; }
	}
}
