// Stand-in for the Unity engine: the frame loop that the host runs, and the engine's static
// services (input, time, screen, log, levels, resources) kept where the host can read and set them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's handle on the stand-in: the scene's objects, one frame at a time, and what the
	/// frames produced.
	/// </summary>
	public static class Engine
	{
		private static Dictionary<(Type, string), MethodInfo> mMethods = new Dictionary<(Type, string), MethodInfo>();

		internal static List<GameObject> mObjects = new List<GameObject>();
		internal static List<Object> mPendingDestroy = new List<Object>();
		internal static int mFrame;

		/// <summary>
		/// The log, sound and error lines, in order, since the host last took them.
		/// </summary>
		public static List<string> Output = new List<string>();
		/// <summary>
		/// What OnGUI drew in the last frame.
		/// </summary>
		public static List<string> Drawn = new List<string>();

		internal static void Record(string aLine) { Output.Add(aLine); }

		/// <summary>
		/// Destroys every object, as loading a level does.
		/// </summary>
		public static void Clear()
		{
			foreach (GameObject tempObject in mObjects.ToArray()) tempObject.DestroyNow();
			mPendingDestroy.Clear();
		}

		/// <summary>
		/// Finds a message on the most derived class that declares it, and calls it; an exception is
		/// recorded as an error and the frame goes on.
		/// </summary>
		internal static object Call(MonoBehaviour aBehaviour, string aName, params object[] aArguments)
		{
			MethodInfo tempMethod = Find(aBehaviour.GetType(), aName, aArguments.Length);
			if (tempMethod == null) return null;
			try
			{
				return tempMethod.Invoke(tempMethod.IsStatic ? null : aBehaviour, aArguments);
			}
			catch (TargetInvocationException aException)
			{
				Record("error: " + aBehaviour.GetType().Name + "." + aName + ": " + aException.InnerException.GetType().Name + ": " + aException.InnerException.Message);
				return null;
			}
		}

		internal static void Call(GameObject aObject, string aName, params object[] aArguments)
		{
			foreach (MonoBehaviour tempBehaviour in aObject.GetComponents<MonoBehaviour>())
			{
				if (tempBehaviour.enabled) Call(tempBehaviour, aName, aArguments);
			}
		}

		private static MethodInfo Find(Type aType, string aName, int aCount)
		{
			MethodInfo tempFound;
			if (mMethods.TryGetValue((aType, aName), out tempFound)) return tempFound;
			for (Type tempType = aType; tempFound == null && tempType != typeof(MonoBehaviour); tempType = tempType.BaseType)
			{
				foreach (MethodInfo tempMethod in tempType.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
				{
					if (tempMethod.Name == aName && tempMethod.GetParameters().Length == aCount) tempFound = tempMethod;
				}
			}
			mMethods[(aType, aName)] = tempFound;
			return tempFound;
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> tempFound = new List<MonoBehaviour>();
			foreach (GameObject tempObject in mObjects.ToArray())
			{
				if (tempObject.activeInHierarchy) tempFound.AddRange(tempObject.GetComponents<MonoBehaviour>());
			}
			return tempFound;
		}

		private static void Send(string aName)
		{
			foreach (MonoBehaviour tempBehaviour in Behaviours())
			{
				if (tempBehaviour.enabled && tempBehaviour.mStarted && !tempBehaviour.mDestroyed && tempBehaviour.gameObject.activeInHierarchy) Call(tempBehaviour, aName);
			}
		}

		/// <summary>
		/// One frame: Start where due, FixedUpdate and the physics step, Update, coroutines,
		/// LateUpdate, OnGUI, then the objects destroyed this frame go.
		/// </summary>
		public static void RunFrame()
		{
			mFrame++;
			Time.time += Time.deltaTime;
			for (bool tempStarted = true; tempStarted; )
			{
				tempStarted = false;
				foreach (MonoBehaviour tempBehaviour in Behaviours())
				{
					if (tempBehaviour.mStarted || !tempBehaviour.enabled) continue;
					tempBehaviour.mStarted = tempStarted = true;
					Call(tempBehaviour, "Start");
				}
			}
			Send("FixedUpdate");
			Physics.Step(Time.deltaTime);
			Send("Update");
			foreach (MonoBehaviour tempBehaviour in Behaviours()) tempBehaviour.ResumeCoroutines();
			Send("LateUpdate");
			Drawn.Clear();
			GUI.color = Color.white;
			Send("OnGUI");
			foreach (Object tempObject in mPendingDestroy.ToArray())
			{
				if (tempObject is GameObject) ((GameObject)tempObject).DestroyNow();
				else if (tempObject is Component)
				{
					tempObject.mDestroyed = true;
					((Component)tempObject).gameObject.mComponents.Remove((Component)tempObject);
				}
			}
			mPendingDestroy.Clear();
			Input.EndFrame();
		}
	}

	public enum KeyCode
	{
		T = 116,
		KeypadPlus = 270,
		KeypadMinus = 269,
	}

	/// <summary>
	/// What the host holds this frame: axes last one frame, buttons, keys and mouse buttons stay
	/// down until the host lets them go.
	/// </summary>
	public static class Input
	{
		private static Dictionary<string, float> mAxes = new Dictionary<string, float>();
		private static HashSet<string> mDown = new HashSet<string>();
		private static HashSet<string> mWasDown = new HashSet<string>();

		public static void SetAxis(string aName, float aValue) { mAxes[aName] = aValue; }
		public static void SetButton(string aName, bool aDown) { if (aDown) mDown.Add(aName); else mDown.Remove(aName); }
		public static void SetKey(KeyCode aKey, bool aDown) { SetButton("key " + aKey, aDown); }
		public static void SetMouseButton(int aButton, bool aDown) { SetButton("mouse " + aButton, aDown); }

		internal static void EndFrame()
		{
			mAxes.Clear();
			mWasDown = new HashSet<string>(mDown);
		}

		public static float GetAxis(string aName) { float tempValue; return mAxes.TryGetValue(aName, out tempValue) ? tempValue : 0; }
		public static bool GetButton(string aName) { return mDown.Contains(aName); }
		public static bool GetButtonDown(string aName) { return mDown.Contains(aName) && !mWasDown.Contains(aName); }
		public static bool GetKeyDown(KeyCode aKey) { return GetButtonDown("key " + aKey); }
		public static bool GetMouseButton(int aButton) { return mDown.Contains("mouse " + aButton); }
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
		public static bool lockCursor;
	}

	public static class Debug
	{
		/// <summary>
		/// The host runs the game as a release build.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object aMessage) { Engine.Record("log: " + aMessage); }
		public static void DrawRay(Vector3 aStart, Vector3 aDirection, Color aColor) { }
	}

	public static class Application
	{
		/// <summary>
		/// The level asked for, which the host loads after the frame; null when none.
		/// </summary>
		public static string mLevelToLoad;
		public static bool mQuit;

		public static void LoadLevel(string aName) { mLevelToLoad = aName; Engine.Record("level: " + aName); }
		public static void Quit() { mQuit = true; Engine.Record("quit"); }
	}

	public static class Resources
	{
		private static Dictionary<string, GameObject> mPrefabs = new Dictionary<string, GameObject>();

		/// <summary>
		/// Takes a prefab out of the scene and keeps it for Load.
		/// </summary>
		public static void Register(string aPath, GameObject aPrefab)
		{
			foreach (GameObject tempObject in Parts(aPrefab)) Engine.mObjects.Remove(tempObject);
			mPrefabs[aPath] = aPrefab;
		}

		private static List<GameObject> Parts(GameObject aObject)
		{
			List<GameObject> tempParts = new List<GameObject> { aObject };
			foreach (Transform tempChild in aObject.transform) tempParts.AddRange(Parts(tempChild.gameObject));
			return tempParts;
		}

		/// <summary>
		/// A registered prefab, else a file under Resources/ beside the assemblies: PNG as a
		/// Texture2D, WAV as an AudioClip, named by the file; null when there is neither.
		/// </summary>
		public static Object Load(string aPath)
		{
			GameObject tempPrefab;
			if (mPrefabs.TryGetValue(aPath, out tempPrefab)) return tempPrefab;
			string tempFile = Path.Combine(AppContext.BaseDirectory, "Resources", aPath);
			if (File.Exists(tempFile + ".png"))
			{
				byte[] tempHeader = new byte[24];
				using (FileStream tempStream = File.OpenRead(tempFile + ".png")) tempStream.ReadExactly(tempHeader, 0, 24);
				Texture2D tempTexture = new Texture2D((tempHeader[16] << 24) | (tempHeader[17] << 16) | (tempHeader[18] << 8) | tempHeader[19],
					(tempHeader[20] << 24) | (tempHeader[21] << 16) | (tempHeader[22] << 8) | tempHeader[23]);
				tempTexture.name = Path.GetFileName(aPath);
				return tempTexture;
			}
			if (File.Exists(tempFile + ".wav")) return new AudioClip { name = Path.GetFileName(aPath) };
			return null;
		}
	}
}
