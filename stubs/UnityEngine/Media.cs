// Stand-in for the Unity engine: camera, GUI, textures, sound, lights, renderers, animation and
// particles. Nothing is rendered or heard: GUI draws and sounds are recorded for the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		private float mFieldOfView = 60;

		/// <summary>
		/// The active camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject tempObject in Engine.mObjects)
				{
					Camera tempCamera = tempObject.GetComponent<Camera>();
					if (tempCamera != null && tempCamera.enabled && tempObject.tag == "MainCamera" && tempObject.activeInHierarchy) return tempCamera;
				}
				return null;
			}
		}

		private float Slope { get { return (float)System.Math.Tan(mFieldOfView * Mathf.Deg2Rad / 2); } }
		private float Aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>
		/// A screen point in pixels, y up from the bottom.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 aPoint)
		{
			Vector3 tempLocal = new Vector3((aPoint.x / Screen.width * 2 - 1) * Slope * Aspect, (aPoint.y / Screen.height * 2 - 1) * Slope, 1);
			return new Ray(transform.position, transform.rotation * tempLocal);
		}

		public Vector3 WorldToScreenPoint(Vector3 aPoint)
		{
			Vector3 tempLocal = Quaternion.Inverse(transform.rotation) * (aPoint - transform.position);
			return new Vector3((tempLocal.x / tempLocal.z / (Slope * Aspect) + 1) / 2 * Screen.width,
				(tempLocal.y / tempLocal.z / Slope + 1) / 2 * Screen.height, tempLocal.z);
		}
	}

	public enum TextAnchor
	{
		UpperCenter = 1,
	}

	public class Font : Object { }

	public class GUIContent
	{
		public string text;

		public GUIContent(string aText) { text = aText; }
	}

	/// <summary>
	/// Measures text with a fixed width a character and height a line.
	/// </summary>
	public class GUIStyle
	{
		private const float mCharacterWidth = 8;
		private const float mLineHeight = 16;

		public TextAnchor alignment;
		public int fontSize;
		public Font font;
		public bool wordWrap;

		public GUIStyle() { }
		public GUIStyle(string aStyleName) { }

		public Vector2 CalcSize(GUIContent aContent)
		{
			string[] tempLines = aContent.text.Split('\n');
			int tempLongest = 0;
			foreach (string tempLine in tempLines) tempLongest = System.Math.Max(tempLongest, tempLine.Length);
			return new Vector2(tempLongest * mCharacterWidth, tempLines.Length * mLineHeight);
		}
	}

	public enum EventType
	{
		Repaint = 7,
	}

	/// <summary>
	/// The GUI event being handled: the stand-in calls OnGUI once a frame, for the repaint.
	/// </summary>
	public class Event
	{
		public static Event current = new Event();

		public EventType type = EventType.Repaint;
	}

	/// <summary>
	/// Records what is drawn this frame, for the host to print.
	/// </summary>
	public static class GUI
	{
		public static Color color = Color.white;

		public static void Label(Rect aRect, string aText, GUIStyle aStyle)
		{
			Engine.Drawn.Add("label \"" + aText.Replace("\n", "\\n") + "\" at " + aRect + (color.a < 1 ? " alpha " + color.a.ToString("F2") : ""));
		}

		public static void DrawTexture(Rect aRect, Texture aTexture)
		{
			Engine.Drawn.Add("texture " + (aTexture == null ? "none" : aTexture.name) + " at " + aRect);
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int aWidth, int aHeight) { width = aWidth; height = aHeight; }
	}

	public class MovieTexture : Texture
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
	}

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Copy()
		{
			Renderer tempCopy = (Renderer)base.Copy();
			tempCopy.material = new Material { color = material.color, mainTexture = material.mainTexture, mainTextureScale = material.mainTextureScale };
			return tempCopy;
		}
	}

	public class Light : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Engine.Record("sound: " + (clip == null ? "none" : clip.name) + (mute ? " (muted)" : ""));
		}

		public void Stop() { isPlaying = false; }

		public static void PlayClipAtPoint(AudioClip aClip, Vector3 aPosition) { PlayClipAtPoint(aClip, aPosition, 1); }

		public static void PlayClipAtPoint(AudioClip aClip, Vector3 aPosition, float aVolume)
		{
			Engine.Record("sound: " + (aClip == null ? "none" : aClip.name));
		}
	}

	/// <summary>
	/// A clip plays for the length that the host gave it; each Play is recorded for the host.
	/// </summary>
	public class Animation : Behaviour
	{
		private Dictionary<string, float> mLengths = new Dictionary<string, float>();
		private Dictionary<string, float> mEnds = new Dictionary<string, float>();

		public void AddClip(string aName, float aLength) { mLengths[aName] = aLength; }

		public void Play(string aName)
		{
			Engine.Record("animation: " + aName);
			float tempLength;
			if (mLengths.TryGetValue(aName, out tempLength)) mEnds[aName] = Time.time + tempLength;
		}

		public bool IsPlaying(string aName)
		{
			float tempEnd;
			return mEnds.TryGetValue(aName, out tempEnd) && Time.time < tempEnd;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float maxSize = 1;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}
}
