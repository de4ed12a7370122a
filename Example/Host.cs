/*
 * Runs a scene from text commands and reports what the frames produced. Run splits a line into a
 * command word and its arguments, turns them into input values and drives frames through Frames,
 * Press and Steer, which all go through Frame. Frame runs one engine frame, copies the quit flag
 * into mQuit and builds a new Scene when a level load was asked for. mScene is shared with Target,
 * so names resolve in whichever level is current at that moment. After the command, Run drains
 * Engine.Output, folding adjacent repeats, and appends the drawn lines.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads a scene, feeds the input a command asks for, runs the frames, and
/// returns what they produced.
/// </summary>
public class Host
{
	// Pixels the crosshair moves for one unit of mouse axis, and degrees the view turns for one.
	private const float mCrosshairSpeed = 10.0f;
	private const float mLookSpeed = 15.0f;

	public Scene mScene;
	/// <summary>
	/// Once true, Frame runs nothing more, so every later command produces no frames; Program's
	/// read loop also stops on it.
	/// </summary>
	public bool mQuit;

	public Host(string aLevel)
	{
		Engine.Clear();
		// The quit flag is static, so it is reset before the first frame; a stale true would end
		// this host at once.
		Application.mQuit = false;
		mScene = new Scene(aLevel);
	}

	private void Frame()
	{
		if (mQuit) return;
		Engine.RunFrame();
		mQuit = Application.mQuit;
		// A requested level is built only after the frame that asked for it has finished.
		if (Application.mLevelToLoad != null)
		{
			string tempLevel = Application.mLevelToLoad;
			// Cleared before the new Scene is built, so if the Scene constructor throws for an
			// unknown name, later frames do not retry it; the exception reaches Run as a bad
			// command.
			Application.mLevelToLoad = null;
			Engine.Clear();
			mScene = new Scene(tempLevel);
		}
	}

	private void Frames(int aCount, string aAxisX = null, float aX = 0, string aAxisY = null, float aY = 0)
	{
		// A count of zero or less runs no frame; the given axes are set again before each frame of
		// the run.
		for (int i = 0; i < aCount; i++)
		{
			if (aAxisX != null) Input.SetAxis(aAxisX, aX);
			if (aAxisY != null) Input.SetAxis(aAxisY, aY);
			Frame();
		}
	}

	private void Press(Action<bool> aSet)
	{
		// Down and up land in separate frames, so scripts see both the press and the release; each
		// press costs two frames.
		aSet(true);
		Frame();
		aSet(false);
		Frame();
	}

	/// <summary>
	/// Feeds Mouse X and Y, frame by frame, until aDone; the crosshair is steered where it follows
	/// the mouse, otherwise the view is turned.
	/// </summary>
	private bool Steer(Func<bool> aDone, Func<Vector2> aScreenPoint, Func<Vector3> aWorldPoint)
	{
		// At most 200 frames, and none once the game has quit.
		for (int i = 0; i < 200 && !mQuit; i++)
		{
			if (aDone()) return true;
			s_InputManager tempInput = s_InputManager.GetInstance;
			// Screen steering is used while the crosshair follows the mouse, and always when there
			// is no world point, as for cursor.
			if (tempInput.CrosshairIsUpdating() || aWorldPoint == null)
			{
				Vector2 tempTarget = aScreenPoint();
				// The axis is the pixel gap over 10: a target at x 300 with the crosshair at 250
				// gives 5, and the value shrinks as the crosshair nears.
				Input.SetAxis("Mouse X", (tempTarget.x - tempInput.GetCrosshairPosition().x) / mCrosshairSpeed);
				// Reversed against X because these screen points grow downward (aim flips the
				// camera's y by Screen.height).
				Input.SetAxis("Mouse Y", (tempInput.GetCrosshairPosition().y - tempTarget.y) / mCrosshairSpeed);
			}
			else
			{
				Transform tempCamera = Camera.main.transform;
				// The target in the camera's own axes: x to the right, y up, z ahead.
				Vector3 tempLocal = Quaternion.Inverse(tempCamera.rotation) * (aWorldPoint() - tempCamera.position);
				float tempFlat = (float)Math.Sqrt(tempLocal.x * tempLocal.x + tempLocal.z * tempLocal.z);
				// Yaw in degrees over 15: a target 30 degrees to the right gives 2.
				Input.SetAxis("Mouse X", (float)Math.Atan2(tempLocal.x, tempLocal.z) * Mathf.Rad2Deg / mLookSpeed);
				// Pitch from height over the horizontal distance, so it does not depend on how far
				// ahead the target is.
				Input.SetAxis("Mouse Y", (float)Math.Atan2(tempLocal.y, tempFlat) * Mathf.Rad2Deg / mLookSpeed);
			}
			Frame();
		}
		// One last check, so a target reached on the final frame still counts.
		return aDone();
	}

	/// <summary>
	/// Runs one command and returns what it printed: log, sound, level, quit and error lines, then
	/// what is on screen at the last frame.
	/// </summary>
	public string Run(string aLine)
	{
		StringBuilder tempOut = new StringBuilder();
		string[] tempWords = aLine.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		// A blank or comment-only line runs no frame and leaves Engine.Output for the next
		// command.
		if (tempWords.Length == 0) return string.Empty;
		// Invariant culture, so "0.5" parses under any locale; a missing argument throws
		// IndexOutOfRangeException, a non-number FormatException.
		Func<int, float> tempNumber = (int aIndex) => float.Parse(tempWords[aIndex], CultureInfo.InvariantCulture);
		// A name is the rest of the line, spaces and all.
		string tempName = string.Join(" ", tempWords, 1, tempWords.Length - 1);
		try
		{
			switch (tempWords[0])
			{
				// Seconds become whole frames: with a deltaTime of 0.02, "wait 1" runs 50 frames.
				case "wait": Frames((int)Math.Round(tempNumber(1) / Time.deltaTime)); break;
				case "frames": Frames((int)tempNumber(1)); break;
				case "look": Frames(1, "Mouse X", tempNumber(1), "Mouse Y", tempNumber(2)); break;
				case "scroll": Frames(1, "Mouse ScrollWheel", tempNumber(1)); break;
				// "move x z seconds": both axes are held for the rounded number of frames.
				case "move": Frames((int)Math.Round(tempNumber(3) / Time.deltaTime), "Horizontal", tempNumber(1), "Vertical", tempNumber(2)); break;
				case "click": Press((bool aDown) => Input.SetMouseButton(0, aDown)); break;
				case "rclick": Press((bool aDown) => Input.SetMouseButton(1, aDown)); break;
				// The button stays down across commands until release.
				case "hold": Input.SetMouseButton(0, true); Frame(); break;
				case "release": Input.SetMouseButton(0, false); Frame(); break;
				// The key name must match a KeyCode member; otherwise Enum.Parse throws
				// ArgumentException.
				case "key": Press((bool aDown) => Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), tempWords[1]), aDown)); break;
				case "button": Press((bool aDown) => Input.SetButton(tempWords[1], aDown)); break;
				case "cursor":
					Vector2 tempPoint = new Vector2(tempNumber(1), tempNumber(2));
					// Done within half a pixel; unlike aim, a miss is not reported.
					Steer(() => Vector2Distance(s_InputManager.GetInstance.GetCrosshairPosition(), tempPoint) < 0.5f, () => tempPoint, null);
					break;
				case "aim":
					GameObject tempTarget = Target(tempName);
					Func<Vector3> tempCentre = () => tempTarget.transform.position;
					Func<Vector2> tempScreen = () =>
					{
						Vector3 tempOnScreen = Camera.main.WorldToScreenPoint(tempCentre());
						return new Vector2(tempOnScreen.x, Screen.height - tempOnScreen.y);
					};
					// Reached only when the object under the input manager's ray is the target
					// itself.
					if (!Steer(() => s_InputManager.GetInstance.GetRayCastObject == tempTarget, tempScreen, tempCentre))
					{
						tempOut.AppendLine("aim: " + tempName + " not reached");
					}
					break;
				// Takes the object and message as single words, unlike show and aim.
				case "send": Target(tempWords[1]).SendMessage(tempWords[2]); Frame(); break;
				case "show": tempOut.Append(Show(Target(tempName))); break;
				default: tempOut.AppendLine("unknown command: " + tempWords[0]); break;
			}
		}
		catch (Exception aException) when (aException is FormatException || aException is IndexOutOfRangeException || aException is ArgumentException)
		{
			// Only format, index and argument failures are reported here; any other exception
			// leaves Run.
			tempOut.AppendLine("bad command: " + aLine.Trim() + " (" + aException.Message + ")");
		}
		// A line that repeats frame after frame is printed once, with its count.
		for (int i = 0, tempCount; i < Engine.Output.Count; i += tempCount)
		{
			for (tempCount = 1; i + tempCount < Engine.Output.Count && Engine.Output[i + tempCount] == Engine.Output[i]; tempCount++) { }
			tempOut.AppendLine(Engine.Output[i] + (tempCount > 1 ? " (x" + tempCount + ")" : ""));
		}
		// Cleared so the next command reports only its own lines.
		Engine.Output.Clear();
		// Drawn is not cleared here; it reflects the last frame run.
		foreach (string tempLine in Engine.Drawn) tempOut.AppendLine("screen: " + tempLine);
		return tempOut.ToString();
	}

	private GameObject Target(string aName)
	{
		GameObject tempObject = mScene.Find(aName);
		// Run reports this ArgumentException as a bad command.
		if (tempObject == null) throw new ArgumentException("no object " + aName);
		return tempObject;
	}

	private static float Vector2Distance(Vector2 a, Vector2 b)
	{
		return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
	}

	private static string Show(GameObject aObject)
	{
		StringBuilder tempOut = new StringBuilder();
		// One header line, then one line for each kind of component present.
		tempOut.AppendLine(aObject.name + ": active " + aObject.activeInHierarchy + ", tag " + aObject.tag + ", position " + aObject.transform.position + ", rotation " + aObject.transform.eulerAngles);
		List<string> tempParts = new List<string>();
		foreach (Component tempComponent in aObject.GetComponents<Component>())
		{
			// Only enabled Behaviours are listed; components that are not Behaviours never are.
			if (tempComponent is Behaviour && ((Behaviour)tempComponent).enabled) tempParts.Add(tempComponent.GetType().Name);
		}
		tempOut.AppendLine("  enabled: " + string.Join(", ", tempParts));
		if (aObject.light != null) tempOut.AppendLine("  light " + (aObject.light.enabled ? "on" : "off"));
		if (aObject.renderer != null)
		{
			Material tempMaterial = aObject.renderer.material;
			MovieTexture tempMovie = tempMaterial.mainTexture as MovieTexture;
			tempOut.AppendLine("  renderer " + (aObject.renderer.enabled ? "on" : "off") + ", colour " + tempMaterial.color
				+ (tempMaterial.mainTexture == null ? "" : ", texture " + tempMaterial.mainTexture.name + (tempMovie != null && tempMovie.isPlaying ? " (playing)" : ""))
				+ ", tiling " + tempMaterial.mainTextureScale);
		}
		if (aObject.collider != null) tempOut.AppendLine("  collider " + (aObject.collider.enabled ? "on" : "off"));
		if (aObject.audio != null) tempOut.AppendLine("  audio " + (aObject.audio.isPlaying ? "playing" : "stopped") + (aObject.audio.mute ? ", muted" : ""));
		if (aObject.GetComponent<ParticleEmitter>() != null) tempOut.AppendLine("  particles " + (aObject.GetComponent<ParticleEmitter>().emit ? "emitting" : "off") + ", size " + aObject.GetComponent<ParticleEmitter>().maxSize.ToString("F2"));
		if (aObject.GetComponent<TextMesh>() != null) tempOut.AppendLine("  text \"" + aObject.GetComponent<TextMesh>().text + "\"");
		return tempOut.ToString();
	}
}
