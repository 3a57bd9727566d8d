// Stand-in for the Unity engine's Time, Application, Screen, SystemInfo, Input, PlayerPrefs and Caching.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;

		internal static void Advance(float fStep)
		{
			deltaTime = fStep * timeScale;
			time += deltaTime;
			// Advances only by the step passed in, unlike Unity, where this value follows the real
			// clock whatever the frames do.
			realtimeSinceStartup += fStep;
			frameCount++;
		}
	}

	public static class Application
	{
		static readonly string ms_strTemp = Path.Combine(Path.GetTempPath(), "UnityEngine-" + Environment.ProcessId);

		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static int loadedLevel { get; internal set; }
		// There are no scene files: loading level n destroys the objects not kept by DontDestroyOnLoad, sets loadedLevel
		// and makes the blank scene's one object, a camera tagged MainCamera, at the next frame once allowSceneActivation
		// is true.
		public static AsyncOperation LoadLevelAsync(int index)
		{
			AsyncOperation op = new AsyncOperation { m_nLevel = index };
			EngineLoop.ms_kLoads.Add(op);
			return op;
		}
		public static int targetFrameRate = -1;
		/// <summary>
		/// Fixed value: this stub never reports a lost or mobile connection, unlike Unity, which
		/// reports the device's actual state.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		// Read-only data under the host's asset folder; writable data in a folder of this run under the system temp folder.
		public static string dataPath { get { return EngineLoop.AssetRoot; } }
		public static string persistentDataPath { get { return Directory.CreateDirectory(Path.Combine(ms_strTemp, "persistent")).FullName; } }
		public static string temporaryCachePath { get { return Directory.CreateDirectory(Path.Combine(ms_strTemp, "cache")).FullName; } }
		/// <summary>
		/// Only logs the address, unlike Unity, which opens it in the system's browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
		/// <summary>
		/// Writes no file, unlike Unity, which saves a screenshot under the given name.
		/// </summary>
		public static void CaptureScreenshot(string filename) { }
		public static void Quit() { EngineLoop.QuitRequested = true; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int m_nLevel;
		internal bool m_bDone;
		public bool allowSceneActivation = true;
		public bool isDone { get { return m_bDone; } }
		public float progress { get { return m_bDone ? 1f : 0.9f; } }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static int sleepTimeout;
		/// <summary>
		/// Takes effect at once, unlike Unity, which switches resolution only when the current
		/// frame ends.
		/// </summary>
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "PC"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string deviceUniqueIdentifier { get { return "00000000000000000000000000000000"; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
		/// <summary>
		/// Reports the memory the .NET garbage collector sees as available, which can be less than
		/// the machine's RAM that Unity reports.
		/// </summary>
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static int graphicsPixelFillrate { get { return -1; } }
		public static int graphicsShaderLevel { get { return 0; } }
		public static int supportedRenderTargetCount { get { return 1; } }
	}

	// No input device: nothing is ever pressed or touched.
	public static class Input
	{
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
		public static float GetAxis(string axisName) { return 0f; }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> ms_kValues = new Dictionary<string, object>();

		public static bool HasKey(string key) { return ms_kValues.ContainsKey(key); }
		public static void SetInt(string key, int value) { ms_kValues[key] = value; }
		public static void SetFloat(string key, float value) { ms_kValues[key] = value; }
		public static void SetString(string key, string value) { ms_kValues[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { object v; return ms_kValues.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return ms_kValues.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return ms_kValues.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
	}

	public static class Caching
	{
		public static bool ready { get { return true; } }
		public static long maximumAvailableDiskSpace = long.MaxValue;
		public static long spaceFree { get { return maximumAvailableDiskSpace - spaceOccupied; } }
		public static long spaceOccupied { get { return 0; } }
	}
}
