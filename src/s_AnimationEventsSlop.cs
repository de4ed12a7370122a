using UnityEngine;

/// <summary>
/// Methods here take no arguments and are called by name from animation events; renaming them
/// breaks those events silently.
/// </summary>
public class s_AnimationEventsSlop : MonoBehaviour {
	
	public AudioSource mSoundSlopInBox;
	public AudioSource mSoundSloppyEating;
	
	//Play Slop in box animation sound
	void PlaySlopInBoxSound ()
	{
		mSoundSlopInBox.Play();
	}
	
	//Play sloppy eating sound
	void PlaySloppyEatingSound ()
	{
		mSoundSloppyEating.Play();
	}
}
