using UnityEngine;

/// <summary>
/// Walks and jumps the player through its CharacterController from Horizontal, Vertical and Jump,
/// within its movement and jumping settings. Sliding and moving platforms only hold their settings:
/// no scene has slopes or moving ground.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class s_CharacterMotor : MonoBehaviour
{
	public c_CharacterMotorMovement mMovement = new c_CharacterMotorMovement();
	public c_CharacterMotorJumping mJumping = new c_CharacterMotorJumping();
	public c_CharacterMotorMovingPlatform mMovingPlatform = new c_CharacterMotorMovingPlatform();
	public c_CharacterMotorSliding mSliding = new c_CharacterMotorSliding();

	private CharacterController mController;

	private void Start()
	{
		mController = GetComponent<CharacterController>();
	}

	private void Update()
	{
		bool tempGrounded = mController.isGrounded;

		// The wanted speed in the player's facing; forward, back and sideways have their own limits.
		Vector3 tempInput = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
		if(tempInput.magnitude > 1)
		{
			tempInput = tempInput.normalized;
		}
		float tempForwardLimit = tempInput.z > 0 ? mMovement.mMaxForwardSpeed : mMovement.mMaxBackSpeed;
		Vector3 tempWanted = transform.rotation * new Vector3(tempInput.x * mMovement.mMaxSidwaysSpeed, 0, tempInput.z * tempForwardLimit);

		// The horizontal velocity turns toward the wanted one by at most the acceleration.
		float tempMaxChange = (tempGrounded ? mMovement.mMaxGroundAcceleration : mMovement.mMaxAirAcceleration) * Time.deltaTime;
		Vector3 tempChange = tempWanted - new Vector3(mMovement.mVelocity.x, 0, mMovement.mVelocity.z);
		if(tempChange.magnitude > tempMaxChange)
		{
			tempChange = tempChange.normalized * tempMaxChange;
		}
		mMovement.mVelocity += tempChange;

		ApplyGravityAndJumping(tempGrounded);

		mMovement.mCollisionFlags = mController.Move(mMovement.mVelocity * Time.deltaTime);

		if(mController.isGrounded)
		{
			mJumping.mJump = false;
			mMovement.mVelocity.y = Mathf.Max(mMovement.mVelocity.y, 0);
		}
		else if((mMovement.mCollisionFlags & CollisionFlags.Above) != 0)
		{
			mMovement.mVelocity.y = Mathf.Min(mMovement.mVelocity.y, 0);
		}
	}

	/// <summary>
	/// A jump reaches the base height; holding the button cancels gravity for as long as rising
	/// the extra height would take at the jump's speed.
	/// </summary>
	private void ApplyGravityAndJumping(bool aGrounded)
	{
		mJumping.mHoldingJumpButton = Input.GetButton("Jump");

		if(mJumping.mJump && mJumping.mHoldingJumpButton &&
			Time.time < mJumping.mLastStartTime + mJumping.mExtraHeight / JumpSpeed(mJumping.mBaseHeight))
		{
			mMovement.mVelocity += mJumping.mJumpDir * mMovement.mGravity * Time.deltaTime;
		}

		mMovement.mVelocity.y = Mathf.Max(mMovement.mVelocity.y - mMovement.mGravity * Time.deltaTime, -mMovement.mMaxFallSpeed);

		if(aGrounded && mJumping.mEnabled && Input.GetButtonDown("Jump"))
		{
			mJumping.mJump = true;
			mJumping.mLastStartTime = Time.time;
			mMovement.mVelocity.y = JumpSpeed(mJumping.mBaseHeight);
		}
	}

	private float JumpSpeed(float aHeight)
	{
		return Mathf.Sqrt(2 * aHeight * mMovement.mGravity);
	}
}
