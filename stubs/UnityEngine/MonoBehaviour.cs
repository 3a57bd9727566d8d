// Stand-in for the Unity engine's MonoBehaviour: coroutines and invokes, run by EngineLoop.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_bAwoken, m_bStarted;

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			System.Reflection.MethodInfo m = EngineLoop.FindMethod(GetType(), methodName, value == null ? 0 : 1) ?? EngineLoop.FindMethod(GetType(), methodName, 1);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			IEnumerator r = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value });
			return EngineLoop.StartCoroutine(this, r, methodName);
		}
		public void StopCoroutine(string methodName) { EngineLoop.StopCoroutines(this, c => c.m_strName == methodName); }

		public void Invoke(string methodName, float time) { EngineLoop.Invoke(this, methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.Invoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { EngineLoop.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) { return EngineLoop.IsInvoking(this, methodName); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_fSeconds;
		public WaitForSeconds(float seconds) { m_fSeconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_kOwner;
		internal IEnumerator m_kRoutine;
		internal string m_strName;
		internal object m_kWait;
		internal float m_fResumeAt;
		internal int m_nFrame;
		internal bool m_bDone;
	}
}
