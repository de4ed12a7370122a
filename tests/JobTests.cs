/*
 * Each test starts a fresh Play of a level and drives it through Do, which takes input commands
 * such as aim, click, hold, look, move, scroll and wait and returns the recorded output as text.
 * The asserts search that text for sounds, animations, labels and textures with their screen
 * rectangles. Take, Use and Focus set a test up with items held, an item used on an object, or a
 * puzzle in view. Find and Get reach into the scene for the state to check. Tests that need a
 * second starting state build a second Play after the first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, played through the example host.
/// </summary>
public class JobTests
{
	[Fact]
	public void MenuButtonsPlayLoadQuitAndToggleTheLights()
	{
		Play tempPlay = new Play("l_Menu");
		Assert.Contains("texture Hand", tempPlay.Do("aim ButtonStartGame"));
		// Each pair is a button name and the animation that its click is expected to start.
		foreach (string[] tempButton in new[] { new[] { "ButtonStartGame", "cMenuAnimation01" }, new[] { "ButtonOptions", "cOptionsAnimationThere" }, new[] { "ButtonBackToMain", "cOptionsAnimationBack" } })
		{
			Assert.Contains("animation: " + tempButton[1], tempPlay.Do("aim " + tempButton[0], "click"));
		}
		// The light button toggles: the first click turns both lights on, and the second turns the
		// first light off again.
		tempPlay.Do("aim ButtonLight", "click");
		Assert.True(tempPlay.Get<Light>("Light1").enabled && tempPlay.Get<Light>("Light2").enabled);
		tempPlay.Do("aim ButtonLight", "click");
		Assert.False(tempPlay.Get<Light>("Light1").enabled);
		Assert.Contains("level: l_Intro", tempPlay.Do("aim ButtonNewGame", "click"));
		Assert.NotNull(tempPlay.Find("Player"));

		// Quitting is tested on a second Play because the quit click ends the game that the first
		// Play still needs.
		Play tempQuit = new Play("l_Menu");
		Assert.Contains("quit", tempQuit.Do("aim ButtonQuit", "click"));
		Assert.True(tempQuit.mHost.mQuit);
	}

	[Fact]
	public void MenuCameraTurnsAtAnEdgeAndEasesBack()
	{
		Play tempPlay = new Play("l_Menu");
		Transform tempCamera = tempPlay.Find("MenuCamera").transform;
		// A cursor at x 20 sits near the left edge, and one second there turns the camera left.
		// Its yaw wraps below 0 into the 330 to 355 range.
		tempPlay.Do("cursor 20 300", "wait 1");
		Assert.InRange(tempCamera.eulerAngles.y, 330, 355);
		tempPlay.Do("cursor 400 300", "wait 2");
		// With the cursor back in the middle, the yaw must ease back to 0. It is checked on both
		// sides of the 0/360 wrap, since 359.5 and 0.5 are both within one degree.
		Assert.True(tempCamera.eulerAngles.y < 1 || tempCamera.eulerAngles.y > 359);
	}

	[Fact]
	public void PlayerWalksJumpsAndLooks()
	{
		Play tempPlay = new Play("l_Intro");
		Transform tempPlayer = tempPlay.Find("Player").transform;
		s_CharacterMotor tempMotor = tempPlay.Get<s_CharacterMotor>("Player");
		// One second of full forward input is enough to reach the speed of 10 (rounded to one
		// decimal), but the acceleration keeps the distance covered between 7 and 10.
		tempPlay.Do("move 0 1 1");
		Assert.Equal(10, tempMotor.mMovement.mVelocity.magnitude, 1);
		Assert.InRange(tempPlayer.position.z, 7, 10);
		// The first wait lets the player settle on the ground, so the jump starts from rest; five
		// frames later the player must be above 1.3.
		tempPlay.Do("wait 1", "button Jump", "frames 5");
		Assert.True(tempPlayer.position.y > 1.3f);
		// After another second the player is back down at a height of 1, to two decimals, and the
		// controller reports ground contact.
		tempPlay.Do("wait 1");
		Assert.Equal(1, tempPlayer.position.y, 2);
		Assert.True(tempPlay.Get<CharacterController>("Player").isGrounded);
		tempPlay.Do("look 2 0");
		Assert.Equal(30, tempPlayer.eulerAngles.y, 1);
		float tempZ = tempPlayer.position.z;
		// rclick opens the inventory, as the inventory tests show. With it open, half a second of
		// forward input must leave z exactly where it was.
		tempPlay.Do("rclick", "move 0 1 0.5");
		Assert.Equal(tempZ, tempPlayer.position.z);
	}

	[Fact]
	public void PickableIsGrabbedCarriedDroppedAndThrown()
	{
		Play tempPlay = new Play("l_Intro");
		GameObject tempBall = tempPlay.Find("Ball");
		// After one second of carrying, the ball must lie within 0.2 of the input manager's target
		// point, and it must follow that point when the view turns.
		tempPlay.Do("aim Ball", "click", "wait 1");
		Assert.True(Vector3.Distance(tempBall.transform.position, s_InputManager.GetInstance.mTargetPos) < 0.2f);
		tempPlay.Do("look 2 0", "wait 1");
		Assert.True(Vector3.Distance(tempBall.transform.position, s_InputManager.GetInstance.mTargetPos) < 0.2f);
		tempPlay.Do("click", "wait 1");
		// A second click drops the ball. 0.25 is where the physics stub sets a falling body to
		// rest: the top of the box below plus half the body's box height.
		Assert.Equal(0.25f, tempBall.transform.position.y, 2);
		tempPlay.Do("aim Ball", "click", "wait 1", "rclick");
		Vector3 tempVelocity = tempBall.rigidbody.velocity;
		// The ball is thrown by the rclick. Only the horizontal speed is checked, because gravity
		// keeps changing the vertical part.
		Assert.InRange(new Vector3(tempVelocity.x, 0, tempVelocity.z).magnitude, 4, 6.1f);
		Assert.True(tempBall.rigidbody.useGravity);
	}

	[Fact]
	public void TakableShowsItsNameAndTheInventoryOpensAndCloses()
	{
		Play tempPlay = new Play("l_Intro");
		Assert.Contains("label \"Fuse\"", tempPlay.Do("aim Fuse", "click"));
		Assert.Null(tempPlay.Find("Fuse"));
		tempPlay.Take("DoorKey");
		// In these asserts the slot x positions step by 84 from 50, so slot 1 is at 134, slot 2 at
		// 218 and slot 3 at 302.
		Assert.Contains("texture FuseImage at (50, 50, 64, 64)", tempPlay.Do("rclick"));
		Assert.Contains("label \"Fuse\\n\\nA fuse.\"", tempPlay.Do(Play.Slot(0)));
		// The key's long description wraps, in a box tall enough for all its lines.
		Assert.Contains("a warning under it.\" at (134, 114, 200, 240)", tempPlay.Do(Play.Slot(1)));
		Assert.DoesNotContain("InventoryBackground", tempPlay.Do("rclick"));
	}

	[Fact]
	public void CombinedItemReplacesBoth()
	{
		Play tempPlay = new Play("l_Intro");
		tempPlay.Take("Fuse", "Pipe", "Coin", "Wrench");
		// The pipe goes with the wrench alone: on the fuse both stay, the pipe still held.
		string tempShown = tempPlay.Do("rclick", Play.Slot(1), "click", Play.Slot(0), "click");
		Assert.DoesNotContain("CrowbarImage", tempShown);
		Assert.Contains("texture FuseImage at (50, 50, 64, 64)", tempShown);
		// With Fuse, Pipe, Coin and Wrench in slots 0 to 3, combining Pipe and Wrench removes
		// both. Coin closes up from slot 2 to slot 1 (x 134), and the Crowbar takes slot 2 (x
		// 218).
		tempShown = tempPlay.Do(Play.Slot(3), "click");
		// Do returns the output of every step, including earlier inventory frames that still
		// showed the pipe and wrench, so only the text from the last drawn background is checked.
		string tempLast = tempShown.Substring(tempShown.LastIndexOf("InventoryBackground"));
		Assert.Contains("texture CoinImage at (134, 50, 64, 64)", tempLast);
		Assert.Contains("texture CrowbarImage at (218, 50, 64, 64)", tempLast);
		Assert.DoesNotContain("PipeImage", tempLast);
		Assert.DoesNotContain("WrenchImage", tempLast);
	}

	[Fact]
	public void EachGateOpensWithItsItem()
	{
		Play tempPlay = new Play("l_Intro");
		tempPlay.Take("Fuse", "Coin", "DoorKey", "Pipe", "Wrench");
		tempPlay.Use(1, "Vending");
		// After the coin is used on the vending machine, the candy must drop below 0.3 within 1.5
		// seconds and become takable.
		tempPlay.Do("wait 1.5");
		Assert.Equal("Takable", tempPlay.Find("Candy").tag);
		Assert.True(tempPlay.Find("Candy").transform.position.y < 0.3f);
		// The slots after the coin's close up.
		string tempSlots = tempPlay.Do("rclick");
		// With the coin gone from slot 1, DoorKey moves from slot 2 to slot 1 (x 134) and Wrench
		// moves from slot 4 to slot 3 (x 302).
		Assert.Contains("texture DoorKeyImage at (134, 50, 64, 64)", tempSlots);
		Assert.Contains("texture WrenchImage at (302, 50, 64, 64)", tempSlots);
		tempPlay.Do("rclick");
		// Every Use here takes slot 0, which relies on each item leaving the inventory once used:
		// first the fuse, then the key, then the crowbar combined from the pipe and wrench now in
		// slots 0 and 1.
		tempPlay.Use(0, "FuseBox");
		Assert.True(tempPlay.Find("Lamp").activeSelf);
		tempPlay.Use(0, "CellarDoor");
		Assert.Equal("Pushable", tempPlay.Find("CellarDoor").tag);
		Assert.True(tempPlay.Get<s_Pushable>("CellarDoor").enabled);
		tempPlay.Do("rclick", Play.Slot(0), "click", Play.Slot(1), "click", "rclick");
		tempPlay.Use(0, "Boards");
		Assert.False(tempPlay.Find("Boards").activeSelf);
	}

	[Fact]
	public void NoteIsReadClosedAndReopenedFromTheInventory()
	{
		Play tempPlay = new Play("l_Intro");
		// The extra frame lets the opened note draw its text.
		Assert.Contains("Meet me in the cellar.", tempPlay.Do("aim Note1", "click", "frames 1"));
		// Closed with the crosshair still on it, the note is not taken again.
		string tempOut = tempPlay.Do("click");
		Assert.DoesNotContain("Meet me in the cellar.", tempOut);
		Assert.DoesNotContain("se_paper_rip01", tempOut);
		// The note image must appear on exactly one line of the inventory output, so the note is
		// held once.
		Assert.Single(tempPlay.Do("rclick").Split('\n'), (string aLine) => aLine.Contains("Note1Image"));
		tempPlay.Do("rclick");
		// Opening the note from its inventory slot shows the same text again, and a click closes
		// it.
		Assert.Contains("Meet me in the cellar.", tempPlay.Do("rclick", Play.Slot(0), "click", "frames 1"));
		Assert.DoesNotContain("Meet me in the cellar.", tempPlay.Do("click"));
	}

	[Fact]
	public void ClickedTextShowsForItsTimeOneAtATime()
	{
		Play tempPlay = new Play("l_Intro");
		// Wider than the screen, the painting's text wraps into three lines.
		Assert.Contains("a name to.\" at (40, 500, 720, 48)", tempPlay.Do("aim Painting", "click"));
		string tempShown = tempPlay.Do("aim Poster", "click");
		// Clicking the poster replaces the painting's text rather than queueing behind it: nothing
		// from the painting appears after the last WANTED.
		Assert.DoesNotContain("An old painting", tempShown.Substring(tempShown.LastIndexOf("WANTED")));
		// After 3.1 seconds the poster's text must be gone.
		Assert.DoesNotContain("WANTED", tempPlay.Do("wait 3.1"));
	}

	[Fact]
	public void RadioClickMutesAndUnmutes()
	{
		Play tempPlay = new Play("l_Intro");
		AudioSource tempRadio = tempPlay.Get<AudioSource>("Radio");
		Assert.True(tempRadio.isPlaying);
		tempPlay.Do("aim Radio", "click");
		Assert.True(tempRadio.mute);
		tempPlay.Do("click");
		Assert.False(tempRadio.mute);
	}

	[Fact]
	public void LightSwitchTogglesItsLightsAndTurns()
	{
		Play tempPlay = new Play("l_Intro");
		// 330 is the same tilt as -30, since localEulerAngles wraps negative angles into 0 to 360;
		// the click flips the switch from +30 to -30.
		Assert.Equal(30, tempPlay.Find("Switch").transform.localEulerAngles.x, 1);
		Assert.Contains("sound: se_light_switch", tempPlay.Do("aim LightSwitch", "click"));
		Assert.True(tempPlay.Get<Light>("CeilingLight1").enabled && tempPlay.Get<Light>("CeilingLight2").enabled);
		Assert.Equal(330, tempPlay.Find("Switch").transform.localEulerAngles.x, 1);
	}

	[Fact]
	public void CrateIsPushedAndPulled()
	{
		Play tempPlay = new Play("l_Intro");
		Transform tempCrate = tempPlay.Find("Crate").transform;
		Transform tempCamera = Camera.main.transform;
		float tempStart = Vector3.Distance(tempCamera.position, tempCrate.position);
		// Holding on the crate and looking up pushes it away from the camera, and looking down
		// pulls it back. Each move is measured by the camera-to-crate distance.
		tempPlay.Do("aim Crate", "hold", "look 0 2", "look 0 2", "release", "wait 0.3");
		Assert.True(Vector3.Distance(tempCamera.position, tempCrate.position) > tempStart + 0.1f);
		float tempPushed = Vector3.Distance(tempCamera.position, tempCrate.position);
		tempPlay.Do("aim Crate", "hold", "look 0 -4", "look 0 -4", "release", "wait 0.3");
		Assert.True(Vector3.Distance(tempCamera.position, tempCrate.position) < tempPushed);
	}

	[Fact]
	public void PauseMenuStopsThePlayerAndItsButtonsWork()
	{
		Play tempPlay = new Play("l_Intro");
		// The wait of 0.6 lets the menu fade in. In this menu, y 260 resumes the game, y 320 asks
		// to quit, and y 380 answers no and returns to the menu.
		Assert.Contains("label \"Back to game\"", tempPlay.Do("button PauseMenu", "wait 0.6"));
		Assert.False(tempPlay.Get<s_Player>("Player").enabled || tempPlay.Get<s_CharacterMotor>("Player").enabled);
		Assert.Contains("Are you certain?", tempPlay.Do("cursor 400 320", "click"));
		Assert.Contains("label \"Back to game\"", tempPlay.Do("cursor 400 380", "click"));
		tempPlay.Do("cursor 400 260", "click");
		Assert.True(tempPlay.Get<s_Player>("Player").enabled && tempPlay.Get<s_CharacterMotor>("Player").enabled);
		Assert.DoesNotContain("Back to game", tempPlay.Do("wait 0.6"));
		// Clicked while the menu still fades in, it closes the menu as well.
		tempPlay.Do("button PauseMenu", "cursor 400 260", "click");
		Assert.DoesNotContain("Back to game", tempPlay.Do("wait 0.6"));
		// The second click at the same spot confirms the quit that the first click asked about.
		Assert.Contains("quit", tempPlay.Do("button PauseMenu", "wait 0.6", "cursor 400 320", "click", "click"));
	}

	[Fact]
	public void TriggerZoneScaresAfterItsWaitOnce()
	{
		Play tempPlay = new Play("l_Intro");
		Renderer tempGhost = tempPlay.Get<Renderer>("Ghost");
		// Half a second of walking backwards enters the zone. The ghost must still be hidden 0.2
		// seconds later and shown, with its sound, half a second after that.
		tempPlay.Do("move 0 -1 0.5", "wait 0.2");
		Assert.False(tempGhost.enabled);
		Assert.Contains("sound: se_breathing01", tempPlay.Do("wait 0.5"));
		Assert.True(tempGhost.enabled);
		tempPlay.Do("wait 1.5");
		// After the scare, the zone, the ghost and the sound object are all expected to be
		// destroyed.
		Assert.Null(tempPlay.Find("ScareZone"));
		Assert.Null(tempPlay.Find("Ghost"));
		Assert.Null(tempPlay.Find("ScareSound"));

		// A zone that only sounds, once, stays spent when walked into again.
		Play tempSound = new Play("l_Intro");
		// With mTriggerGameObject cleared, the zone only plays its sound.
		tempSound.Get<s_Trigger>("ScareZone").mTriggerGameObject = false;
		Assert.Contains("sound: se_breathing01", tempSound.Do("move 0 -1 0.5", "wait 1"));
		// Walking out and back into the zone must not play the sound a second time.
		Assert.DoesNotContain("se_breathing01", tempSound.Do("move 0 1 0.5", "wait 0.5", "move 0 -1 0.5", "wait 1"));
	}

	[Fact]
	public void PuzzleIsFocusedLeftAndNotFocusedOnceFinished()
	{
		Play tempPlay = new Play("l_Intro");
		Transform tempCamera = Camera.main.transform;
		Vector3 tempEye = tempCamera.position;
		tempPlay.Focus("GearPuzzle");
		// Focusing moves the camera onto the puzzle's FocusPosition child and enables the puzzle's
		// hit zones.
		Assert.True(Vector3.Distance(tempCamera.position, tempPlay.Find("GearPuzzle").transform.FindChild("FocusPosition").position) < 0.01f);
		Assert.True(tempPlay.Get<Collider>("Gear1HitRight").enabled);
		Assert.Contains("texture RotateRight", tempPlay.Do("aim Gear1HitRight", "frames 1"));
		// A click off the parts meets the wall behind.
		Assert.DoesNotContain("error", tempPlay.Do("cursor 790 10", "click"));
		// A click at the bottom of the screen leaves the puzzle. After 1.2 seconds the crosshair
		// is drawn again, the camera is back at the eye point and the hit zones are disabled.
		tempPlay.Do("cursor 400 580", "click");
		Assert.Contains("texture StandardGameplay at (392, 292", tempPlay.Do("wait 1.2"));
		Assert.True(Vector3.Distance(tempCamera.position, tempEye) < 0.01f);
		Assert.False(tempPlay.Get<Collider>("Gear1HitRight").enabled);
		tempPlay.Focus("ElectricPuzzle");
		tempPlay.Do("aim Turnable", "click", "wait 6.2");
		Assert.True(tempPlay.Get<s_PuzzleElectric>("ElectricPuzzle").Finished);
		// Focusing a finished puzzle does nothing: the camera stays at the eye point and mouse
		// look stays on.
		tempPlay.Focus("ElectricPuzzle");
		Assert.True(Vector3.Distance(tempCamera.position, tempEye) < 0.01f);
		Assert.True(tempPlay.Get<MouseLook>("Player").enabled);
	}

	[Fact]
	public void ComboLockOpensOnItsSolution()
	{
		Play tempPlay = new Play("l_Intro");
		tempPlay.Focus("ComboLock");
		// Two button presses must bring the display to 1009 and play the completion sound at once.
		string tempOut = tempPlay.Do("aim PCLButton0", "click", "aim PCLButton7", "click");
		Assert.Equal("1009", tempPlay.Get<TextMesh>("ComboDisplay").text);
		Assert.Contains("sound: se_puzzleCompleteGood", tempOut);
		tempPlay.Do("wait 2.2");
		// Within 2.2 seconds the door must turn to a yaw of 285.
		Assert.Equal(285, tempPlay.Find("Door").transform.eulerAngles.y, 1);
		Assert.True(tempPlay.Get<s_PuzzleComboLock>("ComboLock").Finished);
	}

	[Fact]
	public void ElectricGridShocksThenWinsAndPowersTheFatBox()
	{
		Play tempPlay = new Play("l_Intro");
		tempPlay.Focus("ElectricPuzzle");
		// T, the test win of a development build, does nothing in the game.
		Assert.Contains("sound: se_electric_lose", tempPlay.Do("key T", "wait 5"));
		Assert.False(tempPlay.Find("PowerLight").activeSelf);
		tempPlay.Do("aim Turnable", "click");
		// A single click on the turnable must connect both its left and its right side.
		Assert.True(tempPlay.Get<s_ElectricTurnable>("Turnable").mLeft && tempPlay.Get<s_ElectricTurnable>("Turnable").mRight);
		Assert.Contains("sound: se_electricPuzzleComplete", tempPlay.Do("wait 5"));
		Assert.True(tempPlay.Find("PowerLight").activeSelf);
	}

	[Fact]
	public void GearsWinOnTheirTargetCounts()
	{
		Play tempPlay = new Play("l_Intro");
		tempPlay.Focus("GearPuzzle");
		string tempOut = string.Empty;
		foreach (string tempZone in new[] { "Gear1HitLeft", "Gear2HitRight", "Gear1HitLeft", "Gear2HitRight", "Gear3HitRight", "Gear5HitLeft" })
		{
			// Each click is followed by a 1.1 second wait, so one turn ends before the next zone
			// is clicked.
			tempOut += tempPlay.Do("aim " + tempZone, "click", "wait 1.1");
		}
		Assert.Contains("sound: se_puzzleCompleteGood", tempOut);
		Assert.DoesNotContain("lose", tempOut);
		tempPlay.Do("wait 1");
		Assert.True(tempPlay.Get<s_PuzzleRotating>("GearPuzzle").Finished);
	}

	[Fact]
	public void HeartBalanceWinsInItsBox()
	{
		Play tempPlay = new Play("l_Intro");
		tempPlay.Focus("HeartPuzzle");
		// Dragging Wedge1 must set it at z 11.5 and raise the smoke's maximum size above 1.9.
		tempPlay.Do("aim Wedge1", "hold", "look 0 -1", "release");
		Assert.Equal(11.5f, tempPlay.Find("Wedge1").transform.position.z, 2);
		Assert.True(tempPlay.Get<ParticleEmitter>("Smoke").maxSize > 1.9f);
		// KeypadPlus must bring the heart to a height of 3.5 within 1.2 seconds, which finishes
		// the puzzle.
		tempPlay.Do("key KeypadPlus", "wait 1.2");
		Assert.Equal(3.5f, tempPlay.Find("Heart").transform.position.y, 2);
		Assert.True(tempPlay.Get<s_PuzzleHeartBalance>("HeartPuzzle").Finished);
	}

	[Fact]
	public void FishIsOpenedWithTheKnifeAndCutInOneDrag()
	{
		Play tempPlay = new Play("l_Intro");
		tempPlay.Take("Knife");
		tempPlay.Focus("Fish");
		// With the knife used on the fish, one frame later the cut lines show and the lose area is
		// enabled.
		tempPlay.Use(0, "Fish");
		tempPlay.Do("frames 1");
		Assert.True(tempPlay.Get<Renderer>("Line1").enabled && tempPlay.Get<Collider>("LoseArea").enabled);
		// One hold must cross all three lines before the release for the cut to count.
		Assert.Contains("sound: se_puzzleCompleteBad", tempPlay.Do("aim Line1", "hold", "aim Line2", "aim Line3", "release"));
		Assert.True(tempPlay.Find("FishFillet").activeSelf);
		tempPlay.Do("wait 1.2");
		Assert.True(tempPlay.Get<s_FishPuzzle>("Fish").Finished);
	}

	[Fact]
	public void HookedKeyIsPulledUpToThePole()
	{
		Play tempPlay = new Play("l_Intro");
		tempPlay.Focus("FishingPuzzle");
		// The empty hook taken up to the pole first, then the pole dragged over the key.
		tempPlay.Do("scroll 1", "frames 1", "aim Pole", "hold", "look -0.75 0", "release");
		Assert.Equal(7.5f, tempPlay.Find("Hook").transform.position.z, 2);
		// After four scrolls down, the key must be hooked (it has a HingeJoint) but the puzzle not
		// yet won.
		Assert.DoesNotContain("WIN", tempPlay.Do("scroll -1", "scroll -1", "scroll -1", "scroll -1", "frames 2"));
		Assert.NotNull(tempPlay.Get<HingeJoint>("FishKey"));
		// Pushed into the floor, the key is let go and lies on it; then it is hooked again.
		tempPlay.Do("scroll -1", "scroll -1", "wait 1");
		Assert.Null(tempPlay.Get<HingeJoint>("FishKey"));
		Assert.Equal(0.25f, tempPlay.Find("FishKey").transform.position.y, 2);
		// Two scrolls up and one down must hook the key again after it was let go.
		tempPlay.Do("scroll 1", "scroll 1", "scroll -1", "frames 2");
		Assert.NotNull(tempPlay.Get<HingeJoint>("FishKey"));
		// Three scrolls up are not enough to win. The fourth, plus a frame, wins and removes the
		// key.
		Assert.DoesNotContain("WIN", tempPlay.Do("scroll 1", "scroll 1", "scroll 1"));
		Assert.Contains("log: WIN", tempPlay.Do("scroll 1", "frames 1"));
		Assert.Null(tempPlay.Find("FishKey"));
		tempPlay.Do("wait 1.2");
		Assert.True(tempPlay.Get<s_FishingPuzzle>("FishingPuzzle").Finished);
	}

	[Fact]
	public void StoveLightsWithPotAndLighter()
	{
		Play tempPlay = new Play("l_Intro");
		tempPlay.Take("Pot", "Lighter");
		tempPlay.Focus("Stove");
		tempPlay.Use(0, "PotPlate");
		Assert.True(tempPlay.Find("PotOnStove").activeSelf);
		// The pot placed on its plate first must show on the stove. The lighter is then used on
		// the stove and the knob clicked to make sparks.
		tempPlay.Use(0, "Stove");
		tempPlay.Do("aim StoveKnob", "click");
		Assert.True(tempPlay.Find("StoveSparks").activeSelf);
		// Within 0.6 seconds the sparks must give way to smoke and the win is logged; a second
		// later the puzzle counts as finished.
		Assert.Contains("log: WIN", tempPlay.Do("wait 0.6"));
		Assert.True(tempPlay.Find("StoveSmoke").activeSelf && !tempPlay.Find("StoveSparks").activeSelf);
		tempPlay.Do("wait 1");
		Assert.True(tempPlay.Get<s_StovePuzzle>("Stove").Finished);
	}

	[Fact]
	public void MovieAnimationSoundsAndWallTiling()
	{
		Play tempPlay = new Play("l_Intro");
		Assert.Contains("texture Intro (playing)", tempPlay.Do("show TV"));
		Assert.Contains("sound: se_slopInBox", tempPlay.Do("send SlopBucket PlaySlopInBoxSound"));
		Assert.Contains("sound: se_sloppyEating", tempPlay.Do("send SlopBucket PlaySloppyEatingSound"));
		// The wall's texture tiling must read 5 by 2.
		Assert.Contains("tiling (5.0, 2.0)", tempPlay.Do("show WallSouth"));
	}

	[Fact]
	public void HelpersShowTheMonsterAndMeasure()
	{
		// The monster of a game played before is gone with its level; the new one is found.
		new Play("l_Intro").Do("send Monster MakeFollowerVisible");
		// The Monster from the first Play's level is gone, so this Play's Get and send must reach
		// the new Monster.
		Play tempPlay = new Play("l_Intro");
		tempPlay.Do("send Monster MakeFollowerVisible");
		Assert.True(tempPlay.Get<Renderer>("Monster").enabled);
		tempPlay.Do("send Monster MakeFollowerInvisible");
		Assert.False(tempPlay.Get<Renderer>("Monster").enabled);
		// Read as two points (1, 1, 1) and (4, 5, 1), the six numbers are 3 and 4 apart on two
		// axes, so the distance is 5, checked to four decimals.
		Assert.Equal(5, s_Utils.Vec3DistForm(1, 1, 1, 4, 5, 1), 4);
	}
}
