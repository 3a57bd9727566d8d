// Stand-in for the Unity engine's Resources and AssetBundle: assets are files under EngineLoop.AssetRoot/Resources.
// Resources.Load("a/b") reads the file Resources/a/b.<any extension>; images give a Texture2D, sounds an AudioClip,
// anything else a TextAsset of the file's bytes. An AssetBundle read from the file d/n.uab loads its asset x from
// the file d/n/x.<any extension>, and its main asset is the bundle file itself as a TextAsset.
// Placeholder prefabs: a file x.prefab stands for an engine prefab, as text with one component type name a line (an
// empty file is a blank object). It loads as a GameObject carrying those components; each serialized reference field
// of theirs (public or [SerializeField], of GameObject or a Component type) holds a blank child object of that type,
// as the engine fills a prefab's references; an array its field already sizes holds one in each slot, and other
// arrays and lists are empty. No layout, positions or art. The
// prefab is an asset, out of the scene: its behaviours wake in the copies Instantiate makes.
// Missing art asked for by its type (AudioClip, Texture2D) is a blank one; an untyped load of a missing file is null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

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
			if (o == null && (systemTypeInstance == typeof(AudioClip) || systemTypeInstance == typeof(Texture2D)))
			{
				o = systemTypeInstance == typeof(AudioClip) ? new AudioClip() : (Object)new Texture2D(2, 2);
				o.name = Path.GetFileName(path);
			}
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
				case ".prefab":
					o = Prefab(Path.GetFileNameWithoutExtension(strFile), System.Text.Encoding.UTF8.GetString(kBytes));
					break;
				default:
					o = new TextAsset(kBytes);
					break;
			}
			o.name = Path.GetFileNameWithoutExtension(strFile);
			return o;
		}

		// Also reached by tests for a screen no placeholder file holds.
		public static GameObject Prefab(string strName, string strText)
		{
			GameObject go = AssetObject(strName, null);
			go.m_bActiveSelf = false;
			foreach (string strLine in strText.Split('\n'))
			{
				string strType = strLine.Trim();
				if (strType.Length == 0) continue;
				Type t = null;
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					if (t == null) t = a.GetType(strType);
				}
				if (t == null || !typeof(Component).IsAssignableFrom(t)) { Debug.LogError("Prefab " + strName + ": no component " + strType); continue; }
				Component c = go.AddComponent(t);
				for (Type k = t; k != typeof(MonoBehaviour) && k != typeof(Component); k = k.BaseType)
				{
					foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
						Type ft = f.FieldType;
						Array a = f.GetValue(c) as Array;
						if (a != null && a.Rank == 1 && IsReference(ft.GetElementType()))
						{
							for (int i = 0; i < a.Length; i++)
							{
								if (a.GetValue(i) == null) a.SetValue(Child(ft.GetElementType(), f.Name + i, go), i);
							}
							continue;
						}
						if (ft.IsArray || ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
						{
							if (f.GetValue(c) == null && Serialization.IsSerializable(ft)) f.SetValue(c, ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0) : Activator.CreateInstance(ft));
							continue;
						}
						if (IsReference(ft)) f.SetValue(c, Child(ft, f.Name, go));
					}
				}
			}
			go.m_bActiveSelf = true;
			return go;
		}

		static bool IsReference(Type t)
		{
			return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) && !t.IsAbstract;
		}

		static object Child(Type t, string strName, GameObject go)
		{
			GameObject child = AssetObject(strName, go.transform);
			return t == typeof(GameObject) ? child : t == typeof(Transform) ? child.transform : (object)child.AddComponent(t);
		}

		static GameObject AssetObject(string strName, Transform kParent)
		{
			GameObject go = new GameObject(strName);
			EngineLoop.ms_kObjects.Remove(go);
			go.transform.parent = kParent;
			return go;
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
