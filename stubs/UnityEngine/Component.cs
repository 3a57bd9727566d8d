// Stand-in for the Unity engine's Component and Behaviour: what is attached to a GameObject.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_kGameObject;

		public GameObject gameObject { get { return m_kGameObject; } }
		public Transform transform { get { return m_kGameObject != null ? m_kGameObject.transform : null; } }
		public override string name { get { return m_kGameObject != null ? m_kGameObject.name : base.name; } set { if (m_kGameObject != null) m_kGameObject.name = value; else base.name = value; } }

		public T GetComponent<T>() { return m_kGameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return m_kGameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_kGameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_kGameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_kGameObject.SendMessageUpwards(methodName, value, options); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { m_kGameObject.SendMessageUpwards(methodName, null, options); }
		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_kGameObject.BroadcastMessage(methodName, parameter, options); }

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		// The copy Instantiate makes for a new GameObject; behaviours get their fields from the serializer afterwards.
		internal virtual Component CloneFor(GameObject go)
		{
			Component c = this is MonoBehaviour ? (Component)Activator.CreateInstance(GetType(), true) : (Component)CopyObject();
			c.m_kGameObject = go;
			if (c is Behaviour) ((Behaviour)c).m_bEnabled = ((Behaviour)this).m_bEnabled;
			return c;
		}
	}

	public class Behaviour : Component
	{
		internal bool m_bEnabled = true;

		public bool enabled
		{
			get { return m_bEnabled; }
			set
			{
				if (m_bEnabled == value) return;
				m_bEnabled = value;
				MonoBehaviour b = this as MonoBehaviour;
				if (b != null && b.m_bAwoken && !m_bDestroyed && gameObject.activeInHierarchy) EngineLoop.CallMessage(b, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return m_bEnabled && !m_bDestroyed && m_kGameObject != null && m_kGameObject.activeInHierarchy; } }
	}
}
