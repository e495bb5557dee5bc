/*
 * Plays one battle round as a chain of coroutines started by name. GoBattleInBattleAnimation
 * clears the text and starts HeroAttack, which has BattleControlScript compute the hero's attack,
 * prints the result, spawns an effect prefab and then hands off to MonsterDamaged or straight to
 * MonsterAttack. MonsterDamaged goes on to MonsterAttack while EnemyHP is nonzero, or to
 * DeathEnemy otherwise, and MonsterAttack ends in NextTurn or DeathPlayer. DeathEnemy awards
 * experience and level-ups, rolls a drop in JuelGetEvent when 19 or fewer items are held, and ends
 * in SceneChange. State is shared through the static PlayerStatas and SystemData, and the waits
 * between yields set the pacing on screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// バトルシーン内のアニメーション
/// </summary>
public class BattleInBattleAnimation : MonoBehaviour
{
	public GameObject canvasBack;		// 文字枠の移動時補正用
	public GameObject baseBord;			// 文字枠の移動時補正用

	public Text battleText;				// 表示文章本体
	public Image monster;				// モンスター画像
	public Image monsterMask;			// モンスター画像マスク用（白くチカチカするように）
	public Image hero;					// ヒーロー画像（顔）
	public Image heroMask;				// ヒーロー画像マスク用（赤くチカチカするように）

	public GameObject blade;			// 物理攻撃アニメ
	public GameObject shock;			// モンスター攻撃予備動作＆突進アニメ
	public GameObject arrow;			// 魔攻攻撃アニメ
	public GameObject heal;				// 回復

	/// <summary>
	/// Cached in Start; some coroutines also call GetComponent&lt;BattleControlScript&gt;()
	/// directly and reach the same component on this GameObject.
	/// </summary>
	private BattleControlScript mainCtl;		// バトルコントローラ


	void Start()
	{
		// Calls through mainCtl throw a null reference if GoBattleInBattleAnimation runs before
		// Start has set it.
		mainCtl = GetComponent<BattleControlScript>();
	}

	void Update()
	{

	}

	//　バトルアニメーションつかさどり
	public void GoBattleInBattleAnimation()
	{
		battleText.text = string.Empty;
		// The coroutine is started by its string name, so renaming HeroAttack breaks this call at
		// run time rather than at compile time; the other StartCoroutine calls behave the same
		// way.
		StartCoroutine("HeroAttack");
	}

	//** ***************  ヒーローの攻撃  ************* **//

	//　ヒーローの攻撃
	IEnumerator HeroAttack()
	{
		// The asset is picked from the selected command before CalculateHeroAttack runs. Its high
		// skill then chooses the message, the effect prefab and the next coroutine. A command
		// other than the two attacks leaves the new empty Asset in place.
		Asset cloneAsset = new Asset();
		// 使用したアセットを取得する
		if (GetComponent<BattleControlScript>().SelectingCommand == "AttackMain") {
			cloneAsset = PlayerStatas.mainAsset;
		}
		else if (GetComponent<BattleControlScript>().SelectingCommand == "AttackSub") {
			cloneAsset = PlayerStatas.subAsset;
		}

		mainCtl.CalculateHeroAttack();	// メイン処理でヒーローの攻撃を計算

		// An asset change shows no damage text, spawns no effect and skips MonsterDamaged, passing
		// to MonsterAttack after an extra 0.25 s.
		if (mainCtl.ChangeAsset) {		// もし存在しないスキルコマンドを行えば
			yield return new WaitForSeconds(0.3f);
			Sounds.SEequip2();
			string mesA = "  アセットを組み替えた！！";
			StartCoroutine("DrawMessage", mesA);
			yield return new WaitForSeconds(0.1f);
		} else if (cloneAsset.high.skill == "棒立") {
			string mesA = "  ななしのごんべえさんの" + cloneAsset.high.skill + "！\n";
			mesA += " ただ突っ立っている！！";
			StartCoroutine("DrawMessage", mesA);
		} else if (cloneAsset.high.skill == "回復") {
			string mesA = "  ななしのごんべえさんの" + cloneAsset.high.skill + "！\n";
			mesA += " ＨＰが500回復した！！";
			StartCoroutine("DrawMessage", mesA);
		} else {
			// DamageToEnemy is read after CalculateHeroAttack, so the number printed is the one
			// just computed.
			string enemyName = SystemData.FlagInDungeon_SelectingMonster.name;
			int damage = GetComponent<BattleControlScript>().DamageToEnemy;
			string mesA = "  ななしのごんべえさんの" + cloneAsset.high.skill + "！\n";
			mesA += " " + enemyName + "に\n" + damage + "のダメージ！！\n";
			StartCoroutine("DrawMessage", mesA);
		}
		yield return new WaitForSeconds(0.14f);

		// Only "斬る", "魔矢" and "回復" spawn a prefab; an asset change or any other skill, such as
		// "棒立", spawns nothing.
		if (mainCtl.ChangeAsset) {
		} else if (cloneAsset.high.skill == "斬る") {		// blade生成、slash音
			Instantiate(blade);
		} else if (cloneAsset.high.skill == "魔矢") {
			Instantiate(arrow);
		} else if (cloneAsset.high.skill == "回復") {
			Instantiate(heal);
		}

		yield return new WaitForSeconds(0.08f);

		// Turns that deal no damage bypass the monster shake and its EnemyHP check.
		if (mainCtl.ChangeAsset || cloneAsset.high.skill == "棒立" || cloneAsset.high.skill == "回復") {
			yield return new WaitForSeconds(0.25f);
			StartCoroutine("MonsterAttack");
		} else {
			StartCoroutine("MonsterDamaged");
		}

	} //HeroAttack End


	//　モンスターダメージ時処理
	IEnumerator MonsterDamaged()
	{
		// GetComponentsInChildren returns monsterMask's own Image first, so index 1 is the first
		// child Image, tinted red here; MonsterAttack later sets it to light grey.
		monsterMask.GetComponentsInChildren<Image>()[1].color = Color.red;
		float shake = 0.25f;
		int count = 0;
		// Each pass moves by (+s,+s), (0,-2s), (-2s,+2s), (0,-2s) and (+s,+s), which sum to zero,
		// so with s = 0.25 the monster returns to its start after both passes. The mask flickers
		// only on the first pass.
		while (count < 2) {
			monster.transform.position = new Vector2(monster.transform.position.x + shake, monster.transform.position.y + shake);
			if(count == 0){monsterMask.enabled = true;}
			yield return new WaitForSeconds(0.02f);
			monster.transform.position = new Vector2(monster.transform.position.x, monster.transform.position.y - shake * 2);
			if(count == 0){monsterMask.enabled = false;}
			yield return new WaitForSeconds(0.02f);
			monster.transform.position = new Vector2(monster.transform.position.x - shake * 2, monster.transform.position.y + shake * 2);
			if(count == 0){monsterMask.enabled = true;}
			yield return new WaitForSeconds(0.02f);
			monster.transform.position = new Vector2(monster.transform.position.x, monster.transform.position.y - shake * 2);
			if(count == 0){monsterMask.enabled = false;}
			yield return new WaitForSeconds(0.02f);
			monster.transform.position = new Vector2(monster.transform.position.x + shake, monster.transform.position.y + shake);
			count++;

		}
		yield return new WaitForSeconds(0.2f);

		// Only an EnemyHP of exactly zero leads to DeathEnemy.
		if (GetComponent<BattleControlScript>().EnemyHP != 0) {
			StartCoroutine("MonsterAttack");

		} else {
			StartCoroutine("DeathEnemy");
		}
	} //MonsterDamage End

	//　モンスターの攻撃
	IEnumerator MonsterAttack()
	{
		monsterMask.GetComponentsInChildren<Image>()[1].color = new Color(0.9f, 0.9f, 0.9f, 1f);
		// The saved position and scale are restored at the end, undoing the scale-up below. The
		// mask is reset to the monster's saved values, not to its own.
		Vector2 defaultPosition = monster.transform.position;
		Vector2 defaultScale = monster.transform.localScale;

		monster.transform.localScale = new Vector2(monster.transform.localScale.x + 0.4f, monster.transform.localScale.y + 0.4f);
		monsterMask.transform.localScale = new Vector2(monsterMask.transform.localScale.x + 0.6f, monsterMask.transform.localScale.y + 0.6f);
		monsterMask.enabled = true;

		yield return new WaitForSeconds(0.03f);
		monsterMask.enabled = false;
		// The shock prefab, both shake coroutines and the damage calculation all start in the same
		// frame. CalculateMonsterAttack runs before DamageToHero is read for the message.
		Instantiate(shock);

		StartCoroutine("HeroWindowDamaged");
		StartCoroutine("HeroFaceDamaged");
		mainCtl.CalculateMonsterAttack();

		string enemyName = SystemData.FlagInDungeon_SelectingMonster.name;
		int damage = GetComponent<BattleControlScript>().DamageToHero;
		string mesB = "  " + enemyName + "の「突進」！\n";
		mesB += " ヒーローに\n" + damage + "のダメージ！！";
		StartCoroutine("DrawMessage", mesB);


		yield return new WaitForSeconds(0.4f);


		// Five steps of -0.2 take the monster's alpha from 1 to 0 over about 0.1 s. The RGB is
		// forced to white, and full opacity is restored after the HP checks.
		int count = 0;
		while (count < 5) {
			monster.GetComponent<Image>().color = new Color(1f, 1f, 1f, monster.GetComponent<Image>().color.a - 0.2f);
			yield return new WaitForSeconds(0.02f);
			count++;
		}
		monster.transform.position = defaultPosition;
		monsterMask.transform.position = defaultPosition;
		monster.transform.localScale = defaultScale;
		monsterMask.transform.localScale = defaultScale;

		// A Player.HP of exactly zero leads to DeathPlayer; any other value hands the turn back
		// through NextTurn.
		if (PlayerStatas.Player.HP != 0) { NextTurn(); }
		if (PlayerStatas.Player.HP == 0) { StartCoroutine("DeathPlayer"); }
		monster.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
	}

	//	文字枠のシェイク
	IEnumerator HeroWindowDamaged()
	{
		// The lambdas re-read the transforms on every call, so each step offsets from the current
		// position. The steps (+1,+1), (0,-2), (-2,+2), (0,-2) and (+1,+1) sum to zero. Both
		// objects must carry RectTransforms, or the cast throws.
		System.Func<RectTransform> back = () => (RectTransform)canvasBack.transform;
		System.Func<RectTransform> window = () => (RectTransform)baseBord.transform;

		canvasBack.transform.position = new Vector3(back().position.x + 1, back().position.y + 1, back().position.z);
		baseBord.transform.position = new Vector3(window().position.x + 1, window().position.y + 1, window().position.z);
		yield return new WaitForSeconds(0.02f);
		canvasBack.transform.position = new Vector3(back().position.x, back().position.y - 2, back().position.z);
		baseBord.transform.position = new Vector3(window().position.x, window().position.y - 2, window().position.z);
		yield return new WaitForSeconds(0.02f);
		canvasBack.transform.position = new Vector3(back().position.x - 2, back().position.y + 2, back().position.z);
		baseBord.transform.position = new Vector3(window().position.x - 2, window().position.y + 2, window().position.z);
		yield return new WaitForSeconds(0.02f);
		canvasBack.transform.position = new Vector3(back().position.x, back().position.y - 2, back().position.z);
		baseBord.transform.position = new Vector3(window().position.x, window().position.y - 2, window().position.z);
		yield return new WaitForSeconds(0.02f);
		canvasBack.transform.position = new Vector3(back().position.x + 1, back().position.y + 1, back().position.z);
		baseBord.transform.position = new Vector3(window().position.x + 1, window().position.y + 1, window().position.z);
	}

	//	ヒーロー顔画像のシェイク
	IEnumerator HeroFaceDamaged()
	{
		// Every position is an absolute offset from heroP, so the face ends exactly where it
		// started even if a step is skipped.
		Vector3 heroP = hero.transform.position;
		float vive = 0.3f;
		hero.transform.position = new Vector3(heroP.x + vive, heroP.y + vive, heroP.z);
		heroMask.enabled = true;
		yield return new WaitForSeconds(0.02f);

		hero.transform.position = new Vector3(heroP.x - vive, heroP.y - vive, heroP.z);
		heroMask.enabled = false;
		yield return new WaitForSeconds(0.02f);

		hero.transform.position = new Vector3(heroP.x - vive, heroP.y + vive, heroP.z);
		heroMask.enabled = true;
		yield return new WaitForSeconds(0.02f);
		// No yield separates this assignment from the next one, so this position is overwritten
		// within the same frame.
		hero.transform.position = new Vector3(heroP.x + vive, heroP.y - vive, heroP.z);
		heroMask.enabled = false;

		hero.transform.position = new Vector3(heroP.x + vive, heroP.y + vive, heroP.z);
		yield return new WaitForSeconds(0.02f);
		hero.transform.position = new Vector3(heroP.x - vive, heroP.y - vive, heroP.z);
		yield return new WaitForSeconds(0.02f);
		hero.transform.position = new Vector3(heroP.x - vive, heroP.y + vive, heroP.z);
		yield return new WaitForSeconds(0.02f);
		hero.transform.position = new Vector3(heroP.x + vive, heroP.y - vive, heroP.z);
		yield return new WaitForSeconds(0.02f);
		hero.transform.position = heroP;
	}

	//　描画文字列表示
	IEnumerator DrawMessage(string st)
	{
		// Each pass adds up to five characters, capped at the length, shows that prefix, waits
		// 0.03 s, then adds one more. For a 12-character string the passes show 5, 11 and then all
		// 12, and the loop exits at 13. An empty string shows nothing and stops after one pass.
		// Earlier DrawMessage runs are not stopped, so overlapping calls all keep writing
		// battleText.
		int count = 0;
		while (count <= st.Length) {
			if (count + 1 <= st.Length) count++;
			if (count + 1 <= st.Length) count++;
			if (count + 1 <= st.Length) count++;
			if (count + 1 <= st.Length) count++;
			if (count + 1 <= st.Length) count++;
			battleText.text = st.Substring(0, count);
			yield return new WaitForSeconds(0.03f);
			count++;
		}
	}

	void NextTurn()
	{
		mainCtl.NextTurn();
	}

	//　モンスターを倒した時の処理、兼経験値
	IEnumerator DeathEnemy()
	{
		yield return new WaitForSeconds(0.05f);
		Sounds.SEdeath();
		// Over ten steps the monster's scale loses 1.0 in x and gains 0.5 in y, and its alpha
		// falls from 1 to 0. The mask's own alpha drops 0.45 per step, so it reaches zero within
		// three steps, while its red child fades only through the parent's scale.
		monsterMask.GetComponentsInChildren<Image>()[1].color = Color.red;
		monsterMask.enabled = true;
		int count = 0;
		while (count < 10) {
			monster.GetComponent<Image>().transform.localScale = new Vector2(monster.GetComponent<Image>().transform.localScale.x - 0.1f, monster.GetComponent<Image>().transform.localScale.y + 0.05f);
			monster.GetComponent<Image>().color = new Color(1f, 1f, 1f, monster.GetComponent<Image>().color.a - 0.1f);
			monsterMask.GetComponent<Image>().transform.localScale = new Vector2(monsterMask.GetComponent<Image>().transform.localScale.x - 0.1f, monsterMask.GetComponent<Image>().transform.localScale.y + 0.05f);
			monsterMask.GetComponent<Image>().color = new Color(1f, 1f, 1f, monsterMask.GetComponent<Image>().color.a - 0.45f);
			yield return new WaitForSeconds(0.02f);
			count++;
		}
		yield return new WaitForSeconds(0.35f);

		string enemyName = SystemData.FlagInDungeon_SelectingMonster.name;

		string mes = "  " + enemyName + "を倒した！！\n";
		mes += " " + SystemData.FlagInDungeon_SelectingMonster.exp + "の経験値を取得した！";
		// Experience is added before the level loop, so a single kill can trigger several
		// level-ups.
		PlayerStatas.Player.exp += SystemData.FlagInDungeon_SelectingMonster.exp;
		Sounds.SEvictory();
		StartCoroutine("DrawMessage", mes);

		count = 0;
		// At most five level-ups per kill. Each pass checks exp against maxExp, subtracts maxExp,
		// then multiplies maxExp by 1.4 and truncates it to an int, for example 100 becomes 140.
		// Each level-up also adds 20 max HP and 5 max MP.
		while (count < 5) {
			if (PlayerStatas.Player.exp >= PlayerStatas.Player.maxExp) {
				Player player = PlayerStatas.Player;

				yield return new WaitForSeconds(0.9f);
				player.lv += 1;
				mes = "  レベルアップ！！\n";
				mes += " ななしのごんべえさんは\nⅬv" + player.lv + "になった！";
				Sounds.SElvup();
				StartCoroutine("DrawMessage", mes);
				player.exp -= player.maxExp;
				float preMaxExp = PlayerStatas.Player.maxExp * 1.4f;
				PlayerStatas.Player.maxExp = (int)preMaxExp;

				//HP,MP最大値の更新
				PlayerStatas.Player.maxHP += 20;
				PlayerStatas.Player.maxMP += 5;

				yield return new WaitForSeconds(0.2f);

			}
			count++;
		}//while lvup end

		// The drop roll happens only while 19 or fewer items are held; otherwise the scene changes
		// directly.
		if (PlayerStatas.HavingItemCount() <= 19) {
			StartCoroutine("JuelGetEvent");
		}
		else {
			StartCoroutine("SceneChange");
		}
	} //DeathEnemy end


	//　プレイヤーが倒された時の処理
	IEnumerator DeathPlayer()
	{
		string mes = "  なんということでしょう！\n";
		mes += " ななしのごんべえさんは力尽きた！！";
		Sounds.SEdeath2();
		StartCoroutine("DrawMessage", mes);
		yield return new WaitForSeconds(1.8f);

		mes = "  装備中のファントムを\n";
		mes += " 全て失ってしまった！！";
		Sounds.SEdeath3();
		StartCoroutine("DrawMessage", mes);
		yield return new WaitForSeconds(0.9f);

		//ソートして繰り上げ予約する
		List<int> temporary = new List<int>();
		Asset cloneAsset = PlayerStatas.mainAsset;
		temporary.Add(cloneAsset.targetNumHigh);
		temporary.Add(cloneAsset.targetNumMiddle);
		temporary.Add(cloneAsset.targetNumLow);
		cloneAsset = PlayerStatas.subAsset;
		temporary.Add(cloneAsset.targetNumHigh);
		temporary.Add(cloneAsset.targetNumMiddle);
		temporary.Add(cloneAsset.targetNumLow);
		temporary.Sort();
		temporary.Reverse();
		print("おいおいマジ" + temporary[0] + " " + temporary[1] + " " + temporary[2] + "カウント" + temporary.Count);

		for(int i = 0; i < temporary.Count; ++i){
			print (i);
			if(temporary[i] != -1){
				// Row 0 of ItemListData.Item is matched by name against the held phantom. Its
				// alreadyHave flag is cleared so that JuelGetEvent can award it again, and it is
				// removed, stopping at the first match. A phantom whose name matches no entry
				// stays held.
				for(int j = 0; j < ItemListData.MaxValue ; ++j){
					print(i);
					if(PlayerStatas.HavingPhantomGet()[temporary[i]].name == ItemListData.Item[0, j].pointer.name){
						Phantom clone = (Phantom)ItemListData.Item[0, j].pointer;
						clone.alreadyHave = false;
						print (i + " " + temporary[0] + " " + temporary[i]);
						PlayerStatas.HavingPhantomRemove(temporary[i]);
						break;
					}
				}
			}
		}

		// After the losses, all six slots are reset to -1 with empty Phantoms, the asset data is
		// recomputed, HP and MP are refilled, and depth is reset to 0 before the dungeon scene
		// loads.
		PlayerStatas.mainAsset.targetNumHigh = -1;
		PlayerStatas.mainAsset.targetNumMiddle = -1;
		PlayerStatas.mainAsset.targetNumLow = -1;
		PlayerStatas.subAsset.targetNumHigh = -1;
		PlayerStatas.subAsset.targetNumMiddle = -1;
		PlayerStatas.subAsset.targetNumLow = -1;

		PlayerStatas.mainAsset.high = new Phantom();
		PlayerStatas.mainAsset.middle = new Phantom();
		PlayerStatas.mainAsset.low = new Phantom();
		PlayerStatas.subAsset.high = new Phantom();
		PlayerStatas.subAsset.middle = new Phantom();
		PlayerStatas.subAsset.low = new Phantom();

		PlayerStatas.UpdataProcessAssetData();
		PlayerStatas.Player.HP = PlayerStatas.Player.maxHP;
		PlayerStatas.Player.MP = PlayerStatas.Player.maxMP;
		PlayerStatas.Player.depth = 0;
		yield return new WaitForSeconds(0.55f);
		mainCtl.StartCoroutine("ToSceneDungeon");

	}

	//　ジュエルゲット処理
	IEnumerator JuelGetEvent()
	{
		// Random.Range with floats includes both ends, so flag lies in [0.01, 1.00].
		float flag = Random.Range(0.01f, 1.00f);	//すり抜け防止のため、flag = 0.00はありえない
		print("フラグだよ" + flag);
		float[] juelPercent = new float[3];
		for (int i = 0; i < 3; ++i) {
			// The selected monster must have at least three havingThing entries.
			juelPercent[i] = SystemData.FlagInDungeon_SelectingMonster.havingThing[i].percent;
		}
		// This turns the chances into cumulative thresholds, for example 0.1, 0.2 and 0.3 become
		// 0.1, 0.3 and 0.6. The checks below run from slot 2 down, and each lower slot overrides
		// the one above, so flag 0.25 picks slot 1. A flag of 0.6 or more keeps the newly
		// constructed HavingThing.
		for (int i = 1; i < 3; ++i) {
			print("どうどう" + juelPercent[i-1] + "  " + juelPercent[i]);
			juelPercent[i] += juelPercent[i - 1];
		}
		
		HavingThing thing = new HavingThing();
		if(flag < juelPercent[2]){
			thing = SystemData.FlagInDungeon_SelectingMonster.havingThing[2];
		}
		if(flag < juelPercent[1]){
			thing = SystemData.FlagInDungeon_SelectingMonster.havingThing[1];
		}
		if(flag < juelPercent[0]) {
			thing = SystemData.FlagInDungeon_SelectingMonster.havingThing[0];
		}

		if (thing.name != "None") {
			// Both rows of ItemListData.Item are searched with no break, so every entry whose name
			// matches is granted. A "Using" item is added on each match without an ownership
			// check.
			for (int i = 0; i < 2; ++i) {
				for (int j = 0; j < ItemListData.MaxValue; ++j) {
					if (ItemListData.Item[i, j].pointer.name == thing.name) {
						if (thing.macroType == "Phantom") {					// ファントム付与
							Phantom clonePhantom = (Phantom)ItemListData.Item[i, j].pointer;
							if (clonePhantom.alreadyHave == false) {        //持ってなければ
								PlayerStatas.HavingPhantomAdd(clonePhantom);
								clonePhantom.alreadyHave = true;
							} else {        //既に持っていたら表現を何も無しに
								// Replacing thing here makes the message block below test the new
								// HavingThing's name against "None".
								thing = new HavingThing();
							}
					
						} else if (thing.macroType == "Using") {			// アイテム付与
							PlayerStatas.HavingItemAdd((Using)ItemListData.Item[i, j].pointer);
					
						}
					}
				}
			}

			if(thing.name != "None") {          //ジュエルゲットを表現

				yield return new WaitForSeconds(0.9f);
				string st = string.Empty;
				if(thing.macroType == "Using") { st = "<アイテム>"; }
				if(thing.macroType == "Phantom") { st = "<ファントム>"; }
				string mes = "  " + st + "\n " + thing.name + "\nを手に入れた！！";
				Sounds.SEjuel2();
				StartCoroutine("DrawMessage", mes);
			}
		} //if(thing.name != "None") end
		
		StartCoroutine("SceneChange");
	} //JuelGetEvent end


	//　もろもろ終わったあとにシーン移行処理
	IEnumerator SceneChange()
	{
		yield return new WaitForSeconds(0.9f);
		// Beating the monster named "羽根つきアリ" leads to the clear scene; every other monster returns
		// to the dungeon.
		if (SystemData.FlagInDungeon_SelectingMonster.name != "羽根つきアリ") {
			mainCtl.StartCoroutine("ToSceneDungeon");
		} else if(SystemData.FlagInDungeon_SelectingMonster.name == "羽根つきアリ") {
			mainCtl.StartCoroutine("ToSceneClear");
		}
	}

} // script end
