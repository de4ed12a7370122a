using UnityEngine;

/// <summary>
/// Base of everything an inventory item opens. s_Player calls Activate when the gate is clicked
/// while an item is held, and marks the gate unlocked when it returns true.
/// </summary>
public class s_Gate : MonoBehaviour
{
	public GameObject mResultObject;
	public bool mIsAlreadyUnlocked;
	/// <summary>
	/// The name of the item that opens the gate. Items are matched by name because a combined
	/// item is made at run time and can't be referenced in the scene.
	/// </summary>
	public string mItemNeeded;
	/// <summary>
	/// Shown when a wrong item is used on the gate.
	/// </summary>
	public s_Text mWrongText;

	protected void Start()
	{
		// Marked here so that a plain click on the gate shows only its other text.
		if(mWrongText != null)
		{
			mWrongText.GetIsWrongText = true;
		}
	}

	public bool Activate()
	{
		if(s_InputManager.GetInstance.mObjectBeingHeld.mItemName == mItemNeeded)
		{
			Action();
			return true;
		}

		s_AudioManager.PlaySound(s_AudioManager.se_wrong);
		if(mWrongText != null)
		{
			mWrongText.mEnabled = true;
		}
		return false;
	}

	/// <summary>
	/// What the gate does when it opens; a plain gate only unlocks.
	/// </summary>
	protected virtual void Action()
	{
	}
}
