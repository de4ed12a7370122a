using UnityEngine;

public class s_Text : MonoBehaviour {

	[System.NonSerialized]
	public GUIStyle mStyle;

	public string mText;
	public bool mEnabled;
	public float mTimeOnScreen;

	private Rect mTextRect;

	public float mCurrentTime;

	private Vector2 mSize;

	private bool mIsWrongText;

	public bool GetIsWrongText
	{
		get{return mIsWrongText;}
		set{mIsWrongText = value;}
	}

	void OnGUI()
	{
		if(mEnabled)
		{
			// OnGUI can run several times per frame; only the repaint adds deltaTime, so the text
			// stays for mTimeOnScreen.
			if(Event.current.type == EventType.Repaint) mCurrentTime += Time.deltaTime;

			if(mCurrentTime >= mTimeOnScreen)
			{
				mEnabled = false;
				mCurrentTime = 0.0f;
			}

			GUI.Label(mTextRect, mText, mStyle);
		}
	}

	void Start()
	{
		mStyle = s_FontStyle.GetInstance.GetStyle;

		mSize = mStyle.CalcSize (new GUIContent(mText));

		float calcWidth = mSize.x;
		float calcHeight = mSize.y;

		bool isWordWrapped = false;

		// making the text longer if the text is getting too big
		while(calcWidth > Screen.width - 40)
		{
			mStyle.wordWrap = true;
			isWordWrapped = true;
			
			mSize.y += calcHeight;
			
			calcWidth -= Screen.width - 40;
			mSize.x = Screen.width - 40;
		}

		if(isWordWrapped)
		{
			// Wrapped text is narrowed by 40 and shifted right 20 to keep the margins.
			mTextRect = new Rect(Screen.width/2 - mSize.x/2 + 20, Screen.height/1.2f, mSize.x - 40, mSize.y);
		}
		else
		{
			// The box is centred horizontally and its top sits at one sixth of the screen height
			// from the bottom.
			mTextRect = new Rect(Screen.width/2 - mSize.x/2, Screen.height/1.2f, mSize.x, mSize.y);
		}
	}
}
