/*
 * A gate whose action hides an object: its result object, or itself when
 * mThisObjectIsToBeDestroyed is set.
 */
using UnityEngine;

public class s_SubtractiveGate : s_Gate 
{
    public bool mThisObjectIsToBeDestroyed;


	void Start () 
    {
        if (mThisObjectIsToBeDestroyed)
            mResultObject = this.gameObject;

        base.Start();
	}

    protected override void Action()
    {
        if (!mThisObjectIsToBeDestroyed)
        {
            mResultObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

}
