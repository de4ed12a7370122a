using UnityEngine;
using System.Collections;

/// <summary>
/// Base of every puzzle the player focuses on; despite the name it is an abstract MonoBehaviour.
/// s_Player initializes it on the first focus and starts it on later ones, updates it every focused
/// frame, and leaves once UpdatePuzzle returns false.
/// </summary>
public abstract class IPuzzle : MonoBehaviour
{
	/// <summary>
	/// On while the puzzle takes input.
	/// </summary>
	protected bool mEnablePuzzleInput;
	/// <summary>
	/// Set to keep StartPuzzle from making the parts clickable; the puzzle then calls
	/// EnableCollision itself.
	/// </summary>
	protected bool mForceStopCollisionEnable;

	private float mExitDelay = 1.0f;
	private bool mHasBeenInitialized;
	private bool mFinished;
	private bool mExit;

	public bool HasBeenInitialized
	{
		get { return mHasBeenInitialized; }
	}

	public bool Finished
	{
		get { return mFinished; }
	}

	/// <summary>
	/// Starts the puzzle too, so the first focus leaves it as ready as a later one.
	/// </summary>
	public virtual void InitializePuzzle()
	{
		mHasBeenInitialized = true;
		StartPuzzle();
	}

	public virtual void StartPuzzle()
	{
		mExit = false;
		mEnablePuzzleInput = true;

		if(!mForceStopCollisionEnable)
		{
			EnableCollision();
		}
	}

	/// <summary>
	/// False once ExitDelay has ended, which makes the player leave.
	/// </summary>
	public virtual bool UpdatePuzzle()
	{
		return !mExit;
	}

	public virtual void ExitPuzzle()
	{
		mEnablePuzzleInput = false;
		SetCollision(false);
	}

	/// <summary>
	/// Ends the puzzle: input stops at once, and after a short wait a win marks it finished and the
	/// player leaves.
	/// </summary>
	protected IEnumerator ExitDelay(bool aWin)
	{
		mEnablePuzzleInput = false;

		yield return new WaitForSeconds(mExitDelay);

		if(aWin)
		{
			mFinished = true;
		}
		mExit = true;
	}

	/// <summary>
	/// The parts are the colliders of the children; the puzzle's own collider, which is clicked to
	/// focus it, is left on.
	/// </summary>
	public void EnableCollision()
	{
		SetCollision(true);
	}

	private void SetCollision(bool aEnabled)
	{
		foreach(Collider tempCollider in GetComponentsInChildren<Collider>())
		{
			if(tempCollider.gameObject != gameObject)
			{
				tempCollider.enabled = aEnabled;
			}
		}
	}
}
