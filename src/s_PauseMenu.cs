/*
 * Pauses the player by turning off every script on this object, its CharacterController and the
 * main camera's MouseLook, then draws a fading menu of buttons whose clicks start coroutines by
 * name. EnablePauseMenu saves each script's enabled flag in mEnableScripts by component order, and
 * BackToGame restores from the same indices, so the component list must not change between the two
 * calls. Both fades share the alpha of mColor and mTextColor. mEnabled stays true until FadeOut
 * ends, so the menu keeps drawing while it fades.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class s_PauseMenu : MonoBehaviour 
{
	public enum MenuStates
	{
		eMain = 0, eConfirmExit = 1
	};

	[System.Serializable]
	public class Button
	{
		public string mText;
		public Rect mRect;
		public MenuStates mRenderOnState;
		/// <summary>
		/// Its enum name is passed to StartCoroutine, so each Functions value must exactly match a
		/// method name in this class.
		/// </summary>
		public Functions mFunctionToCall;
	}

	public Texture2D mBackground;
	public Texture2D mButton;
	public Color mTextColor;

	public Button[] mButtons;

	private bool[] mEnableScripts;
	private bool mStartCrosshair;
	private bool mEnabled;
	private bool mHasPickable;
	private MenuStates mState;
	private float mBackgroundOppacityDivider = 2.5f;
	private Color mColor = Color.white;
	private float mFadeSpeed = 2.0f;

	public enum Functions
	{
		BackToMain = 0, QuitGame = 1, BackToGame = 2, ConfirmExit
	};

	// Use this for initialization
	private void Start () 
	{
		mColor.a = 0.0f;
		mTextColor.a = 0.0f;

		int lNumberOfScripts = 0;
		foreach(MonoBehaviour lScripts in GetComponents<MonoBehaviour>())
		{
			lNumberOfScripts ++;
		}

		// There is one slot per script plus a final slot that records the camera's MouseLook
		// state.
		mEnableScripts = new bool[lNumberOfScripts + 1];
		for(int i = 0; i < mEnableScripts.Length; i++)
		{
			mEnableScripts[i] = false;
		}

		foreach(Button lButton in mButtons)
		{
			// Inspector rects are offsets from the screen center, and this converts them once to
			// screen positions. For example, x = -50 on an 800-wide screen gives 350.
			lButton.mRect = new Rect(Screen.width / 2 + lButton.mRect.x, Screen.height / 2 + lButton.mRect.y, lButton.mRect.width, lButton.mRect.height);
		}
	}
	
	// Update is called once per frame
	private void Update () 
	{
		if(Input.GetButtonDown("PauseMenu"))
		{
			// Stops any running fade so that two fades never change alpha at the same time.
			StopAllCoroutines();
			// Closes only while the menu still holds the player; during its fade-out it opens again.
			if(mEnabled && !GetComponent<CharacterController>().enabled)
			{
				BackToGame();
			}
			else
			{
				EnablePauseMenu();
			}
		}

		if(mEnabled)
		{
			UpdateButtons();

			if(mHasPickable)
			{
				// s_Player is disabled while paused, so its held object is positioned from here
				// instead.
				GetComponent<s_Player>().PositionObject();
			}
		}
	}

	private void UpdateButtons()
	{
		foreach(Button lButton in mButtons)
		{
			if(lButton.mRenderOnState != mState)
			{
				continue;
			}

			if(lButton.mRect.Contains(s_InputManager.GetInstance.GetCrosshairPosition()))
			{			
				s_InputManager.GetInstance.SetCrosshairTexture(s_InputManager.GetInstance.mCrosshairTextures.mHand);
				if(s_InputManager.GetInstance.GetClickOnce)
				{
					StartCoroutine(lButton.mFunctionToCall.ToString());
				}	
				// Stopping at the hovered button keeps the hand texture. Without the break, each
				// visible button that is not hovered would reset the crosshair to the dot.
				break;
			}			
			
			s_InputManager.GetInstance.SetCrosshairTexture(s_InputManager.GetInstance.mCrosshairTextures.mStandardGameplay);
		}
	}

	private void OnGUI()
	{
		if(mEnabled)
		{
			GUIStyle lLabelStyle = new GUIStyle("label");
			lLabelStyle.alignment = TextAnchor.UpperCenter;
			lLabelStyle.fontSize = 20;
			lLabelStyle.font = s_FontStyle.GetInstance.GetStyle.font;

			// The backdrop is dimmer than the buttons: at a fade alpha of 1 it draws at 0.4.
			GUI.color = new Color(mColor.r, mColor.g, mColor.b, mColor.a / mBackgroundOppacityDivider);
			GUI.DrawTexture(new Rect(0.0f, 0.0f, Screen.width, Screen.height), mBackground);
			GUI.color = mColor;

			foreach(Button lButton in mButtons)
			{
				if(lButton.mRenderOnState == mState)
				{
					Rect lButtonRect = lButton.mRect;
					GUI.DrawTexture(lButtonRect, mButton);
					GUI.color = mTextColor;
					GUI.Label(lButtonRect, lButton.mText, lLabelStyle);
					GUI.color = mColor;
				}
			}

			if(mState == MenuStates.eConfirmExit)
			{
				GUI.Label(new Rect(0.0f, Screen.height / 2 - 100, Screen.width, 50.0f), "Are you certain?", lLabelStyle);
			}
		}
	}

	private void EnablePauseMenu()
	{
		mHasPickable = GetComponent<s_Player>().HasPickable();

		if(s_InputManager.GetInstance.CrosshairIsUpdating())
		{
			// Remembers that the crosshair was already updating, so BackToGame leaves it running.
			mStartCrosshair = true;
		}

		s_InputManager.GetInstance.StartUpdateCrosshairPosition();
		mEnabled = true;

		GetComponent<CharacterController>().enabled = false;
		int lCounter = 0;
		foreach(MonoBehaviour lScripts in GetComponents<MonoBehaviour>())
		{
			if(lScripts.enabled)
			{
				mEnableScripts[lCounter] = true;
			}
			else
			{
				mEnableScripts[lCounter] = false;
			}
			lScripts.enabled = false;
			lCounter++;
		}

		if(Camera.main.GetComponent<MouseLook>().enabled)
		{
			mEnableScripts[lCounter] = true;
		}

		Camera.main.GetComponent<MouseLook>().enabled = false;
	
		// The loop above disabled this script too, so it is turned back on to let Update close the
		// menu.
		GetComponent<s_PauseMenu>().enabled = true;

		StartCoroutine(FadeIn());
	}

	private IEnumerator QuitGame()
	{
		Application.Quit();
		// There is no yield here, so the body runs as soon as the method is called, whether
		// directly or by name.
		return null;
	}

	private IEnumerator BackToMain()
	{
		mState = MenuStates.eMain;
		return null;
	}

	private IEnumerator ConfirmExit()
	{
		mState = MenuStates.eConfirmExit;
		return null;
	}

	private IEnumerator BackToGame()
	{
		if(!mStartCrosshair)
		{
			s_InputManager.GetInstance.StopUpdateCrosshairPosition();
		}

		mStartCrosshair = false;

		GetComponent<CharacterController>().enabled = true;

		int lCounter = 0;
		foreach(MonoBehaviour lScripts in GetComponents<MonoBehaviour>())
		{
			if(mEnableScripts[lCounter])
			{
				lScripts.enabled = true;
			}

			lCounter ++;
		}

		if(mEnableScripts[lCounter])
		{
			Camera.main.GetComponent<MouseLook>().enabled = true;
		}

		for(int i = 0; i < mEnableScripts.Length; i++)
		{
			mEnableScripts[i] = false;
		}

		s_InputManager.GetInstance.SetCrosshairToScreenCenter();

		StopAllCoroutines();
		StartCoroutine(FadeOut());
		return null;
	}

	private IEnumerator FadeOut()
	{
		while(mColor.a > 0.0f)
		{
			// At an mFadeSpeed of 2, a full fade from 1 to 0 takes about half a second.
			mColor.a -= mFadeSpeed *Time.deltaTime;
			mTextColor.a -= mFadeSpeed *Time.deltaTime;
			yield return null;
		}

		mEnabled = false;
		mState = MenuStates.eMain;
	}

	private IEnumerator FadeIn()
	{
		while(mColor.a < 1.0f)
		{
			mColor.a += mFadeSpeed *Time.deltaTime;
			mTextColor.a += mFadeSpeed *Time.deltaTime;
			yield return null;
		}
	}
}
