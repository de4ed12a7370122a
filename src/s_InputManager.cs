using UnityEngine;

/// <summary>
/// The crosshair textures, blank placeholders under Resources/Textures.
/// </summary>
[System.Serializable]
public class c_CrosshairTextures
{
	public Texture2D mStandardGameplay = (Texture2D)Resources.Load("Textures/StandardGameplay");
	public Texture2D mHand = (Texture2D)Resources.Load("Textures/Hand");
	public Texture2D mRotateLeft = (Texture2D)Resources.Load("Textures/RotateLeft");
	public Texture2D mRotateRight = (Texture2D)Resources.Load("Textures/RotateRight");
}

/// <summary>
/// Reads the mouse once a frame, before the other scripts: its buttons, the crosshair, and the
/// object under the crosshair. Lazily made singleton, as s_LustSingleton is.
/// </summary>
public class s_InputManager : MonoBehaviour
{
	/// <summary>
	/// Stops the update that keeps a crosshair which is not following the mouse at the screen
	/// centre; s_Menu sets it.
	/// </summary>
	public static bool sDoingPuzzle = false;

	private static s_InputManager sInstance = null;

	public c_CrosshairTextures mCrosshairTextures = new c_CrosshairTextures();
	/// <summary>
	/// The camera's transform, which focusing moves.
	/// </summary>
	public Transform mCameraPos;
	/// <summary>
	/// The point ahead of the camera where a grabbed object is held.
	/// </summary>
	public Vector3 mTargetPos;
	public RaycastHit mHit;
	/// <summary>
	/// The inventory item held on the crosshair.
	/// </summary>
	public bool mIsHoldingObject;
	public s_Takable mObjectBeingHeld;

	// Pixels the crosshair moves for one unit of Mouse X or Mouse Y.
	private float mCrosshairSpeed = 10.0f;
	private float mHoldDistance = 2.0f;

	private bool mLeftMouseIsDown;
	private bool mRightMouseIsDown;
	private bool mPreviousLeftButton;
	private bool mPreviousRightButton;

	private Vector2 mCrosshairPosition;
	private bool mUpdateCrosshair;
	private bool mShowCrosshair = true;
	private Texture2D mCrosshairTexture;
	private Texture2D mPreviousCrosshairTexture;
	private GameObject mRayCastObject;

	public static s_InputManager GetInstance
	{
		get
		{
			if(sInstance == null)
			{
				GameObject tempObject = new GameObject("InputManager");
				sInstance = tempObject.AddComponent<s_InputManager>();
				sInstance.SetCrosshairToScreenCenter();
				sInstance.mCrosshairTexture = sInstance.mCrosshairTextures.mStandardGameplay;
			}

			return sInstance;
		}
	}

	private void Update()
	{
		mPreviousLeftButton = mLeftMouseIsDown;
		mPreviousRightButton = mRightMouseIsDown;
		mLeftMouseIsDown = Input.GetMouseButton(0);
		mRightMouseIsDown = Input.GetMouseButton(1);

		if(mUpdateCrosshair)
		{
			// GUI coordinates grow downwards, so moving the mouse up lowers y.
			mCrosshairPosition.x = Mathf.Clamp(mCrosshairPosition.x + Input.GetAxis("Mouse X") * mCrosshairSpeed, 0, Screen.width);
			mCrosshairPosition.y = Mathf.Clamp(mCrosshairPosition.y - Input.GetAxis("Mouse Y") * mCrosshairSpeed, 0, Screen.height);
		}
		else if(!sDoingPuzzle)
		{
			SetCrosshairToScreenCenter();
		}

		CastRays();
	}

	private void OnGUI()
	{
		if(mShowCrosshair && mCrosshairTexture != null)
		{
			GUI.DrawTexture(new Rect(mCrosshairPosition.x - mCrosshairTexture.width / 2, mCrosshairPosition.y - mCrosshairTexture.height / 2,
				mCrosshairTexture.width, mCrosshairTexture.height), mCrosshairTexture);
		}
	}

	/// <summary>
	/// Casts a ray from the camera through the crosshair.
	/// </summary>
	public void CastRays()
	{
		mCameraPos = Camera.main.transform;
		mTargetPos = mCameraPos.position + mCameraPos.forward * mHoldDistance;

		Ray tempRay = Camera.main.ScreenPointToRay(new Vector3(mCrosshairPosition.x, Screen.height - mCrosshairPosition.y, 0));
		if(Physics.Raycast(tempRay, out mHit, Mathf.Infinity))
		{
			mRayCastObject = mHit.collider.gameObject;
		}
		else
		{
			mRayCastObject = null;
		}
	}

	public GameObject GetRayCastObject
	{
		get { return mRayCastObject; }
	}

	public bool GetLeftMouseIsDown
	{
		get { return mLeftMouseIsDown; }
	}

	public bool GetRightMouseIsDown
	{
		get { return mRightMouseIsDown; }
	}

	public bool GetPrevousLeftButton
	{
		get { return mPreviousLeftButton; }
	}

	public bool GetPreviousRightButton
	{
		get { return mPreviousRightButton; }
	}

	/// <summary>
	/// True on the frame the left button goes down.
	/// </summary>
	public bool GetClickOnce
	{
		get { return mLeftMouseIsDown && !mPreviousLeftButton; }
	}

	public Vector2 GetCrosshairPosition()
	{
		return mCrosshairPosition;
	}

	public void StartUpdateCrosshairPosition()
	{
		mUpdateCrosshair = true;
	}

	public void StopUpdateCrosshairPosition()
	{
		mUpdateCrosshair = false;
	}

	public bool CrosshairIsUpdating()
	{
		return mUpdateCrosshair;
	}

	public void SetCrosshairToScreenCenter()
	{
		mCrosshairPosition = new Vector2(Screen.width / 2, Screen.height / 2);
	}

	public void ShowCrosshair()
	{
		mShowCrosshair = true;
	}

	public void HideCrosshair()
	{
		mShowCrosshair = false;
	}

	/// <summary>
	/// The texture it replaces is kept only while the crosshair is centred; those set while it
	/// follows the mouse (in a puzzle, the inventory or a menu) are passing ones.
	/// </summary>
	public void SetCrosshairTexture(Texture2D aTexture)
	{
		if(!mUpdateCrosshair)
		{
			mPreviousCrosshairTexture = mCrosshairTexture;
		}
		mCrosshairTexture = aTexture;
	}

	/// <summary>
	/// Back to the texture before the last one set while the crosshair was centred, which is the
	/// one from before focusing on a puzzle.
	/// </summary>
	public void SetCrosshairPreviousTexture()
	{
		mCrosshairTexture = mPreviousCrosshairTexture;
	}
}
