/*
 * Drives the game from the main menu with taps and presses through the shared base, then checks
 * which screen is on top, label texts, saved preferences and the lines that services print. Each
 * test gets its own preferences file, so a fresh start shows 500 funds. The helpers below read and
 * write preferences directly. After a stored time is changed, they let one frame pass so the menu
 * shows the new value.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	static string Pref(string key) { return PlayerPrefs.GetString(key); }
	static bool Shown(string name) { return GameObject.Find(name) != null; }
	/// <summary>
	/// Stores the last collection time as the local string form, then runs one frame so the
	/// countdown label and the bonus buttons catch up with it.
	/// </summary>
	static void Due(DateTime when) { PlayerPrefs.SetString("LastCollectedTime", when.ToString()); Engine.Frame(); }

	[Fact]
	public void StartLaysOutTableForScreenAndKeepsFunds()
	{
		TableScene.Build();
		// The size is set after the scene is built but before any frame runs, and the expected
		// layout depends on it: the plane scale equals the width and height divided by 100 (2048
		// gives 20.48, 1536 gives 15.36).
		UnityEngine.Screen.width = 2048;
		UnityEngine.Screen.height = 1536;
		Engine.Run(1);
		Assert.Equal("MainMenuScr", Screen());
		Assert.Equal(new Vector3(-7.68f, 0.03f, 6.6f).ToString(), GameObject.Find("PointObject").transform.position.ToString());
		Assert.Equal(new Vector3(20.48f, 0.01f, 15.36f).ToString(), GameObject.Find("Plane").transform.localScale.ToString());
		Assert.Equal("500", Label("Funds"));
		Assert.Equal("SoundOn", Pref("Sound"));
		// Restart keeps the same preferences file, so funds written here must still show after the
		// next start.
		DataHandler.setFunds(730);
		Restart();
		Assert.Equal("730", Label("Funds"));
	}

	[Fact]
	public void CollectNowAddsBonusAndRestartsCountdown()
	{
		Start();
		// On a fresh start the bonus is about an hour away. Hours and minutes have no zero
		// padding, so the label reads 0:59:5x.
		Assert.Matches(@"^0:59:5\d$", Label("TextTime"));
		Assert.False(Shown("ButtonBonusCollectNow"));
		// A time one minute in the past makes the bonus due. Said then discards earlier output so
		// the later checks only see what the collect tap printed.
		Due(DateTime.Now.AddMinutes(-1));
		Said();
		Tap("ButtonBonusCollectNow");
		// The bonus is 200, so 500 becomes 700.
		Assert.Equal(700, DataHandler.getFunds());
		Assert.Equal("700", Label("Funds"));
		Assert.Contains("+200", Balloons());
		Assert.Matches(@"^0:59:5\d$", Label("TextTime"));
		Assert.False(Shown("ButtonBonusCollectNow"));
		string said = Said();
		Assert.Contains("[applovin] rewarded interstitial shown", said);
		// The notification text carries the newly stored collection time, which shows that
		// collecting also rewrites that preference.
		Assert.Contains("[notification] \"Your hourly bonus is ready to collect!\" scheduled for " + Pref("LastCollectedTime"), said);
	}

	[Fact]
	public void HighAndLowMoveStakeWithinRange()
	{
		Start();
		// Four stake levels. Each step up swaps the table texture (Table0 to Table3) and the chip
		// texture, and multiplies the chip value by ten: Chip50 is worth 50, 500, 5000 and then
		// 50000.
		string[] labels = { "50/5000", "500/50k", "5000/500000", "50k/5m" };
		for (int s = 0; s < 4; s++)
		{
			if (s > 0) Tap("ButtonHighStack");
			Assert.Equal(labels[s], Label("Stack"));
			Assert.Equal("Table" + s, GameObject.Find("Plane").renderer.material.mainTexture.name);
			Assert.Equal("Chip50_" + s, GameObject.Find("Chip50").renderer.material.mainTexture.name);
			Assert.Equal(50 * (int)Math.Pow(10, s), GameObject.Find("Chip50").GetComponent<Chip>()._chipValue);
		}
		Said();
		// Tapping High at the top level, or Low at the bottom, leaves the level unchanged and
		// plays no sound.
		Tap("ButtonHighStack");
		Assert.Equal("50k/5m", Label("Stack"));
		Assert.DoesNotContain("[sound]", Said());
		for (int s = 0; s < 3; s++) Tap("ButtonLowStack");
		Assert.Equal("50/5000", Label("Stack"));
		Said();
		Tap("ButtonLowStack");
		Assert.Equal(0, PlayerPrefs.GetInt("StackBtnCount"));
		Assert.DoesNotContain("[sound]", Said());
	}

	[Fact]
	public void PlayNeedsStakeMinimumOrStandingBets()
	{
		Start();
		Tap("ButtonHighStack");
		// Level 1 has a minimum of 500, so 500 funds are enough to play; 499 falls short and opens
		// the insufficient-funds screen.
		Tap("ButtonPlay");
		Assert.Equal("GamePlayScr", Screen());
		Tap("ButtonHome");
		DataHandler.setFunds(499);
		Tap("ButtonPlay");
		Assert.Equal("InsufficientFundScr", Screen());
		Tap("ButtonBack");
		Assert.Equal("MainMenuScr", Screen());
		// A nonzero standing total in the slot for level 1 lets Play through even though funds are
		// below the minimum.
		DataHandler._totalBet[1] = 5;
		Tap("ButtonPlay");
		Assert.Equal("GamePlayScr", Screen());
	}

	[Fact]
	public void BackAndOkReturnWhereTheyCameFrom()
	{
		ToTable();
		DataHandler.setFunds(50);
		Drag("Chip100", "Pass Line");
		Assert.Equal("InsufficientFundScr", Screen());
		Tap("ButtonBack");
		Assert.Equal("GamePlayScr", Screen());
		// The lose screen is loaded directly. Waiting half a second lets it settle, because taps
		// made before that are ignored, as the last test shows.
		GameObject.Find("ScreenManager").GetComponent<ScreenManager>().LoadScreen("LoseScr");
		Wait(0.5f);
		Tap("ButtonOk");
		Assert.Equal("GamePlayScr", Screen());
		Tap("ButtonHome");
		Assert.Equal("MainMenuScr", Screen());
	}

	[Fact]
	public void ShopOpensFromEachScreenAndUnpaidPackKeepsFunds()
	{
		Start();
		Tap("ButtonBuyMore");
		Assert.Equal("ShopScr", Screen());
		Said();
		// With StorePaid false, the purchase is declined and funds stay at 500.
		Tap("ButtonPack2");
		Assert.Contains("[store] purchase of chips_5000 declined (unpaid)", Said());
		Assert.Equal(500, DataHandler.getFunds());
		Tap("ButtonBack");
		Assert.Equal("MainMenuScr", Screen());
		Assert.False(Shown("Bg(Clone)"));
		Tap("ButtonPlay");
		Tap("ButtonBuyMore");
		Assert.Equal("ShopScr", Screen());
		Tap("ButtonBack");
		Assert.Equal("GamePlayScr", Screen());
		Tap("ButtonHome");
		Tap("ButtonHighStack");
		Tap("ButtonHighStack");
		// At level 2, 500 funds are below the minimum, so Play lands on the insufficient-funds
		// screen. Back from a shop opened there returns to the main menu, not to the table.
		Tap("ButtonPlay");
		Tap("ButtonBuyMore");
		Assert.Equal("ShopScr", Screen());
		Tap("ButtonBack");
		Assert.Equal("MainMenuScr", Screen());
	}

	[Fact]
	public void PaidRemoveAdsHidesButtonAndBanners()
	{
		Start();
		Tap("ButtonRemoveAdd");
		Assert.Contains("[store] purchase of 1 declined (unpaid)", Said());
		Assert.True(Shown("ButtonRemoveAdd"));
		Assert.Equal(0, DataHandler.getRemoveAddButtonStatus());
		Assert.Equal(500, DataHandler.getFunds());
		// A paid purchase hides the button, stores status 1 and adds 500 funds (500 becomes 1000).
		// At level 2, 1000 is still short, which reaches the insufficient-funds screen where
		// banners are hidden.
		PhoneServices.StorePaid = true;
		Tap("ButtonRemoveAdd");
		Assert.False(Shown("ButtonRemoveAdd"));
		Assert.Equal(1, DataHandler.getRemoveAddButtonStatus());
		Assert.Equal("1000", Label("Funds"));
		Tap("ButtonHighStack");
		Tap("ButtonHighStack");
		Said();
		Tap("ButtonPlay");
		Assert.Equal("InsufficientFundScr", Screen());
		Assert.Contains("[ads] banners hidden", Said());
		// The stored status survives the restart, so the button stays hidden and no banner is
		// shown.
		Restart();
		Assert.False(Shown("ButtonRemoveAdd"));
		Assert.DoesNotContain("[ads] banner shown", Said());
	}

	[Fact]
	public void BannersFollowScreensAndChartboostFollowsGame()
	{
		Start();
		string said = Said();
		foreach (string line in new[] { "[chartboost] started", "[chartboost] interstitial shown", "[ads] banner shown at the top" })
			Assert.Contains(line, said);
		Tap("ButtonPlay");
		Assert.Contains("[ads] banner shown at the bottom", Said());
		DataHandler.setFunds(0);
		Tap("ButtonHome");
		Tap("ButtonPlay");
		Assert.Equal("InsufficientFundScr", Screen());
		Assert.Contains("[ads] banner shown at the bottom", Said());
		Assert.Null(Program.Play(new[] { "pause" }));
		Assert.Contains("[chartboost] paused", Said());
		Assert.Null(Program.Play(new[] { "resume" }));
		Assert.Contains("[chartboost] resumed", Said());
		Engine.Quit();
		Assert.Contains("[chartboost] stopped", Said());
	}

	[Fact]
	public void EachMilestoneIsSentOnce()
	{
		Start();
		Assert.DoesNotContain("achievement", Said());
		PhoneServices.StorePaid = true;
		DataHandler.setFunds(0);
		Tap("ButtonBuyMore");
		// Funds bought per pack, worked from the totals: 1000, 5000, 25000 and 100000, with pack 4
		// bought twice because of Math.Min. Going from 31000 to 131000 sends milestones 4 and 5
		// together, and the last purchase sends none because every milestone has already been
		// sent.
		int[] funds = { 1000, 6000, 31000, 131000, 231000 };
		string[] sent = { "1", "2", "3", "4 5", "" };
		for (int i = 0; i < 5; i++)
		{
			Tap("ButtonPack" + Math.Min(i + 1, 4));
			Assert.Equal(funds[i], DataHandler.getFunds());
			Assert.Equal(sent[i], string.Join(" ", Regex.Matches(Said(), @"achievement (\d) sent").Select(m => m.Groups[1].Value)));
		}
		Tap("ButtonBack");
		Tap("ButtonScore");
		Assert.Contains("[game services] achievements shown", Said());
	}

	[Fact]
	public void FacebookPopUpTurnsMenuOffUntilClosed()
	{
		Start();
		Tap("ButtonFB");
		Assert.True(Shown("FBPopUp"));
		// While the pop-up is open, Play does nothing and the main menu stays on top.
		Tap("ButtonPlay");
		Assert.Equal("MainMenuScr", Screen());
		Tap("ButtonFBClose");
		Assert.False(Shown("FBPopUp"));
		Assert.False(Shown("ButtonFBClose"));
		Tap("ButtonPlay");
		Assert.Equal("GamePlayScr", Screen());
	}

	[Fact]
	public void RatePromptOnEverySixthStart()
	{
		Start();
		for (int i = 1; i <= 12; i++)
		{
			// Twelve starts in all. Said returns only what each start printed, so only the 6th and
			// 12th starts may hold the prompt.
			Assert.Equal(i % 6 == 0, Said().Contains("[rate] the player is asked to rate the app"));
			if (i < 12) Restart();
		}
	}

	[Fact]
	public void BonusDueOnlyOnceItsTimeOrDateHasPassed()
	{
		Start();
		Due(DateTime.Now.AddMinutes(5));
		Assert.Matches(@"^0:4:5\d$", Label("TextTime"));
		Assert.True(Shown("BonusImage"));
		Assert.False(Shown("ButtonBonusCollectNow"));
		// A time a day in the past shows the zero-padded 00:00:00 and offers the collect button
		// instead of the bonus image.
		Due(DateTime.Now.AddDays(-1));
		Assert.Equal("00:00:00", Label("TextTime"));
		Assert.False(Shown("BonusImage"));
		Assert.True(Shown("ButtonBonusCollectNow"));
		DateTime now = DateTime.Now;
		// The first day of next month plus thirty minutes: its day number may be lower than
		// today's, yet the bonus must still count as not due.
		Due(now.AddDays(1 - now.Day).AddMonths(1).AddMinutes(30));
		Assert.NotEqual("00:00:00", Label("TextTime"));
		Assert.True(Shown("BonusImage"));
		Assert.False(Shown("ButtonBonusCollectNow"));
	}

	[Fact]
	public void TapsIgnoredUntilScreenSettles()
	{
		TableScene.Build();
		// 0.05 seconds after building, the menu has not settled, so this down-and-up press on Play
		// is ignored. After 0.2 more seconds the same press works. Home, pressed right after the
		// table opens, is ignored in the same way.
		Engine.Run(0.05f);
		Vector2 play = Program.Where("ButtonPlay").Value;
		Program.Press(play, true);
		Program.Press(play, false);
		Assert.Equal("MainMenuScr", Screen());
		Wait(0.2f);
		Program.Press(play, true);
		Program.Press(play, false);
		Assert.Equal("GamePlayScr", Screen());
		Vector2 home = Program.Where("ButtonHome").Value;
		Program.Press(home, true);
		Program.Press(home, false);
		Assert.Equal("GamePlayScr", Screen());
	}
}
