/*
 * Pans a menu camera when the s_InputManager crosshair is near a screen edge, and eases it back to
 * a resting rotation otherwise. Start sets up edge bands in pixels and quaternion offsets. Each
 * Update marks which bands the crosshair is in, then rotates within limits. SetOriginalPosition
 * rebuilds those limits around the current rotation.
 */
using UnityEngine;

public class s_PlayerControlForMenu: MonoBehaviour 
{
    //--------------------------------------------------------------//
    //                     MENU PLAYER CONTROLS
    //--------------------------------------------------------------//
    //***For Menu
    private int mScreenWidthLeft;
    /// <summary>
    /// Start sets the left band to width / 10 and the right band to everything past width minus
    /// that, so a 1920 px screen gives 192 and 1728.
    /// </summary>
    private bool mIsLeft;
    private int mScreenWidthRight;
    private bool mIsRight;
    /// <summary>
    /// Top band is height / 5 and bottom band is past height minus that, so a 1080 px screen gives
    /// 216 and 864.
    /// </summary>
    private int mScreenHeightUp;
    private bool mIsUp;
    private int mScreenHeightDown;
    private bool mIsDown;

    public Quaternion mOriginalRotation;

    /// <summary>
    /// Limits are compared only on their y component for left and right and their x component for
    /// up and down.
    /// </summary>
    private Quaternion mLeftConstraint;
    private Quaternion mRightConstraint;
    private Quaternion mUpConstraint;
    private Quaternion mDownConstraint;

    private Quaternion mLeft;
    private Quaternion mRight;
    private Quaternion mUp;
    private Quaternion mDown;
    public float mSpeedOfReturn;
    public float mSpeed;

    /// <summary>
    /// Adds the offsets component by component rather than multiplying quaternions. A resting y of
    /// 0 plus mLeft's -0.1 gives a left limit y of -0.1. Until this is called, the limits are the
    /// raw offsets set in Start.
    /// </summary>
    public void SetOriginalPosition()
    {
        mOriginalRotation = transform.localRotation;

        mLeftConstraint = mOriginalRotation;
        mLeftConstraint.x += mLeft.x;
        mLeftConstraint.y += mLeft.y;
        mLeftConstraint.z += mLeft.z;
        mLeftConstraint.w += mLeft.w;

        mRightConstraint = mOriginalRotation;
        mRightConstraint.x += mRight.x;
        mRightConstraint.y += mRight.y;
        mRightConstraint.z += mRight.z;
        mRightConstraint.w += mRight.w;

        mUpConstraint = mOriginalRotation;
        mUpConstraint.x += mUp.x;
        mUpConstraint.y += mUp.y;
        mUpConstraint.z += mUp.z;
        mUpConstraint.w += mUp.w;

        mDownConstraint = mOriginalRotation;
        mDownConstraint.x += mDown.x;
        mDownConstraint.y += mDown.y;
        mDownConstraint.z += mDown.z;
        mDownConstraint.w += mDown.w;

    }

	void Start () 
    {
        mScreenWidthLeft = Screen.width / 10;
        mIsLeft = false;

        mScreenWidthRight = Screen.width - mScreenWidthLeft;
        mIsRight = false;

        mScreenHeightUp = Screen.height / 5;
        mIsDown = false;

        mScreenHeightDown = Screen.height - mScreenHeightUp;
        mIsUp = false;

        mOriginalRotation = transform.localRotation;

        mLeft = new Quaternion(0, -0.1f, 0, -1);
        mRight = new Quaternion(0, 0.1f, 0, -1);
        mUp = new Quaternion(-0.1f, 0, 0, -1);
        mDown = new Quaternion(0.1f, 0, 0, -1);

        mLeftConstraint = mLeft;
        mRightConstraint = mRight;
        mUpConstraint = mUp;
        mDownConstraint = mDown;

        // Crosshair tracking is started here because edge detection reads its position every
        // frame.
        s_InputManager.GetInstance.StartUpdateCrosshairPosition();
	}

    void Update()
    {
        Screen.lockCursor = true;

        WhereIsCursor();
        MoveCamera();
    }

	void OnGUI () 
    {
	
	}
    //According to where the cursor is known, move the camera in that position/direction.
    void WhereIsCursor()
    {
        // Each flag is recomputed every frame, and a corner sets two flags at once.
        if (s_InputManager.GetInstance.GetCrosshairPosition().x < mScreenWidthLeft)
        {
            mIsLeft = true;
        }
        else
        {
            mIsLeft = false;
        }

        if (s_InputManager.GetInstance.GetCrosshairPosition().x > mScreenWidthRight)
        {
            mIsRight = true;
        }
        else
        {
            mIsRight = false;
        }

        if (s_InputManager.GetInstance.GetCrosshairPosition().y < mScreenHeightUp)
        {
            mIsUp = true;
        }
        else
        {
            mIsUp = false;
        }

        if (s_InputManager.GetInstance.GetCrosshairPosition().y > mScreenHeightDown)
        {
            mIsDown = true;
        }
        else
        {
            mIsDown = false;
        }
    }

    //Player camera movement.
    void MoveCamera()
    {

        // Rotate turns by mSpeed degrees per frame, not scaled by deltaTime, and only while the
        // rotation component is still inside its limit.
        if (mIsLeft)
        {
            if (transform.localRotation.y > mLeftConstraint.y)
            {
                transform.Rotate(Vector3.down * mSpeed);
                Debug.Log("Left");
            }
        }

        if (mIsRight)
        {
            if (transform.localRotation.y < mRightConstraint.y)
            {
                transform.Rotate(Vector3.up * mSpeed);
                Debug.Log("Right");
            }
        }

        if (mIsUp)
        {
            if (transform.localRotation.x > mUpConstraint.x)
            {
                transform.Rotate(Vector3.left * mSpeed);
                Debug.Log("Up");
            }
        }

        if (mIsDown)
        {
            if (transform.localRotation.x < mDownConstraint.x)
            {
                transform.Rotate(Vector3.right * mSpeed);
                Debug.Log("Down");
            }
        }

        // With the crosshair in the middle, Slerp closes a fixed fraction of the gap each frame;
        // an mSpeedOfReturn of 0.1 covers 10% of the remaining angle per frame.
        if(!mIsLeft && !mIsRight && !mIsUp && !mIsDown)
        {
            transform.localRotation = Quaternion.Slerp(transform.localRotation, mOriginalRotation, mSpeedOfReturn);
        }
    }
}
