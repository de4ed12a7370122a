/*
 * Drives a fishing minigame. Pressing on the pole lets horizontal drags slide it along its local
 * forward axis, and the scroll wheel raises or lowers the hook while the rope is rescaled and
 * shifted to match. The hook script's collision check gates every move. The win check runs after
 * each rise and on every frame where the hook can't rise, and it exits as a win once the hook
 * reports both a key and the correct tag.
 */
using UnityEngine;

public class s_FishingPuzzle : IPuzzle {

	public GameObject mHook;
	public GameObject mFishingPole;
	public GameObject mRope;

	public float mMovementSensitivity = 2.0f;
	public float mScrollSensitivity = 0.5f;
	
	private bool mMoveFishingLine = false;
	private float mCurrentLinearLimit = 0.0f;

	private s_Hook mHookScript;

	public override void InitializePuzzle() {
		base.InitializePuzzle();
		mMoveFishingLine = false;
		mCurrentLinearLimit = 0.0f;
		mHookScript = mHook.GetComponent<s_Hook>();
	}

	// Update is called once per frame
	public override bool UpdatePuzzle() {
		if(!mEnablePuzzleInput)
		{
			return base.UpdatePuzzle();
		}


		if(s_InputManager.GetInstance.GetRayCastObject == mFishingPole && s_InputManager.GetInstance.GetLeftMouseIsDown) {
			// Grabbing latches on the pole, so the drag keeps working after the cursor leaves it,
			// until the button is released.
			mMoveFishingLine = true;
		}

		if(mMoveFishingLine && s_InputManager.GetInstance.GetLeftMouseIsDown) {
			// The axis is negated, so dragging left pushes forward; for example, an axis of -0.5
			// at sensitivity 2 gives +1.
			float mouseAxisX = -Input.GetAxis("Mouse X") * mMovementSensitivity;
			if(mouseAxisX > 0 && mHookScript.checkForCollision(mouseAxisX, Vector3.forward)) {
					mFishingPole.transform.localPosition += Vector3.forward * mouseAxisX;
				
			} else if(mouseAxisX < 0 && mHookScript.checkForCollision(mouseAxisX, Vector3.back)){
					// mouseAxisX is negative in this branch, so adding forward times it moves the
					// pole backward.
					mFishingPole.transform.localPosition += Vector3.forward * mouseAxisX;
			} 
			
		} 

		if(!s_InputManager.GetInstance.GetLeftMouseIsDown) {
			mMoveFishingLine = false;
		}

		float mouseScrollY = Input.GetAxis("Mouse ScrollWheel");
		// Checks for the win every frame, even without scrolling, whenever something is right
		// above the hook.
		if(!mHookScript.checkForCollision(mScrollSensitivity, Vector3.up)){
			CheckWin();
		}
		if(mouseScrollY > 0) {
				if(mHookScript.checkForCollision(mScrollSensitivity, Vector3.up)) {
					
					mHook.transform.localPosition += Vector3.up * mScrollSensitivity;
					mRope.transform.localScale += Vector3.down * (mMovementSensitivity * 5);
					// The rope moves by half the hook's step, for example 0.25 for a 0.5 step.
					mRope.transform.localPosition += Vector3.up * (mScrollSensitivity / 2);
					CheckWin();
				}
		} else if (mouseScrollY < 0) {
			
			if(mHookScript.checkForCollision(mScrollSensitivity, Vector3.down)) {
				mHook.transform.localPosition += Vector3.down * mScrollSensitivity;
				mRope.transform.localScale += Vector3.up * (mMovementSensitivity * 5);
				mRope.transform.localPosition += Vector3.down * (mScrollSensitivity / 2);
			}
		}
		return base.UpdatePuzzle();
	}

	public override void ExitPuzzle() {
		
				
	}

	private void CheckWin() {
		// Both conditions come from the hook script, and both must hold in the same frame.
		if(mHookScript.GetKey && mHookScript.GetCorrectTag){
			Debug.Log("WIN");
			StartCoroutine(ExitDelay(true));
		}
	}
}
