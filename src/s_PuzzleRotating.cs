/* 
 * Description:
 * This is the code that creates the machine gears puzzle. This codes makes it so that
 * pressing one gear turns it and its two neighbouring gears.  
 */

using UnityEngine;
using System.Collections;

/// <summary>
/// Five gears form a ring (1-2-3-4-5-1) and turn in 72° steps. A click on a gear's left or right
/// hit zone turns that gear one step and its two neighbours one step the other way. mCount1 to
/// mCount5 track each gear's clockwise steps modulo 5, and the win and loss checks read only those
/// counts.
/// </summary>
public class s_PuzzleRotating : IPuzzle 
{

    private GameObject mGear1;
    private GameObject mGear2;
    private GameObject mGear3;
    private GameObject mGear4;
    private GameObject mGear5;
    /// <summary>
    /// Speed passed to RotateMultipleObject for clicked turns; the fast resets pass 0 instead.
    /// </summary>
    private float mLerpSpeed;
    /// <summary>
    /// A turn of 72° about z, so five steps make a full 360° and the counts wrap at 5.
    /// </summary>
    private Vector3 mAngleOfRotation;
	private int mGearRotation1;
	private int mGearRotation2;
	private int mGearRotation3;
	private int mGearRotation4;
	private int mGearRotation5;
	/// <summary>
	/// Clockwise steps per gear, kept in 0..4 by IncrementCount and DecrementCount.
	/// </summary>
	private int mCount1;
	private int mCount2;
	private int mCount3;
	private int mCount4;
	private int mCount5;
	/// <summary>
	/// Set by YouLose so that Run ignores the click for the rest of that frame.
	/// </summary>
	private bool mLost;

    // Use this for initialization
    public override void InitializePuzzle()
    {
		base.InitializePuzzle ();
		mAngleOfRotation = new Vector3 (0, 0, 72);
        // The gears must exist under these names. Their click zones are separate objects whose
        // names end in HitLeft or HitRight.
        mGear1 = GameObject.Find("Gear1");
        mGear2 = GameObject.Find("Gear2");
        mGear3 = GameObject.Find("Gear3");
        mGear4 = GameObject.Find("Gear4");
        mGear5 = GameObject.Find("Gear5");
        mLerpSpeed = 1f;
		mCount1 = 0;
		mCount2 = 0;
		mCount3 = 0;
		mCount4 = 0;
		mCount5 = 0;
		mLost = false;
    }

	public override bool UpdatePuzzle()
	{
		if(!mEnablePuzzleInput)
			return base.UpdatePuzzle();

		Run ();

        return base.UpdatePuzzle();
	}

    void Run()
    {


		// Nothing runs unless s_Utils.mCanClick is set. Win and loss are checked before this
		// frame's click is applied, so the result of a click is judged on the next frame.
		if(s_Utils.mCanClick)
		{
		CheckForWin();
		CheckForLose();
		// Started every frame; after its wait it sets the crosshair from the name of the object
		// under the cursor.
		StartCoroutine(UpdateCrosshair());
        if (s_InputManager.GetInstance.GetClickOnce)
        {
			// A click on the frame a loss is found is swallowed while the gears snap back, and so
			// is one with nothing under the cursor.
			if(!mLost && s_InputManager.GetInstance.GetRayCastObject != null)
			{
				// Each RotateGearN tests the hit object's name, so only the gear whose zone was
				// clicked acts.
				RotateGear1();
				RotateGear2();
				RotateGear3();
				RotateGear4();
				RotateGear5();
			}
        }
		// Cleared whether or not a click came, so the next click is handled normally.
		if(mLost)
			mLost = false;
		}


    }

	/// <summary>
	/// Leaves the texture unchanged when the ray object's name ends in neither suffix.
	/// </summary>
	IEnumerator UpdateCrosshair()
	{
		yield return new WaitForSeconds (0);
		if (s_InputManager.GetInstance.GetRayCastObject == null)
			yield break;
		if(s_InputManager.GetInstance.GetRayCastObject.name.EndsWith("HitLeft"))
		{
				s_InputManager.GetInstance.SetCrosshairTexture( s_InputManager.GetInstance.mCrosshairTextures.mRotateLeft );
		}
		else if(s_InputManager.GetInstance.GetRayCastObject.name.EndsWith("HitRight"))
		{
			s_InputManager.GetInstance.SetCrosshairTexture( s_InputManager.GetInstance.mCrosshairTextures.mRotateRight );
		}
	}

    /// <summary>
    /// Turns the gear 72° by subtracting from its euler angles and plays the grinding sound at 0.3.
    /// The RotateGear methods pair each clockwise turn with IncrementCount.
    /// </summary>
    void RotateClockwise(GameObject aGear)
    {
        StartCoroutine(s_Utils.RotateMultipleObject(aGear.transform.eulerAngles, aGear.transform.eulerAngles -
            mAngleOfRotation, mLerpSpeed, aGear));
		s_AudioManager.PlaySound(s_AudioManager.se_stone_grind, 0.3f);

    }

    void RotateCounterClockwise(GameObject aGear)
    {
        StartCoroutine(s_Utils.RotateMultipleObject(aGear.transform.eulerAngles, aGear.transform.eulerAngles +
            mAngleOfRotation, mLerpSpeed, aGear));
		s_AudioManager.PlaySound(s_AudioManager.se_stone_grind, 0.3f);

    }

	/// <summary>
	/// The fast versions pass 0 as the speed and play no sound; only Reset uses them.
	/// </summary>
	void RotateClockwiseFast(GameObject aGear)
	{
		StartCoroutine(s_Utils.RotateMultipleObject(aGear.transform.eulerAngles, aGear.transform.eulerAngles -
			mAngleOfRotation,0, aGear));
		
	}
	
	void RotateCounterClockwiseFast(GameObject aGear)
	{
		StartCoroutine(s_Utils.RotateMultipleObject(aGear.transform.eulerAngles, aGear.transform.eulerAngles +
			mAngleOfRotation, 0, aGear));
	}

    /// <summary>
    /// Left zone turns gear 1 counterclockwise and gears 2 and 5 clockwise; the right zone does the
    /// reverse. Example from all zeros: a right click gives counts (1,4,0,0,4).
    /// </summary>
    void RotateGear1()
    {
        if (s_InputManager.GetInstance.GetRayCastObject.gameObject.name == "Gear1HitLeft")
        {
            RotateCounterClockwise(mGear1);
            RotateClockwise(mGear2);
            RotateClockwise(mGear5);
			mCount1 = DecrementCount(mCount1);
			mCount2 = IncrementCount (mCount2);
			mCount5 = IncrementCount (mCount5);
        }

        if (s_InputManager.GetInstance.GetRayCastObject.gameObject.name == "Gear1HitRight")
        {
            RotateClockwise(mGear1);
            RotateCounterClockwise(mGear2);
            RotateCounterClockwise(mGear5);
			mCount1 = IncrementCount (mCount1);
			mCount2 = DecrementCount (mCount2);
			mCount5 = DecrementCount (mCount5);
        }

    }

    void RotateGear2()
    {
        if (s_InputManager.GetInstance.GetRayCastObject.gameObject.name == "Gear2HitLeft")
        {
            RotateCounterClockwise(mGear2);
            RotateClockwise(mGear1);
            RotateClockwise(mGear3);
			mCount2 = DecrementCount(mCount2);
			mCount1 = IncrementCount(mCount1);
			mCount3 = IncrementCount(mCount3);
        }

        if (s_InputManager.GetInstance.GetRayCastObject.gameObject.name == "Gear2HitRight")
        {
            RotateClockwise(mGear2);
            RotateCounterClockwise(mGear1);
            RotateCounterClockwise(mGear3);
			mCount2 = IncrementCount (mCount2);
			mCount1 = DecrementCount (mCount1);
			mCount3 = DecrementCount (mCount3);
        }

    }

    void RotateGear3()
    {
        if (s_InputManager.GetInstance.GetRayCastObject.gameObject.name == "Gear3HitLeft")
        {
            RotateCounterClockwise(mGear3);
            RotateClockwise(mGear2);
            RotateClockwise(mGear4);
			mCount3 = DecrementCount(mCount3);
			mCount2 = IncrementCount(mCount2);
			mCount4 = IncrementCount(mCount4);
        }

        if (s_InputManager.GetInstance.GetRayCastObject.gameObject.name == "Gear3HitRight")
        {
            RotateClockwise(mGear3);
            RotateCounterClockwise(mGear2);
            RotateCounterClockwise(mGear4);
			mCount3 = IncrementCount (mCount3);
			mCount2 = DecrementCount (mCount2);
			mCount4 = DecrementCount (mCount4);
        }

    }

    void RotateGear4()
    {
        if (s_InputManager.GetInstance.GetRayCastObject.gameObject.name == "Gear4HitLeft")
        {
            RotateCounterClockwise(mGear4);
            RotateClockwise(mGear3);
            RotateClockwise(mGear5);
			mCount4 = DecrementCount(mCount4);
			mCount3 = IncrementCount(mCount3);
			mCount5 = IncrementCount(mCount5);
        }

        if (s_InputManager.GetInstance.GetRayCastObject.gameObject.name == "Gear4HitRight")
        {
            RotateClockwise(mGear4);
            RotateCounterClockwise(mGear3);
            RotateCounterClockwise(mGear5);
			mCount4 = IncrementCount (mCount4);
			mCount3 = DecrementCount (mCount3);
			mCount5 = DecrementCount (mCount5);
        }

    }
    /// <summary>
    /// Gear 5's second neighbour is gear 1, which closes the ring.
    /// </summary>
    void RotateGear5()
    {
        if (s_InputManager.GetInstance.GetRayCastObject.gameObject.name == "Gear5HitLeft")
        {
            RotateCounterClockwise(mGear5);
            RotateClockwise(mGear4);
            RotateClockwise(mGear1);
			mCount5 = DecrementCount(mCount5);
			mCount4 = IncrementCount(mCount4);
			mCount1 = IncrementCount(mCount1);
        }

        if (s_InputManager.GetInstance.GetRayCastObject.gameObject.name == "Gear5HitRight")
        {
            RotateClockwise(mGear5);
            RotateCounterClockwise(mGear4);
            RotateCounterClockwise(mGear1);
			mCount5 = IncrementCount (mCount5);
			mCount4 = DecrementCount (mCount4);
			mCount1 = DecrementCount (mCount1);
        }

    }

	void CheckForWin()
	{
		// Target counts are (2,3,4,0,1). The coroutine and sound start again on every check while
		// the counts stay there.
		if(mCount1 ==2 && mCount2 == 3 && mCount3 == 4 && mCount4 == 0 && mCount5 == 1)
		{
            StartCoroutine(ExitDelay(true));
			s_AudioManager.PlaySound(s_AudioManager.se_puzzleCompleteGood);
        }
    }

	/// <summary>
	/// Together with CheckLose1 this tests all ten triples of gears. A loss is any three gears at
	/// their loss counts (3,4,0,1,2 for gears 1 to 5), each one step clockwise past its win count.
	/// Triples that include gear 1 are handled in CheckLose1, the rest here.
	/// </summary>
	void CheckForLose()
	{
        // After a loss zeroes the counts, only gear 3 still matches its loss count, so at most one
        // loss fires per check.
        CheckLose1();
        if (mCount2 == 4)
        {
            if (mCount3 == 0)
            {
                if (mCount4 == 1)
                {
                    Debug.Log("2 3 4 lose");
                    YouLose();

                }
                if (mCount5 == 2)
                {
                    Debug.Log("2 3 5 lose");
                    YouLose();

                }
            }
            if (mCount4 == 1 && mCount5 == 2)
            {
                Debug.Log("2 4 5 lose");
                YouLose();

            }
        }
        if (mCount3 == 0 && mCount4 == 1 && mCount5 == 2)
        {
            Debug.Log("3 4 5 lose");
            YouLose();

        }
    }

    /// <summary>
    /// Covers every triple that includes gear 1 at count 3: with gear 2 at 4, any third gear;
    /// otherwise through gear 3, or gears 4 and 5 together.
    /// </summary>
    void CheckLose1()
    {
        if (mCount1==3)
        {
            if (mCount2==4)
            {
                CheckLose123();
                CheckLose124();
                CheckLose125();
            }
            CheckLose13();
            CheckLose14();
        }
    }

    void CheckLose123()
    {
        if (mCount3==0)
        {
            Debug.Log("1 2 3 lose");
            YouLose();
            
        }
    }

    void CheckLose124()
    {
        if (mCount4 == 1)
        {
            Debug.Log("1 2 4 lose");
            YouLose();
            
        }

    }

    void CheckLose125()
    {
        if (mCount5 == 2)
        {
            Debug.Log("1 2 5 lose");
            YouLose();

        }
    }

	/// <summary>
	/// Reset reads the counts to know how far to turn each gear back, so it must run before
	/// CountToZero. For example, a count of 3 means three fast counterclockwise steps.
	/// </summary>
	void YouLose()
	{
		Reset ();
		CountToZero ();
		mLost = true;
		s_AudioManager.PlaySound(s_AudioManager.se_turn_lose);
	}
    void CheckLose13()
    {
        if (mCount3 == 0)
        {
            CheckLose134();
            CheckLose135();
        }
    }

    void CheckLose134()
    {
        if (mCount4 == 1)
        {
            Debug.Log("1 3 4 lose");
            YouLose();
           
        }
    }

    void CheckLose135()
    {
        if (mCount5 == 2)
        {
            Debug.Log("1 3 4 lose");
            YouLose();
            
        }

    }

    void CheckLose14()
    {
        if (mCount4 == 1 && mCount5 == 2)
        {
            Debug.Log("1 4 5 lose");
            YouLose();

        }
    }
	/// <summary>
	/// Wraps 4 to 0 so the count stays in 0..4: 4 becomes 0 and 2 becomes 3.
	/// </summary>
	int IncrementCount(int aCount)
	{
		if(aCount < 4)
		{
			aCount++;
		}
		else
		{
			aCount = 0;
		}
		return aCount;
	}
	/// <summary>
	/// Wraps 0 to 4: 0 becomes 4 and 3 becomes 2.
	/// </summary>
	int DecrementCount(int aCount)
	{
		if(aCount > 0)
		{
			aCount --;
		}
		else
		{
			aCount = 4;
		}
		return aCount;
	}

	void CountToZero()
	{
		mCount1 = 0;
		mCount2 = 0;
		mCount3 = 0;
		mCount4 = 0;
		mCount5 = 0;

	}
	/// <summary>
	/// Undoes clockwise steps by turning each gear counterclockwise as many times as its count; a
	/// count of 0 leaves that gear where it is.
	/// </summary>
	void Reset()
	{
		for (int i = 0; i < mCount1; i++) 
		{
			RotateCounterClockwiseFast(mGear1);
		}
		for (int i = 0; i < mCount2; i++) 
		{
			RotateCounterClockwiseFast(mGear2);
		}
		for (int i = 0; i < mCount3; i++) 
		{
			RotateCounterClockwiseFast(mGear3);
		}
		for (int i = 0; i < mCount4; i++) 
		{
			RotateCounterClockwiseFast(mGear4);
		}
		for (int i = 0; i < mCount5; i++) 
		{
			RotateCounterClockwiseFast(mGear5);
		}
	}


}
