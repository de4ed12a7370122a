/*
 * Runs a delayed scare when a collider named "Player" enters: after mWaitSeconds it plays
 * mAudioClipObject's sound and/or shows mJumpScareObject's renderer for mSecondsGameObjectIsOut
 * seconds. mCanTrigger ignores further entries until that wait ends, then re-arms unless
 * mTriggerOnlyOnce is set.
 */
using UnityEngine;
using System.Collections;

public class s_Trigger : MonoBehaviour {


	public bool mTriggerOnlyOnce;

	public bool mTriggerGameObject;
	public bool mTriggerSound;

	public GameObject mJumpScareObject;
	public GameObject mAudioClipObject;

	public float mWaitSeconds;
	public float mSecondsGameObjectIsOut;

	private bool mCanTrigger;
	
	void Start () 
	{
		mCanTrigger = true;
	}
	
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider aCollideObject)
	{
		// The match is on the exact object name, not on a tag or component.
		if(aCollideObject.name == "Player" && mCanTrigger)
		{
			mCanTrigger = false;
			StartCoroutine(WaitSeconds());
		}
	}

	private IEnumerator WaitSeconds()
	{
		yield return new WaitForSeconds(mWaitSeconds);

		if(mTriggerSound && mTriggerOnlyOnce)
		{
			PlaySound();
		}
		else if(mTriggerSound)
		{
			PlaySound();
		}

		if(mTriggerGameObject && mTriggerOnlyOnce)
		{
			StartCoroutine(JumpScare());
			StartCoroutine(DeleteAll());
		}
		else if(mTriggerGameObject)
		{
			StartCoroutine(JumpScare());
		}

		// A re-entry during the wait starts nothing; with the once option the zone stays spent.
		mCanTrigger = !mTriggerOnlyOnce;
	}

	private void PlaySound()
	{
		mAudioClipObject.audio.Play();
	}

	private IEnumerator JumpScare()
	{
		mJumpScareObject.renderer.enabled = true;

		yield return new WaitForSeconds(mSecondsGameObjectIsOut);

		mJumpScareObject.renderer.enabled = false;
	}

	/// <summary>
	/// Started only in once mode with a scare object; its wait equals the display time, so the
	/// scare object, the audio object and this trigger are destroyed when that display time ends.
	/// </summary>
	private IEnumerator DeleteAll()
	{
		yield return new WaitForSeconds(mSecondsGameObjectIsOut);

		Destroy(mJumpScareObject);
		Destroy(mAudioClipObject);
		Destroy(this.gameObject);
	}
}
