/*
 * Drives the dungeon screen by tapping DungeonButtonControll handlers and reads the results from
 * the screen text that Show returns, split into lines, whose last line lists the visible images.
 * Random events are forced by Seed, which tries seeds from 1 until a dry run of the wanted rolls
 * passes and then resets the generator to that seed, so the game's next draws repeat the dry run.
 * StepTo uses Seed for the single event roll of a step; the first step from depth 0 meets the
 * uncle, so tests take that step with a plain tap and a 0.6 s wait before they call StepTo.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using Random = UnityEngine.Random;

// The dungeon walk as the player plays it: arrows, the uncle, treasure, spring, ads, stamina and night.
public class DungeonTests : Play
{
	static string[] Lines() => Show().Split('\n');

	/// <summary>
	/// Removes the "images: " prefix from the last line and splits on ", ", so this relies on that
	/// line coming last.
	/// </summary>
	static string[] Images() => Lines().Last().Substring("images: ".Length).Split(", ");

	static Player Hero => PlayerStatas.Player;

	static void Tap(string click) => Program.Tap("DungeonButtonControll." + click);

	// Seeds the generator so that the next rolls pass the check.
	static void Seed(Func<bool> rolls)
	{
		// Seeds 1 to 999 are tried in order, the first one that passes is used, and if none passes
		// the test fails.
		for (int seed = 1; seed < 1000; seed++)
		{
			Random.InitState(seed);
			// Seeding again discards the draws the check just made, so the game's draws begin with
			// those same values.
			if (rolls()) { Random.InitState(seed); return; }
		}
		Assert.Fail("no seed gives those rolls");
	}

	// A step, except onto depth 1 (the uncle), whose event roll passes the check.
	static void StepTo(Func<float, bool> eventRoll, string arrow = "ClickRightArrow")
	{
		Seed(() => eventRoll(Random.Range(0.01f, 1f)));
		Tap(arrow);
		Wait(0.6);
	}

	/// <summary>
	/// Event bands of the step roll: below 0.25 gives a treasure box, 0.65 to 0.7 the spring, and
	/// 0.7 or more no event.
	/// </summary>
	static bool Juel(float roll) => roll < 0.25f;

	static bool NoEvent(float roll) => roll >= 0.7f;

	[Fact]
	public void WalkAheadAndBack()
	{
		StartGame();
		// No event button is there before the first step.
		Assert.DoesNotContain("lake", Images());
		Tap("ClickRightArrow");
		// A tap while the hero still walks in is ignored.
		Wait(0.34);
		Tap("ClickRightArrow");
		Wait(0.3);
		// Stamina fell by one only, so the second tap, made during the walk, did not count.
		Assert.Contains("stamina: 19", Lines());
		Assert.Contains("depth: 1", Lines());
		Assert.Contains("message: 歩みを前に進めた..", Lines());
		Assert.Contains("uncle", Images());
		// A message that has begun to fade shows a new text too.
		Wait(1);
		Live<DungeonMessageScript>().SetMessage("next");
		Assert.Contains("message: next", Lines());

		// Walking back costs one stamina too: 20 → 19 → 18.
		StepTo(NoEvent, "ClickLeftArrow");
		Assert.Contains("stamina: 18", Lines());
		Assert.Contains("depth: 0", Lines());
		Assert.Contains("message: 歩みを戻した..", Lines());
		Assert.DoesNotContain("uncle", Images());
	}

	[Fact]
	public void WalkingIsRefusedWithoutStaminaOrBehindDepthZero()
	{
		StartGame();
		// With 0 stamina each arrow shows its own refusal, and neither stamina nor depth changes.
		Hero.stamina = 0;
		Tap("ClickRightArrow");
		Wait(0.5);
		Assert.Contains("message: モチベが足りない！！", Lines());
		Tap("ClickLeftArrow");
		Wait(0.5);
		Assert.Contains("message: 疲れて動けない！！", Lines());
		Assert.Equal((0, 0), (Hero.stamina, Hero.depth));

		Hero.stamina = 20;
		// At depth 0 the left arrow is refused before any stamina is spent.
		Tap("ClickLeftArrow");
		Wait(0.5);
		Assert.Contains("message: これ以上戻ることはできない", Lines());
		Assert.Equal((20, 0), (Hero.stamina, Hero.depth));
		Assert.Contains("depth: 0", Lines());
	}

	[Fact]
	public void UncleGivesTheListedPhantomsNotOwned()
	{
		StartGame();
		// Taking ＢＢ弾 out of the owned list and clearing its flag leaves it as the only listed
		// phantom the hero lacks, so the uncle must give that one.
		Phantom bb = PlayerStatas.havingPhantom.Single(p => p.name == "ＢＢ弾");
		PlayerStatas.havingPhantom.Remove(bb);
		bb.alreadyHave = false;
		Tap("ClickRightArrow");
		Wait(0.6);

		Tap("ClickUncle");
		Wait(2);
		Assert.Contains("message: なんと無償でファントムを頂いた！！", Lines());
		Assert.Contains(bb, PlayerStatas.HavingPhantomGet());
		// The count is back to the starting 6.
		Assert.Equal(6, PlayerStatas.HavingPhantomCount());
		Assert.True(bb.alreadyHave);
	}

	[Fact]
	public void TreasureBoxGivesAPhantomOrAnItem()
	{
		StartGame();
		Tap("ClickRightArrow");
		Wait(0.6);
		var area = Live<BackForestScript>();
		// The box roll: 0–2 an item, 3–4 a phantom (an item instead if that one is owned already).
		foreach (bool phantom in new[] { true, false })
		{
			StepTo(Juel);
			Assert.Contains("message: 宝箱だ！", Lines());
			int items = PlayerStatas.HavingItemCount(), phantoms = PlayerStatas.HavingPhantomCount();
			// The seed must put Random.Range(0, 5) on the wanted side of 3. For a phantom, the
			// area's phantom must also be unowned, so the item fallback cannot occur.
			Seed(() => Random.Range(0, 5) >= 3 == phantom && (!phantom || !area.GetPhantomThisArea().alreadyHave));
			Tap("ClickJuel");
			Wait(0.5);
			Assert.Equal((items + (phantom ? 0 : 1), phantoms + (phantom ? 1 : 0)), (PlayerStatas.HavingItemCount(), PlayerStatas.HavingPhantomCount()));
			string got = phantom ? "<ファントム>" + PlayerStatas.havingPhantom.Last().name : "<アイテム>" + PlayerStatas.havingItem.Last().name;
			Assert.Contains("message: " + got + "を手に入れた!", Lines());
		}
	}

	[Fact]
	public void TreasureBoxWithAFullBagMissesTheItem()
	{
		StartGame();
		// Copies of the first item fill the bag up to 20, its limit.
		while (PlayerStatas.HavingItemCount() < 20)
			PlayerStatas.HavingItemAdd(PlayerStatas.havingItem[0]);
		Tap("ClickRightArrow");
		Wait(0.6);
		StepTo(Juel);
		// A box roll of 0 to 2 picks an item, which the full bag cannot take, so the count stays
		// 20 and the message takes its other ending.
		Seed(() => Random.Range(0, 5) <= 2);
		Tap("ClickJuel");
		Wait(0.5);
		Assert.Equal(20, PlayerStatas.HavingItemCount());
		Assert.Contains(Lines(), l => l.StartsWith("message: <アイテム>") && l.EndsWith("を手に入れたかった!"));
	}

	[Fact]
	public void SpringRestoresHPAndMP()
	{
		StartGame();
		Tap("ClickRightArrow");
		Wait(0.6);
		StepTo(roll => roll >= 0.65f && roll < 0.7f);
		Assert.Contains("message: 泉が湧き出している！", Lines());
		Hero.HP = 10;
		Hero.MP = 1;
		Tap("ClickLake");
		// Nothing is restored at the moment of the tap; the refill happens within the next 0.5 s.
		Assert.Equal(10, Hero.HP);
		Wait(0.5);
		Assert.Equal((100, 30), (Hero.HP, Hero.MP));
		Assert.Contains("message: HPとMPが全回復した！！", Lines());
	}

	[Fact]
	public void AdsRefillStaminaOnlyWhenReady()
	{
		StartGame();
		Hero.stamina = 3;
		// Advertisement.ready starts false here, so the tap shows the offline message and stamina
		// stays at 3.
		Tap("ClickAds");
		Wait(1.3);
		Assert.Contains("message: ネットに繋いでない・・・？", Lines());
		Assert.Contains("stamina: 3", Lines());

		// A skipped ad gives nothing.
		Advertisement.ready = true;
		Advertisement.result = ShowResult.Skipped;
		Tap("ClickAds");
		Wait(1.3);
		Assert.Equal(3, Hero.stamina);

		// Only a Finished result refills stamina, up to its max of 20.
		Advertisement.result = ShowResult.Finished;
		Tap("ClickAds");
		Wait(1.3);
		Assert.Contains("stamina: 20", Lines());
		Assert.Equal(20, Hero.stamina);
	}

	[Fact]
	public void StaminaRegainsOneEvery15SecondsUpToMax()
	{
		StartGame();
		Tap("ClickRightArrow");
		// The step spends one (20 → 19). After 10 s it is still 19, after 17 s, past the 15 s
		// mark, it is 20, and a further 16 s does not take it above 20.
		Wait(10);
		Assert.Contains("stamina: 19", Lines());
		Wait(7);
		Assert.Contains("stamina: 20", Lines());
		Wait(16);
		Assert.Contains("stamina: 20", Lines());
	}

	[Fact]
	public void NightFallsOneStepBeforeAnUnbeatenBossAndEveryBossIsFought()
	{
		StartGame();
		Color back() => Live<BackForestScript>().backImage.color;
		Hero.depth = 48;
		Assert.Equal(1f, back().a);
		// Stepping from 48 to 49, just before the unbeaten boss at 50, halves the background's
		// alpha to about 0.5 and shows a warning.
		Tap("ClickRightArrow");
		Wait(1.5);
		Assert.Contains("depth: 49", Lines());
		Assert.Contains("message: 前方から強敵の気配を感じる", Lines());
		Assert.Equal(0.5f, back().a, 0.02f);

		// Stepping back to 48 returns the alpha to 1.
		StepTo(NoEvent, "ClickLeftArrow");
		Wait(1);
		Assert.Contains("depth: 48", Lines());
		Assert.Equal(1f, back().a, 0.02f);

		// The second boss waits at depth 100.
		Hero.depth = 99;
		// The step from 99 to 100 starts the battle even though the event roll is in the no-event
		// band.
		StepTo(NoEvent);
		Wait(3);
		Assert.Equal("InBattle", Application.loadedLevelName);
	}
}
