/*
 * Keeps game-wide flags as static properties that Awake resets to defaults, plus helpers that keep
 * GameObjects across scene loads or destroy them. The static values outlive this component, so
 * they carry across scenes until another Awake resets them.
 */
using UnityEngine;

public class SystemData : MonoBehaviour
{

	//ゲームスタートを押したかどうか
	public static bool FlagStartGame { get; set; }

	//次どこから開くか
	public static int FlagInMenu_OpenMenuCount { get; set; }
	//1:ダンジョンから開く
	public static bool FlagInMenu_FromDungeonOn { get; set; }

	//どの英霊を表示しているか
	public static string FlagInMenu_SelectingAsset { get; set; }
	//どのファントムを表示しているか
	public static string FlagInMenu_SelectingPhantom { get; set; }

	//選んでいるモンスターの情報
	public static MonsterBase FlagInDungeon_SelectingMonster { get; set; }

	//バトルでアセットが出ているかどうか
	public static bool FlagInBattle_AssetInBattle { get; set; }

	//ダンジョンステージ格納用
	public static GameObject[] DungeonObject { get; set; }
	public static GameObject HoldDungeonControll;

	void Awake()
	{
		FlagStartGame = false;
		FlagInMenu_OpenMenuCount = 0;
		FlagInMenu_FromDungeonOn = false;
		FlagInMenu_SelectingAsset = "MainAsset";
		FlagInMenu_SelectingPhantom = "HighPhantom";
		// A fresh MonsterBase gives the property a non-null value with three default drop slots.
		FlagInDungeon_SelectingMonster = new MonsterBase();
		FlagInBattle_AssetInBattle = false;
	}

	public static void SetDontDestroy(GameObject[] objects)
	{
		foreach (GameObject obj in objects)
		{
			// Unity keeps each object when a new scene loads.
			DontDestroyOnLoad(obj);
			print("あなたさあ");
		}
	}

	public static void DestroyObjects(GameObject[] objects)
	{
		foreach (GameObject obj in objects)
		{
			// Unity removes each object at the end of the current frame.
			Destroy(obj);
			print("あなたさあ");
		}
	}
}
