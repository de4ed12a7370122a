using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, and their error paths.
/// </summary>
public class RuleTests
{
	[Fact]
	public void ElectricClickOnlyPreviewsAndTheEndCountDecidesTheWin()
	{
		Play tempPlay = new Play("l_Intro");
		// Raising the needed count to two means the one reachable end falls short, so even a
		// correct path must not light PowerLight.
		tempPlay.Get<s_PuzzleElectric>("ElectricPuzzle").mNumberToEndToWin = 2;
		tempPlay.Focus("ElectricPuzzle");
		// Two turns bring the straight piece back across the current: sparks show, no shock.
		string tempOut = tempPlay.Do("aim Turnable", "click", "click");
		// After two clicks the piece lies across the current again, so sparks show but no loss is
		// played.
		Assert.True(tempPlay.Get<ParticleEmitter>("Sparks").emit);
		Assert.DoesNotContain("se_electric_lose", tempOut);
		// Turned open, the source reaches the one end; its stop below is safe, but one end is short of two.
		tempOut = tempPlay.Do("click", "wait 5");
		// A third click opens the path: sparks stop and the shock sound plays, yet neither a loss
		// nor the light follows.
		Assert.False(tempPlay.Get<ParticleEmitter>("Sparks").emit);
		Assert.Contains("sound: se_shock", tempOut);
		Assert.DoesNotContain("se_electric_lose", tempOut);
		Assert.False(tempPlay.Find("PowerLight").activeSelf);
	}

	[Fact]
	public void ElectricCurrentGoesRoundALoopSafely()
	{
		Play tempPlay = new Play("l_Intro");
		// The straight piece made three-way, and the end and the stops right of it corners, so that
		// the current from the source runs into a closed loop.
		Object.Destroy(tempPlay.Get<s_ElectricEnd>("End"));
		Object.Destroy(tempPlay.Get<s_ElectricStop>("Stop2"));
		Object.Destroy(tempPlay.Get<s_ElectricStop>("Stop3"));
		Turnable(tempPlay.Get<s_ElectricTurnable>("Turnable"), false, true, true, true);
		Turnable(tempPlay.Find("End").AddComponent<s_ElectricTurnable>(), false, false, true, true);
		Turnable(tempPlay.Find("Stop3").AddComponent<s_ElectricTurnable>(), true, false, false, true);
		Turnable(tempPlay.Find("Stop2").AddComponent<s_ElectricTurnable>(), true, true, false, false);
		tempPlay.Focus("ElectricPuzzle");
		string tempOut = tempPlay.Do("wait 5");
		Assert.Contains("sound: se_shock", tempOut);
		Assert.DoesNotContain("se_electric_lose", tempOut);
		Assert.DoesNotContain("error", tempOut);
	}

	/// <summary>
	/// Sets which sides of a piece are open and gives it a Sparks child with a ParticleEmitter. The
	/// child is skipped when one exists, so the existing Turnable keeps its own.
	/// </summary>
	private static void Turnable(s_ElectricTurnable aPiece, bool aUp, bool aRight, bool aDown, bool aLeft)
	{
		aPiece.mUp = aUp;
		aPiece.mRight = aRight;
		aPiece.mDown = aDown;
		aPiece.mLeft = aLeft;
		if (aPiece.transform.FindChild("Sparks") != null) return;
		GameObject tempSparks = new GameObject("Sparks");
		tempSparks.transform.parent = aPiece.transform;
		tempSparks.AddComponent<ParticleEmitter>();
	}

	[Fact]
	public void GearsLoseOnThreeLosingCountsAndTakeTheNextClick()
	{
		Play tempPlay = new Play("l_Intro");
		tempPlay.Focus("GearPuzzle");
		Transform tempGear1 = tempPlay.Find("Gear1").transform;
		// Gear1's right hit followed by Gear5's left yields three losing counts, and Gear1 is
		// reset to 0 degrees.
		string tempOut = tempPlay.Do("aim Gear1HitRight", "click", "wait 1.1", "aim Gear5HitLeft", "click", "wait 1.1");
		Assert.Contains("log: 2 3 4 lose", tempOut);
		Assert.Contains("sound: se_turn_lose", tempOut);
		Assert.Equal(0, tempGear1.eulerAngles.z, 1);
		// A further click still turns Gear1, here to 288 degrees, so the lost state does not block
		// input.
		tempPlay.Do("aim Gear1HitRight", "click", "wait 1.1");
		Assert.Equal(288, tempGear1.eulerAngles.z, 1);
	}

	[Fact]
	public void ComboLockDigitsWrapBothWays()
	{
		Play tempPlay = new Play("l_Intro");
		tempPlay.Focus("ComboLock");
		TextMesh tempText = tempPlay.Get<TextMesh>("ComboDisplay");
		// Button5 steps the second digit down from 0 and wraps it to 9; Button1 steps it up from 9
		// and wraps it to 0.
		tempPlay.Do("aim PCLButton5", "click");
		Assert.Equal("0900", tempText.text);
		tempPlay.Do("aim PCLButton1", "click");
		Assert.Equal("0000", tempText.text);
	}

	[Fact]
	public void InventoryClosesUpAfterAUseAndAfterACombine()
	{
		Play tempPlay = new Play("l_Intro");
		s_Takable tempPipe = tempPlay.Get<s_Takable>("Pipe");
		s_Takable tempWrench = tempPlay.Get<s_Takable>("Wrench");
		// Eight items fill the six first-row places, 84 apart from x 50 to 470, and then the
		// second row at y 154. Wrench, the eighth, sits at x 134.
		tempPlay.Take("Fuse", "Coin", "DoorKey", "Pot", "Lighter", "Knife", "Pipe", "Wrench");
		Assert.Equal(new Rect(134, 154, 64, 64), tempWrench.mInventoryRectangle);
		// Using the coin from slot 1 frees a place, so Pipe moves up to (470, 50) and Wrench to
		// the start of the second row.
		tempPlay.Use(1, "Vending");
		Assert.Equal(new Rect(470, 50, 64, 64), tempPipe.mInventoryRectangle);
		Assert.Equal(new Rect(50, 154, 64, 64), tempWrench.mInventoryRectangle);
		// Slot(5) is cursor 502 82, over Pipe. Clicking Wrench at 82 186 combines the two into a
		// crowbar at Pipe's place, and nothing stays at y 154.
		string tempShown = tempPlay.Do("rclick", Play.Slot(5), "click", "cursor 82 186", "click");
		// Only the last inventory draw is checked, so earlier frames with the old layout do not
		// count.
		tempShown = tempShown.Substring(tempShown.LastIndexOf("InventoryBackground"));
		Assert.Contains("texture CrowbarImage at (470, 50, 64, 64)", tempShown);
		Assert.Contains("texture KnifeImage at (386, 50, 64, 64)", tempShown);
		Assert.DoesNotContain("154", tempShown);
	}

	[Fact]
	public void GateRefusesAWrongItemAndHidesItsTextOnceOpen()
	{
		Play tempPlay = new Play("l_Intro");
		Assert.Contains("The fuse box is empty.", tempPlay.Do("aim FuseBox", "click"));
		Assert.DoesNotContain("That doesn't work here.", tempPlay.Do("wait 3.1"));
		tempPlay.Take("Coin", "Fuse");
		// Slot 0 holds the coin, which the box rejects; the coin stays in the first place.
		string tempOut = tempPlay.Use(0, "FuseBox");
		Assert.Contains("sound: se_wrong", tempOut);
		Assert.Contains("That doesn't work here.", tempOut);
		Assert.False(tempPlay.Find("Lamp").activeSelf);
		Assert.Contains("CoinImage at (50, 50", tempPlay.Do("wait 3.1", "rclick"));
		// Slot 1 now holds the fuse. Using it lights the lamp, and later clicks no longer show the
		// empty-box text.
		tempPlay.Do(Play.Slot(1), "click", "rclick", "aim FuseBox", "click");
		Assert.True(tempPlay.Find("Lamp").activeSelf);
		Assert.DoesNotContain("The fuse box is empty.", tempPlay.Do("wait 3.1", "aim FuseBox", "click"));
	}

	[Fact]
	public void HeartOnTheEdgeOfItsBoxDoesNotWin()
	{
		Play tempPlay = new Play("l_Intro");
		tempPlay.Focus("HeartPuzzle");
		// One plus step puts the heart at z 13.5, on the edge of its box, which must not count as
		// finished. A wedge drag afterwards still leaves the puzzle unfinished.
		tempPlay.Do("key KeypadPlus", "wait 1.2");
		Assert.Equal(13.5f, tempPlay.Find("Heart").transform.position.z, 2);
		Assert.False(tempPlay.Get<s_PuzzleHeartBalance>("HeartPuzzle").Finished);
		tempPlay.Do("key KeypadPlus", "aim Wedge3", "hold", "look 0 -1", "release", "wait 1.2");
		Assert.False(tempPlay.Get<s_PuzzleHeartBalance>("HeartPuzzle").Finished);
	}

	[Fact]
	public void FishCutMustBeOneDragAndTheLoseAreaEndsIt()
	{
		Play tempPlay = new Play("l_Intro");
		tempPlay.Take("Knife");
		tempPlay.Focus("Fish");
		tempPlay.Use(0, "Fish");
		// Line1 to Line2 in one drag, then Line3 in a second press, makes two drags, so no fillet
		// appears.
		tempPlay.Do("aim Line1", "hold", "aim Line2", "release", "aim Line3", "hold", "release");
		Assert.False(tempPlay.Find("FishFillet").activeSelf);
		// Dragging into the lose area at 400, 240 logs the loss. After the wait the puzzle stays
		// unfinished and the player's look is back on.
		Assert.Contains("log: You lose!", tempPlay.Do("aim Line1", "hold", "cursor 400 240", "release"));
		tempPlay.Do("wait 2.2");
		Assert.False(tempPlay.Get<s_FishPuzzle>("Fish").Finished);
		Assert.True(tempPlay.Get<MouseLook>("Player").enabled);
	}

	[Fact]
	public void PauseMenuGivesBackExactlyTheScriptsThatWereOn()
	{
		Play tempPlay = new Play("l_Intro");
		// The menu is opened after a right click and closed again. It must give back only the
		// scripts that were on before it opened: s_Player stays on, and the motor and both looks
		// stay off until the next right click.
		tempPlay.Do("rclick", "button PauseMenu", "wait 0.6", "button PauseMenu");
		Assert.True(tempPlay.Get<s_Player>("Player").enabled);
		Assert.False(tempPlay.Get<s_CharacterMotor>("Player").enabled || tempPlay.Get<MouseLook>("Player").enabled || tempPlay.Get<MouseLook>("Main Camera").enabled);
		tempPlay.Do("rclick");
		Assert.True(tempPlay.Get<s_CharacterMotor>("Player").enabled && tempPlay.Get<MouseLook>("Main Camera").enabled);
	}
}
