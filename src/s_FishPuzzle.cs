/*
 * Runs a tracing puzzle that stays hidden until its gate is unlocked. On the first unlocked frame
 * it shows the trace lines, poison veins and filet and turns on the lose collider. While the left
 * button is held, each trace line under the cursor counts once. Touching the lose collider after
 * at least one line has been hit throws the attempt away and exits as a loss, while hitting every
 * line exits as a win. Releasing the button discards a partial attempt and its motion trail.
 */
using UnityEngine;
using System.Collections.Generic;

public class s_FishPuzzle : IPuzzle {

	public GameObject mLoseCollision;

	public GameObject mMotionTrailPrefab;
	private GameObject mMotionTrail;

	public GameObject mResultObject;
	public GameObject mFilet;

	private int mNumOfTraceLines = 0;
	private int mNumOfHitLines = 0;
	private List<Transform> mAllChildren;
	private List<s_PoisonVein> mPoisonVeins;

	private s_Gate mGate;
	private bool mVisible;

	public override void InitializePuzzle() {

		mGate = gameObject.GetComponent<s_Gate>();

		mAllChildren = new List<Transform>();
		// mNumOfTraceLines is the win target, and mAllChildren gathers every object whose renderer
		// is switched on when the puzzle is revealed.
		foreach(Transform child in transform.FindChild("TraceLines").transform)
		{
			mNumOfTraceLines++;
			mAllChildren.Add(child);
		}

		mPoisonVeins = new List<s_PoisonVein>();
		foreach(Transform child in transform.FindChild("PoisonVeins").transform)
		{
			mPoisonVeins.Add(child.GetComponent<s_PoisonVein>());
			child.GetComponent<s_PoisonVein>().InitChanging();
			mAllChildren.Add(child);
		}

		if(mFilet != null) mAllChildren.Add(mFilet.GetComponent<Transform>());

		base.InitializePuzzle();
	}

	public override void StartPuzzle()
	{
		Debug.Log("START");
		// The flag is set before the base call, so the base StartPuzzle already sees it as true.
		mForceStopCollisionEnable = true;
		base.StartPuzzle();
		foreach (s_PoisonVein vein in mPoisonVeins)
		{
			vein.InitChanging();
		}
		// Collision is re-enabled here only once the pieces have been revealed; before that,
		// UpdatePuzzle enables it at reveal time.
		if(mVisible) {
			EnableCollision();
		}
	}

		// Update is called once per frame
	public override bool UpdatePuzzle() {
		if(!mEnablePuzzleInput)
		{
			return base.UpdatePuzzle();
		}

		if(mGate.mIsAlreadyUnlocked)
		{
			// mVisible is never cleared in this class, so the reveal runs once for the object's
			// lifetime.
			if(!mVisible)
			{
				Debug.Log("Getting here");
				mLoseCollision.collider.enabled = true;
				foreach(Transform child in mAllChildren)
				{
					child.renderer.enabled = true;
				}
				EnableCollision();

				mVisible = true;
			}
			if (s_InputManager.GetInstance.GetLeftMouseIsDown && s_InputManager.GetInstance.GetRayCastObject != null) 
			{
				if(s_InputManager.GetInstance.GetRayCastObject.GetComponent<s_TraceLine>() != null)
				{
			
					// Hit returns true only the first time a line is struck since its last Reset,
					// so dragging over the same line twice counts once.
					if(s_InputManager.GetInstance.GetRayCastObject.GetComponent<s_TraceLine>().Hit())
					{
						mNumOfHitLines++;

						CheckWin();
					}
				}

				else if(s_InputManager.GetInstance.GetRayCastObject == mLoseCollision || s_InputManager.GetInstance.GetRayCastObject.name == "PosionVein") // LOSE!!!!!
				{
					// Touching the lose area before any line is traced is ignored, so the player
					// can start from outside the shape.
					if(mNumOfHitLines > 0)
					{
						Lose();
					}
				}

				// The trail is created on the first held frame after a counted hit. It then
				// follows the raycast hit point in x and y and keeps its own z.
				if(mMotionTrail == null && mNumOfHitLines > 0)
				{
					InitTrail();
				}

				else if(mMotionTrail != null)
				{
					mMotionTrail.transform.position = new Vector3(s_InputManager.GetInstance.mHit.point.x,s_InputManager.GetInstance.mHit.point.y,mMotionTrail.transform.position.z);
				}
			}
			// The button was down last frame and is up now, which means a release; the partial
			// trace is thrown away.
			if(!s_InputManager.GetInstance.GetLeftMouseIsDown && s_InputManager.GetInstance.GetPrevousLeftButton)
			{
				Reset();
			}
		}
		return base.UpdatePuzzle();
	}

	private void Lose()
	{
		Reset();
		Debug.Log("You lose!");
		StartCoroutine(ExitDelay(false));
	}

	public override void ExitPuzzle()
	{
		base.ExitPuzzle();
		foreach (s_PoisonVein vein in mPoisonVeins)
		{
			vein.StopChanging();
		}
		Reset ();
	}

	private void Reset()
	{
		// With no hits there is nothing to undo, because a trail only exists once a line has been
		// hit.
		if(mNumOfHitLines == 0) return;
		DisableTrail();
		
		mNumOfHitLines = 0;
		foreach(Transform child in transform.FindChild("TraceLines").transform)
		{
			child.GetComponent<s_TraceLine>().Reset();
		}
	}

	private void CheckWin()
	{
		// The win fires when the hits equal the trace-line count, for example 3 hits for 3 lines.
		if(mNumOfHitLines == mNumOfTraceLines)
		{
			 
			Debug.Log("WIN (Cut em up reeeal good)");
			mResultObject.SetActive(true);
			StartCoroutine(ExitDelay(true));
			s_AudioManager.PlaySound(s_AudioManager.se_puzzleCompleteBad);
		}
	}

	private void InitTrail()
	{
		// The trail is placed at the hit point's x and y but takes the prefab's own z and
		// rotation.
		mMotionTrail = (GameObject)Instantiate(
			mMotionTrailPrefab,
			new Vector3(s_InputManager.GetInstance.mHit.point.x,s_InputManager.GetInstance.mHit.point.y,mMotionTrailPrefab.transform.position.z),
			mMotionTrailPrefab.transform.rotation);
	}

	private void DisableTrail()
	{
		// Unity treats a destroyed object as equal to null, so the next attempt's null check
		// creates a fresh trail.
		Destroy(mMotionTrail);
	}
}
