/*
 * Each test starts the game, opens the menu from the dungeon and moves between pages with Go,
 * which taps and then waits 1 s for the next page to open. Taps that stay on the same page are
 * made directly with Program.Tap, whose second argument picks the row. Pages are read through the
 * text and image fields of their live view scripts: Texts takes the first rows, Marks tells which
 * rows show the equipped mark, and Rows builds the expected pattern of ten rows. Every slot of the
 * main and sub assets holds both a phantom and an index into the owned list (-1 for an empty low
 * slot), and AssertSlotsFollowTheirPhantoms checks that the two still agree after drops and sorts
 * change that list.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menu and its Item, Phantom and Asset A/B/C pages, played by taps; then the rules
// they rest on (item effects, equip refusals in Asset C, the index shift of a drop).
public class MenuTests : Play
{
	// A tap that changes the scene, and the wait for the next page's opening to end.
	static void Go(string target, int n = 0)
	{
		Program.Tap(target, n);
		Wait(1);
	}

	static void OpenMenu(params string[] pages)
	{
		Go("DungeonButtonControll.ClickMenu");
		foreach (string page in pages)
			Go(page);
	}

	/// <summary>
	/// Row 1 of ItemListData holds the Using items. First throws when no name matches, so a
	/// misspelt name fails the test at once.
	/// </summary>
	static Using Item(string name) => Enumerable.Range(0, ItemListData.MaxValue)
		.Select(i => ItemListData.Item[1, i].pointer).OfType<Using>().First(u => u.name == name);

	static Phantom Table(string name) => Enumerable.Range(0, ItemListData.MaxValue)
		.Select(i => ItemListData.Item[0, i].pointer).OfType<Phantom>().First(p => p.name == name);

	static string[] Texts(Text[] texts, int count) => texts.Take(count).Select(t => t.text).ToArray();

	static bool[] Marks(Text[] equipTexts) => equipTexts.Select(t => t.enabled).ToArray();

	/// <summary>
	/// Rows(0, 2) gives ten booleans that are true only at 0 and 2; Rows() gives ten false values.
	/// </summary>
	static bool[] Rows(params int[] on) => Enumerable.Range(0, 10).Select(on.Contains).ToArray();

	// Every slot's index into the owned list names the phantom the slot holds.
	static void AssertSlotsFollowTheirPhantoms()
	{
		var owned = PlayerStatas.HavingPhantomGet();
		foreach (Asset a in new[] { PlayerStatas.mainAsset, PlayerStatas.subAsset })
		{
			Assert.Same(a.high, owned[a.targetNumHigh]);
			Assert.Same(a.middle, owned[a.targetNumMiddle]);
			// Only the low slot is skipped when it is -1; the high and middle indices are always
			// checked.
			if (a.targetNumLow != -1)
				Assert.Same(a.low, owned[a.targetNumLow]);
		}
	}

	/// <summary>
	/// The starting owned order: the first three fill the main asset's high, middle and low slots,
	/// and the next three fill the sub asset's.
	/// </summary>
	static readonly string[] StartPhantoms = { "白樺の木の枝", "ペンペン草", "ビニール袋", "カラスの羽", "ＢＢ弾", "ブリーフ" };

	[Fact]
	public void MenuShowsStatusAndMainAssetAndLeadsToEachPageAndBackToTheDungeon()
	{
		StartGame();
		Transform dungeon = GameObject.Find("Dungeon").transform;
		// The dungeon's x position is saved so the return can be checked to leave the dungeon
		// where it was.
		float x = dungeon.position.x;
		PlayerStatas.Player.HP = 70;
		PlayerStatas.Player.exp = 3;
		// A tap during the menu's opening is ignored.
		Program.Tap("DungeonButtonControll.ClickMenu");
		Wait(0.3);
		Program.Tap("MenuButton.ClickItem");
		// The Item tap came 0.3 s into the menu's opening and was dropped, so after 1 s in total
		// the scene is still Menu.
		Wait(0.7);

		Assert.Equal("Menu", Scene);
		MenuControllScript menu = Live<MenuControllScript>();
		Assert.Equal("1", menu.lv.text);
		// At level 1 the hero needs 10 exp, and 3 of them are held.
		Assert.Equal("3 / 10", menu.exp.text);
		Assert.Equal("70 / 100", menu.hpText.text);
		Assert.Equal("30 / 30", menu.mpText.text);
		Assert.Equal("白樺の木の枝\nペンペン草\nビニール袋", menu.phantomText.text);
		Assert.Equal("5\n0\n0", menu.leftPatamText.text);
		Assert.Equal("2\n2\n0", menu.rightPatamText.text);
		Assert.Equal("斬る", menu.skillText.text);

		// Each page's return reloads the menu, which still shows the HP set above.
		foreach (var (tap, page, back) in new[] {
			("ClickItem", "Menu_Item", "Menu_ItemButton"),
			("ClickPhantom", "Menu_Phantom", "MenuPhantomButton"),
			("ClickAsset", "Menu_Asset_A", "MenuAssetAButton") })
		{
			Go("MenuButton." + tap);
			Assert.Equal(page, Scene);
			Go(back + ".ClickReturn");
			Assert.Equal("Menu", Scene);
			Assert.Equal("70 / 100", Live<MenuControllScript>().hpText.text);
		}

		Go("MenuButton.ClickReturn");
		// Leaving the menu loads DummyDungeon, with stamina shown, the dungeon at the same x and
		// no walk animation running.
		Assert.Equal("DummyDungeon", Scene);
		Assert.Equal("20", Live<DungeonUIScript>().stamina.text);
		Assert.Equal(x, dungeon.position.x);
		Assert.False(Live<DungeonControllScript>().AnimationOn);
	}

	[Fact]
	public void ItemPageListsPagesCommentsUsesAndDrops()
	{
		StartGame();
		// Nine 米粒 added to the two starting items make 11; a page shows 10 rows, so the eleventh
		// goes to page 2.
		for (int i = 0; i < 9; i++)
			PlayerStatas.HavingItemAdd(Item("米粒"));
		PlayerStatas.Player.HP = 30;
		OpenMenu("MenuButton.ClickItem");
		MenuItemViewList list = Live<MenuItemViewList>();
		MenuItemControllScript page = Live<MenuItemControllScript>();

		Assert.Equal("11 / 20", page.haveItemText.text);
		Assert.Equal(new[] { "おにぎり", "雀のなみだ" }.Concat(Enumerable.Repeat("米粒", 8)), Texts(list.ItemTexts, 10));
		Assert.Equal("1", list.pageText.text);
		Program.Tap("Menu_ItemButton.ClickScrollDown");
		Assert.Equal("2", list.pageText.text);
		Assert.Equal(new[] { "米粒", "" }, Texts(list.ItemTexts, 2));
		// Scrolling down from the last page stays on page 2.
		Program.Tap("Menu_ItemButton.ClickScrollDown");
		Assert.Equal("2", list.pageText.text);
		Program.Tap("Menu_ItemButton.ClickScrollUp");
		Assert.Equal("1", list.pageText.text);
		Assert.Equal("おにぎり", list.ItemTexts[0].text);

		Program.Tap("Menu_ItemButton.ClickItem", 1);
		Assert.Equal("ＭＰがごく微量回復する。", page.comment.text);
		Program.Tap("Menu_ItemButton.ClickItem", 0);
		Assert.Equal("ＨＰが多少回復する。", page.comment.text);

		// Using the selected おにぎり raises HP from 30 to 100 and removes it. The rows then move up,
		// so 雀のなみだ takes row 0, stays selected and has its comment shown.
		Program.Tap("Menu_ItemButton.ClickUse");
		Assert.Equal(100, PlayerStatas.Player.HP);
		Assert.Equal("100 / 100", page.hpText.text);
		Assert.Equal("10 / 20", page.haveItemText.text);
		Assert.Equal("雀のなみだ", list.ItemTexts[0].text);
		Assert.Equal("ＭＰがごく微量回復する。", page.comment.text);

		// Drop removes 雀のなみだ without using it, so MP stays 30, nine 米粒 remain and row 9 is empty.
		Program.Tap("Menu_ItemButton.ClickDrop");
		Assert.Equal(30, PlayerStatas.Player.MP);
		Assert.Equal(Enumerable.Repeat("米粒", 9), PlayerStatas.HavingItemGet().Select(u => u.name));
		Assert.Equal(new[] { "米粒", "" }, Texts(list.ItemTexts, 10).Skip(8));

		// Selecting an empty row clears the comment.
		Program.Tap("Menu_ItemButton.ClickItem", 9);
		Assert.Equal("", page.comment.text);
	}

	[Fact]
	public void PhantomPageMarksEquippedShowsStatsDropsOnlyUnequippedAndPages()
	{
		StartGame();
		// ビー玉 becomes the seventh row, held by no slot.
		PlayerStatas.HavingPhantomAdd(Table("ビー玉"));
		OpenMenu("MenuButton.ClickPhantom");
		MenuPhantomViewList list = Live<MenuPhantomViewList>();
		MenuPhantomControllScript page = Live<MenuPhantomControllScript>();

		Assert.Equal(StartPhantoms.Append("ビー玉").Append(""), Texts(list.phantomTexts, 8));
		Assert.Equal(Rows(0, 1, 2, 3, 4, 5), Marks(list.equipTexts));

		// Row 4, ＢＢ弾, is equipped, so Drop is refused and the count stays 7.
		Program.Tap("MenuPhantomButton.ClickPhantom", 4);
		Assert.Equal("0\n1\n0", page.rawLeftParams.text);
		Assert.Equal("0\n0\n3", page.rawRightParams.text);
		Assert.Equal("魔矢\n<size=15>mp -10</size>", page.rawSkillParam.text);
		Program.Tap("MenuPhantomButton.ClickDrop");
		Assert.Equal(7, PlayerStatas.HavingPhantomCount());

		// Row 6, ビー玉, holds no slot and is dropped; no slot index needs to shift, because it came
		// after all of them.
		Program.Tap("MenuPhantomButton.ClickPhantom", 6);
		Program.Tap("MenuPhantomButton.ClickDrop");
		Assert.Equal(StartPhantoms, Names(PlayerStatas.HavingPhantomGet()));
		Assert.Equal("", list.phantomTexts[6].text);
		AssertSlotsFollowTheirPhantoms();

		// All seven phantoms fit on page 1, so page 2 shows blank rows and no marks.
		Program.Tap("MenuPhantomButton.ClickScrollDown");
		Assert.Equal("2", list.pageText.text);
		Assert.All(list.phantomTexts, t => Assert.Equal("", t.text));
		Assert.Equal(Rows(), Marks(list.equipTexts));
		Program.Tap("MenuPhantomButton.ClickScrollUp");
		Assert.Equal("1", list.pageText.text);
		Assert.Equal(StartPhantoms, Texts(list.phantomTexts, 6));
		Assert.Equal(Rows(0, 1, 2, 3, 4, 5), Marks(list.equipTexts));
	}

	// The sort (refused while the cursor is on an equipped row)
	[Fact]
	public void SortPutsOwnedPhantomsInTableOrderAndKeepsEverySlotOnItsPhantom()
	{
		StartGame();
		// Table entry 2, 忘れな草, is added after the starting six.
		PlayerStatas.HavingPhantomAdd((Phantom)ItemListData.Item[0, 2].pointer);
		OpenMenu("MenuButton.ClickPhantom");
		MenuPhantomViewList list = Live<MenuPhantomViewList>();

		// The first Sort leaves the order unchanged, because the cursor has not yet been moved to
		// the unequipped row 6.
		Program.Tap("MenuPhantomButton.ClickSort");
		Assert.Equal(StartPhantoms.Append("忘れな草"), Names(PlayerStatas.HavingPhantomGet()));

		Program.Tap("MenuPhantomButton.ClickPhantom", 6);
		Program.Tap("MenuPhantomButton.ClickSort");
		// After the sort the owned list follows table order and each slot index moves with its
		// phantom. 忘れな草, which holds no slot, lands at row 1, so every row but 1 is marked.
		string[] sorted = { "ペンペン草", "忘れな草", "ＢＢ弾", "ビニール袋", "ブリーフ", "白樺の木の枝", "カラスの羽" };
		Assert.Equal(sorted, Names(PlayerStatas.HavingPhantomGet()));
		AssertSlotsFollowTheirPhantoms();
		Assert.Equal(sorted, Texts(list.phantomTexts, 7));
		Assert.Equal(Rows(0, 2, 3, 4, 5, 6), Marks(list.equipTexts));
	}

	// Asset A shows main or sub; Asset B highlights the chosen slot and shows its icon
	[Fact]
	public void AssetPagesShowMainOrSubAndTheChosenSlot()
	{
		StartGame();
		OpenMenu();
		// A tap during the page's opening is ignored.
		Program.Tap("MenuButton.ClickAsset");
		// The Edit tap came 0.16 s into Asset A's opening and was dropped, so the scene is still
		// Menu_Asset_A.
		Wait(0.16);
		Program.Tap("MenuAssetAButton.ClickEdit");
		Wait(0.84);
		Assert.Equal("Menu_Asset_A", Scene);
		MenuAssetAControllScript a = Live<MenuAssetAControllScript>();
		Assert.Equal("MainAsset", a.selectAssetText.text);
		Assert.Equal("白樺の木の枝\nペンペン草\nビニール袋", a.Phantoms.text);
		// ClickSubAsset switches the page to the sub asset without changing the scene.
		Program.Tap("MenuAssetAButton.ClickSubAsset");
		Assert.Equal("SubAsset", a.selectAssetText.text);
		Assert.Equal("カラスの羽\nＢＢ弾\nブリーフ", a.Phantoms.text);
		Assert.Equal("魔矢\n<size=15>mp -10</size>", a.skillParam.text);

		// Edit carries the chosen sub asset into Asset B, which opens on the high slot: its image
		// is on and the icon is the high phantom, カラスの羽.
		Go("MenuAssetAButton.ClickEdit");
		Assert.Equal("Menu_Asset_B", Scene);
		MenuAssetBControllScript b = Live<MenuAssetBControllScript>();
		MenuAssetBPhantomView view = Live<MenuAssetBPhantomView>();
		Image seiken = view.seikenImage.GetComponent<Image>();
		Assert.Equal("SubAsset", b.selectAssetText.text);
		Assert.Equal(new[] { "カラスの羽", "ＢＢ弾", "ブリーフ" }, new[] { b.highName.text, b.middleName.text, b.lowName.text });
		Assert.True(view.highPhantomImage.enabled);
		Assert.Same(SystemDictionaryData.phantomIconTextureDictionary["カラスの羽"], seiken.sprite);

		// Choosing Low sets the selection flag, moves the highlight and the white text to the low
		// row, and shows ブリーフ's stats, skill and icon.
		Program.Tap("MenuAssetBButton.ClickLowPhantom");
		Assert.Equal("LowPhantom", SystemData.FlagInMenu_SelectingPhantom);
		Assert.Equal(new[] { false, false, true }, new[] { view.highPhantomImage.enabled, view.middlePhantomImage.enabled, view.lowPhantomImage.enabled });
		Assert.Equal(Color.white, view.lowPhantomTexts[0].color);
		Assert.NotEqual(Color.white, view.highPhantomTexts[0].color);
		Assert.Equal("0\n0\n0", b.rawLeftParams.text);
		Assert.Equal("1\n3\n0", b.rawRightParams.text);
		Assert.Equal("棒立", b.rawSkillParam.text);
		Assert.Same(SystemDictionaryData.phantomIconTextureDictionary["ブリーフ"], seiken.sprite);
	}

	// Asset C equips a phantom from the list into the chosen slot, and unequips it
	[Fact]
	public void AssetCEquipsIntoTheChosenSlotAndUnequips()
	{
		StartGame();
		Phantom forgetMeNot = Table("忘れな草");
		PlayerStatas.HavingPhantomAdd(forgetMeNot);
		// In Asset B, Low is chosen on the main asset before Decide opens Asset C for that slot.
		OpenMenu("MenuButton.ClickAsset", "MenuAssetAButton.ClickEdit");
		Program.Tap("MenuAssetBButton.ClickLowPhantom");
		Go("MenuAssetBButton.ClickDecide");
		Assert.Equal("Menu_Asset_C", Scene);
		MenuAssetCViewList list = Live<MenuAssetCViewList>();
		MenuAssetCControllScript page = Live<MenuAssetCControllScript>();
		Asset main = PlayerStatas.mainAsset;
		Assert.Equal("<< Main", list.selectedAssetArea.text);
		Assert.Equal("<< Low", list.selectedPhantomArea.text);
		// The page opens with the cursor on the row the slot holds.
		Assert.Equal(Rows(2), list.selectImages.Select(i => i.enabled).ToArray());
		Assert.Equal(StartPhantoms.Append("忘れな草"), Texts(list.phantomTexts, 7));

		// Row 6 is 忘れな草. Equip sets the phantom and its index 6 together and recomputes the totals
		// at once; the mark moves from row 2 to row 6.
		Program.Tap("MenuAssetCButton.ClickPhantom", 6);
		Assert.Equal("3\n0\n2", page.rawLeftParams.text);
		Program.Tap("MenuAssetCButton.ClickEquip");
		Assert.Same(forgetMeNot, main.low);
		Assert.Equal(6, main.targetNumLow);
		Assert.Equal((5, 2, 0), (main.processTotal.fight, main.processTotal.past, main.processTotal.patience));
		Assert.Equal(Rows(0, 1, 3, 4, 5, 6), Marks(list.equipTexts));

		// Unequip puts a phantom named None in the slot and sets the index to -1, and the totals
		// lose 忘れな草's past.
		Program.Tap("MenuAssetCButton.ClickUnequip");
		Assert.Equal("None", main.low.name);
		Assert.Equal(-1, main.targetNumLow);
		Assert.Equal((5, 0, 0), (main.processTotal.fight, main.processTotal.past, main.processTotal.patience));
		Assert.Equal(Rows(0, 1, 3, 4, 5), Marks(list.equipTexts));

		Go("MenuAssetCButton.ClickReturn");
		Assert.Equal("Menu_Asset_B", Scene);
		// Asset B shows the emptied slot by the name None.
		Assert.Equal("None", Live<MenuAssetBControllScript>().lowName.text);
	}

	// Every effect type of a used item, the caps of HP, MP and stamina, an effect the menu does
	// not apply, and a use on an empty row.
	[Fact]
	public void ItemEffectsApplyByTypeCappingHpMpAndStaminaButRaisingTheMax()
	{
		StartGame();
		// The bag is emptied and refilled with one item for each effect, so each ClickUse acts on
		// row 0, and the rows move up after each use.
		PlayerStatas.havingItem.Clear();
		foreach (string name in new[] { "米粒", "おいしい水", "偉人の言葉", "時じくの香の木の実", "八塩折りの酒", "紅天狗茸" })
			PlayerStatas.HavingItemAdd(Item(name));
		Player player = PlayerStatas.Player;
		player.HP = 50;
		player.MP = 25;
		player.stamina = 15;
		OpenMenu("MenuButton.ClickItem");

		Program.Tap("Menu_ItemButton.ClickUse");
		// HP goes from 50 to 60, MP from 25 to its max of 30, and stamina from 15 to its max of
		// 20.
		Assert.Equal(60, player.HP);
		Program.Tap("Menu_ItemButton.ClickUse");
		Assert.Equal(30, player.MP);
		Program.Tap("Menu_ItemButton.ClickUse");
		Assert.Equal(20, player.stamina);
		// The next two items raise maxHP from 100 to 101 and maxMP from 30 to 31, while HP and MP
		// keep their values.
		Program.Tap("Menu_ItemButton.ClickUse");
		Assert.Equal((60, 101), (player.HP, player.maxHP));
		Program.Tap("Menu_ItemButton.ClickUse");
		Assert.Equal((30, 31), (player.MP, player.maxMP));
		// The sixth item is used up but changes none of HP, MP or stamina.
		Program.Tap("Menu_ItemButton.ClickUse");
		Assert.Empty(PlayerStatas.HavingItemGet());
		Assert.Equal((60, 30, 20), (player.HP, player.MP, player.stamina));
		// A use with the bag empty changes nothing, and the texts show the raised maxima.
		Program.Tap("Menu_ItemButton.ClickUse");
		Assert.Equal("60 / 101", Live<MenuItemControllScript>().hpText.text);
		Assert.Equal("30 / 31", Live<MenuItemControllScript>().mpText.text);
	}

	// Asset C refuses to equip or unequip on a row held by another slot of either asset, and
	// to equip an empty row.
	[Fact]
	public void AssetCRefusesRowsHeldByOtherSlotsAndEmptyRows()
	{
		StartGame();
		OpenMenu("MenuButton.ClickAsset", "MenuAssetAButton.ClickEdit", "MenuAssetBButton.ClickDecide");
		// Without a choice in Asset B, Asset C opens on the main asset's high slot.
		Assert.Equal("<< High", Live<MenuAssetCViewList>().selectedPhantomArea.text);
		Asset main = PlayerStatas.mainAsset, sub = PlayerStatas.subAsset;
		Phantom[] slots = { main.high, main.middle, main.low, sub.high, sub.middle, sub.low };

		// Row 1 belongs to main middle and row 3 to sub high, both slots other than main high, and
		// row 8 is empty.
		foreach (int row in new[] { 1, 3, 8 })
		{
			Program.Tap("MenuAssetCButton.ClickPhantom", row);
			Assert.False(Live<MenuAssetCViewList>().equipIcon.GetComponent<Shadow>().enabled);
			Program.Tap("MenuAssetCButton.ClickEquip");
			Program.Tap("MenuAssetCButton.ClickUnequip");
			// Neither Equip nor Unequip changed any slot or any index.
			Assert.Equal(slots, new[] { main.high, main.middle, main.low, sub.high, sub.middle, sub.low });
			Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, new[] { main.targetNumHigh, main.targetNumMiddle, main.targetNumLow, sub.targetNumHigh, sub.targetNumMiddle, sub.targetNumLow });
		}
	}

	// Dropping a phantom before equipped ones shifts their slot indices down by one, and the
	// drop guard follows the shift.
	[Fact]
	public void DropBeforeEquippedPhantomsShiftsTheirSlotIndices()
	{
		StartGame();
		Asset main = PlayerStatas.mainAsset, sub = PlayerStatas.subAsset;
		// Emptying the main asset's low slot frees ビニール袋 at row 2 so that it can be dropped.
		main.low = new Phantom();
		main.targetNumLow = -1;
		PlayerStatas.UpdataProcessAssetData();
		OpenMenu("MenuButton.ClickPhantom");
		MenuPhantomViewList list = Live<MenuPhantomViewList>();

		Program.Tap("MenuPhantomButton.ClickPhantom", 2);
		Program.Tap("MenuPhantomButton.ClickDrop");
		Assert.Equal(new[] { "白樺の木の枝", "ペンペン草", "カラスの羽", "ＢＢ弾", "ブリーフ" }, Names(PlayerStatas.HavingPhantomGet()));
		// The indices above the dropped row fall by one (3, 4, 5 become 2, 3, 4), and -1 stays as
		// it is.
		Assert.Equal(new[] { 0, 1, -1, 2, 3, 4 }, new[] { main.targetNumHigh, main.targetNumMiddle, main.targetNumLow, sub.targetNumHigh, sub.targetNumMiddle, sub.targetNumLow });
		AssertSlotsFollowTheirPhantoms();
		Assert.False(Table("ビニール袋").alreadyHave);
		Assert.Equal(Rows(0, 1, 2, 3, 4), Marks(list.equipTexts));

		// The cursor is still on row 2, which now holds カラスの羽, the phantom in sub high, so the
		// second Drop is refused.
		Program.Tap("MenuPhantomButton.ClickDrop");
		Assert.Equal(5, PlayerStatas.HavingPhantomCount());
	}
}
