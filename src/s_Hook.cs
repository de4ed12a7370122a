/*
 * Hooks a Fishable object with a hinge joint when it enters the trigger. It ray casts ahead to
 * report a clear path, and the last hit tag decides whether the held object is delivered.
 */
using UnityEngine;

public class s_Hook : MonoBehaviour {
	
	RaycastHit mHit;
	public GameObject mKeyObject;
	
	private string mHitTag;
	
	void Start()
	{
		mKeyObject = null;	
	}
	
	/// <summary>
	/// Returns true only when nothing lies within |aSpeed| along aDirection. Any hit records its
	/// tag and returns false, and a hit on anything other than PuzzleFishingPole drops the held
	/// object by removing its joint.
	/// </summary>
	public bool checkForCollision(float aSpeed, Vector3 aDirection)
	{
		Ray ray = new Ray(transform.position, aDirection);
		Debug.DrawRay(ray.origin, ray.direction*10, Color.yellow);
		if(Physics.Raycast(ray, out mHit, Mathf.Abs(aSpeed)))
		{
			mHitTag = mHit.collider.tag;
			
			//if has key and targeting another object
			if(mKeyObject != null && mHitTag != "PuzzleFishingPole")
			{
				Destroy(mKeyObject.GetComponent<HingeJoint>());
				mKeyObject = null;
			}
			
			return false;
		}
		mHitTag = null;
		return true;
	}
	
	void OnTriggerEnter(Collider aCollider) 
	{
		if(aCollider.tag == "Fishable")
		{		
			aCollider.gameObject.AddComponent<HingeJoint>();
			aCollider.gameObject.transform.position = gameObject.transform.position;
			
			aCollider.GetComponent<HingeJoint>().connectedBody = rigidbody;
			mKeyObject = aCollider.gameObject;
		}
	}
	
	public bool GetKey { 
		get{
			if(mKeyObject != null) return true;
			return false; }
	}
	
	/// <summary>
	/// Reading this destroys the held object when the last ray hit PuzzleFishingPole.
	/// </summary>
	public bool GetCorrectTag {
	
		get {
			
			if(mHitTag == "PuzzleFishingPole") 
			{
				if(GetKey) Destroy (mKeyObject);
				
				return true;
			}
			else return false;
		}
	}

}
