/*
 * Runs the dungeon walk: it moves the player one depth step per arrow press, animates the hero and
 * floor plates, picks the event at the new step, and hands off to the battle, menu or ad flow. The
 * animationOn flag, exposed as AnimationOn, locks input from DungeonButtonControll while these
 * coroutines run; it is cleared at their end except in ToMenu and ToBattle, which change scene.
 * Each step is WalkAhead or WalkBack followed by CommonWalkMethod, which calls CreateEventAct
 * before GetDungeonMessage because the message reads the chosen event. Stage effects and monster
 * choice come from BackForestScript.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class DungeonControllScript : MonoBehaviour {

		public Canvas button; 
		public Canvas UICanvas;
		public GameObject plateView;
		public Image dungeonPlate;
		public Image dungeonPlate2;
		public Image dungeonPlate3;
		public Image dungeonPlateAddLake;
		public Image juelBox;
		public Image uncle;
		public Image exclamation;
		public Image hero;
		private bool animationOn;
		/// <summary>
		/// Holds one of "none", "uncle", "juel", "lake" or "battle", set by CreateEventAct on each
		/// step and read by CommonWalkMethod, GetDungeonMessage and through EventAct.
		/// </summary>
		private string eventAct;
		private string moveDirection;


        public DungeonControllScript()
        {
        }

		public bool AnimationOn{ //他スクリプトからのアニメ中操作を不可にする
				get { return animationOn; }
				set { animationOn = value;}
		}

	    public string EventAct{
				get{ return eventAct;}
		}
	  

		/// <summary>
		/// Ends with Effect.BlackAd(true), leaving the black overlay on for the BlackFade(false)
		/// that Start begins.
		/// </summary>
		void Awake () {
				animationOn = false;
				Effect.WhiteAd(false);
				button.enabled = true;
				juelBox.enabled = false;
				uncle.enabled = false;
				exclamation.enabled = false;
				eventAct = "none";
				moveDirection = "right";
				Effect.BlackAd(true);
		}

	    /// <summary>
	    /// Started by name from DummyDungeonControllScript; input stays locked for the whole fade
	    /// and the UI is refreshed only after it.
	    /// </summary>
	    public IEnumerator ReturnWakeUp(){
				animationOn = true;
				yield return StartCoroutine(Effect.BlackFade(false)); //ブラックアウトから戻る
				animationOn = false;
				GetComponent<DungeonUIScript>().SomeDisplay();
				print ("ん");
		}
		
		/// <summary>
		/// Registers the selected objects and this GameObject with SystemData so other code can
		/// reach them; BGMload runs only while FlagStartGame is false, and setting the flag makes
		/// later Starts skip it.
		/// </summary>
		void Start () {
				SystemData.DungeonObject = GetComponent<JustSelectObjects>().selected;
				SystemData.SetDontDestroy(SystemData.DungeonObject);
				SystemData.HoldDungeonControll = gameObject;
				SystemData.FlagInMenu_FromDungeonOn = true;
				StartCoroutine(Effect.BlackFade(false)); //ブラックアウトから戻る
				if(!SystemData.FlagStartGame){
					Sounds.BGMload();
					SystemData.FlagStartGame = true;
				}
		}

		void Update () {
		}




		/// <summary>
		/// Locks input first; the hero trigger and arrow animation play even with zero stamina, and
		/// that branch unlocks at once. Otherwise one stamina point buys one depth step, and
		/// CommonWalkMethod clears the lock.
		/// </summary>
		public void WalkAhead(){
				animationOn = true;
				hero.GetComponent<Animator>().SetTrigger("Right");
				GetComponent<DungeonUIScript>().StartCoroutine ("ArrowMoveRight");
				if(PlayerStatas.Player.stamina == 0){
					GetComponent<DungeonUIScript>().MessageControll("モチベが足りない！！");
					animationOn = false;
				}else{
					PlayerStatas.Player.stamina--;
					PlayerStatas.Player.depth++;
					moveDirection = "right";
					StartCoroutine("CommonWalkMethod");
				}
		}

		/// <summary>
		/// Stamina is checked before depth, so at depth 0 with no stamina the stamina message is
		/// shown; depth never drops below 0 through this method.
		/// </summary>
		public void WalkBack(){
				animationOn = true;
				hero.GetComponent<Animator>().SetTrigger("Left");
				GetComponent<DungeonUIScript>().StartCoroutine("ArrowMoveLeft");
				if(PlayerStatas.Player.stamina == 0){
					GetComponent<DungeonUIScript>().MessageControll("疲れて動けない！！");
					animationOn = false;
				}else if(PlayerStatas.Player.depth != 0){
					PlayerStatas.Player.stamina--;
					PlayerStatas.Player.depth--;
					moveDirection = "left";
					StartCoroutine("CommonWalkMethod");
				}else if(PlayerStatas.Player.depth == 0){
					moveDirection = "left";
					GetComponent<DungeonUIScript>().MessageControll("これ以上戻ることはできない");
					animationOn = false;
				}
		}
		

		/// <summary>
		/// Runs after depth has already changed: clears event buttons, adjusts day or night,
		/// animates the move, rolls the next event, and unlocks input unless a battle follows.
		/// </summary>
		IEnumerator CommonWalkMethod(){
					GetComponent<DungeonButtonControll>().AllCommentButtonErase();
					GetComponent<DungeonSomeEvents>().AllEventCommentErase();
					BackForestScript stage = GetComponent<BackForestScript>();
					int depth = PlayerStatas.Player.depth;
					System.Func<int, BossData> bossData = (a) => MonsterListData.Boss[0,a];
				// One step before an undefeated boss fades to night; two steps before any boss
				// asks for morning, which ToMorning ignores unless it is night, so walking back
				// from bossDepth-1 to bossDepth-2 restores day.
				for(int count=0; count<10; count++){
						if(depth == bossData(count).bossDepth-1){
								if(!bossData(count).bossFlag){
										stage.StartCoroutine("ToNight");
								}
						}else if(depth == bossData(count).bossDepth-2){
								stage.StartCoroutine("ToMorning");
						}
				}
					DungeonStatas.CurrentPos++;
					GetComponent<DungeonUIScript>().SomeDisplay();

					int direction = 0;
					if(moveDirection == "right"){
						direction = 1;
					}else if(moveDirection == "left"){
						direction = -1;
					}
					// Offsets cancel over the step: the hero moves +9, -18, +9 units and the plate
					// view -18, +36, -18 units, each times direction, so both end where they
					// started.
					for(int count=0; count<5; count++){
							hero.transform.Translate(Vector3.right * 1.8f * direction);
							yield return new WaitForSeconds(0.02f);
					}
					hero.transform.Translate(Vector3.right * -18 * direction);
					for(int count=0; count<3; count++){
							plateView.transform.Translate(Vector3.right * -6 * direction);
							yield return new WaitForSeconds(0.05f);
					}
					plateView.transform.Translate(Vector3.right * 36 * direction);

					GetComponent<DungeonSomeEvents>().AllEventObjectFalse();
					
					CreateEventAct();  //新規アドベントの作成
					// Only boss entry 0 triggers the warning sound, and the warning takes priority
					// over showing an event button.
					if(!bossData(0).bossFlag && depth == bossData(0).bossDepth-1){
							Sounds.SEwarning();
					}else if(eventAct == "uncle"){
						GetComponent<DungeonSomeEvents>().UncleAdvent();
					}else if(eventAct == "juel"){
						GetComponent<DungeonSomeEvents>().JuelAdvent();
					}else if(eventAct == "lake"){
						GetComponent<DungeonSomeEvents>().LakeAdvent();
					}

					GetComponent<DungeonUIScript>().MessageControll(GetDungeonMessage());

					dungeonPlate.enabled = false;
					dungeonPlate2.enabled = false;
					dungeonPlate3.enabled = false;
					dungeonPlateAddLake.enabled = false;
					// The lake plate replaces the random plate; integer Random.Range excludes its
					// upper bound, so flag is 0, 1 or 2.
					if(eventAct == "lake"){
							dungeonPlateAddLake.enabled = true;
					}else{
					int flag = Random.Range(0, 3);
					 if(flag == 0){
							dungeonPlate.enabled = true;
					 }
					 if(flag == 1){
							dungeonPlate2.enabled = true;
					 }
					 if(flag == 2){
							dungeonPlate3.enabled = true;	 	
					 }
					}

					for(int count=0;count<5;count++){ 
						hero.transform.Translate(Vector3.right * 1.8f * direction);
						plateView.transform.Translate(Vector3.right * -3.6f * direction);
						yield return new WaitForSeconds(0.02f);
					}

					// For a battle animationOn stays true, and ToBattle keeps input locked through
					// the scene change.
					if(eventAct != "battle"){
						animationOn = false;
					}

					if(eventAct == "battle"){
							StartCoroutine ("ToBattle");	
					}
		}

		/// <summary>
		/// Success refills stamina to maxStamina and the other two recognised results show a
		/// message. Afterwards the stamina display blinks off and on twice, 0.3 s per phase, ending
		/// visible, after input is already unlocked.
		/// </summary>
		public IEnumerator ToAds(){
				animationOn =true;
				DungeonUIScript dunCtl = GetComponent<DungeonUIScript>();
				yield return StartCoroutine(Effect.BlackFade(true));
				int adsResult = UnityAds.ViewAdsAndEndLook();
				if(adsResult == UnityAds.OnSucces ){
						PlayerStatas.Player.stamina = PlayerStatas.Player.maxStamina;
						dunCtl.SomeDisplay();
				}else if(adsResult == UnityAds.OnFail){
						dunCtl.MessageControll("ネットに繋いでない・・・？");
						dunCtl.SomeDisplay();
				}else if(adsResult == UnityAds.OnWeb){
						dunCtl.MessageControll("Web版では広告が出ない仕様です");
						dunCtl.SomeDisplay();
				}
				print ("ここは");
				yield return StartCoroutine(Effect.BlackFade(false));
				animationOn = false;
				dunCtl.stamina.enabled = false;
				dunCtl.staminaSlash.enabled = false;
				yield return new WaitForSeconds(0.3f);
				dunCtl.stamina.enabled = true;
				dunCtl.staminaSlash.enabled = true;
				yield return new WaitForSeconds(0.3f);
				dunCtl.stamina.enabled = false;
				dunCtl.staminaSlash.enabled = false;
				yield return new WaitForSeconds(0.3f);
				dunCtl.stamina.enabled = true;
				dunCtl.staminaSlash.enabled = true;
		}

		/// <summary>
		/// animationOn is not reset here because the scene changes; the objects in
		/// SystemData.DungeonObject are shifted 100 units along x after the load call.
		/// </summary>
		public IEnumerator ToMenu(){
				animationOn = true;
				print ("どうなんって");
				yield return StartCoroutine(Effect.BlackFade(true));
		        Application.LoadLevel("Menu"); 			
				foreach(GameObject obj in SystemData.DungeonObject){
						obj.transform.Translate(100,0,0);
				}
		}
        
		/// <summary>
		/// Stores the chosen monster in SystemData before the scene load. The exclamation grows by
		/// 0.1 and rises 10, then shrinks back and drops 5, with the last 5 taken back after the
		/// load. The plate view and hero each grow by 5 × 2 = 10 in scale and shrink by 10 after
		/// the load call, returning to their starting scales.
		/// </summary>
		IEnumerator ToBattle(){
				animationOn = true;
				BackForestScript stage = GetComponent<BackForestScript>();
				int depth = PlayerStatas.Player.depth;
				SystemData.FlagInDungeon_SelectingMonster = stage.SelectMonsterThisArea();
				print (SystemData.FlagInDungeon_SelectingMonster.name+"どうなの");
				GetComponent<DungeonUIScript>().MessageStop();
				exclamation.GetComponent<Image>().enabled = true;
				Sounds.SEexclam();
				Sounds.SEexclamB();
				System.Func<RectTransform> exRect = () => exclamation.rectTransform;
				yield return new WaitForSeconds(0.05f);			
				exclamation.transform.localScale = new Vector3(exRect().localScale.x+0.1f,exRect().localScale.y+0.1f,0);
				exclamation.transform.localPosition = new Vector3(exRect().localPosition.x,exRect().localPosition.y+10,0);
				yield return new WaitForSeconds(0.05f);
				exclamation.transform.localScale = new Vector3(exRect().localScale.x-0.1f,exRect().localScale.y-0.1f,0);
				exclamation.transform.localPosition = new Vector3(exRect().localPosition.x,exRect().localPosition.y-5,0);
				hero.GetComponent<Animator>().speed = 0f;
				yield return new WaitForSeconds(0.5f);
				GetComponent<DungeonUIScript>().MessageErase();
				exclamation.GetComponent<Image>().enabled = false;
				UICanvas.enabled = false;
				Sounds.SEzoom();
				yield return new WaitForSeconds(0.02f);
				for(int count=0;count<5;count++){
						plateView.transform.localScale = new Vector3(plateView.transform.localScale.x+2f,plateView.transform.localScale.y+2f,0);
						hero.transform.localScale = new Vector3(hero.transform.localScale.x+2f,hero.transform.localScale.y+2f,0);
						Effect.BlackTune(true, 0.2f);
						yield return new WaitForSeconds(0.02f);
				}
		        Application.LoadLevel("InBattle"); 
				foreach(GameObject obj in SystemData.DungeonObject){
						obj.transform.Translate(100,0,0);
				}
				exclamation.GetComponent<Image>().enabled = false;
				exclamation.transform.localPosition = new Vector3(exRect().localPosition.x,exRect().localPosition.y-5,0);
				hero.GetComponent<Animator>().speed = 1f;
				UICanvas.enabled = true;
				plateView.transform.localScale = new Vector3(plateView.transform.localScale.x-10f,plateView.transform.localScale.y-10f,0);
				hero.transform.localScale = new Vector3(hero.transform.localScale.x-10f,hero.transform.localScale.y-10f,0);
		}

		IEnumerator SimpleWait(){
				yield return new WaitForSeconds(0.01f);
		}

		
		/// <summary>
		/// Checks in priority order: depth 1 is always "uncle", one step before an undefeated boss
		/// is "none", and an undefeated boss's depth is "battle". Otherwise a roll in [0.01, 1]
		/// gives juel below 0.25, battle in [0.3, 0.65), lake in [0.65, 0.7) and none for the rest,
		/// including the 0.25 to 0.3 gap; a roll of 0.27 gives "none".
		/// </summary>
		private void CreateEventAct(){
				BackForestScript stage = GetComponent<BackForestScript>();
				int depth = PlayerStatas.Player.depth;
				if(depth == 1){
						eventAct = "uncle";
						return;
				}
				System.Func<int, BossData> bossData = (a) => MonsterListData.Boss[0,a];
				for(int count=0; count<10; count++){
						if(!bossData(count).bossFlag && bossData(count).bossDepth-1 == depth){
								eventAct = "none";
								return;
						}
				}
				for(int count=0; count<10; count++){
						if(!bossData(count).bossFlag && bossData(count).bossDepth == depth){
								eventAct = "battle";
								return;
						}
				}
				float flag = Random.Range(0.01f,1f);
				print (flag);
				if(flag >= 0.01f && flag < 0.25f){
						eventAct = "juel";
				}else if(flag >= 0.3f && flag < 0.65f){
						eventAct = "battle";
				}else if(flag >= 0.65f && flag < 0.7f){
						eventAct = "lake";
				}else{
						eventAct = "none";
				}
		}

		/// <summary>
		/// Event messages win over the boss warning, which checks boss entry 0 only, and the
		/// warning wins over the walk messages; "battle" and "uncle" fall through to the walk
		/// message chosen by moveDirection.
		/// </summary>
		private string GetDungeonMessage(){
				string message = "無言ですわ";
				BackForestScript stage = GetComponent<BackForestScript>();
				int depth = PlayerStatas.Player.depth;
				System.Func<int, BossData> bossData = (a) => MonsterListData.Boss[0,a];
				if(eventAct == "juel"){
						message = "宝箱だ！";
				}else if(eventAct == "lake"){
						message = "泉が湧き出している！";
				}else if(!bossData(0).bossFlag && depth == bossData(0).bossDepth-1){
						message = "前方から強敵の気配を感じる";
				}else if(moveDirection == "right"){
						message = "歩みを前に進めた..";
				}else if(moveDirection == "left"){
						message = "歩みを戻した..";
				}
				return message;
		}
}
