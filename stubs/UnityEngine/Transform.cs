// Stand-in for the Unity engine's Transform: the parent/child tree with local and world position, rotation and scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_kParent;
		internal List<Transform> m_kChildren = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Keeps the world position, rotation and scale, as the engine does.
		public Transform parent
		{
			get { return m_kParent; }
			set { Reparent(value); }
		}
		void Reparent(Transform p)
		{
			if (p == m_kParent) return;
			for (Transform k = p; k != null; k = k.m_kParent)
			{
				if (k == this) { Debug.LogError("Cannot make a transform its own child."); return; }
			}
			Vector3 kPos = position, kScale = lossyScale;
			Quaternion kRot = rotation;
			bool bWas = gameObject.activeInHierarchy;
			if (m_kParent != null) m_kParent.m_kChildren.Remove(this);
			m_kParent = p;
			if (p != null) p.m_kChildren.Add(this);
			position = kPos;
			rotation = kRot;
			Vector3 s = p != null ? p.lossyScale : Vector3.one;
			localScale = new Vector3(Div(kScale.x, s.x), Div(kScale.y, s.y), Div(kScale.z, s.z));
			if (bWas != gameObject.activeInHierarchy) EngineLoop.HierarchyActiveChanged(gameObject, !bWas);
		}
		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		internal Transform root { get { Transform t = this; while (t.m_kParent != null) t = t.m_kParent; return t; } }
		public int childCount { get { return m_kChildren.Count; } }
		public Transform GetChild(int index) { return m_kChildren[index]; }
		public IEnumerator GetEnumerator() { return m_kChildren.ToArray().GetEnumerator(); }
		public void DetachChildren() { foreach (Transform t in m_kChildren.ToArray()) t.parent = null; }

		// A path of child names separated by '/'.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string s in name.Split('/'))
			{
				if (s.Length == 0) continue;
				t = t.m_kChildren.Find(c => c.name == s);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }

		public Vector3 position
		{
			get { return m_kParent == null ? localPosition : m_kParent.TransformPoint(localPosition); }
			set { localPosition = m_kParent == null ? value : m_kParent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_kParent == null ? localRotation : m_kParent.rotation * localRotation; }
			set { localRotation = m_kParent == null ? value : Quaternion.Inverse(m_kParent.rotation) * value; }
		}
		public Vector3 lossyScale { get { return m_kParent == null ? localScale : Vector3.Scale(m_kParent.lossyScale, localScale); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = localPosition + localRotation * Vector3.Scale(localScale, p);
			return m_kParent == null ? v : m_kParent.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(localRotation) * ((m_kParent == null ? p : m_kParent.InverseTransformPoint(p)) - localPosition);
			return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		/// <summary>
		/// Built from world position, rotation and lossyScale, so under a rotated parent with
		/// unequal scale it drops the shear that Unity's matrix, the product of the parents'
		/// matrices, keeps.
		/// </summary>
		public Matrix4x4 localToWorldMatrix { get { return Matrix4x4.TRS(position, rotation, lossyScale); } }
		public Matrix4x4 worldToLocalMatrix
		{
			get
			{
				Vector3 s = lossyScale, inv = new Vector3(Div(1f, s.x), Div(1f, s.y), Div(1f, s.z));
				Quaternion q = Quaternion.Inverse(rotation);
				return Matrix4x4.TRS(Vector3.zero, Quaternion.identity, inv) * Matrix4x4.TRS(q * -position, q, Vector3.one);
			}
		}

		/// <summary>
		/// Ignores relativeTo and always moves in world space, unlike Unity, which moves along the
		/// object's own axes for Space.Self.
		/// </summary>
		public void Translate(Vector3 translation, Space relativeTo) { position += translation; }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) { Vector3 d = worldPosition - position; if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d); }
	}
}
