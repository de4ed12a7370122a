using UnityEngine;

/// <summary>
/// RequireComponent and AddComponentMenu only take effect on components, so on this plain settings
/// class they do nothing.
/// </summary>
[System.Serializable] 
[RequireComponent(typeof (CharacterController))]
[AddComponentMenu("Character/CharacterMotor")]
public class c_CharacterMotorMovement
{
		// The maximum horizontal speed when moving
		public float mMaxForwardSpeed = 10.0f;
		/// <summary>
		/// Forward, sideways and back limits are kept separately so that strafing or backing up can
		/// be tuned slower than running.
		/// </summary>
		public float mMaxSidwaysSpeed = 10.0f;
		public float mMaxBackSpeed = 10.0f;
	
		// The maximum acceleration on the ground and in the air
		public float mMaxGroundAcceleration = 30.0f;
		/// <summary>
		/// Lower than ground acceleration, which gives less steering while airborne.
		/// </summary>
		public float mMaxAirAcceleration = 20.0f;
	
		// The gravity in meters/second
		public float mGravity = 10.0f;
	
		// The maximum falling speed
		public float mMaxFallSpeed = 20.0f;
		
		// For the next variables, 
		// [System.NonSerialized] tells Unity to not serialize the variable or show it in the inspector view.
		// Very handy for organization!
		
		// The last collision flags returned from controller.Move
		[System.NonSerialized]
		public CollisionFlags mCollisionFlags; 
		
		// We will keep track of the character's current velocity,
		[System.NonSerialized]
		public Vector3 mVelocity;	
		 
		/// <summary>
		/// Extra velocity added from outside the input, such as a moving platform; it is reset to
		/// zero by default.
		/// </summary>
		[System.NonSerialized]
		public Vector3 mFrameVelocity = Vector3.zero;
		
		[System.NonSerialized]
		public Vector3 mHitPoint = Vector3.zero;
		
		/// <summary>
		/// The infinite x component marks that no hit has been recorded yet, so the first real hit
		/// always counts as a change.
		/// </summary>
		[System.NonSerialized]
		public Vector3 mLastHitPoint = new Vector3(Mathf.Infinity, 0, 0);
		
		/// <summary>
		/// Maps slope angle in degrees to a speed factor: 1 when flat or going downhill, falling to
		/// 0 on a 90 degree climb, and about 0.5 at 45 degrees.
		/// </summary>
		public AnimationCurve mSlopeSpeedMultiplier = new AnimationCurve(new Keyframe(-90, 1), new Keyframe(0, 1), new Keyframe(90, 0));
}

[System.Serializable]
public class c_CharacterMotorJumping
{
		// Can the character jump?
		public bool mEnabled = true;
		
		/// <summary>
		/// The jump always reaches this height; holding the button can add up to mExtraHeight more,
		/// so the peak is 5.1 with the defaults.
		/// </summary>
		public float mBaseHeight = 1.0f;
		
		public float mExtraHeight = 4.1f;
		
		/// <summary>
		/// How far the jump leans along the surface normal: 0 jumps straight up, while the steep
		/// value of 0.5 leans halfway off steep slopes.
		/// </summary>
		public float mPerpAmount = 0.0f;
		public float mSteepPermAmount = 0.5f;
		
		// For the next variables, 
		// [System.NonSerialized] tells Unity to not serialize the variable or show it in the inspector view.
		// Very handy for organization!
	
		// Are we jumping? (Initiate jump)
		[System.NonSerialized]
		public bool mJump;
		
		// Is the user holding the jump button?
		[System.NonSerialized]
		public bool mHoldingJumpButton = false;
		
		//the last time the jump button was clicked down
		[System.NonSerialized]
		public float mLastButtonTime = -100;
		
		// Last time we jumped?
		[System.NonSerialized]
		public float mLastStartTime = 0;
		
		// The vector3 of our jump
		[System.NonSerialized]
		public Vector3 mJumpDir = Vector3.up;
}

[System.Serializable]
public class c_CharacterMotorMovingPlatform
{
		/// <summary>
		/// Lowercase, unlike the other fields; it is kept under this name because the serialized
		/// data is saved by field name.
		/// </summary>
		public bool enabled = true;
		
		public e_MovementTransferOnJump mMovementTransfer = e_MovementTransferOnJump.PermaTransfer;
		
		// For the next variables, 
		// [System.NonSerialized] tells Unity to not serialize the variable or show it in the inspector view.
		// Very handy for organization!
	
		// The platform we've hit
		[System.NonSerialized]
		public Transform mHitPlatform;
	
		// The active platform the ch controller is standing on!
		[System.NonSerialized]
		public Transform mActivePlatform;
	
		// Our current position in the coordinates of the platform
		[System.NonSerialized]
		public Vector3 mActiveLocalPoint;
	
		// Our current position in the world
		[System.NonSerialized]
		public Vector3 mActiveGlobalPoint;
	
		// Our current rotation in the world
		[System.NonSerialized]
		public Quaternion mActiveGlobalRotation;
		
		// Our current rotation in the coordinates of the platform
		[System.NonSerialized]
	 	public Quaternion mActiveLocalRotation;
	
		// The last matrix from platform
		[System.NonSerialized]
		public Matrix4x4 mLastMatrix;
	
		// The platforms momentum
		[System.NonSerialized]
		public Vector3 mPlatformVelocity;
	
		// A bool for momentum preservation
		[System.NonSerialized]
		public bool mNewPlatform;
}

[System.Serializable]
public class c_CharacterMotorSliding
{
		// Does this script pull the char down slopes?
		public bool mEnabled = true;
		
		// How fast does the character slide on slopes?
		public float mSlidingSpeed = 15.0f;
		/// <summary>
		/// Sideways and speed control scale how much input can steer or slow a slide. With the
		/// defaults, at 0.4 input changes slide speed by 40%.
		/// </summary>
		public float mSidewaysControl = 1.0f;
		public float mSpeedControl = 0.4f;
}
