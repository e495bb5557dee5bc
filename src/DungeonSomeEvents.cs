/*
 * Runs the uncle, ruby box and spring events from the dungeon and ties them to the UI and button
 * scripts on the same object. Each Advent method shows an event's image, starts its pop-up comment
 * coroutine on DungeonUIScript and enables its button. The matching event method then grants
 * items, phantoms or a full heal. It closes that comment and button again through a zero y/z scale
 * and a false button flag. AllEventCommentErase and AllEventObjectFalse hide every comment and
 * image when an event ends early.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

//おじさんイベントやルビー箱イベント、泉イベントのスクリプト

public class DungeonSomeEvents : MonoBehaviour {

	BackForestScript backForest;
	Image juelBox;
	Image uncle;
	Image hero;
	DungeonControllScript mainCtl;
	DungeonUIScript uiCtl;

	/// <summary>
	/// The images are read from DungeonControllScript fields, so those must already be set when
	/// this Awake runs.
	/// </summary>
	void Awake () {
		backForest = this.GetComponent<BackForestScript> ();
		uncle = this.GetComponent<DungeonControllScript> ().uncle;
		juelBox = this.GetComponent<DungeonControllScript> ().juelBox;
		hero = this.GetComponent<DungeonControllScript> ().hero;
		mainCtl = this.GetComponent<DungeonControllScript> ();
		uiCtl = this.GetComponent<DungeonUIScript> ();
	}
	
	//イベントに関するメッセージコメントを片づけるメソッド
	public void AllEventCommentErase(){
		//uiの非表示
		//uncle
		uiCtl.StopCoroutine ("AdventUncleComment");
		// The lambdas re-read the transform on each use. Zeroing the y and z scale collapses a
		// comment while its x scale is kept.
		System.Func<Transform> uncleComment = () => uiCtl.uncleComment.transform;
		System.Func<Transform> uncleMessage = () => uiCtl.uncleMessage.transform;
		uncleComment ().localScale = new Vector3 (uncleComment ().localScale.x, 0.0f, 0.0f);
		uncleMessage ().localScale = new Vector3 (uncleMessage ().localScale.x, 0.0f, 0.0f);
		//juel
		uiCtl.StopCoroutine ("AdventJuelComment");
		uiCtl.StopCoroutine ("AdventFullItemComment");
		System.Func<Transform> juelComment = () => uiCtl.juelComment.transform;
		System.Func<Transform> fullItemComment = () => uiCtl.fullItemComment.transform;
		juelComment ().localScale = new Vector3 (juelComment ().localScale.x, 0.0f, 0.0f);
		fullItemComment ().localScale = new Vector3 (fullItemComment ().localScale.x, 0.0f, 0.0f);
		//lake
		uiCtl.StopCoroutine ("AdventLakeComment");
		System.Func<Transform> lakeComment = () => uiCtl.lakeComment.transform;
		lakeComment ().localScale = new Vector3 (lakeComment ().localScale.x, 0.0f, 0.0f);

	}

	//イベントが失敗した場合などのスクリプトでオブジェクトの非表示の状態のリセット
	public void AllEventObjectFalse(){
		uncle.enabled = false;
		juelBox.enabled = false;
		// Resets the box animation so the next box appears closed.
		juelBox.GetComponent<Animator> ().SetBool ("Open", false);
	}

	//おじさん出現時
	public void UncleAdvent(){
		uncle.enabled = true;
		uiCtl.StartCoroutine ("AdventUncleComment");
		this.GetComponent<DungeonButtonControll> ().UncleButtonAdvent (true);
	} 

	//ルビー箱出現時
	public void JuelAdvent(){
		juelBox.enabled = true;
		uiCtl.StartCoroutine ("AdventJuelComment");
		this.GetComponent<DungeonButtonControll> ().JuelButtonAdvent (true);
	} 

	//泉ポイント出現時
	public void LakeAdvent(){
		uiCtl.StartCoroutine ("AdventLakeComment");
		this.GetComponent<DungeonButtonControll> ().LakeButtonAdvent (true);
	} 

	//おじさんイベントを行うメソッド
	public void UncleEvent(){
		this.GetComponent<DungeonControllScript>().AnimationOn = true;
		bool fullItemGetCheck = false;
		Phantom thisData = new Phantom ();
		// Scans row 0 of ItemListData. A slot named "None" becomes a blank Phantom, so none of the
		// name checks below match it.
		for(int i = 0, iMax = ItemListData.MaxValue; i < iMax; i++){
			if (ItemListData.Item [0, i].pointer.name != "None") {
				thisData = (Phantom)ItemListData.Item [0, i].pointer;
			} else {
				thisData = new Phantom ();
			}
			if(thisData.name == "白樺の木の枝"){
				// alreadyHave keeps each listed phantom from being added again on later uncle
				// events. fullItemGetCheck becomes true if any phantom was newly given.
				if (thisData.alreadyHave == false) {
					print ("ここ来とるか？");
					PlayerStatas.HavingPhantomAdd (thisData);
					thisData.alreadyHave = true;
					fullItemGetCheck =true;
				}
			}else if(thisData.name == "ペンペン草"){
				if(thisData.alreadyHave == false){
					print ("ここ来とるか？2");
					PlayerStatas.HavingPhantomAdd(thisData);
					thisData.alreadyHave = true;
					fullItemGetCheck =true;
				}
			}else if(thisData.name == "ビニール袋"){
				if(thisData.alreadyHave == false){
					print ("ここ来とるか？3");
					PlayerStatas.HavingPhantomAdd(thisData);
					thisData.alreadyHave = true;
					fullItemGetCheck =true;
				}
			}else if(thisData.name == "カラスの羽"){
				if(thisData.alreadyHave == false){
					print ("ここ来とるか？4");
					PlayerStatas.HavingPhantomAdd(thisData);
					thisData.alreadyHave = true;
					fullItemGetCheck =true;
				}
			}else if(thisData.name == "ＢＢ弾"){
				if(thisData.alreadyHave == false){
					print ("ここ来とるか？5");
					PlayerStatas.HavingPhantomAdd(thisData);
					thisData.alreadyHave = true;
					fullItemGetCheck =true;
				}
			}else if(thisData.name == "ブリーフ"){
				if (thisData.alreadyHave == false) {
					print ("ここ来とるか？6");
					PlayerStatas.HavingPhantomAdd(thisData);
					thisData.alreadyHave = true;
					fullItemGetCheck =true;
				}
			}
		}

		
		// The flag tells the uncle message coroutine whether anything new was handed over.
		uiCtl.StartCoroutine ("AdventUncleMessage",fullItemGetCheck);
	}

	//ルビー箱イベントを行うメソッド
	//設定しているアイテムが手に入るか、持ち物限界などで手に入らないか、ファントムが手に入るか
	public void JuelEvent(){
		bool fullItemGetCheck = false;

		// Only acts while the current event is the box and it is still closed. Presses after
		// opening do nothing.
		if (this.GetComponent<DungeonControllScript> ().EventAct == "juel" &&
		    juelBox.GetComponent<Animator> ().GetBool ("Open") == false) {
			//入手イベント
			float rand = Random.Range (0, 5);
			// Random.Range with int arguments returns 0 to 4. Values 0–2 give an item and 3–4 try
			// for a phantom. For example, rand 3 with an already owned phantom falls back to an
			// item.
			if (rand <= 2) {
				Using getItem = backForest.GetItemThisArea ();
				// A count of 20 or more shows the item as missed and does not add it. It also sets
				// fullItemGetCheck and shows the full-inventory comment.
				if (getItem.name != "None" && PlayerStatas.HavingItemCount () >19) {
					this.GetComponent<DungeonUIScript> ().MessageControll ("<アイテム>" + getItem.name + "を手に入れたかった!");
					fullItemGetCheck = true;
					this.GetComponent<DungeonUIScript> ().StartCoroutine ("AdventFullItemComment");
				} else if (getItem.name != "None") {
					this.GetComponent<DungeonUIScript> ().MessageControll ("<アイテム>" + getItem.name + "を手に入れた!");
					PlayerStatas.HavingItemAdd (getItem);
				}
			}
			if (rand >= 3) {
				Phantom getPhantom = backForest.GetPhantomThisArea ();
				//phantomの追加
				if (getPhantom.name == "None" || getPhantom.alreadyHave == true) {
					Using getItem = backForest.GetItemThisArea ();
					if (getItem.name != "None" && PlayerStatas.HavingItemCount () >19) {
						this.GetComponent<DungeonUIScript> ().MessageControll ("<アイテム>" + getItem.name + "を手に入れたかった!");
						fullItemGetCheck = true;
						this.GetComponent<DungeonUIScript> ().StartCoroutine ("AdventFullItemComment");
					} else if (getItem.name != "None") {
						this.GetComponent<DungeonUIScript> ().MessageControll ("<アイテム>" + getItem.name + "を手に入れた!");
						PlayerStatas.HavingItemAdd (getItem);
					}
				} else if (getPhantom.name != "None" && getPhantom.alreadyHave == false) {
					this.GetComponent<DungeonUIScript> ().MessageControll ("<ファントム>" + getPhantom.name + "を手に入れた!");
					PlayerStatas.HavingPhantomAdd (getPhantom);
					getPhantom.alreadyHave = true;
				}
			}

			//箱を開ける
			if (fullItemGetCheck == false) {
				hero.GetComponent<Animator> ().SetTrigger ("Up");
			} else if (fullItemGetCheck == true) {
				hero.GetComponent<Animator> ().SetTrigger ("Down");
			}
			juelBox.GetComponent<Animator> ().SetBool ("Open", true);

			// Closes the box comment and disables its button, so the box cannot be reopened
			// through the UI.
			this.GetComponent<DungeonUIScript>().StopCoroutine ("AdventJuelComment");
			System.Func<Transform> juelComment = () => this.GetComponent<DungeonUIScript>().juelComment.transform ;
			juelComment().localScale = new Vector3 (juelComment().localScale.x, 0.0f, 0.0f);
			this.GetComponent<DungeonButtonControll> ().JuelButtonAdvent (false);
		}
	}

	//泉のイベントを行うメソッド
	//HP,MPの全快
	public IEnumerator LakeEvent(){
		// Must be run with StartCoroutine. AnimationOn stays true through the white fade in and
		// out, and HP and MP are restored only after the fade finishes.
		mainCtl.AnimationOn = true;
		hero.GetComponent<Animator> ().SetTrigger ("Down");
		yield return StartCoroutine (Effect.WhiteFade (true));
		yield return StartCoroutine (Effect.WhiteFade (false));
		PlayerStatas.Player.HP = PlayerStatas.Player.maxHP;
		PlayerStatas.Player.MP = PlayerStatas.Player.maxMP;
		this.GetComponent<DungeonUIScript>().StopCoroutine ("AdventLakeComment");
		System.Func<Transform> lakeScale = () => this.GetComponent<DungeonUIScript> ().lakeComment.transform;
		lakeScale ().localScale = new Vector3 (lakeScale ().localScale.x, 0.0f, 0.0f);
		this.GetComponent<DungeonButtonControll> ().LakeButtonAdvent (false);
		this.GetComponent<DungeonUIScript>().MessageControll ("HPとMPが全回復した！！");
		// Clears the flag set at the start, so input resumes once the heal and message are done.
		mainCtl.AnimationOn = false;
	}
}
