using UnityEngine;
using System.Collections;

/// <summary>
/// Static helpers shared by all scripts; the rotation flags below are shared by every caller, so
/// only one rotation of each kind is tracked at a time.
/// </summary>
public class s_Utils : MonoBehaviour {

	/// <summary>
	/// Looked up by the follower calls below when not found yet, or gone with its level; they need
	/// an object named "Monster" to exist by then.
	/// </summary>
	public static GameObject mFollower;
	public static bool mIsRotating = true;
	public static bool mCanClick = true;

	
	// -----------------------------------------------
	// name:	Vec3DistForm
	// in:		aTargetObject1X, = the x position of 
	//					a visible object in the (3D) scene the floats have to be filled in from the origin object
	//				aTargetObject1Y, = the y position of 
	//					a visible object in the (3D) scene the floats have to be filled in from the origin object
	//				aTargetObject1Z, = the Z position of 
	//					a visible object in the (3D) scene the floats have to be filled in from the origin object
	//				aTargetObject2X, = the X position from 
	//					the targed object in the (3D) scene
	//				aTargetObject2Y, = the Y position from 
	//					the targed object in the (3D) scene
	//				aTargetObject2Z, = the Z position from 
	//					the targed object in the (3D) scene
	//					
	// out:		float, gives back the the size of the float that ties the 
	//					two objects together
	// description:	the function is for giving back the
	//					size / float from the two objects
	// -----------------------------------------------
	public static float Vec3DistForm(float aTargetObject1X, float aTargetObject1Y, float aTargetObject1Z, 
						float aTargetObject2X, float aTargetObject2Y, float aTargetObject2Z)
	{
		// get the distance in the axis of the two objects
		float xValue = aTargetObject2X - aTargetObject1X;
		float yValue = aTargetObject2Y - aTargetObject1Y;
		float zValue = aTargetObject2Z - aTargetObject1Z;

		// floats to save the new values
		float xResult = Mathf.Pow(xValue, 2);
		float yResult = Mathf.Pow(yValue, 2);
		float zResult = Mathf.Pow(zValue, 2);

		// floats to save the new values
		float finalResult = xResult + yResult + zResult;
		// Straight-line distance, e.g. offsets 3, 4 and 0 give sqrt(9 + 16 + 0) = 5.
		return Mathf.Sqrt(finalResult);
	}

	public static void MakeFollowerInvisible()
	{
		if(mFollower == null) mFollower = GameObject.Find("Monster");
		mFollower.renderer.enabled = false;
	}
	
	public static void MakeFollowerVisible()
	{
		if(mFollower == null) mFollower = GameObject.Find("Monster");
		mFollower.renderer.enabled = true;
	}

	// -----------------------------------------------
	// name:	RotateMultipleObject
	// in:		aSource, = the source of the rotation 
	//					(being the source of the rotation)
	//				aTarget, = the end rotation of the object
	//				aOverTime = the speed at wich the object 
	//					rotates in seconds
	//				aObject = the object the Function is applied to 
	//					(being put into the rotation)
	// out:		just a IEnumerator of the object position
	// description:	he gets the object he want to rotate and 
	//					the end rotation of the objects and 
	//					with the time he lerps the both 
	//					together to rotate the object
	// -----------------------------------------------
	public static IEnumerator RotateMultipleObject(Vector3 aSource, Vector3 aTarget, float aOverTime, GameObject aObject)
	{
		// Clicks are blocked until this rotation finishes; a second call resets the flag when it
		// ends, even if another rotation is still running.
		mCanClick = false;

		float startTime = Time.time;
		
		// Lerp fraction runs from 0 toward 1, e.g. aOverTime 2 and 0.5 seconds elapsed gives 0.25
		// of the way.
		while (Time.time < startTime + aOverTime) 
		{
			// Euler angles are lerped per axis, so going from 350 to 10 degrees turns the long way
			// through 180.
			aObject.transform.eulerAngles = Vector3.Lerp(aSource, aTarget, (Time.time - startTime) / aOverTime);
			yield return null;
		}
		
		// The loop exits before the fraction reaches 1, so the end rotation is set exactly here.
		aObject.transform.eulerAngles = aTarget;

		mCanClick = true;
	}
	
	// -----------------------------------------------
	// name:	RotateObject
	// in:		aSource, = the source of the rotation 
	//					(being the source of the rotation)
	//				aTarget, = the end rotation of the object
	//				aOverTime = the speed at wich the object 
	//					rotates in seconds
	//				aObject = the object the Function is applied to 
	//					(being put into the rotation)
	// out:		just a IEnumerator of the object position
	// description:	he gets the object he want to rotate and 
	//					the end rotation of the objects and 
	//					with the time he lerps the both 
	//					together to rotate the object
	// -----------------------------------------------
	public static IEnumerator RotateObject(Vector3 aSource, Vector3 aTarget, float aOverTime, GameObject aObject)
	{
		// Only one RotateObject runs at a time; a call made while one is running does nothing and
		// ends at once.
		if(mIsRotating)
		{
			mIsRotating = false;

			float startTime = Time.time;

			while (Time.time < startTime + aOverTime) 
			{
				aObject.transform.eulerAngles = Vector3.Lerp(aSource, aTarget, (Time.time - startTime) / aOverTime);
				yield return null;
			}

			aObject.transform.eulerAngles = aTarget;

			mIsRotating = true;
		}

	}
}
