using UnityEngine;

/// <summary>
/// A gate whose result is to unlock this door: it stays frozen until Action runs, then it can be
/// pushed.
/// </summary>
public class s_LockedDoor : s_Gate 
{
	// Is the script to attach to the door.
	private s_Pushable mScript;
	// Use this for initialization
	private void Start () 
	{
		base.Start();
		// Requires an s_Pushable on the same object; without one the next line throws.
		mScript = gameObject.GetComponent<s_Pushable>();
		mScript.enabled = false;
		//Freezes the doors ratation and position.
		transform.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
	}
	
	// Sets the tag of the locked door so it can be pushable, enables the script and unfreezes the constrains.
	protected override void Action() 
	{
		// The tag is set before the script is enabled so the door is already pushable when
		// s_Pushable starts acting.
		gameObject.tag = "Pushable";
		mScript.enabled = true;
		transform.rigidbody.constraints = RigidbodyConstraints.None;
	}
}
