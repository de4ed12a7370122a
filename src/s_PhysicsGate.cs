using UnityEngine;

/// <summary>
/// A gate whose result object is held still until Action runs, then falls under gravity and is
/// pushed by mForceToApply.
/// </summary>
public class s_PhysicsGate : s_Gate 
{
	/// <summary>
	/// Stores the forces to apply to the gameobject.
	/// </summary>
	public Vector3 mForceToApply;
	/// <summary>
	/// Stores the rigidbody to apply forces to it.
	/// </summary>
	private Rigidbody mRigidBody;

	// Use this for initialization
	private void Start () 
	{
		// The result object starts untagged and kinematic so it can't be taken or moved before the
		// gate opens.
		mResultObject.tag = "Untagged";

		mRigidBody = mResultObject.GetComponent<Rigidbody>();
		mRigidBody.isKinematic = true;
		mRigidBody.useGravity = false;

		// Setup runs before base.Start so the object is frozen before the base gate setup.
		base.Start();
	}
	
	// Sets the result object tag as takable.
	// Does not make it Kinematic
	//Turns on gravity for it.
	//Adds the force specified to the rigidbody.
	protected override void Action()
	{
		mResultObject.tag = "Takable";
		mRigidBody.isKinematic = false;
		mRigidBody.useGravity = true;
		// A single default-mode force applied once when the gate opens.
		mRigidBody.AddForce(mForceToApply);
	}
}
