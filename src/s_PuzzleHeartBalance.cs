/* 
 * Description:
 * This script controls the heart balance puzzle features. 
 */

using UnityEngine;

/// <summary>
/// Four wedges each slide along one axis, no more than 1 unit from where they started. The heart
/// sits at the midpoint of the two z-wedges (1 and 3) and the two x-wedges (2 and 4), lowered by a
/// keypad weight. The puzzle is won when the heart falls inside a small box around a fixed point.
/// </summary>
public class s_PuzzleHeartBalance : IPuzzle 
{
	// Public Variables / Attributes
	public float mSensitivity = 0.5f;
    /// <summary>
    /// Its maxSize grows as the heart nears the win point; see ManipulateSmoke.
    /// </summary>
    public ParticleEmitter mSmoke;

	// Private Variables / Attributes
	private bool mWin;
	/// <summary>
	/// Half the side of the win box: each heart coordinate must be strictly within 0.5 of the win
	/// point.
	/// </summary>
	private float mWinRadius = 0.5f;
	private float mWinX;
	private float mWinY;
	private float mWinZ;
	private float mMaxWeights = 3f;
	private float mMinWeights = 1f;
	/// <summary>
	/// Distance from the win point at which the smoke size reaches zero; a closer heart gives a
	/// larger size.
	/// </summary>
	private float mDistanceFromWin = 3f;
	private Vector3 mWinPosition;
	private Vector3 mWedge1Start;
	private Vector3 mWedge2Start;
	private Vector3 mWedge3Start;
	private Vector3 mWedge4Start;
	private Vector3 mHeartStart;
	private Vector3 mTargetPosition;
	private GameObject mWedge1;
	private GameObject mWedge2;
	private GameObject mWedge3;
	private GameObject mWedge4;
	private GameObject mHeart;
	private bool mMoveWedge1;
	private bool mMoveWedge2;
	private bool mMoveWedge3;
	private bool mMoveWedge4;
	private bool mCanWedge1Move;
	private bool mCanWedge2Move;
	private bool mCanWedge3Move;
	private bool mCanWedge4Move;
	private int mWeight;
	/// <summary>
	/// Each wedge may move this far either way from its start position along its own axis.
	/// </summary>
	private float mWedgeConstraintDistance;
	private float mWedge1FrontConstraint;
	private float mWedge1BackConstraint;
	private float mWedge2LeftConstraint;
	private float mWedge2RightConstraint;
	private float mWedge3FrontConstraint;
	private float mWedge3BackConstraint;
	private float mWedge4LeftConstraint;
	private float mWedge4RightConstraint;

	private float mWedge1ZPosition;
	private float mWedge2XPosition;
	private float mWedge3ZPosition;
	private float mWedge4XPosition;
	private float mHeartX;
	private float mHeartY;
	private float mHeartZ;

	// Methods
	public override void InitializePuzzle()
	{
		base.InitializePuzzle ();
		mWin = false;
		// Fixed world point the heart must reach; CheckWin copies it into mWinX, mWinY and mWinZ.
		mWinPosition = new Vector3(-4f,3.5f,13f);
		// Wedges and heart are found by scene name; if one is missing, Find returns null and the
		// position reads below throw.
		mWedge1 = GameObject.Find ("Wedge1");
		mWedge2 = GameObject.Find ("Wedge2");
		mWedge3 = GameObject.Find ("Wedge3");
		mWedge4 = GameObject.Find ("Wedge4");
		mHeart = GameObject.Find ("Heart");
		mWedge1Start = mWedge1.transform.position;
		mWedge2Start = mWedge2.transform.position;
		mWedge3Start = mWedge3.transform.position;
		mWedge4Start = mWedge4.transform.position;
		mHeartStart = mHeart.transform.position;
		mMoveWedge1 = false;
		mMoveWedge2 = false;
		mMoveWedge3 = false;
		mMoveWedge4 = false;
		mCanWedge1Move = true;
		mCanWedge2Move = true;
		mCanWedge3Move = true;
		mCanWedge4Move = true;
		mWedgeConstraintDistance = 1f;
		mWeight = 0;
		// Bounds come from the wedges' positions at this moment, so each wedge must already be at
		// its start spot. For example, Wedge1 at z = 10 may move between 9 and 11.
		mWedge1FrontConstraint = mWedge1.transform.position.z - mWedgeConstraintDistance;
		mWedge1BackConstraint = mWedge1.transform.position.z + mWedgeConstraintDistance;
		mWedge2LeftConstraint = mWedge2.transform.position.x - mWedgeConstraintDistance;
		mWedge2RightConstraint = mWedge2.transform.position.x + mWedgeConstraintDistance;
		mWedge3FrontConstraint = mWedge3.transform.position.z - mWedgeConstraintDistance;
		mWedge3BackConstraint = mWedge3.transform.position.z + mWedgeConstraintDistance;
		mWedge4LeftConstraint = mWedge4.transform.position.x - mWedgeConstraintDistance;
		mWedge4RightConstraint = mWedge4.transform.position.x + mWedgeConstraintDistance;
	}

	/// <summary>
	/// Runs the puzzle logic only while input is enabled; the base result is returned either way.
	/// </summary>
	public override bool UpdatePuzzle()
	{
		if(!mEnablePuzzleInput)
			return base.UpdatePuzzle();

		Run ();

        return base.UpdatePuzzle();
	}

	void Run()
	{
		// Order matters: wedges move, then are clamped, and the heart is placed from the clamped
		// values before the weight keys are read, so a weight change shows in the heart's height
		// on the next frame. CheckWin must run before ManipulateSmoke because it fills mWinX,
		// mWinY and mWinZ.
		MoveWedgeForwardBackward (mWedge1, mMoveWedge1, mCanWedge1Move);
		MoveWedgeLeftRight (mWedge2, mMoveWedge2, mCanWedge2Move);
		MoveWedgeForwardBackward (mWedge3, mMoveWedge3, mCanWedge3Move);
		MoveWedgeLeftRight (mWedge4, mMoveWedge4, mCanWedge4Move);
		CheckConstraints ();
		UpdateHeart ();
		WeightManipulation ();
		CheckWin ();
		ManipulateSmoke ();
	}

    void ManipulateSmoke()
    {
		// Smoke size is 3 minus the heart's distance to the win point: 1 unit away gives 2, on the
		// point gives 3, and beyond 3 units the value goes below zero.
		mSmoke.maxSize = mDistanceFromWin - s_Utils.Vec3DistForm(mHeartX, mHeartY, mHeartZ, mWinX, mWinY, mWinZ);
    }
	void CheckWin()
	{
		mWinX = mWinPosition.x;
		mWinY = mWinPosition.y;
		mWinZ = mWinPosition.z;

		// The strict comparisons make an open box: with the win x at -4, a heart x of -4.5 fails
		// while -4.49 passes. The coroutine is started again on every frame the heart stays
		// inside.
		if(mHeartX > mWinX - mWinRadius && mHeartX < mWinX + mWinRadius &&
           mHeartY > mWinY - mWinRadius && mHeartY < mWinY + mWinRadius &&
           mHeartZ > mWinZ - mWinRadius && mHeartZ < mWinZ + mWinRadius)
           {

			StartCoroutine(ExitDelay(true));
		
		}
	}

	void UpdateHeart()
	{
		// Example: clamped wedge 1 at z = 12 and wedge 3 at z = 14 put the heart at z = 13. Each
		// unit of weight lowers the heart one unit below its start height.
		mHeartZ = (mWedge1ZPosition + mWedge3ZPosition)/2;
        mHeartX = (mWedge2XPosition + mWedge4XPosition) / 2;
		mHeartY = mHeartStart.y - mWeight;
		Debug.Log (mHeart.transform.position);
		mHeart.transform.position = new Vector3 (mHeartX, mHeartY, mHeartZ);
	}

	void WeightManipulation()
	{
		if(Input.GetKeyDown(KeyCode.KeypadPlus)) {
			// The weight goes from 0 to 3: the < 3 test here keeps it from going over 3, and the
			// >= 1 test below keeps it from going under 0.
			if(mWeight < mMaxWeights) {
				mWeight++;
			}
		} 
		else if(Input.GetKeyDown(KeyCode.KeypadMinus)) {
			if(mWeight >= mMinWeights){
				mWeight--;
			}
		}
	}

	void CheckConstraints()
	{
		// These cached positions are read clamped, so the heart uses the clamped values for this
		// frame too.
		mWedge1ZPosition = Mathf.Clamp(mWedge1.transform.position.z, mWedge1FrontConstraint, mWedge1BackConstraint);
		mWedge2XPosition = Mathf.Clamp(mWedge2.transform.position.x, mWedge2LeftConstraint, mWedge2RightConstraint);
		mWedge3ZPosition = Mathf.Clamp(mWedge3.transform.position.z, mWedge3FrontConstraint, mWedge3BackConstraint);
		mWedge4XPosition = Mathf.Clamp(mWedge4.transform.position.x, mWedge4LeftConstraint, mWedge4RightConstraint);

		// Because the cached value is clamped, it equals a bound whenever the wedge is past it, so
		// these tests pull the transform back onto that bound. A wedge lying exactly on a bound is
		// rewritten with the same value.
		if(mWedge1ZPosition <= mWedge1FrontConstraint) {
			mWedge1.transform.position = new Vector3(mWedge1.transform.position.x, mWedge1.transform.position.y, mWedge1FrontConstraint);
		}
		if(mWedge1ZPosition >= mWedge1BackConstraint) {
			mWedge1.transform.position = new Vector3(mWedge1.transform.position.x, mWedge1.transform.position.y, mWedge1BackConstraint);
		}
		if(mWedge2XPosition <= mWedge2LeftConstraint) {
			mWedge2.transform.position = new Vector3(mWedge2LeftConstraint,mWedge2.transform.position.y,mWedge2.transform.position.z);
		}
		if(mWedge2XPosition >= mWedge2RightConstraint) {
			mWedge2.transform.position = new Vector3(mWedge2RightConstraint,mWedge2.transform.position.y,mWedge2.transform.position.z);
		}
		if(mWedge3ZPosition <= mWedge3FrontConstraint) {
			mWedge3.transform.position = new Vector3(mWedge3.transform.position.x, mWedge3.transform.position.y, mWedge3FrontConstraint);
		} 
		if(mWedge3ZPosition >= mWedge3BackConstraint) {
			mWedge3.transform.position = new Vector3(mWedge3.transform.position.x, mWedge3.transform.position.y, mWedge3BackConstraint);
		}
		if(mWedge4XPosition <= mWedge4LeftConstraint) {
			mWedge4.transform.position = new Vector3(mWedge4LeftConstraint,mWedge4.transform.position.y,mWedge4.transform.position.z);
		}
		if(mWedge4XPosition >= mWedge4RightConstraint) {
			mWedge4.transform.position = new Vector3(mWedge4RightConstraint,mWedge4.transform.position.y,mWedge4.transform.position.z);
		}
	}

	void setWedgeMovementsOnOff()
	{
		// While the button is held on one wedge, only that wedge is allowed to move; with no wedge
		// held, all four are allowed.
		if(s_InputManager.GetInstance.GetRayCastObject == mWedge1 && s_InputManager.GetInstance.GetLeftMouseIsDown) {
			mCanWedge1Move = true;
			mCanWedge2Move = false;
			mCanWedge3Move = false;
			mCanWedge4Move = false;
		}
		else if(s_InputManager.GetInstance.GetRayCastObject == mWedge2 && s_InputManager.GetInstance.GetLeftMouseIsDown) {
			mCanWedge1Move = false;
			mCanWedge2Move = true;
			mCanWedge3Move = false;
			mCanWedge4Move = false;
		}
		else if(s_InputManager.GetInstance.GetRayCastObject == mWedge3 && s_InputManager.GetInstance.GetLeftMouseIsDown) {
			mCanWedge1Move = false;
			mCanWedge2Move = false;
			mCanWedge3Move = true;
			mCanWedge4Move = false;
		}
		else if(s_InputManager.GetInstance.GetRayCastObject == mWedge4 && s_InputManager.GetInstance.GetLeftMouseIsDown) {
			mCanWedge1Move = false;
			mCanWedge2Move = false;
			mCanWedge3Move = false;
			mCanWedge4Move = true;
		}
		else {
			mCanWedge1Move = true;
			mCanWedge2Move = true;
			mCanWedge3Move = true;
			mCanWedge4Move = true;
		}
	}

	/// <summary>
	/// Moves the wedge along z by half the vertical mouse delta on each frame the cursor ray is on
	/// it, the button is down and aCanMove is set. For example, a Mouse Y of 2 adds 1 to z.
	/// aMoveWedge is a by-value copy, so each call decides from this frame's input alone.
	/// </summary>
	void MoveWedgeForwardBackward(GameObject aWedge, bool aMoveWedge, bool aCanMove)
	{
		if(s_InputManager.GetInstance.GetRayCastObject == aWedge && s_InputManager.GetInstance.GetLeftMouseIsDown && aCanMove) {
			aMoveWedge = true;
		}
		else {
			aMoveWedge = false;
		}
		if(aMoveWedge == true && s_InputManager.GetInstance.GetLeftMouseIsDown) 
		{
			float ver = -(Input.GetAxis("Mouse Y") * mSensitivity);
			aWedge.transform.position = new Vector3(aWedge.transform.position.x,  aWedge.transform.position.y, aWedge.transform.position.z - ver);
		}

		else if(s_InputManager.GetInstance.GetLeftMouseIsDown == false){
			aMoveWedge = false;
		}
	}

	/// <summary>
	/// Works like the z version, but along x and driven by Mouse X: a Mouse X of 2 adds 1 to x.
	/// </summary>
	void MoveWedgeLeftRight(GameObject aWedge, bool aMoveWedge, bool aCanMove)
	{
		if(s_InputManager.GetInstance.GetRayCastObject == aWedge) {
			if(s_InputManager.GetInstance.GetLeftMouseIsDown && aCanMove) 
			{
				aMoveWedge = true;
			}
		}
		if(aMoveWedge == true && s_InputManager.GetInstance.GetLeftMouseIsDown) 
		{
			float hor = -(Input.GetAxis("Mouse X") * mSensitivity);
			aWedge.transform.position = new Vector3(aWedge.transform.position.x - hor,  aWedge.transform.position.y, aWedge.transform.position.z);
		}
		else if(s_InputManager.GetInstance.GetLeftMouseIsDown == false){
			aMoveWedge = false;
		}
	}
}
