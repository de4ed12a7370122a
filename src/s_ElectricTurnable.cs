/*
 * A rotatable circuit piece whose four flags say which sides connect. Start remembers the initial
 * set so that Reset can turn the piece back to it.
 */
using UnityEngine;

public class s_ElectricTurnable : MonoBehaviour {
	public bool mUp;
	public bool mRight;
	public bool mDown;
	public bool mLeft;

	private bool mStartUp;
	private bool mStartRight;
	private bool mStartDown;
	private bool mStartLeft;

	// Use this for initialization
	void Start () {
		mStartUp = mUp;
		mStartRight = mRight;
		mStartDown = mDown;
		mStartLeft = mLeft;
	}

	public void Turn()
	{
		bool up = false;
		bool right = false;
		bool down = false;
		bool left = false;

		// Each quarter turn moves every connection one side clockwise: up to right, right to down,
		// down to left, left to up. For example, up+left becomes right+up.
		transform.Rotate(0,0,-90);

		if(mUp)
		{
			right = true;
		}

		if(mRight)
		{
			down = true;
		}

		if(mDown)
		{
			left = true;
		}

		if(mLeft)
		{
			up = true;
		}

		mUp = mRight = mDown = mLeft = false;

		mUp = up;
		mRight = right;
		mDown = down;
		mLeft = left;
	}

	public void Reset()
	{
		// Four turns restore any set of flags, so this ends within three turns as long as the
		// flags change only through Turn.
		while(
			mUp != mStartUp || 
			mRight != mStartRight || 
			mDown != mStartDown || 
			mLeft != mStartLeft)
		{
			Turn();
		}
	}
}
