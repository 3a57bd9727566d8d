// Stand-in for the Unity engine's enums, attributes and the Android bridge.
using System;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended }
	public enum LogType { Error, Exception }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum TextAlignment { Left, Center, Right }
	public enum FogMode { ExponentialSquared }
	public enum NetworkReachability { ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum Space { World }
	public enum TextureWrapMode { Repeat }
	public enum WrapMode { Default }
	public enum EventType { Repaint, Layout }
	public enum KeyCode { P = 112 }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	/// <summary>
	/// Holds one required type, while the engine's RequireComponent also takes two or three.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	// No Java runtime here: calls do nothing and answer the type's default.
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public void Dispose() { }
	}
}
