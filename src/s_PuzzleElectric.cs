/*
 * Runs a grid puzzle of rotating circuit pieces. InitializePuzzle lays the children of Pieces into
 * a width-by-height grid in row order and records each source's cell. Clicking a turnable rotates
 * it and re-traces current from every source only to show sparks. When the optional shock timer
 * runs out, the same trace counts for real. A trace follows each open side of each source through
 * connected turnables and stops at the first branch that reaches a piece not passing the current
 * on. A real failure resets every turnable, and a clean real trace wins if enough end pieces were
 * reached.
 */
using UnityEngine;
using System.Collections.Generic;
public class s_PuzzleElectric : IPuzzle {
	/// <summary>
	/// When set, every trace step is written to the log.
	/// </summary>
	public bool mOutputPath;
	public bool mEnableShockTimer;
	public int mPuzzleWidth;
	public int mPuzzleHeight;
	public float mTimeToShock;
	/// <summary>
	/// A clean real trace wins when at least this many arrivals at end pieces are counted; an end
	/// reached by two branches counts twice.
	/// </summary>
	public int mNumberToEndToWin;
	
	public GameObject mFatBoxObject;
	private s_FatBox mFatBoxScript;

	private float mCurrentTimer;
	private List<GameObject> mSources;
	/// <summary>
	/// Turnables on the branch currently being traced, used to detect a trace that returns to a
	/// piece it is already passing through.
	/// </summary>
	private List<GameObject> mOnPath = new List<GameObject>();
	private GameObject[,] mPieces;
	private int mElectricAtEnd;
	private bool mFirstSparks;
	private bool mUpdateGUI;
	private enum Direction{eUp,eRight,eDown,eLeft,eItself};
	private GUIStyle mStyle;

	public override void InitializePuzzle()
	{
		base.InitializePuzzle();
		//Get the FatBox script if there is one
		if(mFatBoxObject != null)
		{
			mFatBoxScript = mFatBoxObject.GetComponent<s_FatBox>();
		}

		// The grid is indexed [x, y], with y growing downward, since "up" is y-1.
		mPieces = new GameObject[mPuzzleWidth,mPuzzleHeight];
		mSources = new List<GameObject>();
		mStyle = s_FontStyle.GetInstance.mStyle;

		if(mOutputPath)
		{
			Debug.Log ("Initializing Puzzle");
		}
		int width = 0;
		int height = 0;

		// Children must be ordered row by row, and their count must equal width times height. With
		// width 3, for example, the fourth child goes to (0,1).
		foreach(Transform child in transform.FindChild("Pieces").transform)
		{
			if(child.GetComponent<s_ElectricSource>() != null)
			{
				mSources.Add(child.gameObject);
				child.GetComponent<s_ElectricSource>().SetLocation(width,height);
			}

			mPieces[width,height] = child.gameObject;
			if(width == mPuzzleWidth - 1)
			{
				width = 0;
				height++;
			}

			else
			width++;
		}
	}

	public override bool UpdatePuzzle()
	{
		if(!mEnablePuzzleInput)
		{
			return base.UpdatePuzzle();
		}
		// The timer only advances while input is enabled. When it reaches mTimeToShock it restarts
		// from zero and the current layout is judged for real.
		if(mEnableShockTimer)
		{
			mCurrentTimer += Time.deltaTime;
			if(mCurrentTimer >= mTimeToShock)
			{
				mCurrentTimer = 0;
				CheckElectric(true);
			}
		}
		UpdateCrosshair();
		//Input handler
		//Evaluator
		//Win Condition/Lose Condition
		if(s_InputManager.GetInstance.GetClickOnce)
		{
			if(s_InputManager.GetInstance.GetRayCastObject != null && s_InputManager.GetInstance.GetRayCastObject.GetComponent<s_ElectricTurnable>() != null)
			{
				s_InputManager.GetInstance.GetRayCastObject.GetComponent<s_ElectricTurnable>().Turn();
				s_AudioManager.PlaySound(s_AudioManager.se_electric_zap);
				// A click-triggered check never wins or loses; it only refreshes where sparks
				// appear.
				CheckElectric(false);
			}
		}

		//TEST WIN, in development builds only
		if(Debug.isDebugBuild && Input.GetKeyDown(KeyCode.T))
		{
			Win ();
		}

		return base.UpdatePuzzle();
	}

	private void UpdateCrosshair()
	{

	}

	private void CheckElectric(bool aRealShock)
	{
		DisableSparks();
		// Sparks are cleared first so the new check's first failure can show. The end count and
		// path set start empty for every check.
		mElectricAtEnd = 0;
		mOnPath.Clear();
		for (int i = 0; i < mSources.Count; i++) 
		{
			int sourceX = mSources[i].GetComponent<s_ElectricSource>().mXLoc;
			int sourceY = mSources[i].GetComponent<s_ElectricSource>().mYLoc;

			if(mOutputPath)
			{
				Debug.Log ("Source Pos X/Y: " + sourceX + "/" + sourceY);
			}
			if(mSources[i].GetComponent<s_ElectricSource>().mUp)
			{
				if(mOutputPath)
				{
					Debug.Log ("Checking Up");
				}
				// Up is y-1, and the neighbour there is entered through its down side, which is
				// the side CheckPath matches against.
				if(!CheckPath(sourceX,sourceY-1,Direction.eDown))
				{
					EnableSparks(sourceX,sourceY,Direction.eUp);
					if(aRealShock)
					{
						Lose();
					}
					// One failing side ends the whole check, so later sources are not traced and
					// cannot add to the end count.
					return;
				}
			}

			if(mSources[i].GetComponent<s_ElectricSource>().mRight)
			{
				if(mOutputPath)
				{
					Debug.Log ("Checking Right");
				}
				if(!CheckPath(sourceX+1,sourceY,Direction.eLeft))
				{
					EnableSparks(sourceX,sourceY,Direction.eRight);
					if(aRealShock)
					{
						Lose();
					}
					return;
				}
			}

			if(mSources[i].GetComponent<s_ElectricSource>().mDown)
			{
				if(mOutputPath)
				{
					Debug.Log ("Checking Down");
				}
				if(!CheckPath(sourceX,sourceY+1,Direction.eUp))
				{
					EnableSparks(sourceX,sourceY,Direction.eDown);
					if(aRealShock)
					{
						Lose();
					}
					return;
				}
			}

			if(mSources[i].GetComponent<s_ElectricSource>().mLeft)
			{
				if(mOutputPath)
				{
					Debug.Log ("Checking Left");
				}
				if(!CheckPath(sourceX-1,sourceY,Direction.eRight))
				{
					EnableSparks(sourceX,sourceY,Direction.eLeft);
					if(aRealShock)
					{
						Lose();
					}
					return;
				}
			}
		}
		// Win or the warning sound happens only on a timed check, and only if no branch failed.
		if(aRealShock)
		{
			if(mElectricAtEnd >= mNumberToEndToWin)
			{
				Win();
			}
			else
			{
				Debug.Log ("Didn't get shocked, but didn't get all to end");
				s_AudioManager.PlaySound(s_AudioManager.se_shock);
			}
		}		
	}

	void OnGUI()
	{
		if(mUpdateGUI)
		{
			// Shows the time left with two decimals; for example, a 5 s timer with 1.75 s elapsed
			// reads "Shock In: 3.25".
			GUI.Label(new Rect(Screen.width/2-50,25,200,50),"Shock In: " + (mTimeToShock-mCurrentTimer).ToString("F2"),mStyle);
		}
	}

	private void Win()
	{
		Debug.Log ("Sources made it to the end: " + (mSources.Count-1));
		
		Debug.Log ("YEEWWW KOBEEEEEEHHHHHHH(WIN)");
		if(mFatBoxScript != null)
		{
			Debug.Log ("Getting here");
			mFatBoxScript.Increment();
		}
		s_AudioManager.PlaySound(s_AudioManager.se_electricPuzzleComplete);
		StartCoroutine(ExitDelay(true));
	}

	private void Lose(){
		Debug.Log ("SHOCKEM! WTF BRO!?!?!(LOSE)");
		s_AudioManager.PlaySound(s_AudioManager.se_electric_lose);
		ResetPuzzle();
	}

	private bool CheckPath(int aX,int aY,Direction aFrom)
	{
		if (mOutputPath) 
		{
			Debug.Log("Checking New Path X/Y: " + aX + "/" + aY);
		}

		// Current that leaves the grid counts as harmless.
		if(aX < 0 || aX > mPuzzleWidth-1 || aY < 0 || aY > mPuzzleHeight-1)
		{
			if(mOutputPath)
			{
				Debug.Log ("Out Of Bounds, returning true");
			}
			return true;
		}

		// Sources and stoppers absorb current, so the branch counts as fine.
		if(mPieces[aX,aY].GetComponent<s_ElectricStop>() != null || 
		   mPieces[aX,aY].GetComponent<s_ElectricSource>() != null)
		{
			if(mOutputPath){
				Debug.Log ("Hit a source or stopper, returning true");
			}
			return true;
		}

		else if(mPieces[aX,aY].GetComponent<s_ElectricEnd>() != null)
		{
			// Each arrival increments the count, including repeated arrivals at the same end.
			mElectricAtEnd++;
			if(mOutputPath)
			{
				Debug.Log ("Hit the end, returning true.");
				Debug.Log ("New hit end count: " + mElectricAtEnd);
			}
			return true;
		}

		// This stays false unless the piece is a turnable that connects on the entry side and has
		// another open side to pass current to. A plain piece, a wrongly facing turnable or a
		// one-sided dead end therefore fails.
		bool tryOtherPath = false;

		if(mPieces[aX,aY].GetComponent<s_ElectricTurnable>() != null)
		{
			// The turnable must have a connection on the side the current enters.
			if(
				(
					mPieces[aX,aY].GetComponent<s_ElectricTurnable>().mUp && aFrom == Direction.eUp) ||
				(mPieces[aX,aY].GetComponent<s_ElectricTurnable>().mRight && aFrom == Direction.eRight) || 
				(mPieces[aX,aY].GetComponent<s_ElectricTurnable>().mDown && aFrom == Direction.eDown) ||
				(mPieces[aX,aY].GetComponent<s_ElectricTurnable>().mLeft && aFrom == Direction.eLeft))
			{
				// A piece already on this path closes a loop, which the current goes round safely.
				if(mOnPath.Contains(mPieces[aX,aY]))
				{
					return true;
				}
				// The piece is marked before recursing and unmarked on success. On failure it
				// stays marked, but the whole check stops and the set is cleared on the next
				// check.
				mOnPath.Add(mPieces[aX,aY]);

				// Every other open side is followed in turn. The first failing branch sparks this
				// piece and returns false up the chain.
				if(mPieces[aX,aY].GetComponent<s_ElectricTurnable>().mUp && aFrom != Direction.eUp)
				{
					if(mOutputPath)
					{
						Debug.Log ("Checking Up");
					}
					tryOtherPath = true;
					if(!CheckPath(aX,aY-1,Direction.eDown))
					{
						EnableSparks(aX,aY,Direction.eItself);
						return false;
					}
				}
				if(mPieces[aX,aY].GetComponent<s_ElectricTurnable>().mRight && aFrom != Direction.eRight)
				{
					if(mOutputPath)
					{
						Debug.Log ("Checking Right");
					}
					tryOtherPath = true;
					if(!CheckPath(aX+1,aY,Direction.eLeft))
					{
						EnableSparks(aX,aY,Direction.eItself);
						return false;
					}
				}
				if(mPieces[aX,aY].GetComponent<s_ElectricTurnable>().mDown && aFrom != Direction.eDown)
				{
					if(mOutputPath)
					{
						Debug.Log ("Checking Down");
					}	
					tryOtherPath = true;
					if(!CheckPath(aX,aY+1,Direction.eUp))
					{
						EnableSparks(aX,aY,Direction.eItself);
						return false;
					}
				}
				if(mPieces[aX,aY].GetComponent<s_ElectricTurnable>().mLeft && aFrom != Direction.eLeft)
				{
					if(mOutputPath)
					{
						Debug.Log ("Checking Left");
					}
					tryOtherPath = true;
					if(!CheckPath(aX-1,aY,Direction.eRight))
					{
						EnableSparks(aX,aY,Direction.eItself);
						return false;
					}
				}
			}
		}

		//This electric piece wouldn't let them pick another path
		if(!tryOtherPath)
		{
			if(mOutputPath)
			{
				Debug.Log ("Hit a turnable that wasn't able to try another path!");
			}
			return false;
		}
		// Unmarking on success lets another branch pass through this piece again in the same
		// check.
		mOnPath.Remove(mPieces[aX,aY]);
		return true;

	}

	private void EnableSparks(int aX,int aY,Direction aFrom)
	{
		// Only the first failure in a check shows sparks, and the recursion reports the deepest
		// failing turnable first. The direction shifts the cell to the neighbour being fed, while
		// eItself keeps it. For example, a source at (2,3) failing up sparks (2,2). An
		// out-of-bounds neighbour never fails a path, so the shifted cell stays inside the grid.
		if(mFirstSparks) return;
		mFirstSparks = true;

		//Get from who called
		if(aFrom == Direction.eDown)
		{
			aY++;
		}
		if(aFrom == Direction.eUp)
		{
			aY--;
		}
		if(aFrom == Direction.eRight)
		{
			aX++;
		}
		if(aFrom == Direction.eLeft)
		{
			aX--;
		}
		Debug.Log (aX + " " + aY);
		//Check if its a turnable
		if(mPieces[aX,aY].GetComponent<s_ElectricTurnable>() != null)
		{
			mPieces[aX,aY].transform.FindChild("Sparks").particleEmitter.emit = true;
		}
	}

	private void DisableSparks()
	{
		mFirstSparks = false;
		for (int y = 0; y < mPuzzleHeight; y++) 
		{
			for (int x = 0; x < mPuzzleWidth; x++) 
			{
				if(mPieces[x,y].GetComponent<s_ElectricTurnable>() != null)
				{
					mPieces[x,y].transform.FindChild("Sparks").particleEmitter.emit = false;
				}
			}
		}
	}

	private void ResetPuzzle()
	{
		for (int y = 0; y < mPuzzleHeight; y++) 
		{
			for (int x = 0; x < mPuzzleWidth; x++) 
			{
				if(mPieces[x,y].GetComponent<s_ElectricTurnable>() != null)
				{
					// Each turnable rotates back to the layout it had at Start.
					mPieces[x,y].GetComponent<s_ElectricTurnable>().Reset();
				}
			}
		}
		DisableSparks();
	}

	public override void ExitPuzzle()
	{
		// Hides the countdown label before the base exit runs.
		mUpdateGUI = false;
		DisableSparks();
		base.ExitPuzzle();
	}

	public override void StartPuzzle()
	{
		mUpdateGUI = true;
		base.StartPuzzle();
	}
}
