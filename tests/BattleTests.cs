/*
 * Plays battles through taps and checks the damage bands, MP costs, healing, drops, level-up, the
 * win and loss outcomes and a change of asset in the middle of a fight. Each test reaches a fight
 * through EnterBattle, which taps right until the scene becomes InBattle, or through
 * EnterBossBattle, which steps from depth 49. Equipment is changed by putting a phantom from row 0
 * of ItemListData into the main asset's high slot and then calling UpdataProcessAssetData, which
 * recomputes the processed totals that the damage checks read. Enemy and Control are looked up
 * again on every read, so they always give the current battle's monster and script.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

public class BattleTests : Play
{
	// Walks ahead until a random battle starts; the first step always brings the uncle instead.
	static void EnterBattle()
	{
		StartGame();
		// Stops after 19 taps, waiting 2.5 s after each one; if no battle has begun by then, the
		// assert below fails.
		for (int step = 0; step < 19 && Scene != "InBattle"; step++)
		{
			Program.Tap("DungeonButtonControll.ClickRightArrow");
			Wait(2.5);
		}
		Assert.Equal("InBattle", Scene);
		Wait(1);
	}

	// The boss waits at depth 50.
	static void EnterBossBattle()
	{
		StartGame();
		// One right tap from 49 reaches the boss, and the 3 s wait lets the battle scene load
		// before the checks.
		PlayerStatas.Player.depth = 49;
		Program.Tap("DungeonButtonControll.ClickRightArrow");
		Wait(3);
		Assert.Equal("InBattle", Scene);
		Assert.Equal("羽根つきアリ", Enemy.name);
	}

	/// <summary>
	/// Scans row 0 of ItemListData, which holds the phantoms, across all MaxValue entries and
	/// returns the first entry with that name. It returns null when no name matches, and the cast
	/// assumes that a matching entry is a Phantom.
	/// </summary>
	static Phantom Table(string name)
	{
		for (int i = 0; i < ItemListData.MaxValue; i++)
		{
			if (ItemListData.Item[0, i].pointer.name == name)
				return (Phantom)ItemListData.Item[0, i].pointer;
		}
		return null;
	}

	static void EquipMainHigh(string name)
	{
		// Recomputes processTotal from the new slot, because the damage checks read processTotal
		// and not the slot itself.
		PlayerStatas.mainAsset.high = Table(name);
		PlayerStatas.UpdataProcessAssetData();
	}

	static MonsterBase Enemy => SystemData.FlagInDungeon_SelectingMonster;

	static BattleControlScript Control => Live<BattleControlScript>();

	// 斬る: fight²/2 over 0.3 to 0.25 times the enemy's patience, +2 at the top, 1 at the least.
	[Fact]
	public void BattleStartsOnTheMainAssetAndTheMonsterHitsBack()
	{
		EnterBattle();
		string screen = Show();
		Assert.Contains("enemyName: " + Enemy.name + "\n", screen);
		Assert.Contains("enemyHP: " + Enemy.maxHP + " / " + Enemy.maxHP + "\n", screen);
		Assert.Contains("heroHP: 100 / 100\n", screen);
		Assert.Equal("AttackMain", Control.SelectingCommand);

		Program.Tap("BattleButton.ClickAttackMain");
		Wait(3);
		float fight = PlayerStatas.mainAsset.processTotal.fight;
		float patience = Enemy.patience;
		// The band brackets fight²/2 over 0.3 to 0.25 times patience, plus 2. With the starting
		// fight of 5 and an enemy patience of 2, fight²/2 is 12.5, so the low end is
		// (int)(12.5/0.6) = 20 and the high end is 12.5/0.5 + 2 = 27.
		Assert.InRange(Control.DamageToEnemy, (int)(fight * fight / 2 / (patience * 0.3f)), fight * fight / 2 / (patience / 4f) + 2);
		// One hit is taken off full HP, so the enemy's HP is maxHP minus that damage; in the same
		// way the hero's HP is 100 minus the enemy's single strike.
		Assert.Equal(Enemy.maxHP - Control.DamageToEnemy, Control.EnemyHP);
		Assert.Equal(100 - Control.DamageToHero, PlayerStatas.Player.HP);
		screen = Show();
		Assert.Contains("assetName: ● MainAsset\n", screen);
		Assert.Contains("skillName: 斬る\n", screen);
		Assert.Contains("battleText:   " + Enemy.name + "の「突進」！ /  ヒーローに / " + Control.DamageToHero + "のダメージ！！", screen);
		// A false animationOn shows that the whole turn ended within the 3 s wait, so the screen
		// takes taps again.
		Assert.False(Control.animationOn);
	}

	// 魔矢 costs 10 MP and adds 50; under 10 MP the tap is refused and no turn starts.
	[Fact]
	public void MagicArrowCostsMpAndIsRefusedUnderTen()
	{
		EnterBossBattle();
		Program.Tap("BattleButton.ClickAttackSub");
		Wait(3);
		float dream = PlayerStatas.subAsset.processTotal.dream;
		float enlightenment = Enemy.enlightenment;
		// MP starts at 30, and one cast at a cost of 10 leaves 20.
		Assert.Equal(20, PlayerStatas.Player.MP);
		// This is the 斬る band moved up by 50, computed from the sub asset's dream against the
		// enemy's enlightenment instead of fight against patience.
		Assert.InRange(Control.DamageToEnemy, 50 + (int)(dream * dream / 2 / (enlightenment * 0.3f)), 53 + dream * dream / 2 / (enlightenment / 4f));
		Assert.Contains("skillName: 魔矢\n", Show());

		// At 9 MP, one short of the cost, the next tap must leave MP and the enemy's HP as they
		// were and start no animation.
		PlayerStatas.Player.MP = 9;
		int enemyHP = Control.EnemyHP;
		Program.Tap("BattleButton.ClickAttackSub");
		Wait(3);
		Assert.Equal(9, PlayerStatas.Player.MP);
		Assert.Equal(enemyHP, Control.EnemyHP);
		Assert.False(Control.animationOn);
	}

	// 回復 needs 20 MP, costs 20 and heals 500 up to maxHP; 棒立 does nothing at all.
	[Fact]
	public void HealIsCappedAndStandingStillDoesNoDamage()
	{
		EnterBossBattle();
		EquipMainHigh("やさしい言葉");
		// 19 is one short of the 20 needed, so HP stays 100: the tap is refused and the enemy does
		// not strike either.
		PlayerStatas.Player.MP = 19;
		Program.Tap("BattleButton.ClickAttackMain");
		Wait(3);
		Assert.Equal(100, PlayerStatas.Player.HP);
		Assert.Equal(19, PlayerStatas.Player.MP);

		PlayerStatas.Player.MP = 20;
		// From 50 HP, healing 500 stops at maxHP 100, and then the enemy's hit comes off, giving
		// 100 minus DamageToHero.
		PlayerStatas.Player.HP = 50;
		Program.Tap("BattleButton.ClickAttackMain");
		Wait(3);
		Assert.Equal(0, PlayerStatas.Player.MP);
		Assert.Equal(100 - Control.DamageToHero, PlayerStatas.Player.HP);
		// 回復 does no damage, so the enemy's HP stays full.
		Assert.Equal(Enemy.maxHP, Control.EnemyHP);

		EquipMainHigh("空っぽ");
		Program.Tap("BattleButton.ClickAttackMain");
		// The 0.3 s wait catches the message while it is on screen, and the remaining 2.7 s
		// completes the usual 3 s turn.
		Wait(0.3);
		Assert.Contains("ただ突っ立っている！！", Show());
		Wait(2.7);
		Assert.Equal(0, Control.DamageToEnemy);
		Assert.Equal(Enemy.maxHP, Control.EnemyHP);
	}

	// The boss at depth 50 drops 真社会性, a phantom, and its defeat leads to the Clear scene.
	[Fact]
	public void BeatingTheBossLevelsUpDropsAPhantomAndClears()
	{
		EnterBossBattle();
		// With chances of 0 and 1, the running totals are 0 and 1, so any roll from 0.01 to 1
		// skips the first entry and lands on the second.
		Enemy.havingThing[0].percent = 0;
		Enemy.havingThing[1].percent = 1;
		// エクスカリバー is equipped so that a single hit brings the boss to 0 HP within the 4 s wait.
		EquipMainHigh("エクスカリバー");

		Program.Tap("BattleButton.ClickAttackMain");
		Wait(4);
		Assert.Equal(0, Control.EnemyHP);
		Player player = PlayerStatas.Player;
		// One win takes level 1 to level 2 and resets exp to 0. The level-1 values 10, 100 and 30
		// become a maxExp of 14, a maxHP of 120 and a maxMP of 35.
		Assert.Equal((2, 0, 14, 120, 35), (player.lv, player.exp, player.maxExp, player.maxHP, player.maxMP));
		Assert.Contains("真社会性", Names(PlayerStatas.HavingPhantomGet()));
		// The flag is set on the table entry as well, not only in the owned list.
		Assert.True(Table("真社会性").alreadyHave);
		Wait(4);
		Assert.Equal("Clear", Scene);
	}

	// The drop roll takes the first band of the running totals that holds the roll.
	[Theory]
	[InlineData(0.1f, "米粒")]
	[InlineData(0.4f, "おにぎり")]
	[InlineData(0.8f, "おいしい水")]
	[InlineData(0.99f, null)]
	public void TheDropRollReadsRunningTotals(float roll, string drop)
	{
		EnterBattle();
		string[] names = { "米粒", "おにぎり", "おいしい水" };
		float[] percents = { 0.2f, 0.3f, 0.4f };
		// Chances of 0.2, 0.3 and 0.4 give running totals of 0.2, 0.5 and 0.9. A roll of 0.1 falls
		// in the first band, 0.4 in the second, 0.8 in the third, and 0.99, above 0.9, drops
		// nothing.
		for (int i = 0; i < 3; i++)
			Enemy.havingThing[i] = new HavingThing("Using", names[i], percents[i]);
		EquipMainHigh("エクスカリバー");
		// Finds a seed whose first Random.Range(0.01, 1) falls within 0.05 of the wanted roll.
		// Every case stays at least 0.05 inside its band (for example, 0.4 gives 0.35 to 0.45,
		// inside 0.2 to 0.5), so any matching seed gives the same drop.
		int seed = Enumerable.Range(0, 1000).First(s =>
		{
			Random.InitState(s);
			return System.Math.Abs(Random.Range(0.01f, 1f) - roll) < 0.05f;
		});
		int bag = PlayerStatas.HavingItemCount();

		Program.Tap("BattleButton.ClickAttackMain");
		// The seed is set after the tap and before the wait, so the rolls made while the turn
		// plays out start from that seed.
		Random.InitState(seed);
		Wait(4);
		// A drop adds exactly one item to the bag, and no drop leaves the count unchanged; the new
		// item is the last one in the list.
		Assert.Equal(drop == null ? bag : bag + 1, PlayerStatas.HavingItemCount());
		if (drop != null)
			Assert.Equal(drop, PlayerStatas.HavingItemGet().Last().name);
	}

	// A win leads back to the dungeon, which wakes from black where it was left.
	[Fact]
	public void WinningReturnsToTheDungeon()
	{
		EnterBattle();
		int depth = PlayerStatas.Player.depth;
		EquipMainHigh("エクスカリバー");
		Program.Tap("BattleButton.ClickAttackMain");
		// 8 s covers both the win and the load of the dungeon scene.
		Wait(8);
		Assert.Equal("DummyDungeon", Scene);
		Assert.Contains("depth: " + depth + "\n", Show());
		Assert.False(Live<DungeonControllScript>().AnimationOn);
		// A right tap after the return reaches one step deeper, which shows the dungeon takes
		// input again from the same depth.
		Program.Tap("DungeonButtonControll.ClickRightArrow");
		Wait(0.5);
		Assert.Contains("depth: " + (depth + 1) + "\n", Show());
	}

	// A loss takes every equipped phantom, fills HP and MP and sends the hero back to depth 0.
	[Fact]
	public void LosingTakesTheEquippedPhantomsAndSendsTheHeroHome()
	{
		EnterBattle();
		// Fight 200 lets the monster's first strike beat the hero, who has 100 HP.
		Enemy.fight = 200;
		Program.Tap("BattleButton.ClickAttackMain");
		Wait(8);
		Assert.Equal("DummyDungeon", Scene);
		Assert.Empty(PlayerStatas.HavingPhantomGet());
		// 白樺の木の枝 was a starting phantom in the main high slot; losing it clears the table flag as
		// well as the owned list.
		Assert.False(Table("白樺の木の枝").alreadyHave);
		Assert.Equal("None", PlayerStatas.mainAsset.high.name);
		// -1 is the index of an empty slot.
		Assert.Equal(-1, PlayerStatas.subAsset.targetNumLow);
		// HP and MP come back to their maxima of 100 and 30.
		Assert.Equal((100, 30, 0), (PlayerStatas.Player.HP, PlayerStatas.Player.MP, PlayerStatas.Player.depth));
		Assert.Contains("depth: 0\n", Show());
	}

	// Leaving for the asset pages and coming back unchanged costs nothing; a change costs a turn.
	[Fact]
	public void ChangingTheAssetInBattleCostsATurn()
	{
		EnterBattle();
		// A trip to Asset A and back with nothing changed must cost no turn: HP stays 100 and no
		// animation runs.
		Program.Tap("BattleButton.ClickAsset");
		Wait(1);
		Assert.Equal("Menu_Asset_A", Scene);
		Program.Tap("MenuAssetAButton.ClickReturn");
		Wait(1);
		Assert.Equal("InBattle", Scene);
		Assert.Equal(100, PlayerStatas.Player.HP);
		Assert.False(Control.animationOn);

		Program.Tap("BattleButton.ClickAsset");
		Wait(1);
		// Edit opens Asset B, Decide opens Asset C on the main asset's high slot, and Unequip
		// empties that slot.
		Program.Tap("MenuAssetAButton.ClickEdit");
		Wait(1);
		Program.Tap("MenuAssetBButton.ClickDecide");
		Wait(1);
		Assert.Equal("Menu_Asset_C", Scene);
		Program.Tap("MenuAssetCButton.ClickUnequip");
		Program.Tap("MenuAssetCButton.ClickReturn");
		Wait(1);
		Program.Tap("MenuAssetBButton.ClickReturn");
		Wait(1);
		Program.Tap("MenuAssetAButton.ClickReturn");
		// At 0.8 s the change message is on screen, before the enemy's turn plays out.
		Wait(0.8);
		Assert.Contains("アセットを組み替えた！！", Show());
		Wait(2.2);
		Assert.Equal("InBattle", Scene);
		Assert.Equal("None", PlayerStatas.mainAsset.high.name);
		// The change used the hero's turn, so the enemy's HP is untouched while the enemy's strike
		// still lands.
		Assert.Equal(Enemy.maxHP, Control.EnemyHP);
		Assert.Equal(100 - Control.DamageToHero, PlayerStatas.Player.HP);
		// Coming back must resume the same battle rather than start a second BattleControlScript.
		Assert.Single(Object.FindObjectsOfType<BattleControlScript>());
		Assert.False(Control.animationOn);
	}
}
