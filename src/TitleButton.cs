/*
 * Runs the title screen. It fades in from white on start, and when the start button is clicked it
 * adds the test items to the player's inventory and equips six phantoms across the main and sub
 * assets. It then fades to black and loads the Dungeon scene. animationOn blocks a second run, and
 * each equip reads HavingPhantomGet at the index that matches the order of the adds, 0 to 5.
 */
using UnityEngine;
using System.Collections;

public class TitleButton : MonoBehaviour
{
	public GameObject backImage;
	private bool animationOn;

	// Use this for initialization
	void Awake()
	{
		// This runs before Start, so the screen is set before the first fade step.
		Effect.WhiteAd(true);
	}

	IEnumerator Start()
	{
		// Twenty steps of 0.05 add up to 1.0 over about one second.
		for (int i = 0; i < 20; ++i)
		{
			Effect.WhiteTune(false, 0.05f);
			yield return new WaitForSeconds(0.05f);
		}
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void StartClick()
	{
		if (!animationOn)
		{
			// The coroutine is started by its name string, which must match the method name.
			StartCoroutine("GoToDungeon");
		}
	}

	IEnumerator GoToDungeon()
	{
		// This is set first so that clicks during the fade do not start a second run.
		animationOn = true;

		Sounds.SEselectC();

		Phantom clone = new Phantom();

		// Each test item name is compared against all the usable-item slots and every match is
		// added.
		foreach (string str in PlayerStatas.TestHavingItem)
		{
			for (int i = 0; i < ItemListData.MaxValue; ++i)
			{
				if (ItemListData.Item[1, i].pointer.name == str)
				{
					PlayerStatas.HavingItemAdd((Using)ItemListData.Item[1, i].pointer);
				}
			}
		}

		print(PlayerStatas.TestHavingItem[0]);
		print(PlayerStatas.TestHighPhantom);

		clone = new Phantom();
		for (int i = 0; i < ItemListData.MaxValue; ++i)
		{
			// The fallback name is taken only while clone's name is still "None", but a match on
			// the test name replaces it in any order. For example, with the test name at i=3 and
			// the fallback at i=7, the fallback check fails at i=7, so the test phantom is kept.
			if (ItemListData.Item[0, i].pointer.name == "白樺の木の枝" && clone.name == "None")
			{
				clone = (Phantom)ItemListData.Item[0, i].pointer;
			}

			if (ItemListData.Item[0, i].pointer.name == PlayerStatas.TestHighPhantom)
			{
				clone = (Phantom)ItemListData.Item[0, i].pointer;
			}
		}
		// If neither name matches, the fresh Phantom from above is the one added.
		clone.alreadyHave = true;
		PlayerStatas.HavingPhantomAdd(clone);
		// Index 0 matches this being the first phantom added in this method.
		PlayerStatas.mainAsset.high = PlayerStatas.HavingPhantomGet()[0];
		PlayerStatas.mainAsset.targetNumHigh = 0;


		clone = new Phantom();
		for (int i = 0; i < ItemListData.MaxValue; ++i)
		{
			if (ItemListData.Item[0, i].pointer.name == "ペンペン草" && clone.name == "None")
			{
				clone = (Phantom)ItemListData.Item[0, i].pointer;
			}

			if (ItemListData.Item[0, i].pointer.name == PlayerStatas.TestMiddlePhantom)
			{
				clone = (Phantom)ItemListData.Item[0, i].pointer;
			}
		}
		clone.alreadyHave = true;
		PlayerStatas.HavingPhantomAdd(clone);
		PlayerStatas.mainAsset.middle = PlayerStatas.HavingPhantomGet()[1];
		PlayerStatas.mainAsset.targetNumMiddle = 1;

		clone = new Phantom();
		for (int i = 0; i < ItemListData.MaxValue; ++i)
		{
			if (ItemListData.Item[0, i].pointer.name == "ビニール袋" && clone.name == "None")
			{
				clone = (Phantom)ItemListData.Item[0, i].pointer;
			}

			if (ItemListData.Item[0, i].pointer.name == PlayerStatas.TestLowPhantom)
			{
				clone = (Phantom)ItemListData.Item[0, i].pointer;
			}
		}
		clone.alreadyHave = true;
		PlayerStatas.HavingPhantomAdd(clone);
		PlayerStatas.mainAsset.low = PlayerStatas.HavingPhantomGet()[2];
		PlayerStatas.mainAsset.targetNumLow = 2;

		// The sub-asset phantoms have no fallback name; the last match in the loop is used.
		for (int i = 0; i < ItemListData.MaxValue; ++i)
		{
			if (ItemListData.Item[0, i].pointer.name == "カラスの羽")
			{
				clone = (Phantom)ItemListData.Item[0, i].pointer;
				clone.alreadyHave = true;
			}
		}
		PlayerStatas.HavingPhantomAdd(clone);
		PlayerStatas.subAsset.high = PlayerStatas.HavingPhantomGet()[3];
		PlayerStatas.subAsset.targetNumHigh = 3;

		for (int i = 0; i < ItemListData.MaxValue; ++i)
		{
			if (ItemListData.Item[0, i].pointer.name == "ＢＢ弾")
			{
				clone = (Phantom)ItemListData.Item[0, i].pointer;
				clone.alreadyHave = true;
			}
		}
		PlayerStatas.HavingPhantomAdd(clone);
		PlayerStatas.subAsset.middle = PlayerStatas.HavingPhantomGet()[4];
		PlayerStatas.subAsset.targetNumMiddle = 4;

		for (int i = 0; i < ItemListData.MaxValue; ++i)
		{
			if (ItemListData.Item[0, i].pointer.name == "ブリーフ")
			{
				clone = (Phantom)ItemListData.Item[0, i].pointer;
				clone.alreadyHave = true;
			}
		}
		PlayerStatas.HavingPhantomAdd(clone);
		PlayerStatas.subAsset.low = PlayerStatas.HavingPhantomGet()[5];
		PlayerStatas.subAsset.targetNumLow = 5;

		// This runs after all six slots are filled, so it sees the full equipment.
		PlayerStatas.UpdataProcessAssetData();

		// Eight steps of 1/8 reach full black over about 0.4 seconds.
		int speed = 8;
		for (int i = 0; i < speed; ++i)
		{
			Effect.BlackTune(true, 1.0f / speed);
			yield return new WaitForSeconds(0.05f);
		}
		Application.LoadLevel("Dungeon");
	}
}
