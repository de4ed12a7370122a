/*
 * A trace line latches on its first hit, and Reset clears the latch.
 */
using UnityEngine;

public class s_TraceLine: MonoBehaviour {

	private bool mHit = false;
	
	public void Reset()
	{
		mHit = false;
	}

	public bool Hit()
	{
		if(mHit == true)
		{
			return false;
		}

		mHit = true;
		return true;
	}
}
