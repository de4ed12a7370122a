/*
 * A four-digit combination lock. Each click on an object whose name contains the button prefix
 * reads a button number from that name; buttons 0–3 raise a digit and 4–7 lower one, wrapping
 * between 9 and 0. After every change the text is refreshed and compared with mSolution, and a
 * match exits as a win and swings the door open.
 */
using UnityEngine;

public class s_PuzzleComboLock : IPuzzle {

	//SOLUTION, MUST BE 4 CHARACTERS LONG (USE 0 FOR PADDING)
	public string mSolution;
	public TextMesh mText;
	private string mCurrentNumbers = "0000";

	private string mButtonPre = "PCLButton";

	public override bool UpdatePuzzle()
	{
		if(!mEnablePuzzleInput)
		{
			return base.UpdatePuzzle();
		}
		
		if(s_InputManager.GetInstance.GetClickOnce)
		{
			if(s_InputManager.GetInstance.GetRayCastObject != null && s_InputManager.GetInstance.GetRayCastObject.name.Contains(mButtonPre))
			{
				int index = ParseName(s_InputManager.GetInstance.GetRayCastObject.name);
				ChangeNumber(index);
			}
		}

		return base.UpdatePuzzle();
	}

	private int ParseName(string aName)
	{
		// TrimStart drops any leading characters found in the prefix, so "PCLButton6" becomes "6".
		// A name that doesn't parse yields index 0.
		aName = aName.TrimStart(mButtonPre.ToCharArray());
		int index = 0;
		int.TryParse(aName,out index);

		return index;

	}

	private void ChangeNumber(int aIndex)
	{
		// The digit is bumped by character arithmetic, for example '9' becomes 10, which wraps to
		// 0.
		if(aIndex <= 3)
		{
			int num = mCurrentNumbers[aIndex] - '0';
			num += 1;
			if(num > 9)
			{
				num = 0;
			}
			mCurrentNumbers = mCurrentNumbers.Remove(aIndex,1);
			mCurrentNumbers = mCurrentNumbers.Insert(aIndex,num.ToString());
		}

		else if(aIndex >= 4)
		{
			// Buttons 4–7 map onto digits 0–3. For example, button 6 lowers digit 2, which turns
			// "0000" into "0090".
			aIndex -= 4;
			int num = mCurrentNumbers[aIndex] - '0';
			num -= 1;
			if(num < 0)
			{
				num = 9;
			}
			mCurrentNumbers = mCurrentNumbers.Remove(aIndex,1);
			mCurrentNumbers = mCurrentNumbers.Insert(aIndex,num.ToString());
		}

		s_AudioManager.PlaySound(s_AudioManager.se_combo_turn,0.7f);
		UpdateText();
		CheckWin();
	}

	private void UpdateText()
	{
		mText.text = mCurrentNumbers;
	}

	private void CheckWin()
	{
		
		if(mCurrentNumbers == mSolution)
		{
			Debug.Log ("HEH HEH! THANK YOU! (WIN)");
			StartCoroutine(ExitDelay(true));
			s_AudioManager.PlaySound(s_AudioManager.se_puzzleCompleteGood);
			RotateDoor();
			Destroy(rigidbody);
			collider.enabled = false;
		}
	}

	private void RotateDoor()
	{
		GameObject door = transform.FindChild("Door").gameObject;
		Vector3 rot = new Vector3(0,75,0);
		// The door is turned from its current angles to 75 degrees less on y, passing 2 to the
		// utility coroutine.
		StartCoroutine(s_Utils.RotateMultipleObject(door.transform.eulerAngles,door.transform.eulerAngles-rot,2,door));
	}

	private void ResetPuzzle()
	{
		mCurrentNumbers = "0000";
		UpdateText();
	}

	public override void ExitPuzzle()
	{
		base.ExitPuzzle();
		transform.FindChild("Door").collider.enabled = true;
	}

	public override void StartPuzzle()
	{
		base.StartPuzzle();
	}
}
