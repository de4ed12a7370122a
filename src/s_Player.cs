/*
 * Runs a first-person player as a small state machine. Update dispatches each frame on the current
 * state to a handler for movement, inventory, focusing in, a focused puzzle or focusing out.
 * ChangeState switches the state and runs a matching "StateEnter" method. Clicks are read from the
 * s_InputManager singleton as rising edges: the button is down now and was not down last frame.
 * The raycast target of that singleton decides whether a click grabs a physics object, takes an
 * item into the list-based inventory, toggles a radio or starts a puzzle. A grabbed rigidbody is
 * steered in FixedUpdate, and OnGUI draws the inventory grid and a timed item-name label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class s_Player : MonoBehaviour
{
    /// <summary>
    /// Cap checked only in CombineItems, which goes ahead only while mCurrentInventorySize + 1 is
    /// below 32.
    /// </summary>
    private const int mMaxInventorySize = 32;

	/// <summary>
	/// Spring strength in PositionObject: the force is the offset to the target times this value.
	/// </summary>
	private float mCorrenctionForce = 500.0f;
	/// <summary>
	/// Factor applied to a carried object's velocity on drop, so 4 units/s becomes 0.4.
	/// </summary>
	private float mThrownVelLoss = 0.1f;
	/// <summary>
	/// Multiplier on the camera-to-target vector when throwing.
	/// </summary>
	private float mThrownVel = 3.0f;
    /// <summary>
    /// Rigidbody object currently carried; while it is non-null, FixedUpdate keeps steering it and
    /// a right click throws it.
    /// </summary>
    private GameObject mPickedItem;

    private bool mShowInvGUI;
    private string mItemNameGUI = string.Empty;
    /// <summary>
    /// Seconds the picked-up item name stays on screen, compared against mCurrentNameGUITime in
    /// OnGUI.
    /// </summary>
    private float mMaxNameGUITime = 5.0f;

    private s_CharacterMotor mCharacterMotorScript;
    private MouseLook mPlayerMouseLook;
    private MouseLook mCameraMouseLook;

    private List<s_Takable> mInventory;
    /// <summary>
    /// Count kept beside mInventory.Count; both PickupObject overloads use it as the index of the
    /// new slot when finding the neighbouring slot.
    /// </summary>
    private int mCurrentInventorySize;

    private e_PlayerStates mCurrentState;

    /// <summary>
    /// Camera pose captured when focusing starts; UpdateFocusOut lerps back along the same pair
    /// reversed, so it must not change while Focused.
    /// </summary>
    private Vector3 mStartingCameraPosition;
    private Vector3 mEndingCameraPosition;
    private Quaternion mStartingCameraRotation;
    private Quaternion mEndingCameraRotation;
    private float mFocusingLerp;

    private IPuzzle mCurrentPuzzle;

    /// <summary>
    /// One-based slot positions (the loop counter is incremented before the hit test), with -1
    /// meaning unset; removal code subtracts 1 to get list indices.
    /// </summary>
    private int mIndexOfTakableItem;
    private int mIndexOfHeldItem;

    /// <summary>
    /// State the inventory returns to when closed, set to either Movement or Focused by whoever
    /// opened it.
    /// </summary>
    private e_PlayerStates mPreviousState;

    private float mCurrentNameGUITime;
    private Rect mNameGUIRect;
    private GUIStyle mStyle;

    public int mMaxRows = 6;
    /// <summary>
    /// Items per grid row; both the pickup layout and RemoveGapsInInventory wrap after this many
    /// slots.
    /// </summary>
    public int mMaxColumns = 6;
    public Vector2 mBorderOffsets;
    public Vector2 mSpaceBetweenSlots;

    private Texture2D mInventoryBackground;
    private Texture2D mBlack;

    private s_Text textRef;

    /// <summary>
    /// Caches the components that ToggleAllMovementEnabled switches later: a s_CharacterMotor and
    /// MouseLook on this object and a MouseLook on the main camera. All three are dereferenced
    /// there without checks.
    /// </summary>
    public void Start()
    {
        mCharacterMotorScript = GetComponent<s_CharacterMotor>();
        mPlayerMouseLook = GetComponent<MouseLook>();
        mCameraMouseLook = Camera.main.GetComponent<MouseLook>();
        mInventory = new List<s_Takable>();

        mCurrentState = e_PlayerStates.Movement;

        mShowInvGUI = false;

        mStartingCameraPosition = Vector3.zero;
        mEndingCameraPosition = Vector3.zero;

        mFocusingLerp = 0;

        mIndexOfTakableItem = -1;
        mIndexOfHeldItem = -1;

        mStyle = s_FontStyle.GetInstance.GetStyle;
        // Item-name label: 20 px from the left, at half screen height, full width and 40 px tall.
        mNameGUIRect = new Rect(20, Screen.height / 2, Screen.width, 40);

        mInventoryBackground = (Texture2D)Resources.Load("Textures/InventoryBackground");
        mBlack = (Texture2D)Resources.Load("Textures/Black");

        Screen.lockCursor = true;
    }

    //--------------------------------------------------------------//
    //                     UPDATE LOOP
    //--------------------------------------------------------------//
    #region Update Loop

    public void Update()
    {
        // Set every frame rather than only in Start, so the cursor stays locked whatever else
        // changes it.
        Screen.lockCursor = true;

        // Only one handler runs per frame; a state change made inside a handler takes effect from
        // the next frame.
        if (mCurrentState == e_PlayerStates.Movement)
        {
            UpdateGameplay();
        }
        else if (mCurrentState == e_PlayerStates.Inventory)
        {
            UpdateInventory();
        }
        else if (mCurrentState == e_PlayerStates.FocusingIn)
        {
            UpdateFocusIn();
        }
        else if (mCurrentState == e_PlayerStates.FocusingOut)
        {
            UpdateFocusOut();
        }
        else if (mCurrentState == e_PlayerStates.Focused)
        {
            UpdateFocused();
        }
    }

    private void FixedUpdate()
    {
        // Steering runs in the physics step so the force and velocity changes line up with the
        // rigidbody simulation.
        if (mPickedItem)
        {
            PositionObject();
        }
    }

    private void UpdateGameplay()
    {
        // Right-click edge: throws the carried object if there is one; otherwise it opens the
        // inventory, first putting back any item held as the cursor.
        if (s_InputManager.GetInstance.GetRightMouseIsDown && !s_InputManager.GetInstance.GetPreviousRightButton)
        {
            if (mPickedItem)
            {
                ThrowObject();
                return;
            }
            else
            {
                if (s_InputManager.GetInstance.mIsHoldingObject)
                {
                    s_InputManager.GetInstance.mObjectBeingHeld.mDisplay = true;
                    s_InputManager.GetInstance.mObjectBeingHeld = null;
                    s_InputManager.GetInstance.mIsHoldingObject = false;
                }

                mShowInvGUI = true;
                ToggleAllMovementEnabled(false);
                ChangeState(e_PlayerStates.Inventory);
                // Assigned after ChangeState; UpdateInventory later returns to this state when the
                // inventory closes.
                mPreviousState = e_PlayerStates.Movement;
            }
        }

        if (s_InputManager.GetInstance.GetLeftMouseIsDown && !s_InputManager.GetInstance.GetPrevousLeftButton)
        {
            // A carried object is only dropped on this click; no other target is handled this
            // frame.
            if (mPickedItem)
            {
                DropObject();

            }
            else if (!s_InputManager.GetInstance.mIsHoldingObject)
            {
                // With no inventory item held, the action depends on the tag of the object under
                // the raycast.
                if (s_InputManager.GetInstance.GetRayCastObject != null)
                {
                    if (s_InputManager.GetInstance.GetRayCastObject.tag == "Pickable")
                    {
                        GrabObject(s_InputManager.GetInstance.GetRayCastObject);
                    }
                    else if (s_InputManager.GetInstance.GetRayCastObject.tag == "Takable")
                    {
                        PickupObject();
                    }
                    else if (s_InputManager.GetInstance.GetRayCastObject.tag == "Radio")
                    {
                        s_Radio tempRadioScript = s_InputManager.GetInstance.GetRayCastObject.GetComponent<s_Radio>();
                        tempRadioScript.ToggleAudio();
                    }
                    else if (s_InputManager.GetInstance.GetRayCastObject.tag == "Focus")
                    {
                        // Puzzles that report Finished are ignored, so the camera never focuses on
                        // them again.
                        if (s_InputManager.GetInstance.GetRayCastObject.GetComponent<IPuzzle>().Finished)
                        {
                            return;
                        }

                        ToggleAllMovementEnabled(false);

                        // The focus target needs a child named "FocusPosition"; that child's pose
                        // is where the camera ends up.
                        Transform tempFocusPos = s_InputManager.GetInstance.GetRayCastObject.transform.FindChild("FocusPosition").transform;

                        // The start pose is taken from mCameraPos, so focusing out returns the
                        // camera exactly here.
                        mStartingCameraPosition = s_InputManager.GetInstance.mCameraPos.position;
                        mEndingCameraPosition = tempFocusPos.position;
                        mStartingCameraRotation = s_InputManager.GetInstance.mCameraPos.rotation;
                        mEndingCameraRotation = tempFocusPos.rotation;
                        mFocusingLerp = 0;

                        mCurrentPuzzle = s_InputManager.GetInstance.GetRayCastObject.GetComponent<IPuzzle>();

                        // A puzzle is initialized on its first visit and only restarted on later
                        // ones.
                        if (mCurrentPuzzle != null)
                        {
                            if (mCurrentPuzzle.HasBeenInitialized)
                            {
                                mCurrentPuzzle.StartPuzzle();
                            }
                            else
                            {
                                mCurrentPuzzle.InitializePuzzle();
                            }
                        }

                        ChangeState(e_PlayerStates.FocusingIn);
                    }

                    // The crosshair is reset after any left click on an object, whatever its tag.
                    s_InputManager.GetInstance.SetCrosshairTexture(s_InputManager.GetInstance.mCrosshairTextures.mStandardGameplay);

                    // Only one s_Text is shown at a time: the previously shown text is turned off
                    // and its timer reset before the new one is enabled. On a gate, the text shows
                    // only while the gate is still locked, and texts flagged as wrong are never
                    // enabled here.
                    s_Text textScript = s_InputManager.GetInstance.GetRayCastObject.GetComponent<s_Text>();
                    if(textScript != null)
                    {
                        s_Gate gateScript = s_InputManager.GetInstance.GetRayCastObject.GetComponent<s_Gate>();
                        if(gateScript != null)
                        {
                            if (!gateScript.mIsAlreadyUnlocked && !textScript.GetIsWrongText)
                            {
                                if (textRef != null && textRef.mEnabled)
                                {
                                    textRef.mEnabled = false;
                                    textRef.mCurrentTime = 0;
                                }
                                textScript.mEnabled = true;
                                textRef = textScript;
                            }
                        }
                        else if(!textScript.GetIsWrongText)
                        {
                            if (textRef != null && textRef.mEnabled)
                            {
                                textRef.mEnabled = false;
                                textRef.mCurrentTime = 0;
                            }
                            textScript.mEnabled = true;
                            textRef = textScript;
                        }
                    }


                }
            }
            else
            {
                // Holding an inventory item: rays are recast first so the gate test uses the
                // object under the crosshair now.
                s_InputManager.GetInstance.CastRays();

                s_Gate tempGate = null;
                if (s_InputManager.GetInstance.GetRayCastObject != null)
                {
                    tempGate = s_InputManager.GetInstance.GetRayCastObject.GetComponent<s_Gate>();
                }

                // If the gate accepts the held item, that item is consumed: a recorded slot 3
                // removes list index 2, and the remaining slots are laid out again.
                if (tempGate != null && tempGate.Activate())
                {
                    tempGate.mIsAlreadyUnlocked = true;

                    mInventory.RemoveAt(mIndexOfHeldItem - 1);
                    mCurrentInventorySize--;
                    RemoveGapsInInventory();
                }
                
                // The held item is released in every case, whether or not the gate took it.
                s_InputManager.GetInstance.mObjectBeingHeld.mDisplay = true;
                s_InputManager.GetInstance.mObjectBeingHeld = null;
                s_InputManager.GetInstance.mIsHoldingObject = false;
            }
        }
    }

    private void UpdateInventory()
    {
        // Right-click edge closes the inventory. Left-click edges are hit-tested against each
        // slot's rectangle.
        if (s_InputManager.GetInstance.GetRightMouseIsDown && !s_InputManager.GetInstance.GetPreviousRightButton)
        {
            mShowInvGUI = false;

            // When reopened from a focused puzzle, movement stays disabled and the crosshair is
            // not recentred.
            if (mPreviousState != e_PlayerStates.Focused)
            {
                ToggleAllMovementEnabled(true);
                s_InputManager.GetInstance.SetCrosshairToScreenCenter();
            }

            ChangeState(mPreviousState);
        }
        else
        {
            int tempCounter = 0;

            if (s_InputManager.GetInstance.GetLeftMouseIsDown && !s_InputManager.GetInstance.GetPrevousLeftButton)
            {
                // Branches that change mInventory return right after, because a List changed
                // during foreach throws on the next iteration.
                foreach (s_Takable takable in mInventory)
                {
                    ++tempCounter;

                    if (takable.mInventoryRectangle.Contains(s_InputManager.GetInstance.GetCrosshairPosition()))
                    {
                        if (s_InputManager.GetInstance.mIsHoldingObject)
                        {
                            // If either the held item or the clicked item is combinable,
                            // CombineItems is called with the combinable one first.
                            if (s_InputManager.GetInstance.mObjectBeingHeld is s_Combinable)
                            {
                                mIndexOfTakableItem = tempCounter;
                                CombineItems((s_Combinable)s_InputManager.GetInstance.mObjectBeingHeld, takable);
                                return;
                            }
                            else if (takable is s_Combinable)
                            {
                                mIndexOfTakableItem = tempCounter;
                                CombineItems((s_Combinable)takable, s_InputManager.GetInstance.mObjectBeingHeld);
                                return;
                            }
                            else
                            {
                                // Neither item can combine, so the held item goes back to its slot
                                // and the loop carries on.
                                s_InputManager.GetInstance.mObjectBeingHeld.mDisplay = true;
                                s_InputManager.GetInstance.mIsHoldingObject = false;
                                s_InputManager.GetInstance.mObjectBeingHeld = null;
                            }
                        }
                        else
                        {
                            // Compares with the literal text "null", not a null reference. Items
                            // carrying a note message spawn the Note prefab and close the
                            // inventory straight to Movement.
                            if (takable.mNoteMessage != "null")
                            {
                                GameObject noteInstance = (GameObject)Instantiate(Resources.Load("Note"));
                                noteInstance.GetComponent<s_Note>().mNoteMessage = takable.mNoteMessage;
                                s_InputManager.GetInstance.HideCrosshair();
                                s_InputManager.GetInstance.SetCrosshairToScreenCenter();

                                s_AudioManager.PlaySound(s_AudioManager.se_paper_rip01);

                                ChangeState(e_PlayerStates.Movement);
                                ToggleAllMovementEnabled(true);
                                mShowInvGUI = false;
                            }
                            else
                            {
                                // Otherwise the clicked item becomes the held item: it is hidden
                                // from the grid and its image becomes the crosshair.
                                s_InputManager.GetInstance.mObjectBeingHeld = takable;
                                s_InputManager.GetInstance.mObjectBeingHeld.mDisplay = false;
                                mIndexOfHeldItem = tempCounter;

                                s_InputManager.GetInstance.SetCrosshairTexture(s_InputManager.GetInstance.mObjectBeingHeld.mInventoryImage);
                                s_InputManager.GetInstance.mIsHoldingObject = true;
                                return;
                            }
                        }
                    }
                }

                // Reached when a click neither picked up nor combined anything: the crosshair is
                // reset and any held item is put back.
                s_InputManager.GetInstance.SetCrosshairTexture(s_InputManager.GetInstance.mCrosshairTextures.mStandardGameplay);
				if(s_InputManager.GetInstance.mIsHoldingObject)
				{
					s_InputManager.GetInstance.mObjectBeingHeld.mDisplay = true;
					s_InputManager.GetInstance.mObjectBeingHeld = null;
					s_InputManager.GetInstance.mIsHoldingObject = false;
				}
            }
        }
    }

    /// <summary>
    /// Works only when the combinable's mCombineWith is the very same object as the other item. The
    /// result is appended by PickupObject(s_Takable) before the two ingredients are removed, so
    /// their one-based positions stay valid.
    /// </summary>
    private void CombineItems(s_Combinable aCombineable, s_Takable aTakable)
    {
        {
            if (aCombineable.mCombineWith == aTakable)
            {
                // Combining is refused while the inventory is near mMaxInventorySize; nothing is
                // removed in that case.
                if (mCurrentInventorySize + 1 < mMaxInventorySize)
                {
                    PickupObject(aCombineable.mResult);
                }
                else
                {
                    return;
                }

                s_InputManager.GetInstance.SetCrosshairTexture(s_InputManager.GetInstance.mCrosshairTextures.mStandardGameplay);

                //------------- Removing Combined Items ---------------//
                if (mIndexOfHeldItem < mIndexOfTakableItem)
                {
                    mInventory.RemoveAt(mIndexOfHeldItem - 1);
                    mInventory.RemoveAt(mIndexOfTakableItem - 2);
                }
                else if (mIndexOfHeldItem > mIndexOfTakableItem)
                {
                    mInventory.RemoveAt(mIndexOfHeldItem - 1);
                    mInventory.RemoveAt(mIndexOfTakableItem - 1);
                }

                s_InputManager.GetInstance.mIsHoldingObject = false;
                // mCurrentInventorySize is decremented once before the relayout and once after it,
                // and RemoveGapsInInventory reads the value in between.
                mCurrentInventorySize--;

                RemoveGapsInInventory();

                mCurrentInventorySize--;
            }
        }
    }

    /// <summary>
    /// Recomputes every slot position in list order. Slot 0 sits at the border offsets. The rest of
    /// the first row goes to the right of the previous slot by its image width plus the spacing.
    /// From index mMaxColumns on, a slot copies the whole rectangle of the slot one row above,
    /// width and height included, and moves down by that slot's image height plus the spacing. With
    /// 6 columns, index 7 is placed under index 1.
    /// </summary>
    private void RemoveGapsInInventory()
    {
        if (mCurrentInventorySize > 0)
        {
            mInventory[0].mInventoryRectangle.x = mBorderOffsets.x;
            mInventory[0].mInventoryRectangle.y = mBorderOffsets.y;

            mInventory[0].mTextRect.x = mInventory[0].mInventoryRectangle.x;
            mInventory[0].mTextRect.y = mInventory[0].mInventoryRectangle.y + mInventory[0].mInventoryImage.height;

            for (int i = 1; i < mInventory.Count; ++i)
            {
                if (i < mMaxColumns)
                {
                    s_Takable tempPrev = mInventory[i - 1];

                    mInventory[i].mInventoryRectangle.x = tempPrev.mInventoryRectangle.x + mSpaceBetweenSlots.x + tempPrev.mInventoryImage.width;
                    mInventory[i].mInventoryRectangle.y = mBorderOffsets.y;

                }
                else
                {
                    s_Takable tempPrev = mInventory[i - mMaxColumns];

                    mInventory[i].mInventoryRectangle = tempPrev.mInventoryRectangle;
                    mInventory[i].mInventoryRectangle.y += tempPrev.mInventoryImage.height + mSpaceBetweenSlots.y;
                }
                // The label rectangle sits directly below the slot image.
                mInventory[i].mTextRect.x = mInventory[i].mInventoryRectangle.x;
                mInventory[i].mTextRect.y = mInventory[i].mInventoryRectangle.y + mInventory[i].mInventoryImage.height;
            }
        }
    }

    /// <summary>
    /// mFocusingLerp collects seconds, and the lerp parameter is that value times 2, so the camera
    /// reaches the target after 0.5 s. Lerp clamps t at 1, so it then holds there until the counter
    /// reaches 1, about one second in all, and the state switches.
    /// </summary>
    private void UpdateFocusIn()
    {
        float tempSpeed = 2.0f;
        if (mFocusingLerp < 1.0f)
        {
            mFocusingLerp += Time.deltaTime;
            s_InputManager.GetInstance.mCameraPos.position = Vector3.Lerp(mStartingCameraPosition, mEndingCameraPosition, mFocusingLerp * tempSpeed);
            s_InputManager.GetInstance.mCameraPos.rotation = Quaternion.Lerp(mStartingCameraRotation, mEndingCameraRotation, mFocusingLerp * tempSpeed);
        }
        else
        {
            ChangeState(e_PlayerStates.Focused);
            // Reset so the following focus-out starts its own timing from zero.
            mFocusingLerp = 0;
        }
    }

    /// <summary>
    /// Same timing as focusing in, from the end pose back to the start pose; movement is restored
    /// only once the second has passed.
    /// </summary>
    private void UpdateFocusOut()
    {
        float tempSpeed = 2.0f;
        if (mFocusingLerp < 1.0f)
        {
            mFocusingLerp += Time.deltaTime;
            s_InputManager.GetInstance.mCameraPos.position = Vector3.Lerp(mEndingCameraPosition, mStartingCameraPosition, mFocusingLerp * tempSpeed);
            s_InputManager.GetInstance.mCameraPos.rotation = Quaternion.Lerp(mEndingCameraRotation, mStartingCameraRotation, mFocusingLerp * tempSpeed);
        }
        else
        {
            ChangeState(e_PlayerStates.Movement);
            ToggleAllMovementEnabled(true);
            mFocusingLerp = 0;
        }
    }

    private void UpdateFocused()
    {
        if (mCurrentPuzzle != null)
        {
            // A puzzle that returns false from UpdatePuzzle ends the focus.
            if (mCurrentPuzzle.UpdatePuzzle() == false)
            {
                ExitPuzzle();
            }
        }

        if (s_InputManager.GetInstance.GetLeftMouseIsDown && !s_InputManager.GetInstance.GetPrevousLeftButton)
        {
            // A left click beyond Screen.height / 1.3 on y exits the puzzle; on a 1080 px screen
            // that is past about 830.8.
            if (s_InputManager.GetInstance.GetCrosshairPosition().y > Screen.height / 1.3f)
            {
                ExitPuzzle();
                return;
            }

        }

        if (s_InputManager.GetInstance.GetRightMouseIsDown && !s_InputManager.GetInstance.GetPreviousRightButton)
        {
            // Records Focused so closing the inventory comes back here with movement still
            // disabled.
            mPreviousState = e_PlayerStates.Focused;
            mShowInvGUI = true;
            ChangeState(e_PlayerStates.Inventory);
        }
        else if (s_InputManager.GetInstance.GetLeftMouseIsDown && !s_InputManager.GetInstance.GetPrevousLeftButton && s_InputManager.GetInstance.mIsHoldingObject)
        {
            // Using a held item while focused follows the same gate flow as in movement, then
            // resets the crosshair.
            s_InputManager.GetInstance.CastRays();

            s_Gate gateScript = null;
            if (s_InputManager.GetInstance.GetRayCastObject != null)
            {
                gateScript = s_InputManager.GetInstance.GetRayCastObject.GetComponent<s_Gate>();
            }
            if (gateScript != null && gateScript.Activate())
            {
                gateScript.mIsAlreadyUnlocked = true;

                mInventory.RemoveAt(mIndexOfHeldItem - 1);
                mCurrentInventorySize--;
                RemoveGapsInInventory();
            }

            s_InputManager.GetInstance.mObjectBeingHeld.mDisplay = true;
            s_InputManager.GetInstance.mObjectBeingHeld = null;
            s_InputManager.GetInstance.mIsHoldingObject = false;

            s_InputManager.GetInstance.SetCrosshairTexture(s_InputManager.GetInstance.mCrosshairTextures.mStandardGameplay);
        }
    }

    /// <summary>
    /// The puzzle is told to exit before mCurrentPuzzle is cleared, because ExitPuzzle needs the
    /// reference.
    /// </summary>
    private void ExitPuzzle()
    {
        s_InputManager.GetInstance.SetCrosshairToScreenCenter();
        s_InputManager.GetInstance.SetCrosshairPreviousTexture();
        mCurrentPuzzle.ExitPuzzle();
        ChangeState(e_PlayerStates.FocusingOut);

        mCurrentPuzzle = null;
    }

    #endregion

    //--------------------------------------------------------------//
    //                     DROPPING/GRABBING
    //--------------------------------------------------------------//
    #region Dropping/Grabbing Object
    private void GrabObject(GameObject aPickable)
    {
        // Only one object can be carried. Rotation is frozen and gravity turned off so
        // PositionObject alone moves it, and collisions with the player's collider are ignored
        // while it is carried.
        if (mPickedItem == null)
        {
            mPickedItem = aPickable;
            if (mPickedItem.rigidbody.constraints != (RigidbodyConstraints.FreezeRotation))
            {
                mPickedItem.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
            }
            if (mPickedItem.rigidbody.useGravity)
            {
                aPickable.rigidbody.useGravity = false;
            }

            mPickedItem = s_InputManager.GetInstance.GetRayCastObject;
            Physics.IgnoreCollision(collider, mPickedItem.gameObject.collider, true);

            s_InputManager.GetInstance.HideCrosshair();
        }
    }

    /// <summary>
    /// Reverses GrabObject, but sets constraints to None instead of restoring earlier ones. It
    /// needs mPickedItem to be non-null.
    /// </summary>
    private void ReleaseObject()
    {
        Physics.IgnoreCollision(collider, mPickedItem.collider, false);
        mPickedItem.rigidbody.constraints = RigidbodyConstraints.None;
        mPickedItem.rigidbody.useGravity = true;
        mPickedItem = null;
        s_InputManager.GetInstance.ShowCrosshair();
    }

    private void DropObject()
    {
        mPickedItem.rigidbody.velocity *= mThrownVelLoss;
        ReleaseObject();
    }

    private void ThrowObject()
    {
		// Vector from the target point to the camera; negating it and multiplying by 3 gives a
		// velocity toward the target, so a target 2 units away gives 6 units/s.
		Vector3 tempDirection = Camera.main.transform.position - s_InputManager.GetInstance.mTargetPos;

		mPickedItem.rigidbody.velocity = tempDirection * -mThrownVel;
        ReleaseObject();
    }

    public void PositionObject()
    {
        // The current speed is redirected straight at the target, then a spring force of offset ×
        // 500 is added. Within 2 units the velocity is also scaled by distance / 2, so at 0.5
        // units it becomes 0.25 of its value; from 2 units on it is not damped.
        Vector3 tempDistance = s_InputManager.GetInstance.mTargetPos - mPickedItem.transform.position;

        mPickedItem.rigidbody.velocity = tempDistance.normalized * mPickedItem.rigidbody.velocity.magnitude;
        mPickedItem.rigidbody.AddForce(tempDistance * mCorrenctionForce);
        mPickedItem.rigidbody.velocity *= Mathf.Min(1.0f, tempDistance.magnitude / 2.0f);
    }
    #endregion

    public bool HasPickable()
    {
        return (mPickedItem != null);
    }

    //--------------------------------------------------------------//
    //                     ADD/REMOVE INVENTORY
    //--------------------------------------------------------------//
    #region Add/Remove Inventory
    private void PickupObject()
    {
        // Objects without an s_Takable component return without any change.
        if (s_InputManager.GetInstance.GetRayCastObject.GetComponent<s_Takable>() is s_Takable)
        {
            mInventory.Add(s_InputManager.GetInstance.GetRayCastObject.GetComponent<s_Takable>());
        }
        else if (s_InputManager.GetInstance.GetRayCastObject.GetComponent<s_Takable>() is s_Combinable)
        {
            mInventory.Add(s_InputManager.GetInstance.GetRayCastObject.GetComponent<s_Combinable>());
        }
        else
        {
            return;
        }

        //--------------------------------- Display Pickup Item ------------------------------//
        s_Takable tempNew = mInventory[mInventory.Count - 1];

        // Restarting the timer shows the new name for mMaxNameGUITime seconds.
        mItemNameGUI = tempNew.mItemName;
        mCurrentNameGUITime = 0;

        // Count already includes the new item here. The first mMaxColumns items fill the top row.
        // With 6 columns, the 7th item uses pre-increment size 6, so it is placed under index 0.
        if (mInventory.Count <= mMaxColumns)
        {
            if (mCurrentInventorySize > 0)
            {
                s_Takable tempPrev = mInventory[mCurrentInventorySize - 1];

                tempNew.mInventoryRectangle.x = tempPrev.mInventoryRectangle.x + mSpaceBetweenSlots.x + tempPrev.mInventoryImage.width;
                tempNew.mInventoryRectangle.y = mBorderOffsets.y;
            }
            else
            {
                tempNew.mInventoryRectangle.x = mBorderOffsets.x;
                tempNew.mInventoryRectangle.y = mBorderOffsets.y;
            }
        }
        else
        {
            s_Takable tempPrev = mInventory[mCurrentInventorySize - mMaxColumns];

            tempNew.mInventoryRectangle = tempPrev.mInventoryRectangle;
            tempNew.mInventoryRectangle.y += tempPrev.mInventoryImage.height + mSpaceBetweenSlots.y;
        }

        // Width and height match the image so the Contains hit test matches the drawn slot.
        tempNew.mInventoryRectangle.width = tempNew.mInventoryImage.width;
        tempNew.mInventoryRectangle.height = tempNew.mInventoryImage.height;

        tempNew.mTextRect.x = tempNew.mInventoryRectangle.x;
        tempNew.mTextRect.y = tempNew.mInventoryRectangle.y + tempNew.mInventoryImage.height;

        // Incremented only after layout, since layout uses the old count as the new slot's index.
        ++mCurrentInventorySize;

        // Notes stay in the scene, no longer takable, and enable their own display. Other items
        // are removed from the world.
        if (tempNew.GetComponent<s_Note>() != null)
        {
            tempNew.tag = "Untagged";
            tempNew.GetComponent<s_Note>().enabled = true;
            s_InputManager.GetInstance.HideCrosshair();

            s_AudioManager.PlaySound(s_AudioManager.se_paper_rip01);
        }
        else
        {
            Destroy(s_InputManager.GetInstance.GetRayCastObject);
        }
    }

    // Used for combinations.
    private void PickupObject(s_Takable aItem)
    {
        // Same layout rules as the other overload, but the item is added to the list only
        // afterwards, so Count here does not yet include it.
        mItemNameGUI = aItem.mItemName;
        mCurrentNameGUITime = 0;

        //--------------------------------- Display Pickup Item ------------------------------//
        if (mInventory.Count <= mMaxColumns)
        {
            if (mCurrentInventorySize > 0)
            {
                s_Takable tempPrev = mInventory[mCurrentInventorySize - 1];

                aItem.mInventoryRectangle.x = tempPrev.mInventoryRectangle.x + mSpaceBetweenSlots.x + tempPrev.mInventoryImage.width;
                aItem.mInventoryRectangle.y = mBorderOffsets.y;
            }
            else
            {
                aItem.mInventoryRectangle.x = mBorderOffsets.x;
                aItem.mInventoryRectangle.y = mBorderOffsets.y;
            }
        }
        else
        {
            s_Takable tempPrev = mInventory[mCurrentInventorySize - mMaxColumns];

            aItem.mInventoryRectangle = tempPrev.mInventoryRectangle;
            aItem.mInventoryRectangle.y += tempPrev.mInventoryImage.height + mSpaceBetweenSlots.y;
        }

        aItem.mInventoryRectangle.width = aItem.mInventoryImage.width;
        aItem.mInventoryRectangle.height = aItem.mInventoryImage.height;

        aItem.mTextRect.x = aItem.mInventoryRectangle.x;
        aItem.mTextRect.y = aItem.mInventoryRectangle.y + aItem.mInventoryImage.height;

        mInventory.Add(aItem);
        ++mCurrentInventorySize;
    }
    #endregion

    //--------------------------------------------------------------//
    //                     SCRIPT TOGGLE
    //--------------------------------------------------------------//
    #region Toggle Scripts
    public void ToggleAllMovementEnabled(bool aEnabled)
    {
        // The motor and both mouse-look scripts are always switched together.
        if (aEnabled)
        {
            mCharacterMotorScript.enabled = true;
            mPlayerMouseLook.enabled = true;
            mCameraMouseLook.enabled = true;
        }
        else
        {
            mCharacterMotorScript.enabled = false;
            mPlayerMouseLook.enabled = false;
            mCameraMouseLook.enabled = false;
        }
    }

    private void ToggleMovementOnly(bool aEnabled)
    {
        // Switches only the motor, leaving both mouse-look scripts as they are.
        if (aEnabled)
        {
            mCharacterMotorScript.enabled = true;
        }
        else
        {
            mCharacterMotorScript.enabled = false;
        }
    }
    #endregion

    //--------------------------------------------------------------//
    //                     TEXT GUI DISPLAY
    //--------------------------------------------------------------//
    #region GUI Draw
    private void OnGUI()
    {
        // Draws a full-screen background and then each item with mDisplay set. The held item is
        // hidden because it has mDisplay false. The hovered slot gets a black strip under it and
        // draws its own GUI.
        if (mShowInvGUI)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), mInventoryBackground);

            foreach (s_Takable tempObject in mInventory)
            {
                if (tempObject.mDisplay)
                {
                    GUI.DrawTexture(tempObject.mInventoryRectangle, tempObject.mInventoryImage);
                    if (tempObject.mInventoryRectangle.Contains(s_InputManager.GetInstance.GetCrosshairPosition()))
                    {
                        GUI.DrawTexture(tempObject.mTextRect, mBlack);
                        tempObject.DisplayGUI();
                    }
                }
            }
        }

        // The name stays up until the timer reaches mMaxNameGUITime; PickupObject resets the timer
        // to show a new name.
        if (mCurrentNameGUITime < mMaxNameGUITime)
        {
            // OnGUI can run several times per frame; only the repaint adds deltaTime.
            if (Event.current.type == EventType.Repaint) mCurrentNameGUITime += Time.deltaTime;
            GUI.Label(mNameGUIRect, mItemNameGUI, mStyle);
        }
    }
    #endregion

    //--------------------------------------------------------------//
    //                     STATES
    //--------------------------------------------------------------//
    #region States
    private void ChangeState(e_PlayerStates aNewState)
    {
        mCurrentState = aNewState;

        // Starts the method named "StateEnter" plus the enum name, so each state needs a method
        // with exactly that name. Those methods have no yield, so their bodies run at once inside
        // this call.
        StartCoroutine("StateEnter" + mCurrentState);
    }

    private IEnumerator StateEnterMovement()
    {
        // Movement and both focusing states stop crosshair tracking.
        s_InputManager.GetInstance.StopUpdateCrosshairPosition();
        return null;
    }

    private IEnumerator StateEnterInventory()
    {
        s_AudioManager.PlaySound(s_AudioManager.se_backpack01);
        // Inventory and Focused start crosshair tracking so the cursor can point at slots or
        // puzzle parts; opening the inventory also plays a sound.
        s_InputManager.GetInstance.StartUpdateCrosshairPosition();
        return null;
    }

    private IEnumerator StateEnterFocusingIn()
    {
        s_InputManager.GetInstance.StopUpdateCrosshairPosition();
        return null;
    }

    private IEnumerator StateEnterFocusingOut()
    {
        s_InputManager.GetInstance.StopUpdateCrosshairPosition();
        return null;
    }

    private IEnumerator StateEnterFocused()
    {
        s_InputManager.GetInstance.StartUpdateCrosshairPosition();
        return null;
    }

    #endregion
}
