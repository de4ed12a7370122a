/*
 * A stove puzzle: clicking the lighter starts a half-second spark timer, after which smoke appears
 * and the stove counts as lit. The puzzle is won once the pot's gate and this object's gate are
 * unlocked and the stove is lit.
 */
using UnityEngine;

public class s_StovePuzzle : IPuzzle 
{
    public GameObject mPotObject;
    public GameObject mLighterObject;
    public GameObject mSmoke;
    public GameObject mSparks;

    private bool mStartTiming;
    private s_Gate mPotGate;
    private s_Gate mLighterGate;
    private bool mIsLit;
    private float mSparkTime;

	// Use this for initialization
	public override void InitializePuzzle()
	{
	    base.InitializePuzzle();
        mSmoke.SetActive(false);
        mSparks.SetActive(false);
        mIsLit = false;
        mStartTiming = false;
        mSparkTime = 0.0f;

        mPotGate = mPotObject.GetComponent<s_Gate>();
        // The lighter gate is read from this object, not from mLighterObject.
        mLighterGate = this.gameObject.GetComponent<s_Gate>();
	}

	// Update is called once per frame
    public override bool UpdatePuzzle()
	{
        if (!mEnablePuzzleInput)
            return base.UpdatePuzzle();

        //Check if the objects are already unlocked

        if (mPotGate.mIsAlreadyUnlocked && mLighterGate.mIsAlreadyUnlocked &&
            mIsLit)
        {
            Debug.Log("WIN");
            StartCoroutine(ExitDelay(true));
        }

        // Fires only on the press frame: the button is down now but was not down on the previous
        // frame.
        if(s_InputManager.GetInstance.GetLeftMouseIsDown && 
            !s_InputManager.GetInstance.GetPrevousLeftButton &&
            s_InputManager.GetInstance.GetRayCastObject == mLighterObject)
        {
            mStartTiming = true;
        }

        if(mStartTiming)
        {
            // Sparks show until about 0.5 seconds of frame time add up; after that the stove stays
            // lit.
            if (mSparkTime < 0.5f)
            {
                mSparks.SetActive(true);
                mSparkTime += Time.deltaTime;
            }
            else
            {
                 mIsLit = true;
                 mSparks.SetActive(false);
                 mSmoke.SetActive(true);
            }
        }

        return base.UpdatePuzzle();
	}

    public override void ExitPuzzle()
    {

    }

}
