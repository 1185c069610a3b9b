/*
 * Tests the table at the pointer level. Presses, holds and taps drive chip drags, the roll button
 * and odds, and the tests follow the chips, labels, balloons, sounds and animations frame by
 * frame. Some tests read private fields through reflection. Funds start at 500 at the lowest
 * stake.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TableTests : GameTest
{
	static int Funds { get { return DataHandler.getFunds(); } }

	/// <summary>Presses on a rack chip and holds it, ChipSelection's 80 pixels above the pointer, over a screen point.</summary>
	static Vector2 Hold(string chip, Vector2 over)
	{
		Vector2 pointer = new Vector2(over.x, over.y - 80);
		Program.Press(Program.Where(chip).Value, true);
		// The press on the rack chip starts the drag. The held presses at the offset point then
		// move the chip over the target, and the caller decides when to release.
		for (int i = 0; i < 3; i++) Program.Press(pointer, true);
		return pointer;
	}

	/// <summary>Screen point (512, 714) is bare table above the don't-place boxes.</summary>
	[Fact]
	public void DraggedChipBetsOnTheAreaUnderIt()
	{
		ToTable();
		ColliderScript pass = Area("Pass Line");
		Vector2 pointer = Hold("Chip10", Program.Where("Pass Line").Value);
		// While hovering, the area shows its hover material and the Info label names the bet.
		Assert.True(pass.renderer.enabled);
		Assert.Equal("AreaHover", pass.renderer.material.name);
		Assert.Equal("BetOn Pass Line", Label("Info"));
		Program.Press(pointer, false);
		Wait(0.5f);
		GameObject chip = GameObject.Find("Chip10(Clone)");
		// A dropped chip is only pending: it sits in the temporary list until Roll commits it, but
		// its 10 has already left funds.
		Assert.Equal("ChipPlaced", chip.tag);
		Assert.Contains(chip, pass._tempChipList.Cast<GameObject>());
		Assert.Contains("10", Balloons());
		Assert.Equal(490, Funds);
		Assert.Equal("10", Label("BetAmount"));

		// Dropping over bare table, or at (512, 840), sends the chip back: no clone remains and
		// funds are unchanged.
		pointer = Hold("Chip5", new Vector2(512, 714));
		Assert.Equal("", Label("Info"));
		Program.Press(pointer, false);
		Wait(0.5f);
		Assert.Null(GameObject.Find("Chip5(Clone)"));
		Assert.Equal(490, Funds);
		Assert.Equal("10", Label("BetAmount"));
		pointer = Hold("Chip5", new Vector2(512, 840));
		Program.Press(pointer, false);
		Wait(0.5f);
		Assert.Null(GameObject.Find("Chip5(Clone)"));
		Assert.Equal(490, Funds);

		// With no point on, Come refuses the chip.
		Drag("Chip5", "Come");
		Assert.Null(GameObject.Find("Chip5(Clone)"));
		Assert.Equal(490, Funds);
	}

	[Fact]
	public void ClearSendsTheRoundsChipsBack()
	{
		ToTable();
		foreach (string button in new[] { "ButtonClear", "Clear" })
		{
			Drag("Chip10", "Pass Line");
			Drag("Chip5", "Big6");
			Assert.Equal(485, Funds);
			// Both clear controls refund this round's pending chips (485 back to 500). The chip
			// objects are gone after the 3-second wait.
			Tap(button);
			Assert.Equal(500, Funds);
			Assert.Equal("0", Label("BetAmount"));
			Assert.Empty(Area("Pass Line")._tempChipList);
			Wait(3);
			Assert.Null(GameObject.Find("Chip10(Clone)"));
			Assert.Null(GameObject.Find("Chip5(Clone)"));
		}
	}

	[Fact]
	public void RollThrowsReadsAndCommits()
	{
		ToTable();
		Drag("Chip10", "Pass Line");
		GameObject chip = GameObject.Find("Chip10(Clone)");
		Said();
		Vector2 roll = Program.Where("ButtonRoll").Value;
		Program.Press(roll, true);
		Program.Press(roll, false);
		// The roll press commits at once, moving the chip from the temporary list to the committed
		// list. After 3 seconds both dice are asleep, and each face reads 1 to 6.
		Assert.Empty(Area("Pass Line")._tempChipList);
		Assert.Contains(chip, Area("Pass Line")._chipList.Cast<GameObject>());
		Wait(3);
		foreach (string name in new[] { "Dice1", "Dice2" })
		{
			Assert.True(GameObject.Find(name).rigidbody.IsSleeping());
			Assert.True(GameObject.Find(name).transform.position.x < 4.5f);
		}
		Assert.InRange(DataHandler._Dice1OutCome, 1, 6);
		Assert.InRange(DataHandler._Dice2OutCome, 1, 6);
		Assert.Equal("DiceOutCome: " + (DataHandler._Dice1OutCome + DataHandler._Dice2OutCome), Label("DiceOutCome"));
		Assert.Contains("[sound] OnDiceRoll plays", Said());
	}

	[Fact]
	public void SettledChipsFlyOrFadeAndWinningsShow()
	{
		ToTable();
		Drag("Chip10", "Pass Line");
		Drag("Chip5", "Don't Pass Bar");
		GameObject won = GameObject.Find("Chip10(Clone)");
		Renderer lost = GameObject.Find("Chip5(Clone)").renderer;
		Wait(1);
		Roll(3, 4);
		HashSet<string> seen = new HashSet<string>();
		// After 235 frames the winnings are not shown yet. By 475 frames the balloons have shown
		// +10, +20 and -5, and WinAmount reads 20: pass wins and don't pass loses on 7, so 500 -
		// 15 + 20 = 505.
		for (int i = 0; i < 235; i++) { Engine.Frame(); seen.UnionWith(Balloons()); }
		Assert.Equal("0", Label("WinAmount"));
		Assert.DoesNotContain("+20", seen);
		for (int i = 0; i < 240; i++) { Engine.Frame(); seen.UnionWith(Balloons()); }
		Assert.Equal(new[] { "+10", "+20", "-5" }, seen.OrderBy(s => s, System.StringComparer.Ordinal));
		Assert.Equal("20", Label("WinAmount"));
		// The won chip is destroyed. The lost chip fades to zero alpha and is then destroyed, so
		// both references compare equal to null.
		Assert.True(won == null);
		Assert.True(lost.material.color.a <= 0);
		Assert.True(lost.gameObject == null);
		Assert.Equal(505, Funds);
	}

	[Fact]
	public void LineChipTakesOddsUpToFiveX()
	{
		ToTable();
		Drag("Chip10", "Pass Line");
		Roll(2, 2);
		for (int i = 1; i <= 5; i++)
		{
			// Each tap adds 10 of odds, up to 5X, and the label shows the multiple.
			Tap("Pass Line");
			Assert.Equal(i + "X", GameObject.Find("OddBetText(Clone)").GetComponent<GUIText>().text);
			Assert.Equal(490 - 10 * i, Funds);
		}
		// A sixth tap removes the odds and refunds all 50, leaving 490. One more tap adds 1X, and
		// the seven-out shows a single -10 balloon with no win.
		Tap("Pass Line");
		Assert.Null(GameObject.Find("OddBetText(Clone)"));
		Assert.Equal(490, Funds);
		Tap("Pass Line");
		Roll(3, 4);
		Wait(0.2f);
		Assert.Contains("-10", Balloons());
		Assert.DoesNotContain(Balloons(), b => b.StartsWith("+"));
	}

	[Fact]
	public void SoundOffMutesAndEveryClipPlays()
	{
		Start();
		Tap("SoundOff");
		Said();
		Tap("ButtonPlay");
		Drag("Chip10", "Pass Line");
		Roll(3, 4);
		Wait(2);
		Tap("ButtonHome");
		Assert.DoesNotContain("[sound]", Said());
		Tap("SoundOn");
		Tap("ButtonPlay");
		// On 7, pass and any seven win while the field and any craps lose, so the win and lose
		// clips both play.
		foreach (string area in new[] { "Pass Line", "Filed 2 3 4 9 10 11 12", "5 to 1 Any Seven 5 to1", "8 to 1 any crap 8 to1" })
			Drag("Chip10", area);
		Roll(3, 4);
		Wait(2);
		string said = Said();
		foreach (string clip in new[] { "ButtonPlaySound", "ChipPlacedSound", "OnDiceRoll", "winChipMove", "LoseChipMove", "MaxWinSound", "MaxLoseSound" })
			Assert.Contains("[sound] " + clip + " plays", said);
	}

	/// <summary>
	/// Reads the screen's private slide-in flag, which should be false once the table has finished
	/// opening.
	/// </summary>
	static bool Sliding(MonoBehaviour screen) { return (bool)screen.GetType().GetField("isGamePlayStart", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen); }

	[Fact]
	public void BalloonsAndRackChipsAnimate()
	{
		Start();
		// The rack chips sit at z -4.44 on the menu and slide to -2.4 within half a second of
		// Play.
		Assert.Equal(-4.44f, GameObject.Find("Chip10").transform.position.z, 4);
		Tap("ButtonPlay");
		Wait(0.5f);
		Assert.Equal(-2.4f, GameObject.Find("Chip10").transform.position.z, 4);
		Assert.False(Sliding(GameObject.Find("GamePlayScr(Clone)").GetComponent<GamePlayScr>()));

		Program.Press(Hold("Chip10", Program.Where("Pass Line").Value), false);
		GameObject text = GameObject.Find("BalloonText(Clone)");
		GUIText label = text.GetComponent<GUIText>();
		float y = text.transform.position.y, duration = text.GetComponent<BaloonText>()._Duration;
		// The balloon rises 0.1 over its duration, so about 0.05 at the halfway point. Just past
		// the end it is destroyed at its final height with zero alpha.
		Wait(duration / 2);
		Assert.InRange(text.transform.position.y, y + 0.04f, y + 0.06f);
		Wait(duration / 2 + 0.05f);
		Assert.True(text == null);
		Assert.Equal(y + 0.1f, text.transform.position.y, 4);
		Assert.Equal(0, label.material.color.a);

		GameObject prefab = GameObject.Find("Chip10").GetComponent<Chip>()._betingAmntDisplay;
		ScoreObj score = prefab.GetComponent<ScoreObj>();
		FieldInfo endColor = typeof(ScoreObj).GetField("_EndColor", BindingFlags.NonPublic | BindingFlags.Instance);
		foreach (EaseActionType type in new[] { EaseActionType.EaseNormal, EaseActionType.EaseCubic, EaseActionType.EaseExponential, EaseActionType.EaseElastic })
		{
			// The ease type is set on the prefab, so each new instance uses it. The end color is
			// read after the instance's first frame.
			score._actionType = type;
			GameObject image = (GameObject)Object.Instantiate(prefab);
			GUITexture texture = image.GetComponent<GUITexture>();
			Engine.Frame();
			Color end = (Color)endColor.GetValue(image.GetComponent<ScoreObj>());
			Wait(score._duration);
			Assert.False(image == null);
			Wait(0.05f);
			Assert.True(image == null);
			Assert.Equal(score._EndPos.x, image.transform.position.x, 4);
			Assert.Equal(score._EndPos.y, image.transform.position.y, 4);
			Assert.Equal(score._EndScale.x, image.transform.localScale.x, 4);
			Assert.Equal(score._EndScale.y, image.transform.localScale.y, 4);
			Assert.Equal(end, texture.color);
		}
		GameObject delayed = (GameObject)Object.Instantiate(prefab);
		Engine.Frame();
		// A delayed start waits the initial delay before the duration counts down, so the image is
		// still alive halfway through the move.
		delayed.GetComponent<ScoreObj>().beginAnimationWithCallBack();
		Wait(score._InitialStartDelay + score._duration / 2);
		Assert.False(delayed == null);
		Wait(score._duration / 2 + 0.1f);
		Assert.True(delayed == null);
		Assert.Equal(score._EndPos.x, delayed.transform.position.x, 4);
	}

	[Fact]
	public void ScoreObjWithoutEaseIsGone()
	{
		ToTable();
		GameObject prefab = GameObject.Find("Chip10").GetComponent<Chip>()._betingAmntDisplay;
		// With no ease, the image jumps to its end position and is destroyed within 0.1 seconds.
		prefab.GetComponent<ScoreObj>()._actionType = EaseActionType.EaseNone;
		GameObject image = (GameObject)Object.Instantiate(prefab);
		Wait(0.1f);
		Assert.Equal(prefab.GetComponent<ScoreObj>()._EndPos.x, image.transform.position.x, 4);
		Assert.True(image == null);
	}

	[Fact]
	public void DiceFaceIsTheLocalAxisPointingUp()
	{
		ToTable();
		Dice die = GameObject.Find("Dice1").GetComponent<Dice>();
		var faces = new[] {
			(Quaternion.identity, 5), (Quaternion.AngleAxis(180, Vector3.right), 2), (Quaternion.AngleAxis(90, Vector3.forward), 4),
			(Quaternion.AngleAxis(-90, Vector3.forward), 3), (Quaternion.AngleAxis(-90, Vector3.right), 1), (Quaternion.AngleAxis(90, Vector3.right), 6) };
		foreach (var (rotation, face) in faces)
		{
			// Each pass clears the outcome, sets the die rolling for a frame, then puts it to
			// sleep, sets the rotation and nudges it so it wakes and settles again. Its reading
			// then gives the face of the local axis that points up.
			DataHandler._Dice1OutCome = 0;
			die._IsRoll = true;
			Engine.Frame();
			die.rigidbody.Sleep();
			die.transform.rotation = rotation;
			die.rigidbody.velocity = new Vector3(-0.1f, 0, 0);
			Wait(0.5f);
			Assert.True(die.rigidbody.IsSleeping());
			Assert.Equal(face, DataHandler._Dice1OutCome);
		}
	}

	[Fact]
	public void InsufficientFundsOnTheTable()
	{
		ToTable();
		DataHandler.setFunds(60);
		// With 60 funds, Chip100 cannot be bet: the insufficient-funds screen opens, no chip is
		// made and the funds stay.
		Drag("Chip100", "Pass Line");
		Assert.Equal("InsufficientFundScr", Screen());
		Assert.Null(GameObject.Find("Chip100(Clone)"));
		Assert.Equal(60, Funds);
		Tap("ButtonBack");
		Assert.Equal("GamePlayScr", Screen());

		Drag("Chip50", "Pass Line");
		Roll(2, 2);
		DataHandler.setFunds(20);
		// Odds on the 50 stake cost 50, more than 20. The stored Status stays GamePlay, so Back
		// returns to the table.
		Tap("Pass Line");
		Assert.Equal("InsufficientFundScr", Screen());
		Assert.Equal("GamePlay", PlayerPrefs.GetString("Status"));
		Assert.Null(GameObject.Find("OddBetText(Clone)"));
		Assert.Equal(20, Funds);
		Tap("ButtonBack");
		Assert.Equal("GamePlayScr", Screen());
		DataHandler.setFunds(250);
		// With 250 funds, five taps stake 5 × 50 = 250 and the sixth refunds it all, so funds end
		// at 250 and the table stays open.
		for (int i = 0; i < 6; i++) Tap("Pass Line");
		Assert.Equal("GamePlayScr", Screen());
		Assert.Equal(250, Funds);
	}
}
