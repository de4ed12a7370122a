using UnityEngine;

/// <summary>
/// The game's one text style, shared by every script that draws text. Lazily made singleton, as
/// s_LustSingleton is.
/// </summary>
public class s_FontStyle : MonoBehaviour
{
	private static s_FontStyle sInstance = null;

	public GUIStyle mStyle = new GUIStyle();

	public static s_FontStyle GetInstance
	{
		get
		{
			if(sInstance == null)
			{
				GameObject tempObject = new GameObject("FontStyle");
				sInstance = tempObject.AddComponent<s_FontStyle>();
			}

			return sInstance;
		}
	}

	public GUIStyle GetStyle
	{
		get { return mStyle; }
	}
}
