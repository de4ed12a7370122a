using UnityEngine;

/// <summary>
/// This base class is for the items you can use that stay in the inventory Example KeyCards and Canned Food
/// </summary>

public class s_Takable : MonoBehaviour
{
	public Texture2D mInventoryImage;
	[System.NonSerialized]
	public bool mDisplay = true;
	[System.NonSerialized]
	public string mNoteMessage = "null";
	[System.NonSerialized]
	public Rect mInventoryRectangle;//rectangle that will hold the size of the texture
	public string mItemName = "TEMP NAME";
	public string mItemDescription = "TEMP DESCRIPTION";

	[System.NonSerialized]
	public GUIStyle mStyle;
	protected Vector2 mSize;
	public Rect mTextRect;
	protected string fullText;

    public s_Takable()
    {

    }

    //Copy Constructor
    public s_Takable(s_Takable aCopy)
    {
        mInventoryRectangle = aCopy.mInventoryRectangle;
        mInventoryImage = aCopy.mInventoryImage;
        mItemName = aCopy.mItemName;


    }

	protected virtual void Start () 
	{
		mStyle = s_FontStyle.GetInstance.GetStyle;

		// The text height is measured from the name, two line breaks and the description together.
		fullText = mItemName + "\n\n" + mItemDescription;
		mSize = mStyle.CalcSize(new GUIContent(fullText));

        float calcWidth = mSize.x;
        float calcHeight = mSize.y;

        // For each 200 pixels over the limit, another line of height is added and the width is
        // held at 200. Note that mStyle is shared, so setting wordWrap changes it for every user.
        while (calcWidth > 200)
        {
            mStyle.wordWrap = true;
            mSize.y += calcHeight;
            calcWidth -= 200;
			mSize.x = 200;
        }


        // The label sits above the inventory slot, offset upward by the image's pixel height;
        // mInventoryRectangle must already be set when Start runs.
        mTextRect = new Rect(mInventoryRectangle.x, mInventoryRectangle.y - mInventoryImage.height, mSize.x, mSize.y);
	}


	//call in draw gui
	public void DisplayGUI()
	{
        GUI.Label(mTextRect, fullText, mStyle);
	}
}
