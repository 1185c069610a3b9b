using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the start's own scene, with its preferences in a file of its own, and reads what
/// the screen shows and what the stand-ins print.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "craps-" + Guid.NewGuid().ToString("N") + ".prefs.txt");
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
		Console.SetOut(output);
		DataHandler._totalBet = new int[4];
		DataHandler._winigAmount = DataHandler._losingAmount = DataHandler._Dice1OutCome = DataHandler._Dice2OutCome = 0;
		DataHandler._betOnSelectedObject = null;
		PhoneServices.StorePaid = false;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefsFile);
		Assert.Equal(0, Engine.Exceptions);
	}

	/// <summary>Starts the game as the start does, and lets the menu settle.</summary>
	protected void Start() { TableScene.Build(); Engine.Run(1); }
	/// <summary>Quits as the engine does and starts again on the same preferences.</summary>
	protected void Restart() { Engine.Quit(); Start(); }
	protected void ToTable() { Start(); Tap("ButtonPlay"); }

	/// <summary>What the game printed since the last call.</summary>
	protected string Said() { string s = output.ToString(); output.GetStringBuilder().Clear(); return s; }

	protected void Tap(string name) { Assert.Null(Program.Play(new[] { "tap", name })); }
	protected void Drag(string chip, string area) { Assert.Null(Program.Play(new[] { "drag", chip, area })); }
	protected void Wait(float seconds) { Engine.Run(seconds); }

	protected string Screen() { return Engine.LiveObjects.Last(g => g.GetComponent<GUIItemsManager>() != null).name.Replace("(Clone)", ""); }
	protected string Label(string name) { return GameObject.Find(name).GetComponent<GUIText>().text; }
	protected string[] Balloons() { return Engine.LiveObjects.Where(g => g.name == "BalloonText(Clone)").Select(g => g.GetComponent<GUIText>().text).ToArray(); }
	protected ColliderScript Area(string name) { return GameObject.Find(name).GetComponent<ColliderScript>(); }
	protected GamePlay Rules() { return GameObject.Find("GameManager").GetComponent<GamePlay>(); }

	/// <summary>Taps Roll, which commits the round's chips and throws the dice, then lays the dice to rest
	/// with the given faces, so the rules settle that roll.</summary>
	protected void Roll(int die1, int die2)
	{
		Vector2 roll = Program.Where("ButtonRoll").Value;
		Program.Press(roll, true);
		Program.Press(roll, false);
		Engine.Frame();
		foreach (string name in new[] { "Dice1", "Dice2" })
		{
			GameObject.Find(name).rigidbody.Sleep();
			GameObject.Find(name).GetComponent<Dice>()._IsSleeping = true;
		}
		DataHandler._Dice1OutCome = die1;
		DataHandler._Dice2OutCome = die2;
		Engine.Frame();
	}
}
