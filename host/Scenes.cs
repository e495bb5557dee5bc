/*
 * Builds each scene's objects for the engine. Start registers one builder per scene name before it
 * loads Boot. A builder creates roots with their scripts, sets by hand the parts a script needs,
 * and then calls Fill, which leaves any field that is already set. Objects made while a builder
 * runs are woken only after it returns, in component order. Objects passed to MakeAsset are never
 * woken there; they are kept as prefabs for Instantiate.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The game's scenes, built as the scene files would lay them out. Every public object field of a
/// script that is still empty after the hand-made parts gets a child named after the field, holding
/// that component (arrays: ten children); scripts on one object that name the same field share it.
/// Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("Boot", Boot);
		Engine.RegisterScene("Title", Title);
		Engine.RegisterScene("Dungeon", Dungeon);
		// DummyDungeon gets its script but no Fill, so its public object fields stay as its class
		// leaves them.
		Engine.RegisterScene("DummyDungeon", () => Root("DummyDungeon", typeof(DummyDungeonControllScript)));
		Engine.RegisterScene("InBattle", InBattle);
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("Menu_Item", () => Fill(Root("Menu_Item", typeof(MenuItemControllScript), typeof(MenuItemViewList), typeof(Menu_ItemButton), typeof(MenuSceneChangeAnim))));
		// EquipMarks runs after Fill, on equipTexts as Fill leaves it: when that field starts
		// empty, it holds ten placeholder Texts, equipTexts[0] to equipTexts[9], and each is
		// labelled E.
		Engine.RegisterScene("Menu_Phantom", () => EquipMarks(Fill(Root("Menu_Phantom", typeof(MenuPhantomControllScript), typeof(MenuPhantomViewList), typeof(MenuPhantomButton), typeof(MenuSceneChangeAnim))).GetComponent<MenuPhantomViewList>().equipTexts));
		Engine.RegisterScene("Menu_Asset_A", () => Fill(Root("Menu_Asset_A", typeof(MenuAssetAControllScript), typeof(MenuAssetAButton), typeof(MenuSceneChangeAnim))));
		Engine.RegisterScene("Menu_Asset_B", AssetB);
		Engine.RegisterScene("Menu_Asset_C", AssetC);
		Engine.RegisterScene("Clear", () => Root("Main Camera", typeof(Camera)));
	}

	// Registers the scenes and loads the boot scene, as the player does at launch.
	public static void Start()
	{
		// Register has to come first, because LoadScene looks the name up among the registered
		// builders. On a miss it only logs an error and builds nothing.
		Register();
		Engine.LoadScene("Boot");
	}

	static void Boot()
	{
		GameObject boot = Root("Boot", typeof(VoidStart), typeof(DontDestroyData));
		// Components are added, and woken after the builder returns, in the order listed.
		// SystemDictionaryData's Awake reads the item table, so ItemListData must stay ahead of
		// it.
		GameObject data = Root("DontDestroyData", typeof(SystemData), typeof(ItemListData), typeof(MonsterListData), typeof(SystemDictionaryData),
			typeof(PlayerStatas), typeof(Sounds), typeof(UnityAds), typeof(Effect));
		PlayerStatas statas = data.GetComponent<PlayerStatas>();
		statas.testHP = statas.testmaxHP = 100;
		statas.testMP = statas.testmaxMP = 30;
		statas.testLv = 1;
		statas.testStamina = statas.testMaxStamina = 20;
		statas.testDepth = 0;
		statas.testHavingItem = new[] { "おにぎり", "雀のなみだ" };
		statas.testHavingPhantom = new string[0];
		statas.testHighPhantom = statas.testMiddlePhantom = statas.testLowPhantom = "";
		// There is one icon for each index below ItemListData.MaxValue, because
		// SystemDictionaryData's Awake reads phantomIcons[i] for each of those indices. The array
		// is set before Fill, so Fill keeps it instead of making ten blank sprites.
		data.GetComponent<SystemDictionaryData>().phantomIcons = Enumerable.Range(0, ItemListData.MaxValue).Select(i => new Sprite { name = "icon" + i }).ToArray();
		// This Image is made before Fill, so any public Image field named black on these scripts
		// gets this black Image. Fill reuses a child of the same name and the component already on
		// it.
		Part<Image>(data, "black").color = new Color(0, 0, 0, 1);
		// Fill must precede MakeAsset, because MakeAsset takes the existing children out of the
		// world along with the object. Placeholder children made later would stay in the world as
		// live, woken objects.
		Fill(data);
		Engine.MakeAsset(data);
		boot.GetComponent<DontDestroyData>().dontDestroyData = data;
	}

	static void Title()
	{
		Root("Main Camera", typeof(Camera));
		Fill(Root("Title", typeof(TitleButton), typeof(ButtonInvisible), typeof(ScaleChange), typeof(StaticBatching)));
	}

	static void Dungeon()
	{
		Root("Main Camera", typeof(Camera));
		GameObject dungeon = Root("Dungeon", typeof(DungeonControllScript), typeof(DungeonButtonControll), typeof(DungeonSomeEvents), typeof(DungeonUIScript),
			typeof(BackForestScript), typeof(JustSelectObjects), typeof(DungeonScaleChange));
		dungeon.GetComponent<JustSelectObjects>().selected = new[] { dungeon };
		foreach (string name in new[] { "hero", "juelBox", "uncle" })
			Part<Image>(dungeon, name).gameObject.AddComponent<Animator>();
		// uncleText is a grandchild under uncleMessage. Fill's name lookups only reach the dungeon
		// object's direct children.
		Part<Text>(Child(dungeon, "uncleMessage"), "uncleText");
		GameObject message = Root("Message", typeof(Canvas), typeof(DungeonMessageScript));
		Part<Text>(message, "message").gameObject.AddComponent<Outline>();
		// The message canvas becomes a prefab after its Text child exists, so the child leaves the
		// world with it. The Canvas reference is set before Fill, so Fill keeps it.
		Engine.MakeAsset(message);
		dungeon.GetComponent<DungeonUIScript>().Message = message.GetComponent<Canvas>();
		Fill(dungeon);
	}

	static void InBattle()
	{
		Root("Camera", typeof(Camera));
		GameObject battle = Root("BattleControl", typeof(DestroySelfIfAlreadyExist), typeof(BattleControlScript), typeof(BattleButton),
			typeof(BattleInBattleAnimation), typeof(ConstantAnimeScript), typeof(BattleScaleChange));
		battle.GetComponent<BattleControlScript>().canvasInBattle = Root("CanvasInBattle", typeof(DestroySelfIfAlreadyExist));
		GameObject assetCanvas = Part<Canvas>(battle, "assetCanvas").gameObject;
		foreach (string name in new[] { "assetName", "skillName", "assetLeftParams", "assetRightParams" })
			Part<Text>(assetCanvas, name);
		foreach (string sign in new[] { "heroHP", "heroMP", "enemyHP" })
		{
			// Each sign is a Text child that holds its own Text, frame and bar as grandchildren;
			// for example, heroHPSign holds heroHP, heroHPFrame and heroHPBar.
			GameObject signObject = Part<Text>(battle, sign + "Sign").gameObject;
			Part<Text>(signObject, sign);
			Part<Image>(signObject, sign + "Frame");
			Part<Image>(signObject, sign + "Bar");
		}
		Part<Image>(Part<Image>(battle, "monsterMask").gameObject, "monsterMaskColor");
		BattleInBattleAnimation animation = battle.GetComponent<BattleInBattleAnimation>();
		animation.blade = Prefab("blade", typeof(BladeScript));
		animation.shock = Prefab("shock", typeof(ShockScript));
		animation.arrow = Prefab("arrow", typeof(ArrowScript));
		animation.heal = Prefab("heal", typeof(HealScript));
		Fill(battle);
	}

	static void Menu()
	{
		Root("Main Camera", typeof(Camera));
		Fill(Root("Menu", typeof(MenuControllScript), typeof(MenuButton), typeof(MenuFirstAnimationFromDungeon), typeof(MenuFirstAnimationFromOtherMenu),
			typeof(MenuNextAnimation), typeof(MenuScaleChange)));
	}

	static void AssetB()
	{
		GameObject page = Root("Menu_Asset_B", typeof(MenuAssetBControllScript), typeof(MenuAssetBPhantomView), typeof(MenuAssetBButton), typeof(MenuSceneChangeAnim));
		Part<Image>(page, "seikenImage");
		Fill(page);
	}

	static void AssetC()
	{
		GameObject page = Root("Menu_Asset_C", typeof(MenuAssetCControllScript), typeof(MenuAssetCViewList), typeof(MenuAssetCButton), typeof(MenuSceneChangeAnim));
		Part<Text>(page, "equipIcon").gameObject.AddComponent<Shadow>();
		Part<Text>(page, "dropIcon").gameObject.AddComponent<Shadow>();
		EquipMarks(Fill(page).GetComponent<MenuAssetCViewList>().equipTexts);
	}

	// The label that marks an equipped row of a list.
	static void EquipMarks(Text[] marks)
	{
		foreach (Text mark in marks)
			mark.text = "E";
	}

	static GameObject Root(string name, params Type[] components)
	{
		var go = new GameObject(name);
		foreach (Type type in components)
			go.AddComponent(type);
		return go;
	}

	static GameObject Prefab(string name, params Type[] components)
	{
		GameObject go = Root(name, components);
		Engine.MakeAsset(go);
		return go;
	}

	/// <summary>
	/// Looking up the name first is what lets repeated calls, and two scripts that name the same
	/// field, land on one child. Only direct children are searched.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		Transform found = parent.transform.Find(name);
		if (found != null)
			return found.gameObject;
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static T Part<T>(GameObject parent, string name) where T : Component => (T)Part(parent, name, typeof(T));

	static Component Part(GameObject parent, string name, Type type)
	{
		GameObject child = Child(parent, name);
		// A component of that type already on the child is reused, so a hand-made part survives
		// Fill.
		return child.GetComponent(type) ?? child.AddComponent(type);
	}

	static Object Placeholder(GameObject parent, string name, Type type)
	{
		if (type == typeof(GameObject))
			return Child(parent, name);
		if (typeof(Component).IsAssignableFrom(type))
			return Part(parent, name, type);
		// Other Object types, such as Sprite, get a blank instance that belongs to no object. This
		// needs a public parameterless constructor.
		var blank = (Object)Activator.CreateInstance(type);
		blank.name = name;
		return blank;
	}

	static GameObject Fill(GameObject go)
	{
		// Only this object's own scripts are filled. Scripts that Placeholder adds to children,
		// and scripts on other roots, keep their empty fields.
		foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
		{
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (field.GetValue(script) != null)
					continue;
				Type type = field.FieldType;
				// Arrays of engine objects get ten elements; for example, a Text[] field named
				// marks gets children marks[0] to marks[9]. Arrays of other element types and
				// fields that are not engine objects are left as they are.
				if (type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()))
				{
					var array = Array.CreateInstance(type.GetElementType(), 10);
					for (int i = 0; i < array.Length; i++)
						array.SetValue(Placeholder(go, field.Name + "[" + i + "]", type.GetElementType()), i);
					field.SetValue(script, array);
				}
				else if (typeof(Object).IsAssignableFrom(type))
					field.SetValue(script, Placeholder(go, field.Name, type));
			}
		}
		return go;
	}
}
