// Stand-in for the Unity engine's GameObject: components by type, active state, messages by name, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_kComponents = new List<Component>();
		internal bool m_bActiveSelf = true;
		readonly Transform m_kTransform;
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			m_kTransform = new Transform();
			m_kTransform.m_kGameObject = this;
			m_kComponents.Add(m_kTransform);
			EngineLoop.Register(this);
		}

		public Transform transform { get { return m_kTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_bActiveSelf; } }
		public bool activeInHierarchy
		{
			get { return m_bActiveSelf && !m_bDestroyed && (m_kTransform.m_kParent == null || m_kTransform.m_kParent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			if (m_bActiveSelf == value || m_bDestroyed) return;
			bool bWas = activeInHierarchy;
			m_bActiveSelf = value;
			if (bWas != activeInHierarchy) EngineLoop.HierarchyActiveChanged(this, !bWas);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_kGameObject = this;
			m_kComponents.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && activeInHierarchy) EngineLoop.Awaken(b);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_kComponents)
			{
				if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in m_kComponents)
			{
				if (c.GetType().Name == type) return c;
			}
			return null;
		}
		public T[] GetComponents<T>() { return Collect<T>(false, true); }
		public T GetComponentInChildren<T>() { T[] a = Collect<T>(true, false); return a.Length > 0 ? a[0] : default(T); }
		public T[] GetComponentsInChildren<T>() { return Collect<T>(true, false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(true, includeInactive); }

		T[] Collect<T>(bool bChildren, bool bIncludeInactive)
		{
			List<T> kList = new List<T>();
			Collect(kList, bChildren, bIncludeInactive);
			return kList.ToArray();
		}
		void Collect<T>(List<T> kList, bool bChildren, bool bIncludeInactive)
		{
			if (!bIncludeInactive && !activeInHierarchy) return;
			foreach (Component c in m_kComponents)
			{
				if (c is T) kList.Add((T)(object)c);
			}
			if (!bChildren) return;
			foreach (Transform t in m_kTransform.m_kChildren) t.gameObject.Collect(kList, true, bIncludeInactive);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Send(methodName, value) && options == SendMessageOptions.RequireReceiver) NoReceiver(methodName);
		}
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool bFound = false;
			for (Transform t = m_kTransform; t != null; t = t.m_kParent) bFound |= t.gameObject.Send(methodName, value);
			if (!bFound && options == SendMessageOptions.RequireReceiver) NoReceiver(methodName);
		}
		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Broadcast(methodName, parameter) && options == SendMessageOptions.RequireReceiver) NoReceiver(methodName);
		}

		bool Broadcast(string methodName, object value)
		{
			bool bFound = Send(methodName, value);
			foreach (Transform t in m_kTransform.m_kChildren.ToArray()) bFound |= t.gameObject.Broadcast(methodName, value);
			return bFound;
		}
		bool Send(string methodName, object value)
		{
			bool bFound = false;
			foreach (Component c in m_kComponents.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.m_bDestroyed) bFound |= EngineLoop.SendMessage(b, methodName, value);
			}
			return bFound;
		}
		void NoReceiver(string methodName) { Debug.LogError("SendMessage " + methodName + " has no receiver!"); }

		// By name among active objects; a name with '/' is a path from a root object.
		public static GameObject Find(string name)
		{
			if (name.IndexOf('/') >= 0)
			{
				string strPath = name.TrimStart('/');
				int n = strPath.IndexOf('/');
				string strRoot = n < 0 ? strPath : strPath.Substring(0, n);
				foreach (GameObject go in EngineLoop.ms_kObjects)
				{
					if (go.name != strRoot || go.m_kTransform.m_kParent != null || !go.activeInHierarchy) continue;
					Transform t = n < 0 ? go.m_kTransform : go.m_kTransform.Find(strPath.Substring(n + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			foreach (GameObject go in EngineLoop.ms_kObjects)
			{
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}
		/// <summary>
		/// Any tag string is accepted here and may give an empty array, while the engine throws a
		/// UnityException for a tag not defined in its tag manager.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return EngineLoop.ms_kObjects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}
}
