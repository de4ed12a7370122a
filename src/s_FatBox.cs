using UnityEngine;

/// <summary>
/// Counts the electric puzzles that feed it; once the count reaches mNumberNeeded it switches on
/// what it powers.
/// </summary>
public class s_FatBox : MonoBehaviour
{
	public int mNumberNeeded = 1;
	public GameObject mPoweredObject;

	private int mCount;

	public void Increment()
	{
		mCount++;

		if(mCount >= mNumberNeeded)
		{
			mPoweredObject.SetActive(true);
		}
	}
}
