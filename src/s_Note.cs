using UnityEngine;

/// <summary>
/// A note read on screen: while this object exists it draws a dimmed overlay with the paper and
/// message, and any click closes it.
/// </summary>
public class s_Note : MonoBehaviour 
{
	/// <summary>
	/// Stores the texture of the paper.
	/// </summary>
	public Texture2D mPaperTexture;
	/// <summary>
	/// Stores the notes message to display.
	/// </summary>
	public string mNoteMessage;
	/// <summary>
	/// Stores the fade texture to render when the note is revealed.
	/// </summary>
	public Texture2D mFadeColor;
	/// <summary>
	/// Stores the style of the texture on screen.
	/// </summary>
	private GUIStyle mStyle;

	/// <summary>
	/// Tint for the full-screen fade; only its alpha is changed, to half, in Start.
	/// </summary>
	private Color mFadeOppacity = Color.white;
	/// <summary>
	/// Width divided by 4 from the centre gives the paper's left edge, so a half-width paper is
	/// centred; at 800 px wide it spans 200 to 600.
	/// </summary>
	private float mCenterOffset = 4.0f;
	private float mDisFromTop = 50.0f;

	/// <summary>
	/// Use this for initialization
	/// </summary>
	private void Start () 
	{
		// Gets the font style from the singleton.
		mStyle = s_FontStyle.GetInstance.GetStyle;

		// Half-transparent fade so the scene stays faintly visible behind the note.
		mFadeOppacity.a = 0.5f;

		//Checks if the note is currently attached to the player.
		if(GetComponent<s_Takable>() != null)
		{
			//Sets the message from the note attached to the player to the takable script.
			GetComponent<s_Takable>().mNoteMessage = mNoteMessage;
		}
	}
	
	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	private void Update () 
	{

		// Any click anywhere closes the note, not only a click on it.
		if(s_InputManager.GetInstance.GetClickOnce)
		{
			//Shows the crosshair in the center of the screen.
			s_InputManager.GetInstance.ShowCrosshair();
			//Destroys the note.
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Shows the content of the note.
	/// </summary>
	private void OnGUI()
	{
		//Sets the GUI color and texture to draw on the screen.
		GUI.color = mFadeOppacity;

		// Color is reset right after so the paper is drawn untinted.
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), mFadeColor);
		GUI.color = Color.white;

		//Drawws the texture to camera.
		GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width / mCenterOffset, 10.0f, Screen.width / 2, Screen.height - 20.0f), mPaperTexture);
		//Sets the GUI color.
		GUI.color = Color.black;
		//Shows the text on the screen.		
		GUI.Label(new Rect(Screen.width / 2 - Screen.width / mCenterOffset + 20.0f, mDisFromTop, Screen.width / 2 - 40.0f, Screen.height), mNoteMessage, mStyle);

	}
}
