/*
 * Checks how craps bets settle. Chips are dragged onto named table areas, the base Roll lays the
 * dice to rest with chosen faces, and funds, stakes per area and the point state are checked after
 * each roll. A drag takes the chip's value from funds at once, and a winning bet returns its stake
 * plus the winnings, so the expected sums add back both. The last test drives the action classes
 * on their own, without the table scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RulesTests : GameTest
{
	/// <summary>
	/// Arguments come in pairs, a chip name followed by an area name, and are dragged in order.
	/// </summary>
	void Bet(params string[] chipThenArea)
	{
		for (int i = 0; i < chipThenArea.Length; i += 2) Drag(chipThenArea[i], chipThenArea[i + 1]);
	}

	/// <summary>
	/// Splits a total into two faces, lower face first: 7 gives 3 and 4, 2 gives 1 and 1. Even
	/// totals always come out as a pair (4 gives 2 and 2).
	/// </summary>
	void RollTotal(int total) { Roll(total / 2, total - total / 2); }

	GameObject Marker() { return GameObject.Find("PointObject"); }

	void AssertSettled(params string[] areas)
	{
		// A settled area holds no stake and no committed chips.
		foreach (string a in areas) { Assert.Equal(0, Area(a)._betingAmount); Assert.Empty(Area(a)._chipList); }
	}

	[Fact]
	public void PassAndDontPassOnComeOutAndAgainstThePoint()
	{
		ToTable();
		int funds = 500;
		// Each row gives two faces and what comes back from the 15 staked. Funds move by that
		// amount minus 15: a 7 returns 20, so 500 becomes 505; a 2, 3 or 12 returns 10, from the
		// don't-pass bet alone.
		foreach (int[] r in new[] { new[] { 3, 4, 20 }, new[] { 5, 6, 20 }, new[] { 1, 1, 10 }, new[] { 1, 2, 10 }, new[] { 6, 6, 10 } })
		{
			Bet("Chip10", "Pass Line", "Chip5", "Don't Pass Bar001");
			Assert.Equal(15, DataHandler._totalBet[0]);
			Roll(r[0], r[1]);
			funds += r[2] - 15;
			Assert.Equal(funds, DataHandler.getFunds());
			Assert.Equal(0, DataHandler._totalBet[0]);
			Assert.False(Rules()._isPoinOn[0]);
			AssertSettled("Pass Line", "Don't Pass Bar001");
		}
		Bet("Chip10", "Pass Line", "Chip5", "Don't Pass Bar");
		// A 4 sets the point. The marker moves over Blank1 and shows PointOn, both stakes stay in
		// the level-0 total, and Pass Line loses its tag while the point is on.
		Roll(2, 2);
		Assert.True(Rules()._isPoinOn[0]);
		Assert.Equal(4, Rules()._point);
		Assert.Equal(GameObject.Find("Blank1").transform.position.x, Marker().transform.position.x);
		Assert.Equal("PointOn", Marker().renderer.material.mainTexture.name);
		Assert.Equal(funds - 15, DataHandler.getFunds());
		Assert.Equal(15, DataHandler._totalBet[0]);
		Assert.Equal("Untagged", GameObject.Find("Pass Line").tag);
		// Easy 4 makes the point. Pass returns 20 and don't pass is lost, so funds end 5 above
		// where they were before these bets. The marker goes back to x -3.84.
		Roll(1, 3);
		Assert.Equal(funds += 5, DataHandler.getFunds());
		Assert.False(Rules()._isPoinOn[0]);
		Assert.Equal(-3.84f, Marker().transform.position.x);
		Assert.Equal("PointOff", Marker().renderer.material.mainTexture.name);
		AssertSettled("Pass Line", "Don't Pass Bar");

		Bet("Chip10", "Pass Line", "Chip5", "Don't Pass Bar");
		Roll(6, 4);
		Assert.Equal(10, Rules()._point);
		Assert.Equal(GameObject.Find("Blank6").transform.position.x, Marker().transform.position.x);
		// Seven-out against point 10: don't pass returns 10 and pass is lost, a net loss of 5.
		Roll(3, 4);
		Assert.Equal(funds -= 5, DataHandler.getFunds());
		Assert.Equal(0, DataHandler._totalBet[0]);
		Assert.False(Rules()._isPoinOn[0]);
		Assert.Equal(-3.84f, Marker().transform.position.x);
		Assert.Equal("PointOff", Marker().renderer.material.mainTexture.name);
		AssertSettled("Pass Line", "Don't Pass Bar");

		// Points are kept per stake level. Level 0 sets point 4 with 10 staked, and level 1 sets
		// point 10 with its Chip10 worth 100. Back on level 0, a 4 pays only the level-0 bet (+20)
		// and level 1's point stays on: 5000 - 10 - 100 + 20.
		DataHandler.setFunds(5000);
		Bet("Chip10", "Pass Line");
		Roll(2, 2);
		Tap("ButtonHome");
		Tap("ButtonHighStack");
		Tap("ButtonPlay");
		Bet("Chip10", "Pass Line");
		Roll(5, 5);
		Tap("ButtonHome");
		Tap("ButtonLowStack");
		Tap("ButtonPlay");
		Roll(1, 3);
		Assert.False(Rules()._isPoinOn[0]);
		Assert.True(Rules()._isPoinOn[1]);
		Assert.Equal(5000 - 10 - 100 + 20, DataHandler.getFunds());
	}

	[Fact]
	public void FieldBigSixAndEightAnySevenAndAnyCraps()
	{
		ToTable();
		int funds = 500;
		Bet("Chip5", "Big6", "Chip5", "Big8");
		funds -= 10;
		foreach (int total in new[] { 2, 3, 4, 5, 9, 10, 11, 12, 6, 8, 7 })
		{
			if (total == 7) { Bet("Chip5", "Big6", "Chip5", "Big8"); funds -= 10; }
			// One-roll bets of 16 in all on every roll: field 10, any seven 5 and any craps 1. Big
			// 6 and Big 8 were staked once before the loop and stay until their number or a 7.
			Bet("Chip10", "Filed 2 3 4 9 10 11 12", "Chip5", "5 to 1 Any Seven 5 to1", "Chip1", "8 to 1 any crap 8 to1");
			RollTotal(total);
			// The field returns 30 on 2, 40 on 12, 20 on 3, 4, 9, 10 and 11, and nothing
			// otherwise. For a roll of 2 the net is 30 + 9 - 16 = +23.
			int field = total == 2 ? 30 : total == 12 ? 40 : new[] { 3, 4, 9, 10, 11 }.Contains(total) ? 20 : 0;
			funds += field + (total == 7 ? 30 : 0) + (total == 2 || total == 3 || total == 12 ? 9 : 0) + (total == 6 || total == 8 ? 10 : 0) - 16;
			Assert.Equal(funds, DataHandler.getFunds());
			AssertSettled("Filed 2 3 4 9 10 11 12", "5 to 1 Any Seven 5 to1", "8 to 1 any crap 8 to1");
			// A 6 settles Big 6, returning 10, while Big 8 stays; an 8 then settles Big 8. On 7
			// both freshly placed Big bets are lost. The level-0 total holds only these standing
			// stakes.
			Assert.Equal(total < 6 || total > 8 ? 5 : 0, Area("Big6")._betingAmount);
			Assert.Equal(total < 6 || total > 8 || total == 6 ? 5 : 0, Area("Big8")._betingAmount);
			Assert.Equal(Area("Big6")._betingAmount + Area("Big8")._betingAmount, DataHandler._totalBet[0]);
		}
	}

	static readonly string[] Horns = { "30to1_L", "15to1_L", "15to1_R", "30to1_R" };

	[Fact]
	public void HornNumbersPayTheirBoxOrCollectAll()
	{
		ToTable();
		// One chip on each horn box takes 4 from 500. The boxes in order match totals 2, 3, 11 and
		// 12.
		Bet(Horns.SelectMany(h => new[] { "Chip1", h }).ToArray());
		int funds = 496;
		int[] totals = { 2, 3, 11, 12 }, pays = { 31, 16, 16, 31 };
		for (int i = 0; i < 4; i++)
		{
			RollTotal(totals[i]);
			// The rolled number's box pays 30 to 1 or 15 to 1 plus its stake (31 or 16) and is
			// cleared. The other boxes keep their chips.
			Assert.Equal(funds += pays[i], DataHandler.getFunds());
			for (int h = 0; h < 4; h++) Assert.Equal(h <= i ? 0 : 1, Area(Horns[h])._betingAmount);
		}
		// If the rolled horn number's box is empty, or the total is not a horn number, every horn
		// bet is collected: here 7, then 4, then 1 is lost.
		Bet("Chip1", "15to1_L", "Chip1", "15to1_R", "Chip5", "30to1_R");
		RollTotal(2);
		Assert.Equal(funds -= 7, DataHandler.getFunds());
		AssertSettled(Horns);
		Bet(Horns.SelectMany(h => new[] { "Chip1", h }).ToArray());
		RollTotal(5);
		Assert.Equal(funds -= 4, DataHandler.getFunds());
		AssertSettled(Horns);
		Assert.Equal(0, DataHandler._totalBet[0]);
		Bet("Chip1", "15to1_L");
		RollTotal(2);
		Assert.Equal(funds -= 1, DataHandler.getFunds());
		AssertSettled(Horns);
	}

	static readonly string[] Hards = { "8 to 1 _L", "10 t10 1_L", "10 t10 1_R", "8 to 1 _R" };

	[Fact]
	public void HardwaysPayTheirPairStayOnEasyWaysAndLoseOnSeven()
	{
		ToTable();
		// One chip on each hardway box, in the order hard 4, 6, 8 and 10.
		Bet(Hards.SelectMany(h => new[] { "Chip1", h }).ToArray());
		int funds = 496;
		int[] pays = { 9, 11, 11, 9 };
		for (int i = 0; i < 4; i++)
		{
			// First the easy way of the same total (for i = 0, faces 1 and 3 for 4), which leaves
			// every box alone. Then the pair, which pays 8 to 1 or 10 to 1 plus the stake (9 or
			// 11).
			Roll(i + 1, i + 3);
			Roll(i + 2, i + 2);
			Assert.Equal(funds += pays[i], DataHandler.getFunds());
			for (int h = 0; h < 4; h++) Assert.Equal(h <= i ? 0 : 1, Area(Hards[h])._betingAmount);
		}
		Bet(Hards.SelectMany(h => new[] { "Chip5", h }).ToArray());
		// A 7 takes every hardway stake: 4 × 5 = 20.
		Roll(2, 5);
		Assert.Equal(funds -= 20, DataHandler.getFunds());
		AssertSettled(Hards);
		Assert.Equal(0, DataHandler._totalBet[0]);
	}

	[Fact]
	public void ComeAndDontComeMoveToTheBoxesAndSettleThere()
	{
		ToTable();
		// A point of 5 with nothing staked gives Come its tag, so Come bets are accepted from here
		// on.
		Roll(2, 3);
		Assert.Equal("Colliders", GameObject.Find("Come").tag);
		int funds = 500;
		foreach (int[] r in new[] { new[] { 5, 6, 20 }, new[] { 6, 6, 10 } })
		{
			Bet("Chip10", "Come", "Chip5", "Don't Come BAr");
			Roll(r[0], r[1]);
			Assert.Equal(funds += r[2] - 15, DataHandler.getFunds());
			AssertSettled("Come", "Don't Come BAr");
		}
		Bet("Chip10", "Come", "Chip5", "Don't Come BAr");
		// An 8 moves the come stake to box 8 and the don't-come stake to Blank4 instead of
		// settling them, so funds stay 15 down. The moved chips are retagged OddChip, and the come
		// chip sits 0.05 up and 0.3 back from its box.
		Roll(4, 4);
		Assert.Equal(funds -= 15, DataHandler.getFunds());
		AssertSettled("Come", "Don't Come BAr");
		Vector3 box = GameObject.Find("8").transform.position, dontBox = GameObject.Find("Blank4").transform.position;
		Assert.Equal(10, Area("8")._betingAmount);
		Assert.Equal(5, Area("Blank4")._betingAmount);
		GameObject come = (GameObject)Area("8")._chipList.Cast<object>().Single(), dontCome = (GameObject)Area("Blank4")._chipList.Cast<object>().Single();
		Assert.Equal(new Vector3(box.x, box.y + 0.05f, box.z - 0.3f), come.transform.position);
		Assert.Equal(dontBox, dontCome.transform.position);
		Assert.Equal("OddChip", come.tag);
		Assert.Equal("OddChip", dontCome.tag);
		// Another 8 pays the come bet 20 and takes the don't-come bet, while the point of 5 stays
		// on.
		Roll(2, 6);
		Assert.Equal(funds += 20, DataHandler.getFunds());
		AssertSettled("8", "Blank4");
		Bet("Chip10", "Come", "Chip5", "Don't Come BAr");
		Roll(3, 3);
		Assert.Equal(10, Area("Six")._betingAmount);
		Assert.Equal(5, Area("Blank3")._betingAmount);
		Assert.Equal(15, DataHandler._totalBet[0]);
		// A seven-out loses the come bet moved to six and returns 10 for the don't-come bet, so
		// the net is -15 + 10. It also ends the point and empties the collider lists at index 2.
		Roll(3, 4);
		Assert.Equal(funds += -15 + 10, DataHandler.getFunds());
		Assert.Equal(0, DataHandler._totalBet[0]);
		Assert.False(Rules()._isPoinOn[0]);
		Assert.Empty(Rules()._PlaceBetColliders[2].GetComponent<ColliderScript>()._chipList);
		Assert.Empty(Rules()._DontPlaceBetColliders[2].GetComponent<ColliderScript>()._chipList);
	}

	[Fact]
	public void OddsPayThreeTimesTheirTotalOrAreCollectedWithTheStake()
	{
		ToTable();
		Bet("Chip10", "Pass Line");
		Roll(3, 3);
		// Each tap on the line chip after the point adds odds equal to its stake: 500 - 10 - 20 =
		// 470, with 30 staked.
		Tap("Pass Line");
		Tap("Pass Line");
		Assert.Equal(470, DataHandler.getFunds());
		Assert.Equal(30, DataHandler._totalBet[0]);
		Roll(4, 2);
		// Making point 6 returns the pass stake and winnings (20), and the 20 of odds pays three
		// times over (60).
		Assert.Equal(470 + 20 + 60, DataHandler.getFunds());
		Assert.Equal(0, DataHandler._totalBet[0]);
		// The wait lets the settle animations finish before the next bet.
		Wait(5);
		Bet("Chip10", "Pass Line");
		Roll(5, 5);
		Tap("Pass Line");
		Assert.Equal(530, DataHandler.getFunds());
		// A seven-out after one odds tap leaves funds at 530 and records 20 lost, the stake plus
		// the odds.
		Roll(3, 4);
		Assert.Equal(530, DataHandler.getFunds());
		Assert.Equal(20, DataHandler._losingAmount);
		Assert.Equal(0, DataHandler._totalBet[0]);
		AssertSettled("Pass Line");
	}

	[Fact]
	public void ActionsRunInSequenceTogetherAndEaseFromExactlyZeroToOne()
	{
		// Ten movers, each running a sequence: a delay of 0.1·(i+1) seconds, an eased move to (1,
		// 1) over 0.5 seconds, then a callback that records the frame and the position. One spawn
		// runs all ten at once. Mover 0 has no ease, 1 to 3 use cubic, 4 to 6 exponential and 7 to
		// 9 elastic, and the ease type cycles with (i+2) % 3. Because the frame counter starts at
		// 1, a done entry of 0 means the callback has not run yet.
		Engine.Reset();
		int n = 10, frame = 0;
		GameObject[] movers = new GameObject[n];
		CEaseAction[] eases = new CEaseAction[n];
		CDelayTime[] delays = new CDelayTime[n];
		CSequence[] sequences = new CSequence[n];
		int[] done = new int[n];
		Vector3[] ends = new Vector3[n];
		float[] low = new float[n], high = new float[n];
		for (int i = 0; i < n; i++)
		{
			GameObject g = movers[i] = new GameObject("Mover" + i);
			CMoveTo move = g.AddComponent<CMoveTo>();
			move.actionWith(g, new Vector2(1, 1), 0.5f);
			EaseType type = (EaseType)((i + 2) % 3);
			if (i == 0) { CEaseNone e = g.AddComponent<CEaseNone>(); e.actionWithAction(move); eases[i] = e; }
			else if (i < 4) { CEaseCubic e = g.AddComponent<CEaseCubic>(); e.actionWithAction(move, type); eases[i] = e; }
			else if (i < 7) { CEaseExponential e = g.AddComponent<CEaseExponential>(); e.actionWithAction(move, type); eases[i] = e; }
			else { CEaseElastic e = g.AddComponent<CEaseElastic>(); e.actionWithAction(move, type); eases[i] = e; }
			(delays[i] = g.AddComponent<CDelayTime>()).actionWithDuration(0.1f * (i + 1));
			CCallFunc call = g.AddComponent<CCallFunc>();
			int k = i;
			call.actionWithCallBack(() => { done[k] = frame; ends[k] = movers[k].transform.position; });
			(sequences[i] = g.AddComponent<CSequence>()).actionWithActions(delays[i], eases[i], call);
		}
		CSpawnAction spawn = new GameObject("Spawn").AddComponent<CSpawnAction>();
		spawn.actionWithActions(sequences);
		spawn.runAction();
		// The 200-frame cap stops the loop if the spawn never completes.
		while (spawn.actionState != ActionState.ActionComplete && frame < 200)
		{
			ActionState[] before = eases.Select(e => e.actionState).ToArray();
			frame++;
			Engine.Frame();
			for (int i = 0; i < n; i++)
			{
				Vector3 at = movers[i].transform.position;
				// At the frame an ease starts, its mover must still be exactly at the origin. No
				// ease may run before its delay completes, and each sequence completes only once
				// its callback has run.
				if (before[i] == ActionState.ActionNotRunning && eases[i].actionState == ActionState.ActionRun) Assert.True(at.x == 0 && at.y == 0);
				Assert.True(eases[i].actionState == ActionState.ActionNotRunning || delays[i].actionState == ActionState.ActionComplete);
				Assert.Equal(done[i] > 0, sequences[i].actionState == ActionState.ActionComplete);
				low[i] = System.Math.Min(low[i], at.x);
				high[i] = System.Math.Max(high[i], at.x);
			}
			Assert.Equal(done.All(d => d > 0), spawn.actionState == ActionState.ActionComplete);
		}
		Assert.Equal(frame, done[n - 1]);
		// The last sequence takes 1.0 s of delay plus 0.5 s of move, 1.5 s in all, which the 90 to
		// 92 frames match at sixty frames a second. Successive delays differ by 0.1 s, hence
		// finishes 5 to 7 frames apart.
		Assert.InRange(frame, 90, 92);
		for (int i = 0; i < n; i++)
		{
			Assert.True(ends[i].x == 1 && ends[i].y == 1 && movers[i].transform.position == ends[i]);
			Assert.Equal(ActionState.ActionComplete, eases[i].actionState);
			// Only the elastic eases go outside the 0 to 1 range along the way, and every mover
			// still ends exactly on (1, 1).
			Assert.Equal(i >= 7, low[i] < 0 || high[i] > 1);
			if (i > 0) Assert.InRange(done[i] - done[i - 1], 5, 7);
		}
	}
}
