// Stand-in for the Unity engine's Object: names, destroyed objects comparing equal to null, Destroy, Instantiate, Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int ms_nNextId;
		int m_nId = ++ms_nNextId;
		string m_strName = "";
		internal bool m_bDestroyed;
		internal bool m_bDontDestroyOnLoad;

		public virtual string name { get { return m_strName; } set { m_strName = value; } }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && !this; }
		public override int GetHashCode() { return m_nId; }

		static bool IsNull(Object o) { return (object)o == null || o.m_bDestroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if ((object)a == null || (object)b == null) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		// Takes effect at the end of the current frame, or after t seconds.
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (!IsNull(obj)) EngineLoop.QueueDestroy(obj, t); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DestroyImmediate(Object obj) { EngineLoop.DestroyNow(obj); }
		// Kept by the object's root GameObject.
		public static void DontDestroyOnLoad(Object target)
		{
			if (IsNull(target)) return;
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go != null) go.transform.root.gameObject.m_bDontDestroyOnLoad = true;
			else target.m_bDontDestroyOnLoad = true;
		}

		public static Object Instantiate(Object original)
		{
			Component c = original as Component;
			GameObject go = c != null ? c.gameObject : original as GameObject;
			return go == null ? Instantiate(original, Vector3.zero, Quaternion.identity) : Instantiate(original, go.transform.position, go.transform.rotation);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			Component c = original as Component;
			GameObject go = c != null ? c.gameObject : original as GameObject;
			if (go == null) return original.CloneAsset();
			Dictionary<object, object> kMap = new Dictionary<object, object>();
			GameObject clone = CloneTree(go, null, kMap);
			clone.name = go.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (KeyValuePair<object, object> kv in kMap)
			{
				if (kv.Key is MonoBehaviour) Serialization.CopyFields(kv.Key, kv.Value, kMap);
			}
			if (clone.activeInHierarchy) EngineLoop.HierarchyActiveChanged(clone, true);
			return c != null ? (Object)kMap[c] : clone;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> kMap)
		{
			GameObject go = new GameObject(src.name);
			kMap[src] = go;
			go.layer = src.layer;
			go.tag = src.tag;
			go.m_bActiveSelf = src.activeSelf;
			Transform t = go.transform;
			kMap[src.transform] = t;
			t.m_kParent = parent;
			if (parent != null) parent.m_kChildren.Add(t);
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			foreach (Component c in src.m_kComponents)
			{
				if (c is Transform) continue;
				Component k = c.CloneFor(go);
				go.m_kComponents.Add(k);
				kMap[c] = k;
			}
			foreach (Transform child in src.transform.m_kChildren) CloneTree(child.gameObject, t, kMap);
			return go;
		}

		// A copy of an asset (material, texture...): same fields, new identity.
		internal Object CloneAsset()
		{
			Object o = CopyObject();
			o.name = name + "(Clone)";
			return o;
		}
		internal Object CopyObject()
		{
			Object o = (Object)MemberwiseClone();
			o.m_nId = ++ms_nNextId;
			return o;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] a = FindObjectsOfType(type);
			return a.Length > 0 ? a[0] : null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> kList = new List<Object>();
			foreach (GameObject go in EngineLoop.ms_kObjects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) kList.Add(go);
				foreach (Component c in go.m_kComponents)
				{
					if (type.IsInstanceOfType(c)) kList.Add(c);
				}
			}
			Array a = Array.CreateInstance(type, kList.Count);
			for (int i = 0; i < kList.Count; i++) a.SetValue(kList[i], i);
			return (Object[])a;
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }
	}

	// Copies a behaviour's fields the way the engine's serializer does on Instantiate: public or [SerializeField]
	// fields of serializable types; references into the copied hierarchy point at the copies.
	static class Serialization
	{
		internal static void CopyFields(object src, object dst, Dictionary<object, object> kMap)
		{
			CopyFields(src, dst, kMap, 0);
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> kMap, int nDepth)
		{
			for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					if (!IsSerializable(f.FieldType)) continue;
					f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, kMap, nDepth));
				}
			}
		}

		internal static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			// Unlike the engine's serializer, which skips a container of containers, this accepts
			// nested arrays and lists such as int[][] or List<int[]>, and CopyValue copies them in
			// full.
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
			if (t.IsValueType && t.Namespace == "UnityEngine") return true;
			return !t.IsAbstract && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t);
		}

		static object CopyValue(object v, Type t, Dictionary<object, object> kMap, int nDepth)
		{
			// A null value stays null in the copy here, while the engine's serializer, which keeps
			// no null for a custom [Serializable] class, gives such a field a new instance.
			if (v == null) return null;
			Object o = v as Object;
			if (o != null) { object k; return kMap.TryGetValue(o, out k) ? k : o; }
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || (t.IsValueType && t.Namespace == "UnityEngine")) return v;
			if (nDepth > 7) return null;
			if (t.IsArray)
			{
				Array a = (Array)v, r = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), t.GetElementType(), kMap, nDepth + 1), i);
				return r;
			}
			if (v is IList && t.IsGenericType)
			{
				IList r = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) r.Add(CopyValue(e, t.GetGenericArguments()[0], kMap, nDepth + 1));
				return r;
			}
			object c = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(v.GetType());
			CopyFields(v, c, kMap, nDepth + 1);
			return c;
		}
	}
}
