/*
 * Marks a grid piece as a current source; its flags pick the sides it feeds, and the puzzle
 * records its grid cell here.
 */
using UnityEngine;

public class s_ElectricSource : MonoBehaviour {
	public bool mUp;
	public bool mRight;
	public bool mDown;
	public bool mLeft;
	[System.NonSerialized]
	[HideInInspector]
	public int mXLoc;
	[System.NonSerialized]
	[HideInInspector]
	public int mYLoc;


	public void SetLocation(int aX, int aY)
	{
		mXLoc = aX;
		mYLoc = aY;
	}
}
