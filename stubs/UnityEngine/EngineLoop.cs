// Stand-in for the Unity engine: the player loop that a host drives, one call a frame.
//
// Host-facing API:
//   UnityEngine.EngineLoop.AssetRoot        the project's asset folder (default: the current directory), read as the
//                                           engine reads its Assets folder: Resources.Load("a/b") comes from
//                                           AssetRoot/Resources/a/b.<ext>, AssetBundle assets from beside the bundle (see Resources.cs),
//                                           Application.dataPath is AssetRoot;
//                                           persistentDataPath and temporaryCachePath are folders of this run under the
//                                           system temp folder. Set it before loading anything.
//   UnityEngine.EngineLoop.Step(float dt)   runs one frame: advances Time by dt (scaled by Time.timeScale), calls
//                                           Start (before a behaviour's first Update), Update, due Invokes, resumes
//                                           coroutines (null / WaitForSeconds / WWW / nested), LateUpdate, then
//                                           WaitForEndOfFrame coroutines, then carries out pending Destroy calls.
//   UnityEngine.EngineLoop.QuitRequested    true once the program called Application.Quit; the host stops stepping.
// Awake and OnEnable run when a behaviour is added to, instantiated into or activated in an active hierarchy;
// OnDisable and OnDestroy when it is disabled, deactivated or destroyed, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public static string AssetRoot = Directory.GetCurrentDirectory();
		public static bool QuitRequested;

		internal static readonly List<GameObject> ms_kObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> ms_kBehaviours = new List<MonoBehaviour>();
		internal static readonly List<AsyncOperation> ms_kLoads = new List<AsyncOperation>();
		static readonly List<Coroutine> ms_kCoroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> ms_kInvokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> ms_kDestroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string, int), MethodInfo> ms_kMethods = new Dictionary<(Type, string, int), MethodInfo>();

		class InvokeEntry { public MonoBehaviour m_kOwner; public string m_strMethod; public float m_fTime, m_fRepeat; }

		/// <summary>
		/// Step itself sends no FixedUpdate or OnGUI, while Unity also sends FixedUpdate on its
		/// fixed timestep and OnGUI for GUI events.
		/// </summary>
		public static void Step(float deltaTime)
		{
			Time.Advance(deltaTime);
			foreach (AsyncOperation op in ms_kLoads.FindAll(o => o.allowSceneActivation)) LoadLevel(op);
			foreach (MonoBehaviour b in ms_kBehaviours.ToArray())
			{
				if (b.m_bStarted || !b.isActiveAndEnabled) continue;
				b.m_bStarted = true;
				object r = CallMessage(b, "Start");
				if (r is IEnumerator) b.StartCoroutine((IEnumerator)r);
			}
			SendToAll("Update");
			RunInvokes();
			RunCoroutines(false);
			SendToAll("LateUpdate");
			RunCoroutines(true);
			RunDestroys();
		}

		static void LoadLevel(AsyncOperation op)
		{
			ms_kLoads.Remove(op);
			foreach (GameObject go in ms_kObjects.ToArray())
			{
				if (go.transform.m_kParent == null && !go.m_bDontDestroyOnLoad) DestroyNow(go);
			}
			// The new level holds only this tagged camera, while Unity builds the objects saved in
			// the scene.
			GameObject kCamera = new GameObject("Main Camera");
			kCamera.tag = "MainCamera";
			kCamera.AddComponent<Camera>();
			Application.loadedLevel = op.m_nLevel;
			op.m_bDone = true;
		}

		static void SendToAll(string strMessage)
		{
			foreach (MonoBehaviour b in ms_kBehaviours.ToArray())
			{
				if (b.m_bStarted && b.isActiveAndEnabled) CallMessage(b, strMessage);
			}
		}

		// Finds an instance method by name on the behaviour's class or its bases, public or not.
		internal static MethodInfo FindMethod(Type t, string strName, int nArgs)
		{
			var kKey = (t, strName, nArgs);
			MethodInfo m;
			if (ms_kMethods.TryGetValue(kKey, out m)) return m;
			for (Type k = t; m == null && k != null && k != typeof(MonoBehaviour); k = k.BaseType)
			{
				foreach (MethodInfo c in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (c.Name == strName && c.GetParameters().Length == nArgs && !c.ContainsGenericParameters) { m = c; break; }
				}
			}
			ms_kMethods[kKey] = m;
			return m;
		}

		// Calls a message by name as the engine does: a thrown exception is logged, not passed on.
		internal static object CallMessage(MonoBehaviour b, string strName)
		{
			MethodInfo m = FindMethod(b.GetType(), strName, 0);
			return m == null ? null : Call(b, m, null);
		}

		internal static bool SendMessage(MonoBehaviour b, string strName, object value)
		{
			MethodInfo m = value != null ? FindMethod(b.GetType(), strName, 1) : null;
			if (m == null && (m = FindMethod(b.GetType(), strName, 0)) != null) { Call(b, m, null); return true; }
			if (m == null) m = FindMethod(b.GetType(), strName, 1);
			if (m == null) return false;
			Type p = m.GetParameters()[0].ParameterType;
			if (value == null && p.IsValueType) value = Activator.CreateInstance(p);
			Call(b, m, new object[] { value });
			return true;
		}

		static object Call(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
			catch (ArgumentException e)
			{
				Debug.LogError("Failed to call function " + m.Name + " of class " + b.GetType().Name + ": " + e.Message);
				return null;
			}
		}

		// --- lifecycle ---

		internal static void Register(GameObject go) { ms_kObjects.Add(go); }

		internal static void Awaken(MonoBehaviour b)
		{
			if (b.m_bAwoken || b.m_bDestroyed) return;
			b.m_bAwoken = true;
			ms_kBehaviours.Add(b);
			CallMessage(b, "Awake");
			if (b.enabled && !b.m_bDestroyed && b.gameObject.activeInHierarchy) CallMessage(b, "OnEnable");
		}

		// Called when a hierarchy turns active (Awake/OnEnable) or inactive (OnDisable, coroutines stopped).
		internal static void HierarchyActiveChanged(GameObject go, bool bActive)
		{
			foreach (Component c in go.m_kComponents.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.m_bDestroyed) continue;
				if (bActive)
				{
					if (!b.m_bAwoken) Awaken(b);
					else if (b.enabled) CallMessage(b, "OnEnable");
				}
				else
				{
					if (b.m_bAwoken && b.enabled) CallMessage(b, "OnDisable");
					StopCoroutines(b, null);
				}
			}
			foreach (Transform t in go.transform.m_kChildren.ToArray())
			{
				if (t.gameObject.activeSelf) HierarchyActiveChanged(t.gameObject, bActive);
			}
		}

		internal static void QueueDestroy(Object obj, float fDelay)
		{
			ms_kDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + fDelay));
		}

		static void RunDestroys()
		{
			List<KeyValuePair<Object, float>> kDue = ms_kDestroys.FindAll(d => d.Value <= Time.time);
			ms_kDestroys.RemoveAll(d => d.Value <= Time.time);
			foreach (KeyValuePair<Object, float> d in kDue) DestroyNow(d.Key);
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.m_bDestroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy) CallAll(go, "OnDisable", true);
				CallAll(go, "OnDestroy", false);
				if (go.transform.m_kParent != null) go.transform.m_kParent.m_kChildren.Remove(go.transform);
				MarkDestroyed(go);
				return;
			}
			Component c = obj as Component;
			if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && b.m_bAwoken)
			{
				if (b.isActiveAndEnabled) CallMessage(b, "OnDisable");
				CallMessage(b, "OnDestroy");
			}
			if (c != null)
			{
				if (c.m_kGameObject != null) c.m_kGameObject.m_kComponents.Remove(c);
				ForgetComponent(c);
			}
			obj.m_bDestroyed = true;
		}

		static void CallAll(GameObject go, string strMessage, bool bEnabledOnly)
		{
			foreach (Component c in go.m_kComponents.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.m_bAwoken && !b.m_bDestroyed && (!bEnabledOnly || b.enabled)) CallMessage(b, strMessage);
			}
			foreach (Transform t in go.transform.m_kChildren.ToArray())
			{
				if (!bEnabledOnly || t.gameObject.activeSelf) CallAll(t.gameObject, strMessage, bEnabledOnly);
			}
		}

		static void MarkDestroyed(GameObject go)
		{
			foreach (Transform t in go.transform.m_kChildren.ToArray()) MarkDestroyed(t.gameObject);
			foreach (Component c in go.m_kComponents) ForgetComponent(c);
			go.m_bDestroyed = true;
			ms_kObjects.Remove(go);
		}

		static void ForgetComponent(Component c)
		{
			c.m_bDestroyed = true;
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			ms_kBehaviours.Remove(b);
			StopCoroutines(b, null);
			ms_kInvokes.RemoveAll(i => i.m_kOwner == b);
		}

		// --- coroutines ---

		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine, string strName)
		{
			if (routine == null) return null;
			if (!b.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + b.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { m_kOwner = b, m_kRoutine = routine, m_strName = strName };
			ms_kCoroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour b, Predicate<Coroutine> kMatch)
		{
			foreach (Coroutine co in ms_kCoroutines.FindAll(c => c.m_kOwner == b && (kMatch == null || kMatch(c))))
			{
				co.m_bDone = true;
				ms_kCoroutines.Remove(co);
			}
		}

		static void Advance(Coroutine co)
		{
			co.m_nFrame = Time.frameCount;
			bool bMore;
			try
			{
				bMore = co.m_kRoutine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				bMore = false;
			}
			if (!bMore)
			{
				co.m_bDone = true;
				ms_kCoroutines.Remove(co);
				return;
			}
			object w = co.m_kRoutine.Current;
			if (w is WaitForSeconds) co.m_fResumeAt = Time.time + ((WaitForSeconds)w).m_fSeconds;
			else if (w is IEnumerator) w = StartCoroutine(co.m_kOwner, (IEnumerator)w, null);
			co.m_kWait = w;
		}

		static bool Ready(Coroutine co, bool bEndOfFrame)
		{
			object w = co.m_kWait;
			if (w is WaitForEndOfFrame) return bEndOfFrame;
			if (bEndOfFrame) return false;
			if (w is Coroutine) return ((Coroutine)w).m_bDone;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (co.m_nFrame >= Time.frameCount) return false;
			if (w is WaitForSeconds) return Time.time >= co.m_fResumeAt;
			return true;
		}

		static void RunCoroutines(bool bEndOfFrame)
		{
			for (bool bProgress = true; bProgress; )
			{
				bProgress = false;
				foreach (Coroutine co in ms_kCoroutines.ToArray())
				{
					if (co.m_bDone || !Ready(co, bEndOfFrame)) continue;
					Advance(co);
					bProgress = true;
				}
			}
		}

		// --- invokes ---

		internal static void Invoke(MonoBehaviour b, string strMethod, float fTime, float fRepeat)
		{
			ms_kInvokes.Add(new InvokeEntry { m_kOwner = b, m_strMethod = strMethod, m_fTime = Time.time + fTime, m_fRepeat = fRepeat });
		}

		internal static void CancelInvoke(MonoBehaviour b, string strMethod)
		{
			ms_kInvokes.RemoveAll(i => i.m_kOwner == b && i.m_strMethod == strMethod);
		}

		internal static bool IsInvoking(MonoBehaviour b, string strMethod)
		{
			return ms_kInvokes.Exists(i => i.m_kOwner == b && (strMethod == null || i.m_strMethod == strMethod));
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry i in ms_kInvokes.ToArray())
			{
				if (i.m_fTime > Time.time || !ms_kInvokes.Contains(i)) continue;
				if (i.m_fRepeat > 0f) i.m_fTime += i.m_fRepeat;
				else ms_kInvokes.Remove(i);
				if (!i.m_kOwner.m_bDestroyed) CallMessage(i.m_kOwner, i.m_strMethod);
			}
		}
	}
}
