/*
 * Runs one battle screen. Start fills the hero and enemy status bars from PlayerStatas and the
 * selected monster, then slides the panels into place. A command goes through ToMainAttack, which
 * sets animationOn, swaps the command panel for an asset detail panel and notifies other
 * components on this GameObject. CalculateHeroAttack and CalculateMonsterAttack apply damage and
 * refresh the bars, and NextTurn slides the panels back and clears animationOn. Asset editing
 * moves to another scene with this object kept alive, and FromAssetSetting compares part names to
 * decide whether to trigger a zero-damage turn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class BattleControlScript : MonoBehaviour
{
	//my components
	public GameObject canvasInBattle;
	public GameObject baseBord;
	public Canvas leftCanvas3;
	public Canvas canvasRightA;
	public Canvas rightCanvas3;
	public GameObject messageWindow;
	public Canvas assetCanvas;
	/// <summary>
	/// Filled in Start from assetCanvas's Text components by index, and written by ChangeWindow.
	/// </summary>
	private Text assetName;
	private Text skillName;
	private Text assetLeftParams;
	private Text assetRightParams;
	public Text heroHPSign;
	public Text heroMPSign;
	public Text enemyName;
	public Text enemyHPSign;
	private int enemyMaxHP;
	public int EnemyHP
	{
		get{ return enemyHP;}
	}

	private int enemyHP;
	private int damageToHero;
	public int DamageToEnemy
	{
		get{ return damageToEnemy;}
	}

	private int damageToEnemy;
	public int DamageToHero
	{
		get{ return damageToHero;}
	}

	public Image monster;
	public Image monsterMask;
	/// <summary>
	/// True while panels move or a turn resolves; BattleButton ignores clicks while it is set.
	/// </summary>
	public bool animationOn{
		get;set;
	}

	/// <summary>
	/// Holds "AttackMain" or "AttackSub" and selects which equipped asset CalculateHeroAttack,
	/// CalculateMonsterAttack and ChangeWindow read.
	/// </summary>
	public string SelectingCommand{
		get;set;
	}

	/// <summary>
	/// Holds the six part names snapshotted by ToAssetSetting, which FromAssetSetting compares
	/// against.
	/// </summary>
	private string[] pastAllAsset;
	/// <summary>
	/// Set when parts changed mid-battle. It makes the next hero attack deal zero and makes
	/// ChangeWindow wait 0.3 s; ReturnWindow clears it.
	/// </summary>
	private bool changeAsset;
	public bool ChangeAsset{
		get{return changeAsset;}
	}

	void Awake()
	{

	}

	// Use this for initialization
	IEnumerator Start()
	{
		Effect.BlackAd(false);

		//初期化
		SelectingCommand = "AttackMain";
		leftCanvas3.enabled = true;
		canvasRightA.enabled = true;
		rightCanvas3.enabled = false;

		// The indices follow hierarchy order under assetCanvas, so reordering its children changes
		// which Text receives which field.
		assetName = assetCanvas.GetComponentsInChildren<Text>()[0];
		skillName = assetCanvas.GetComponentsInChildren<Text>()[1];
		assetLeftParams = assetCanvas.GetComponentsInChildren<Text>()[2];
		assetRightParams = assetCanvas.GetComponentsInChildren<Text>()[3];

		MonsterBase loadedMonster = SystemData.FlagInDungeon_SelectingMonster;
		monster.sprite = loadedMonster.linqImage;
		monster.SetNativeSize();
		monsterMask.sprite = loadedMonster.linqImage;
		monsterMask.SetNativeSize();

		//味方ステータスを準備
		int heroMaxHP = PlayerStatas.Player.maxHP;
		int heroHP = PlayerStatas.Player.HP;
		int heroMaxMP = PlayerStatas.Player.maxMP;
		int heroMP = PlayerStatas.Player.MP;
		// GetComponentsInChildren includes the sign's own component at index 0, so index 1 is the
		// first child Text; the Image fill bars are indexed the same way.
		heroHPSign.GetComponentsInChildren<Text>()[1].text = heroHP.ToString()+" / "+heroMaxHP.ToString();
		heroHPSign.GetComponentsInChildren<Image>()[1].fillAmount = (float)heroHP/(float)heroMaxHP;
		heroMPSign.GetComponentsInChildren<Text>()[1].text = heroMP.ToString()+" / "+heroMaxMP.ToString();
		heroMPSign.GetComponentsInChildren<Image>()[1].fillAmount = (float)heroMP/(float)heroMaxMP;

		//敵ステータスを準備
		enemyName.text = loadedMonster.name;
		enemyMaxHP = loadedMonster.maxHP;
		enemyHP = loadedMonster.maxHP;
		enemyHPSign.GetComponentsInChildren<Text>()[1].text = enemyHP.ToString()+" / "+enemyMaxHP.ToString();

		//インターフェースを最初に戻す
		damageToHero = 0;
		damageToEnemy = 0;
		
		//戦闘開始アニメ
		this.animationOn = true;
		baseBord.transform.Translate(new Vector2(-16,0));
		leftCanvas3.transform.Translate(new Vector2(-16f,0f));
		canvasRightA.transform.Translate(new Vector2(6f,0f));
		messageWindow.transform.Translate(new Vector2(12f,0f));
		assetCanvas.transform.Translate(new Vector2(7.5f,0f));
		yield return new WaitForSeconds(0.04f);
		for(int i=1;i<=5;i++)
		{
			baseBord.transform.Translate(new Vector2(3.3f,0f));
			leftCanvas3.transform.Translate(new Vector2(3.3f,0f));
			yield return new WaitForSeconds(0.02f);
		}
		for(int i=1;i<=1;i++)
		{
			baseBord.transform.Translate(new Vector2(-0.5f,0f));
			leftCanvas3.transform.Translate(new Vector2(-0.5f,0f));
			yield return new WaitForSeconds(0.03f);
		}

		canvasRightA.transform.Translate(new Vector2(-3f,0f));
		yield return new WaitForSeconds(0.03f);
		canvasRightA.transform.Translate(new Vector2(-3f,0f));
		rightCanvas3.enabled = true;
		//タイルライン開始
		this.GetComponent<ConstantAnimeScript>().PurpleFlash();
		// The lock is cleared only after the intro ends, so the buttons cannot start a command
		// mid-slide.
		this.animationOn = false;
		this.GetComponent<ConstantAnimeScript>().AnimationOn = false; 
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Sets the lock first, stops the idle flash coroutine by name, slides the asset panel in, and
	/// sends GoBattleInBattleAnimation to components on this GameObject.
	/// </summary>
	public void ToMainAttack()
	{
		this.animationOn = true;
		this.GetComponent<ConstantAnimeScript>().StopCoroutine("PurpleFlashMain");
		StartCoroutine("ChangeWindow");
		SendMessage("GoBattleInBattleAnimation");
	}

	public void CalculateHeroAttack()
	{
		int damage = 0;
		Asset selectAsset = new Asset();
		Player useChara = PlayerStatas.Player;
		
		if(SelectingCommand == "AttackMain"){selectAsset = PlayerStatas.mainAsset;}
		else if(SelectingCommand == "AttackSub"){selectAsset = PlayerStatas.subAsset;}

		float fight = selectAsset.processTotal.fight;
		float patience = SystemData.FlagInDungeon_SelectingMonster.patience;
		float dream = selectAsset.processTotal.dream;
		float enlightenment = SystemData.FlagInDungeon_SelectingMonster.enlightenment;

		// After an asset change, the attack that FromAssetSetting triggers deals no damage.
		if(changeAsset == true){damage = 0;}
		else if(selectAsset.high.skill == "棒立"){
			damage = 0;
		}else if(selectAsset.high.skill == "斬る"){
			// Example: fight 20 and patience 40 give minD = 200/12 ≈ 16.7 and maxD = 20.
			// Random.Range over 16.7..22, truncated to int, yields 16 to 22.
			float minD = fight*fight/2/((patience/4f)+(patience/20));
			float maxD = fight*fight/2/((patience/4f));
			damage = (int)Random.Range(minD,maxD+2);
			// A zero or negative roll is raised to 1, so a 斬る hit deals at least 1.
			if(damage<=0){damage = 1;}
		}else if(selectAsset.high.skill == "魔矢"){
			// BattleButton checks MP before accepting the command. 魔矢 adds a flat 50 on top of the
			// dream-versus-enlightenment roll.
			useChara.MP -= 10;
			print("nn");
			float minD = dream*dream/2/((enlightenment/4f)+(enlightenment/20));
			float maxD = dream*dream/2/((enlightenment/4f));
			damage = (int)Random.Range(minD,maxD+3);
			damage += 50;
		}else if(selectAsset.high.skill == "回復"){
			damage = 0;
			useChara.MP -= 20;
			// Heals 500 capped at maxHP; for example, 1800 of 2000 becomes 2000.
			useChara.HP += 500;
			if(useChara.HP > useChara.maxHP){useChara.HP = useChara.maxHP;}
		}
		damageToEnemy = damage;
		// Enemy HP is clamped at 0, so the text and fill bar never go negative.
		enemyHP -= damageToEnemy;
		if(enemyHP < 0){enemyHP = 0;}
		enemyHPSign.GetComponentsInChildren<Text>()[1].text = enemyHP.ToString()+" / "+enemyMaxHP.ToString();
		enemyHPSign.GetComponentsInChildren<Image>()[1].fillAmount = (float)enemyHP/(float)enemyMaxHP;
		//PlayerStatasに反映
		heroHPSign.GetComponentsInChildren<Text>()[1].text = PlayerStatas.Player.HP+" / "+PlayerStatas.Player.maxHP;
		heroHPSign.GetComponentsInChildren<Image>()[1].fillAmount = (float)PlayerStatas.Player.HP/(float)PlayerStatas.Player.maxHP;
		heroMPSign.GetComponentsInChildren<Text>()[1].text = PlayerStatas.Player.MP+" / "+PlayerStatas.Player.maxMP;
		heroMPSign.GetComponentsInChildren<Image>()[1].fillAmount = (float)PlayerStatas.Player.MP/(float)PlayerStatas.Player.maxMP;
	}

	public void CalculateMonsterAttack()
	{
		int damage = 0;
		Asset selectAsset = new Asset();
		Player useChara = PlayerStatas.Player;
		
		if(SelectingCommand == "AttackMain"){selectAsset = PlayerStatas.mainAsset;}
		else if(SelectingCommand == "AttackSub"){selectAsset = PlayerStatas.subAsset;}

		float fight = SystemData.FlagInDungeon_SelectingMonster.fight;
		float patience = selectAsset.processTotal.patience;
		float dream = SystemData.FlagInDungeon_SelectingMonster.dream;
		float enlightenment = selectAsset.processTotal.enlightenment;
		// A zero patience is replaced by 1 to avoid dividing by zero in the formula below.
		if(patience == 0.0f){patience = 1;}
		float minD = fight*fight/2/((patience/4f)+(patience/20));
		float maxD = fight*fight/2/((patience/4f));
		// Uses the 斬る formula with the monster's fight against the asset's patience, but with maxD
		// + 3 as the upper bound.
		damageToHero = (int)Random.Range(minD,maxD+3);
		if(damageToHero <0){damageToHero = 1;}

		PlayerStatas.Player.HP -= damageToHero;
		// HP is floored at 0, and only the HP bar is refreshed because MP is unchanged.
		if(useChara.HP < 0){useChara.HP = 0;}
		
		//PlayerStatasに反映
		heroHPSign.GetComponentsInChildren<Text>()[1].text = PlayerStatas.Player.HP+" / "+PlayerStatas.Player.maxHP;
		heroHPSign.GetComponentsInChildren<Image>()[1].fillAmount = (float)PlayerStatas.Player.HP/(float)PlayerStatas.Player.maxHP;
	}

	IEnumerator ChangeWindow()
	{
		// When returning from the asset scene, waits briefly before sliding.
		if(changeAsset){yield return new WaitForSeconds(0.3f);}
		rightCanvas3.enabled = false;
		Asset cloneAsset = new Asset();

		if(SelectingCommand == "AttackMain")
		{
			cloneAsset = PlayerStatas.mainAsset;
			assetName.text = "● MainAsset";
		}else if(SelectingCommand == "AttackSub")
		{
			cloneAsset = PlayerStatas.subAsset;
			assetName.text = "● SubAsset";
		}

		// Shows fight, dream and past on the left and patience, enlightenment and gravitation on
		// the right, with each line indented further.
		skillName.text = cloneAsset.high.skill;
		assetLeftParams.text = cloneAsset.processTotal.fight+"\n  ";
		assetLeftParams.text += cloneAsset.processTotal.dream+"\n    ";
		assetLeftParams.text += cloneAsset.processTotal.past;
		assetRightParams.text = cloneAsset.processTotal.patience+"\n  ";
		assetRightParams.text += cloneAsset.processTotal.enlightenment+"\n    ";
		assetRightParams.text += cloneAsset.processTotal.gravitation;


		// Three steps push canvasRightA out by 6 and bring messageWindow and assetCanvas in by 12
		// and 7.5, cancelling the offsets Start left. ReturnWindow reverses each step.
		for(int i=0;i<3;i++)
		{
			canvasRightA.transform.Translate(new Vector2(2f,0f));
			messageWindow.transform.Translate(new Vector2(-4f,0f));
			assetCanvas.transform.Translate(new Vector2(-2.5f,0f));
			yield return new WaitForSeconds(0.03f);
		}


		
	}

	/// <summary>
	/// The lock is released only when ReturnWindow finishes sliding.
	/// </summary>
	public void NextTurn()
	{
		StartCoroutine("ReturnWindow");
	}

	IEnumerator ReturnWindow()
	{
		// Restores the colours, reverses ChangeWindow's steps, then re-enables the command panel,
		// clears changeAsset and both locks, and restarts the flash.
		this.GetComponent<ConstantAnimeScript>().SetOriginCollor();
		for(int i=0;i<3;i++)
		{
			canvasRightA.transform.Translate(new Vector2(-2f,0f));
			messageWindow.transform.Translate(new Vector2(4f,0f));
			assetCanvas.transform.Translate(new Vector2(2.5f,0f));
			yield return new WaitForSeconds(0.03f);
		}
		rightCanvas3.enabled = true;
		changeAsset = false;
		animationOn = false;
		this.GetComponent<ConstantAnimeScript>().AnimationOn = false;
		this.GetComponent<ConstantAnimeScript>().PurpleFlash();
	}

	public void ToAssetSetting()
	{
		// Keeps this object and the battle canvas alive across the scene load and hides the canvas
		// 100 units right. It also records the six part names so FromAssetSetting can detect a
		// change.
		SystemData.FlagInBattle_AssetInBattle = true;
		DontDestroyOnLoad(gameObject);
		DontDestroyOnLoad(canvasInBattle);
		canvasInBattle.transform.Translate(100,0,0);
		pastAllAsset = new string[]{PlayerStatas.mainAsset.high.name,PlayerStatas.mainAsset.middle.name,PlayerStatas.mainAsset.low.name,PlayerStatas.subAsset.high.name,PlayerStatas.subAsset.middle.name,PlayerStatas.subAsset.low.name};
		Application.LoadLevel("Menu_Asset_A");
	}
	
	/// <summary>
	/// Must follow ToAssetSetting, which fills pastAllAsset. The first differing name starts a
	/// forced AttackMain turn with changeAsset set, and break keeps it to one. With no difference,
	/// nothing starts and animationOn stays as it was.
	/// </summary>
	public void FromAssetSetting()
	{
		canvasInBattle.transform.Translate(-100,0,0);
		SystemData.FlagInBattle_AssetInBattle = false;
		string[] afterAssets = new string[]{PlayerStatas.mainAsset.high.name,PlayerStatas.mainAsset.middle.name,PlayerStatas.mainAsset.low.name,PlayerStatas.subAsset.high.name,PlayerStatas.subAsset.middle.name,PlayerStatas.subAsset.low.name};
		for(int i=0;i<afterAssets.Length;i++)
		{
			if(pastAllAsset[i]!= afterAssets[i])
			{
				changeAsset = true;
				SelectingCommand = "AttackMain";
				ToMainAttack();
				break;
			}
		}
	}

	//ダンジョンへ戻る
	public IEnumerator ToSceneDungeon()
	{
		// Waits for the black fade, then shifts each SystemData.DungeonObject by -100. It destroys
		// the battle canvas and this object, which persist across loads after ToAssetSetting.
		yield return StartCoroutine(Effect.BlackFade(true));
		Application.LoadLevel("DummyDungeon");
		foreach(GameObject obj in SystemData.DungeonObject)
		{
			obj.transform.Translate(-100,0,0);
		}
		Destroy(GameObject.Find("CanvasInBattle"));
		Destroy(gameObject);
	}

	//クリア画面へ
	public IEnumerator ToSceneClear()
	{
		// Runs five WhiteTune steps of 1/5 each, 0.05 s apart. Then 25 volume steps of 0.04 take
		// the BGM from 1.0 to 0 over about 0.5 s.
		int speed = 5;
		for(int i=0;i<speed;i++)
		{
			Effect.WhiteTune(true,1f/speed);
			yield return new WaitForSeconds(0.05f);
		}
		
		GameObject.Find("Camera").GetComponent<Camera>().backgroundColor = Color.white;
		for(int i=0;i<25;i++)
		{
			Sounds.loadAudio.volume -= 0.04f;
			yield return new WaitForSeconds(0.02f);
		}
		Sounds.BGMloadStop();
		// Volume is reset to 1 after stopping, so the next BGM played through loadAudio is not
		// silent.
		Sounds.loadAudio.volume = 1.0f;
		Application.LoadLevel("Clear");
		Destroy(GameObject.Find("CanvasInBattle"));
		Destroy (gameObject);
	}
}
