/*
 * Builds one of two levels in code, chosen by name. Make creates each box, parents it, sizes it in
 * world units and records it in mNamed; Part, Puzzle, Item and Gate wrap Make to set colliders,
 * tags and components, and BuildIntro calls BuildPlayer and BuildPuzzles for the rest. Fields that
 * point at other objects are set only after those objects exist, so the build order matters. Find
 * serves Host's commands from mNamed first, falling back to a lookup of active objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scenes as a level designer would have laid them out: objects named and tagged as the
/// scripts look them up, and component fields set as in the engine's inspector. Plain boxes and
/// blank placeholder textures.
/// </summary>
public class Scene
{
	/// <summary>
	/// Keyed by name; a later Make with the same name replaces the entry, so with one FocusPosition
	/// per puzzle only the last puzzle's is found by name.
	/// </summary>
	private Dictionary<string, GameObject> mNamed = new Dictionary<string, GameObject>();

	public Scene(string aLevel)
	{
		// The input manager is placed first, so that it reads the mouse before the other scripts.
		_ = s_InputManager.GetInstance;
		// An unknown name throws ArgumentException; Host builds scenes during level changes inside
		// Run, which reports it.
		if (aLevel == "l_Menu") BuildMenu();
		else if (aLevel == "l_Intro") BuildIntro();
		else throw new ArgumentException("no level " + aLevel);
	}

	/// <summary>
	/// An object of the scene by name, inactive ones too; else an active one made at run time.
	/// </summary>
	public GameObject Find(string aName)
	{
		GameObject tempObject;
		// Recorded objects are found even while inactive, as PowerLight or FishFillet at the
		// start; an entry that compares equal to null falls back to GameObject.Find.
		return mNamed.TryGetValue(aName, out tempObject) && tempObject != null ? tempObject : GameObject.Find(aName);
	}

	private static Vector3 V(float aX, float aY, float aZ) { return new Vector3(aX, aY, aZ); }

	private static Texture2D Image(string aName)
	{
		// Blank 64 by 64; the name is what Show prints as the texture.
		Texture2D tempImage = new Texture2D(64, 64);
		tempImage.name = aName;
		return tempImage;
	}

	/// <summary>
	/// A box at a world position with a world size; a child's collider starts off when it is a
	/// puzzle's part.
	/// </summary>
	private GameObject Make(string aName, GameObject aParent, Vector3 aPosition, Vector3 aSize, string aTag = "Untagged", bool aCollider = true)
	{
		GameObject tempObject = new GameObject(aName);
		tempObject.tag = aTag;
		// Parented before the position is set, so aPosition stays a world position.
		if (aParent != null) tempObject.transform.parent = aParent.transform;
		tempObject.transform.position = aPosition;
		Vector3 tempParentScale = aParent == null ? Vector3.one : aParent.transform.lossyScale;
		// Dividing by the parent's world scale keeps the world size at aSize: a 0.3 by 0.25 by 0.1
		// button under ComboLock, scaled 1.6 by 1.2 by 0.2, gets a local scale of 0.1875, 0.2083,
		// 0.5. The parent's scale must have no zero component.
		tempObject.transform.localScale = new Vector3(aSize.x / tempParentScale.x, aSize.y / tempParentScale.y, aSize.z / tempParentScale.z);
		// Part relies on this collider existing.
		if (aCollider) tempObject.AddComponent<Collider>();
		mNamed[aName] = tempObject;
		return tempObject;
	}

	private GameObject Part(string aName, GameObject aPuzzle, Vector3 aPosition, Vector3 aSize)
	{
		GameObject tempPart = Make(aName, aPuzzle, aPosition, aSize);
		// Off until the puzzle's StartPuzzle turns on its children's colliders, so a part cannot
		// be clicked before the puzzle is focused.
		tempPart.collider.enabled = false;
		return tempPart;
	}

	private GameObject Puzzle<T>(string aName, Vector3 aPosition, Vector3 aSize, Vector3 aFocus, float aPitch) where T : IPuzzle, new()
	{
		// Tagged Focus, with its own collider left on, which IPuzzle never switches, so the puzzle
		// itself stays clickable.
		GameObject tempPuzzle = Make(aName, null, aPosition, aSize, "Focus");
		tempPuzzle.AddComponent<T>();
		// Marks the focus point aFocus, turned aPitch degrees about x; it has no collider, so
		// collision switching passes it by.
		Make("FocusPosition", tempPuzzle, aFocus, Vector3.one, "Untagged", false).transform.rotation = Quaternion.Euler(aPitch, 0, 0);
		return tempPuzzle;
	}

	private static s_Text Text(GameObject aObject, string aText)
	{
		s_Text tempText = aObject.AddComponent<s_Text>();
		tempText.mText = aText;
		// Texts stay on screen for 3.
		tempText.mTimeOnScreen = 3;
		return tempText;
	}

	private T Item<T>(string aName, string aItemName, Vector3 aPosition) where T : s_Takable, new()
	{
		// Every item is a half-unit box tagged Takable, with a collider.
		T tempItem = Make(aName, null, aPosition, V(0.5f, 0.5f, 0.5f), "Takable").AddComponent<T>();
		tempItem.mItemName = aItemName;
		// "Door Key" gives "A door key."; DoorKey's own description replaces it.
		tempItem.mItemDescription = "A " + aItemName.ToLower() + ".";
		tempItem.mInventoryImage = Image(aName + "Image");
		return tempItem;
	}

	/// <summary>
	/// A gate with its own text first, then its wrong text.
	/// </summary>
	private T Gate<T>(string aName, string aItem, Vector3 aPosition, Vector3 aSize, GameObject aResult, string aText) where T : s_Gate, new()
	{
		GameObject tempObject = Make(aName, null, aPosition, aSize);
		// The gate's own text is added before the gate, the wrong text after it.
		if (aText != null) Text(tempObject, aText);
		T tempGate = tempObject.AddComponent<T>();
		tempGate.mItemNeeded = aItem;
		tempGate.mResultObject = aResult;
		tempGate.mWrongText = Text(tempObject, "That doesn't work here.");
		return tempGate;
	}

	private static AudioSource Sound(GameObject aObject, string aClip)
	{
		AudioSource tempSource = aObject.AddComponent<AudioSource>();
		// Looked up under Audio/ in Resources; the cast needs the loaded object to be an
		// AudioClip.
		tempSource.clip = (AudioClip)Resources.Load("Audio/" + aClip);
		return tempSource;
	}

	private void BuildMenu()
	{
		// The menu's camera, tagged MainCamera, without a collider.
		GameObject tempCamera = Make("MenuCamera", null, V(0, 1, 0), Vector3.one, "MainCamera", false);
		tempCamera.AddComponent<Camera>();
		s_PlayerControlForMenu tempControl = tempCamera.AddComponent<s_PlayerControlForMenu>();
		tempControl.mSpeed = 0.5f;
		tempControl.mSpeedOfReturn = 0.1f;

		GameObject tempMenu = Make("Menu", null, V(0, 0, 0), Vector3.one, "Untagged", false);
		Animation tempAnimation = tempMenu.AddComponent<Animation>();
		foreach (string tempClip in new[] { "cMenuAnimation01", "cOptionsAnimationThere", "cOptionsAnimationBack", "cNewGame" }) tempAnimation.AddClip(tempClip, 1);
		tempMenu.AddComponent<s_Menu>();

		string[] tempButtons = { "ButtonStartGame", "ButtonOptions", "ButtonQuit", "ButtonNewGame", "ButtonBackToMain", "ButtonLight" };
		for (int i = 0; i < tempButtons.Length; i++)
		{
			// Three a row: i % 3 picks x -1.5, 0 or 1.5, i / 3 picks y 1.6 or 0.4, so
			// ButtonNewGame (i 3) sits at -1.5, 0.4, 5.
			Make(tempButtons[i], null, V(-1.5f + 1.5f * (i % 3), 1.6f - 1.2f * (i / 3), 5), V(1.2f, 0.5f, 0.2f), "MenuButton");
		}
		foreach (string tempName in new[] { "Light1", "Light2" })
		{
			// Both lights start off.
			Make(tempName, null, V(0, 4, 3), Vector3.one, "Untagged", false).AddComponent<Light>().enabled = false;
		}
	}

	private void BuildIntro()
	{
		// A closed house, so that every ray meets a wall.
		Make("Floor", null, V(0, -0.5f, 0), V(60, 1, 60));
		// The floor's top is at 0 and the ceiling's underside at 6; the walls' inner faces are at
		// x 21 and -21 and z 23 and -23.
		Make("Ceiling", null, V(0, 6.5f, 0), V(60, 1, 60));
		Make("WallEast", null, V(21.5f, 3, 0), V(1, 6, 48));
		Make("WallWest", null, V(-21.5f, 3, 0), V(1, 6, 48));
		Make("WallFront", null, V(0, 3, 23.5f), V(42, 6, 1));
		Make("WallBack", null, V(0, 3, -23.5f), V(42, 6, 1));
		BuildPlayer();

		// A ball to grab, carry, drop and throw.
		Make("Ball", null, V(1.5f, 0.25f, 2.6f), V(0.5f, 0.5f, 0.5f), "Pickable").AddComponent<Rigidbody>();

		// The items on the right-hand wall, one of them combinable and one a note.
		Item<s_Takable>("Fuse", "Fuse", V(5.5f, 1.8f, -2));
		// The pipe names the wrench as its partner; together they make a Crowbar, which the Boards
		// gate needs.
		s_Combinable tempPipe = Item<s_Combinable>("Pipe", "Pipe", V(5.5f, 1.8f, -1));
		s_Takable tempWrench = Item<s_Takable>("Wrench", "Wrench", V(5.5f, 1.8f, 0));
		tempPipe.mObjectWithOther = tempWrench.gameObject;
		tempPipe.mResultName = "Crowbar";
		tempPipe.mResultDescription = "A pipe and a wrench, taped together.";
		tempPipe.mResultImage = Image("CrowbarImage");
		Item<s_Takable>("Coin", "Coin", V(5.5f, 1.8f, 1));
		// Its item name must equal the CellarDoor gate's mItemNeeded, "Door Key".
		Item<s_Takable>("DoorKey", "Door Key", V(5.5f, 1.8f, 2)).mItemDescription = "A heavy iron key on a loop of string. Its paper tag reads CELLAR, and someone has scratched a warning under it.";
		Item<s_Takable>("Pot", "Pot", V(5.5f, 1, -2));
		Item<s_Takable>("Lighter", "Lighter", V(5.5f, 1, -1));
		Item<s_Takable>("Knife", "Knife", V(5.5f, 1, 0));
		s_Takable tempNoteItem = Item<s_Takable>("Note1", "Note", V(5.5f, 1, 1));
		// The note script starts disabled on the item.
		s_Note tempNote = tempNoteItem.gameObject.AddComponent<s_Note>();
		tempNote.mNoteMessage = "Meet me in the cellar.";
		tempNote.mPaperTexture = Image("Paper");
		tempNote.mFadeColor = Image("Fade");
		tempNote.enabled = false;

		// Built without Make: not recorded, untagged and without a collider; registered in
		// Resources as Note, sharing the note's textures.
		GameObject tempNotePrefab = new GameObject("Note");
		s_Note tempPrefabNote = tempNotePrefab.AddComponent<s_Note>();
		tempPrefabNote.mPaperTexture = tempNote.mPaperTexture;
		tempPrefabNote.mFadeColor = tempNote.mFadeColor;
		Resources.Register("Note", tempNotePrefab);

		// Texts high on the right-hand wall.
		Text(Make("Painting", null, V(5.5f, 3.2f, 0), V(0.2f, 1, 1.5f)), "An old painting of the house as it stood a hundred years ago: the same porch, the same crooked chimney, and in the attic window a pale face that nobody in the family could ever put a name to.");
		Text(Make("Poster", null, V(5.5f, 3.2f, 2), V(0.2f, 1, 1)), "WANTED");

		// The gates on the left, and the locked door behind.
		GameObject tempLamp = Make("Lamp", null, V(-4.33f, 3.2f, 2.5f), V(0.3f, 0.3f, 0.3f), "Untagged", false);
		Gate<s_AdditiveGate>("FuseBox", "Fuse", V(-4.33f, 1.8f, 2.5f), V(0.5f, 1, 1), tempLamp, "The fuse box is empty.");
		// No result object; the boards themselves are to be destroyed.
		Gate<s_SubtractiveGate>("Boards", "Crowbar", V(-4.92f, 1.8f, 0.87f), V(0.5f, 1.2f, 1.2f), null, "Boards nailed over a hole.").mThisObjectIsToBeDestroyed = true;
		s_Takable tempCandy = Item<s_Takable>("Candy", "Candy", V(-3.94f, 3, -0.69f));
		// A rigidbody, so the vending gate's force of 0, 50, 0 has something to push.
		tempCandy.gameObject.AddComponent<Rigidbody>();
		Gate<s_PhysicsGate>("Vending", "Coin", V(-4.92f, 1.8f, -0.87f), V(0.8f, 1, 0.8f), tempCandy.gameObject, "A vending machine.").mForceToApply = V(0, 50, 0);
		s_LockedDoor tempDoor = Gate<s_LockedDoor>("CellarDoor", "Door Key", V(-2.25f, 1.25f, -3.9f), V(1.2f, 2.5f, 0.3f), null, "The cellar door is locked.");
		// The locked door is also pushable, with a rigidbody.
		tempDoor.gameObject.AddComponent<s_Pushable>();
		tempDoor.gameObject.AddComponent<Rigidbody>();

		// The radio, the light switch and a crate.
		GameObject tempRadio = Make("Radio", null, V(-4.33f, 1.8f, -2.5f), V(0.5f, 0.4f, 0.3f), "Radio");
		tempRadio.AddComponent<s_Radio>().mClipToPlay = (AudioClip)Resources.Load("Audio/se_static01");
		GameObject tempSwitch = Make("LightSwitch", null, V(-3.5f, 1.8f, -3.5f), V(0.3f, 0.4f, 0.1f));
		// The switch child has its own world size and no collider, so rays stop on LightSwitch.
		Make("Switch", tempSwitch, V(-3.5f, 1.8f, -3.5f), V(0.1f, 0.2f, 0.1f), "Untagged", false);
		s_LightSwitch tempLights = tempSwitch.AddComponent<s_LightSwitch>();
		tempLights.mLightsToUse = new Light[2];
		for (int i = 0; i < 2; i++)
		{
			// CeilingLight1 at x -2 and CeilingLight2 at x 2, both without colliders.
			tempLights.mLightsToUse[i] = Make("CeilingLight" + (i + 1), null, V(-2 + 4 * i, 4, 0), Vector3.one, "Untagged", false).AddComponent<Light>();
		}
		Make("Crate", null, V(1.5f, 0.5f, -2.6f), Vector3.one, "Pushable").AddComponent<s_Pushable>().gameObject.AddComponent<Rigidbody>();

		// A zone behind the player, its scare and its sound.
		GameObject tempGhost = Make("Ghost", null, V(0, 1.5f, -9), Vector3.one, "Untagged", false);
		// Hidden until the trigger shows it.
		tempGhost.AddComponent<Renderer>().enabled = false;
		GameObject tempScareSound = Make("ScareSound", null, V(0, 1.5f, -9), Vector3.one, "Untagged", false);
		Sound(tempScareSound, "se_breathing01");
		GameObject tempZone = Make("ScareZone", null, V(0, 1, -6), V(3, 2, 2));
		// A trigger, so the player passes through the zone.
		tempZone.collider.isTrigger = true;
		s_Trigger tempTrigger = tempZone.AddComponent<s_Trigger>();
		// One chained assignment sets all three flags to true.
		tempTrigger.mTriggerOnlyOnce = tempTrigger.mTriggerGameObject = tempTrigger.mTriggerSound = true;
		tempTrigger.mJumpScareObject = tempGhost;
		tempTrigger.mAudioClipObject = tempScareSound;
		tempTrigger.mWaitSeconds = 0.5f;
		tempTrigger.mSecondsGameObjectIsOut = 1;

		// The puzzles are built after the house.
		BuildPuzzles();

		// A movie, a bucket whose animation events sound, tiled walls, the monster.
		GameObject tempTV = Make("TV", null, V(0, 3, 15), V(2, 1.5f, 0.1f), "Untagged", false);
		tempTV.AddComponent<Renderer>();
		// The movie texture is named Intro, which Show prints.
		tempTV.AddComponent<s_Movie>().aMov = new MovieTexture { name = "Intro" };
		GameObject tempBucket = Make("SlopBucket", null, V(3, 0.3f, 12), V(0.6f, 0.6f, 0.6f), "Untagged", false);
		s_AnimationEventsSlop tempSlop = tempBucket.AddComponent<s_AnimationEventsSlop>();
		// Both sounds are children of the bucket, at its position.
		tempSlop.mSoundSlopInBox = Sound(Make("SlopInBoxSound", tempBucket, V(3, 0.3f, 12), Vector3.one, "Untagged", false), "se_slopInBox");
		tempSlop.mSoundSloppyEating = Sound(Make("SloppyEatingSound", tempBucket, V(3, 0.3f, 12), Vector3.one, "Untagged", false), "se_sloppyEating");
		GameObject tempWalls = Make("Walls", null, V(0, 0, 0), Vector3.one, "Untagged", false);
		// Two rendered walls under one parent, which carries the tiling script; the divider is 4
		// on both axes.
		Make("WallNorth", tempWalls, V(0, 2, 20), V(40, 1, 4), "Untagged", false).AddComponent<Renderer>();
		Make("WallSouth", tempWalls, V(0, 2, -20), V(20, 1, 8), "Untagged", false).AddComponent<Renderer>();
		s_ScaleWallTextures tempTiling = tempWalls.AddComponent<s_ScaleWallTextures>();
		tempTiling.mXTilingDivider = 4;
		tempTiling.mYTilingDivider = 4;
		GameObject tempMonster = Make("Monster", null, V(0, 1, 19), V(1, 2, 1), "Untagged", false);
		// The monster starts hidden.
		tempMonster.AddComponent<Renderer>().enabled = false;
		tempMonster.AddComponent<s_Utils>();
	}

	private void BuildPlayer()
	{
		// No box collider: the CharacterController is the body.
		GameObject tempPlayer = Make("Player", null, V(0, 1, 0), V(1, 2, 1), "Player", false);
		tempPlayer.AddComponent<CharacterController>();
		tempPlayer.AddComponent<s_CharacterMotor>();
		// The body turns with Mouse X; the camera below takes Mouse Y.
		tempPlayer.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseX;
		s_Player tempScript = tempPlayer.AddComponent<s_Player>();
		tempScript.mBorderOffsets = new Vector2(50, 50);
		tempScript.mSpaceBetweenSlots = new Vector2(20, 40);
		s_PauseMenu tempPause = tempPlayer.AddComponent<s_PauseMenu>();
		tempPause.mBackground = Image("PauseBackground");
		tempPause.mButton = Image("PauseButton");
		tempPause.mTextColor = Color.white;
		// Two buttons for the main state and two for the confirm-exit state, set apart by y.
		tempPause.mButtons = new[]
		{
			PauseButton("Back to game", -60, s_PauseMenu.MenuStates.eMain, s_PauseMenu.Functions.BackToGame),
			PauseButton("Quit", 0, s_PauseMenu.MenuStates.eMain, s_PauseMenu.Functions.ConfirmExit),
			PauseButton("Yes", 0, s_PauseMenu.MenuStates.eConfirmExit, s_PauseMenu.Functions.QuitGame),
			PauseButton("No", 60, s_PauseMenu.MenuStates.eConfirmExit, s_PauseMenu.Functions.BackToMain),
		};

		// Under the player, whose world scale is 1, 2, 1, so Make gives it a local scale of 1,
		// 0.5, 1; it sits 0.8 above the player's centre.
		GameObject tempCamera = Make("Main Camera", tempPlayer, V(0, 1.8f, 0), Vector3.one, "MainCamera", false);
		tempCamera.AddComponent<Camera>();
		tempCamera.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseY;
	}

	private static s_PauseMenu.Button PauseButton(string aText, float aY, s_PauseMenu.MenuStates aState, s_PauseMenu.Functions aFunction)
	{
		return new s_PauseMenu.Button { mText = aText, mRect = new Rect(-100, aY, 200, 40), mRenderOnState = aState, mFunctionToCall = aFunction };
	}

	private void BuildPuzzles()
	{
		// The combination lock; its door stays solid behind it.
		GameObject tempLock = Puzzle<s_PuzzleComboLock>("ComboLock", V(-2, 2.6f, 8), V(1.6f, 1.2f, 0.2f), V(-2, 2.6f, 6.5f), 0);
		for (int i = 0; i < 8; i++)
		{
			// Four a row: x -2.6 to -1.4 in 0.4 steps, y 2.9 then 2.3; PCLButton5 sits at -2.2,
			// 2.3.
			Part("PCLButton" + i, tempLock, V(-2.6f + 0.4f * (i % 4), 2.9f - 0.6f * (i / 4), 7.85f), V(0.3f, 0.25f, 0.1f));
		}
		// Made with Make, not Part, so its collider starts on.
		Make("Door", tempLock, V(-2, 2.6f, 8.3f), V(1.6f, 1.2f, 0.1f));
		s_PuzzleComboLock tempCombo = tempLock.GetComponent<s_PuzzleComboLock>();
		tempCombo.mSolution = "1009";
		tempCombo.mText = Make("ComboDisplay", tempLock, V(-2, 2.6f, 7.85f), V(0.5f, 0.1f, 0.1f), "Untagged", false).AddComponent<TextMesh>();

		// A 3 by 2 grid; a source, a straight piece to turn and an end on the top row, and
		// stops under them. Its win powers the fat box's light.
		GameObject tempGrid = Puzzle<s_PuzzleElectric>("ElectricPuzzle", V(2, 1.8f, 8), V(1.8f, 1.2f, 0.2f), V(2, 1.8f, 6.5f), 0);
		// Pieces has a world scale of one, so its parts keep the sizes given.
		GameObject tempPieces = Make("Pieces", tempGrid, V(2, 1.8f, 7.85f), Vector3.one, "Untagged", false);
		string[] tempNames = { "Source", "Turnable", "End", "Stop1", "Stop2", "Stop3" };
		for (int i = 0; i < tempNames.Length; i++)
		{
			// Source at 1.5, 2.05, Turnable at 2, 2.05 and End at 2.5, 2.05; Stop1 to Stop3 at y
			// 1.55 beneath them.
			Part(tempNames[i], tempPieces, V(1.5f + 0.5f * (i % 3), 2.05f - 0.5f * (i / 3), 7.85f), V(0.45f, 0.45f, 0.1f));
		}
		s_ElectricSource tempSource = Find("Source").AddComponent<s_ElectricSource>();
		tempSource.mRight = tempSource.mDown = true;
		s_ElectricTurnable tempTurnable = Find("Turnable").AddComponent<s_ElectricTurnable>();
		// The straight piece starts open up and down, not toward Source and End beside it.
		tempTurnable.mUp = tempTurnable.mDown = true;
		// Its sparks start off.
		Make("Sparks", Find("Turnable"), V(2, 2.05f, 7.8f), Vector3.one, "Untagged", false).AddComponent<ParticleEmitter>().emit = false;
		Find("End").AddComponent<s_ElectricEnd>();
		for (int i = 1; i <= 3; i++) Find("Stop" + i).AddComponent<s_ElectricStop>();
		GameObject tempPowered = Make("PowerLight", null, V(2, 4, 8), Vector3.one, "Untagged", false);
		tempPowered.AddComponent<Light>();
		// Inactive from the start; the fat box holds it as mPoweredObject, and Find still reaches
		// it through mNamed.
		tempPowered.SetActive(false);
		GameObject tempFatBox = Make("FatBox", null, V(4, 0.5f, 8), Vector3.one);
		s_FatBox tempFat = tempFatBox.AddComponent<s_FatBox>();
		tempFat.mPoweredObject = tempPowered;
		s_PuzzleElectric tempElectric = tempGrid.GetComponent<s_PuzzleElectric>();
		tempElectric.mPuzzleWidth = 3;
		tempElectric.mPuzzleHeight = 2;
		tempElectric.mEnableShockTimer = true;
		tempElectric.mTimeToShock = 5;
		// Reaching one end wins.
		tempElectric.mNumberToEndToWin = 1;
		tempElectric.mFatBoxObject = tempFatBox;

		// Five gears in a ring, each with a left and a right hit zone under it.
		GameObject tempGears = Puzzle<s_PuzzleRotating>("GearPuzzle", V(6, 1.8f, 10), V(2.5f, 1.2f, 0.2f), V(6, 1.8f, 8), 0);
		for (int i = 1; i <= 5; i++)
		{
			// Gears at x 5, 5.5, 6, 6.5 and 7.
			float tempX = 6 + (i - 3) * 0.5f;
			// The gear has no collider; its two hit zones, 0.1 to either side, are the clickable
			// parts.
			Make("Gear" + i, tempGears, V(tempX, 2.0f, 9.85f), V(0.4f, 0.4f, 0.1f), "Untagged", false);
			Part("Gear" + i + "HitLeft", tempGears, V(tempX - 0.1f, 1.6f, 9.85f), V(0.2f, 0.3f, 0.1f));
			Part("Gear" + i + "HitRight", tempGears, V(tempX + 0.1f, 1.6f, 9.85f), V(0.2f, 0.3f, 0.1f));
		}

		// The heart on a pedestal, between four wedges; the win point is fixed at
		// (-4, 3.5, 13), which one wedge step and one weight reach.
		GameObject tempHeart = Puzzle<s_PuzzleHeartBalance>("HeartPuzzle", V(-4, 1, 13.5f), V(4, 2, 4), V(-4, 5.5f, 8), 30);
		// Wedges sit 1.5 along z and 2 along x from the pedestal's centre at -4, 13.5.
		Part("Wedge1", tempHeart, V(-4, 2.25f, 12), V(0.6f, 0.5f, 0.6f));
		Part("Wedge2", tempHeart, V(-6, 2.25f, 13.5f), V(0.6f, 0.5f, 0.6f));
		Part("Wedge3", tempHeart, V(-4, 2.25f, 15), V(0.6f, 0.5f, 0.6f));
		Part("Wedge4", tempHeart, V(-2, 2.25f, 13.5f), V(0.6f, 0.5f, 0.6f));
		Make("Heart", tempHeart, V(-4, 4.5f, 13.5f), V(0.5f, 0.5f, 0.5f), "Untagged", false);
		tempHeart.GetComponent<s_PuzzleHeartBalance>().mSmoke = Make("Smoke", tempHeart, V(-4, 5, 13.5f), Vector3.one, "Untagged", false).AddComponent<ParticleEmitter>();

		// The fish, a gate on itself that the knife opens; its lines, veins and lose area
		// show once it is open.
		GameObject tempFish = Puzzle<s_FishPuzzle>("Fish", V(-6, 1.5f, 8), V(2, 1, 0.2f), V(-6, 1.5f, 6.5f), 0);
		// A plain gate with no result object.
		tempFish.AddComponent<s_Gate>().mItemNeeded = "Knife";
		GameObject tempLines = Make("TraceLines", tempFish, V(-6, 1.5f, 7.85f), Vector3.one, "Untagged", false);
		for (int i = 0; i < 3; i++)
		{
			// Lines at x -6.4, -6 and -5.6, their renderers off at the start.
			GameObject tempLine = Part("Line" + (i + 1), tempLines, V(-6.4f + 0.4f * i, 1.5f, 7.85f), V(0.4f, 0.15f, 0.1f));
			tempLine.AddComponent<s_TraceLine>();
			tempLine.AddComponent<Renderer>().enabled = false;
		}
		GameObject tempVeins = Make("PoisonVeins", tempFish, V(-6, 1.2f, 7.85f), Vector3.one, "Untagged", false);
		GameObject tempVein = Part("PosionVein", tempVeins, V(-6, 1.2f, 7.85f), V(1.2f, 0.15f, 0.1f));
		tempVein.AddComponent<Renderer>().enabled = false;
		s_PoisonVein tempPoison = tempVein.AddComponent<s_PoisonVein>();
		tempPoison.mLerpSpeed = 2;
		tempPoison.mToPosionDelay = 1;
		tempPoison.mToNormalDelay = 1;
		tempPoison.mNormalColor = new Color(0.8f, 0.5f, 0.5f);
		tempPoison.mPosionColor = new Color(0.2f, 0.8f, 0.2f);
		s_FishPuzzle tempFishScript = tempFish.GetComponent<s_FishPuzzle>();
		// A thin part just behind the lines, at z 7.88 against their 7.85.
		tempFishScript.mLoseCollision = Part("LoseArea", tempFish, V(-6, 1.5f, 7.88f), V(2, 1, 0.02f));
		tempFishScript.mResultObject = Make("FishFillet", null, V(-6, 2.5f, 8), V(0.5f, 0.2f, 0.3f), "Untagged", false);
		// Hidden until the puzzle produces it.
		tempFishScript.mResultObject.SetActive(false);
		// Built without Make: not recorded and without a collider.
		GameObject tempTrail = new GameObject("Trail");
		tempTrail.transform.position = V(0, 0, 7.8f);
		tempFishScript.mMotionTrailPrefab = tempTrail;

		// The pole above, the hook on its rope hanging from it, and the key on the ground
		// further on, where the pole is dragged; neither the puzzle nor the pole is scaled, since
		// the hook and the pole are moved in their parents' local space.
		GameObject tempFishing = Puzzle<s_FishingPuzzle>("FishingPuzzle", V(9, 1, 9.5f), Vector3.one, V(9, 2, 3), 0);
		s_FishingPuzzle tempFishingScript = tempFishing.GetComponent<s_FishingPuzzle>();
		tempFishingScript.mFishingPole = Part("Pole", tempFishing, V(9, 3.6f, 6), Vector3.one);
		// Tagged after Part, which leaves it Untagged.
		tempFishingScript.mFishingPole.tag = "PuzzleFishingPole";
		tempFishingScript.mHook = Part("Hook", tempFishingScript.mFishingPole, V(9, 2.1f, 6), Vector3.one);
		// A trigger with a kinematic rigidbody, so the hook reports overlaps while it is moved.
		tempFishingScript.mHook.collider.isTrigger = true;
		tempFishingScript.mHook.AddComponent<Rigidbody>().isKinematic = true;
		tempFishingScript.mHook.AddComponent<s_Hook>();
		// Centred at 2.85 with a height of 1.5, the rope spans from the hook at 2.1 to the pole at
		// 3.6.
		tempFishingScript.mRope = Make("Rope", tempFishingScript.mFishingPole, V(9, 2.85f, 6), V(0.05f, 1.5f, 0.05f), "Untagged", false);
		// Tagged Fishable; its rigidbody is added through Find.
		Part("FishKey", tempFishing, V(9, 0.25f, 7.5f), V(0.5f, 0.5f, 0.5f)).tag = "Fishable";
		Find("FishKey").AddComponent<Rigidbody>();

		// The stove, a gate for the lighter on itself, the pot's plate and the knob.
		GameObject tempStove = Puzzle<s_StovePuzzle>("Stove", V(-9, 1, 9), V(1.5f, 2, 1.5f), V(-9, 2.8f, 7), 30);
		// The stove itself is a gate for the Lighter.
		tempStove.AddComponent<s_AdditiveGate>().mItemNeeded = "Lighter";
		s_StovePuzzle tempStoveScript = tempStove.GetComponent<s_StovePuzzle>();
		// Not a child of the stove and without a collider.
		GameObject tempPotOnStove = Make("PotOnStove", null, V(-9, 2.4f, 9), V(0.6f, 0.4f, 0.6f), "Untagged", false);
		tempStoveScript.mPotObject = Part("PotPlate", tempStove, V(-9, 2.1f, 9), V(0.8f, 0.2f, 0.8f));
		// The plate is a gate too: it needs the Pot and shows PotOnStove.
		s_AdditiveGate tempPotGate = tempStoveScript.mPotObject.AddComponent<s_AdditiveGate>();
		tempPotGate.mItemNeeded = "Pot";
		tempPotGate.mResultObject = tempPotOnStove;
		// The knob serves as the stove's lighter object.
		tempStoveScript.mLighterObject = Part("StoveKnob", tempStove, V(-8.5f, 1.8f, 8.2f), V(0.2f, 0.2f, 0.1f));
		tempStoveScript.mSparks = Make("StoveSparks", tempStove, V(-9, 2.3f, 9), Vector3.one, "Untagged", false);
		tempStoveScript.mSmoke = Make("StoveSmoke", tempStove, V(-9, 2.8f, 9), Vector3.one, "Untagged", false);
	}
}
