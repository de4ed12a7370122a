using UnityEngine;

/// <summary>
/// Drives the 3D main menu: buttons are scene objects picked by name under the crosshair ray, and
/// clicks start camera animations.
/// </summary>
public class s_Menu : MonoBehaviour 
{
	//Stores the two spot lights on the scene.
	private GameObject mLight1;
	private GameObject mLight2;
	//Stores if the lights are currently on.
	private bool mLightOn;
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () 
	{
	
		//Stop Update of mouse function for the crosshair.
		s_InputManager.sDoingPuzzle = true;

		//Get the two spot lights in the scene.
		mLight1 = GameObject.Find("Light1");
		// Both lights must exist under these exact names, or the ButtonLight branch throws.
		mLight2 = GameObject.Find("Light2");

		//Turns the lights off at the begining.
		mLightOn = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Checks if the "ButtonStartGame" animation is currently playing.
		if(animation.IsPlaying("cMenuAnimation01"))
		{
			//Sets the camera to the original position. 
			Camera.main.GetComponent<s_PlayerControlForMenu>().SetOriginalPosition();
		}

		//Checks if the "ButtonOptions" animation is currently playing.
		if(animation.IsPlaying("cOptionsAnimationThere"))
		{
			//Sets the camera to the original position. 
			Camera.main.GetComponent<s_PlayerControlForMenu>().SetOriginalPosition();
		}

		//Checks if the "ButtonBackToMain" animation is currently playing.
		if(animation.IsPlaying("cOptionsAnimationBack"))
		{
			//Sets the camera to the original position. 
			Camera.main.GetComponent<s_PlayerControlForMenu>().SetOriginalPosition();
		}

		// While any menu animation plays, the camera is held at its original position each frame
		// so mouse look cannot move it mid-transition.
		if(animation.IsPlaying("cNewGame"))
		{
			//Sets the camera to the original position. 
			Camera.main.GetComponent<s_PlayerControlForMenu>().SetOriginalPosition();
		}
		
		//Checks if the left click was realeased and an object is in front of the camera.
		if(!s_InputManager.GetInstance.GetLeftMouseIsDown && s_InputManager.GetInstance.GetPrevousLeftButton && s_InputManager.GetInstance.GetRayCastObject != null)
		{
				//Checks if the name of the object stored on the function is the same as the first object clicked "ButtonStartGame".
				if(s_InputManager.GetInstance.GetRayCastObject.name == "ButtonStartGame")
				{
					//Triggers the first animation on the "ButtonStartGame" menu.
					animation.Play("cMenuAnimation01");
				}
				
				//Checks if the name of the object stored on the function is the same as the first object clicked "ButtonNewGame".
				if(s_InputManager.GetInstance.GetRayCastObject.name == "ButtonNewGame")
				{
					//Loads the intro level.
					Application.LoadLevel("l_Intro");
				}
				
				//Checks if the name of the object stored on the function is the same as the first object clicked "ButtonOptions".
				if(s_InputManager.GetInstance.GetRayCastObject.name == "ButtonOptions")
				{
					//Triggers the first animation on the "ButtonOptions" menu.
					animation.Play("cOptionsAnimationThere");
				}
				
				//Checks if the name of the object stored on the function is the same as the first object clicked "ButtonQuit".
				if(s_InputManager.GetInstance.GetRayCastObject.name == "ButtonQuit")
				{
					//Closes the game.
					Application.Quit();
				}
				
				//Checks if the name of the object stored on the function is the same as the first object clicked "ButtonBackToMain".
				if(s_InputManager.GetInstance.GetRayCastObject.name == "ButtonBackToMain")
				{
					//Triggers the second animation on the "ButtonBackToMain" menu.
					animation.Play("cOptionsAnimationBack");
				}

				//Checks if the name of the object stored on the function is the same as the first object clicked "ButtonLight".
				if(s_InputManager.GetInstance.GetRayCastObject.name == "ButtonLight")
				{
					//Checks if the lights on the scene are turned on.
					if(mLightOn)
					{
						//Turns the renders of the lights off.
						mLight1.light.enabled = false;
						// mLightOn is only a cached flag; it starts false, so the scene lights
						// should start off to match it.
						mLight2.light.enabled = false;
						//Toggles the bool for the lights.
						mLightOn = false;
					}
					else //Checks if the lights are turned off
					{
						//Turns the renders of the lights on.
						mLight1.light.enabled = true;
						mLight2.light.enabled = true;
						//Toggles the bool for the lights.
						mLightOn = true;
					}
				}
		}
	}

	/// <summary>
	/// Runs after Update so the crosshair texture reflects this frame's raycast; any tag other than
	/// "Untagged" counts as interactive.
	/// </summary>
	void LateUpdate()
	{
		//Checks if the mouse its pointing at an object other than a ground or wall.
		if(s_InputManager.GetInstance.GetRayCastObject != null && s_InputManager.GetInstance.GetRayCastObject.tag != "Untagged")
		{
			//Change the crosshair to the Hand.
			s_InputManager.GetInstance.SetCrosshairTexture(s_InputManager.GetInstance.mCrosshairTextures.mHand);
		}
		else
		{
			//Otherwise the crosshair should be a dot.
			s_InputManager.GetInstance.SetCrosshairTexture(s_InputManager.GetInstance.mCrosshairTextures.mStandardGameplay);
		}
	}
}
