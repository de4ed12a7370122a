using UnityEngine;

/// <summary>
/// Keeps a set of lights in step with a clickable switch; mOn is the state shown by the switch and
/// the lights start matching it.
/// </summary>
public class s_LightSwitch : MonoBehaviour {

	/// <summary>
	/// Checks the state of the switch, if it is on or off.
	/// </summary>
	public bool mOn;
	/// <summary>
	/// The lights to use.
	/// </summary>
	public Light[] mLightsToUse; 
	/// <summary>
	/// The rotates the switch to change from on-off.
	/// </summary>
	private float mRotation = 30.0f;

	/// <summary>
	/// Use this for initialization
	/// </summary>
	private void Start () {

		//Iterates all the lights and enables the lights according to the switches state.
		for(int i = 0; i < mLightsToUse.Length; i++)
		{
			// Empty slots in the array are skipped so a missing light does not stop the rest.
			if(mLightsToUse[i] != null){
				mLightsToUse[i].enabled = mOn;
			}
		}

		// Sets the lever angle at load so it matches mOn before the first click.
		ToggleSwitch();	
	}
	
	// Update is called once per frame
	private void Update () {
		//Checks if a click ocurred and the gameobject it is attached to is what we clicked on.
		if(s_InputManager.GetInstance.GetClickOnce && s_InputManager.GetInstance.GetRayCastObject == gameObject){

			// Each light is flipped from its own current state, so a light that was out of step
			// with mOn stays out of step.
			for(int i = 0; i < mLightsToUse.Length; i++)
			{
				if(mLightsToUse[i] != null){
					//Enables or disables the rendering of lights according to their state when clicked.
					mLightsToUse[i].enabled = !mLightsToUse[i].enabled;
				}
			}
			
			//Plays the light switch sound effect.
			s_AudioManager.PlaySound(s_AudioManager.se_light_switch);
			// Toggles the switches state.
			mOn = !mOn;
			//Checks the state and rotates the switch according to what it is.
			ToggleSwitch();
		}


	}

	/// <summary>
	/// Toggles the switch rotation.
	/// </summary>
	private void ToggleSwitch(){
		//Checks if it has a child named switch to check its rotation.
		if(transform.FindChild("Switch") != null){
			// On is shown as -30 degrees about X and off as +30, from mRotation.
			if(mOn) {
				//Checks the rotation of the switch and rotates it.
				transform.FindChild("Switch").transform.localEulerAngles = new Vector3(-mRotation, 0.0f, 0.0f);
			}
			else {
				//Checks the rotation of the switch and rotates it.
				transform.FindChild("Switch").transform.localEulerAngles = new Vector3(mRotation, 0.0f, 0.0f);
			}
		}
	}

}
