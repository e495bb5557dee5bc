///
///MenuScene　ダンジョンから来た場合の動きの使用、記述
///
using UnityEngine;
using System.Collections;
using UnityEngine.UI; ///UI用

public class MenuFirstAnimationFromDungeon : MonoBehaviour {
//アニメーションに必要な対象
//白背景
	public Image curveBaseImage;
	public Canvas theTopInfoText;
	public Canvas firstImageUnion;
	public Image curveFlashWhite;
//添付上
	public Image curveWire;
//ベジェ
	public Image selectWireOutOut;
	public Image selectWireOut;
//外周
	public GameObject selectImage;
	private bool initializeOn;///コルーチンでの動きが始まりと同時にに実行されてほしくないため、かいひフラグ

	void Awake(){
		// Only on arrival from the dungeon, the base, top text and image union are hidden until
		// the flash peaks. The curve fill and the three outline widths start at 0 so the
		// coroutines can grow them.
		if(SystemData.FlagInMenu_FromDungeonOn){
			curveBaseImage.enabled = false;
			theTopInfoText.enabled = false;
			firstImageUnion.enabled = false;
			curveFlashWhite.enabled = true;

			curveWire.fillAmount = 0f;
			selectWireOutOut.transform.localScale = new Vector2(0f,1f); 
			selectWireOut.transform.localScale = new Vector2(0f,1f);
			selectImage.transform.localScale = new Vector2(0f,1f);
		}
	}

	void Start () {
	}

	void Update () {
	}


	/// <summary>
	/// Runs the curve and outline sequences side by side. The curve sequence is the one that
	/// unlocks the menu.
	/// </summary>
	public void GoFirstAnimationFromDungeon(){
		StartCoroutine("CurveAnime");
		StartCoroutine("SelectOutOutAnime");
	}

	IEnumerator CurveAnime(){
	//ゲージを載せる
		int speed = 3;
		// Three steps of 1/3, each followed by a 0.03 s wait, take the fill from 0 to 1 in about
		// 0.09 s.
		for(int count = 0;count < speed;count++){
			curveWire.fillAmount += 1f / speed;
			yield return new WaitForSeconds(0.03f);
		}

		// The color is read once, so only alpha changes. Alpha rises by 0.7 in three steps and the
		// hidden parts appear at the peak. Then five steps of 0.14 bring alpha back down by 0.7 to
		// where it started.
		Color ownColor = curveFlashWhite.color;
		int speedA = 3;
		for(int count = 0;count < speedA;count++){
			curveFlashWhite.color = new Color(ownColor.r , ownColor.g , ownColor.b ,curveFlashWhite.color.a+ 0.7f / speedA);
			yield return new WaitForSeconds(0.03f);
		}
		curveBaseImage.enabled = true;
		theTopInfoText.enabled = true;
		firstImageUnion.enabled = true;

		int speedB = 5;
		for(int count = 0;count < speedB;count++){
			curveFlashWhite.color = new Color(ownColor.r , ownColor.g , ownColor.b ,curveFlashWhite.color.a - 0.7f / speedB);
			yield return new WaitForSeconds(0.03f);
		}
		// The curve ends last, so the menu buttons are unlocked here.
		GetComponent<MenuControllScript>().animationOn = false;
	}

	IEnumerator SelectOutOutAnime(){
		float defaultOutOutWire = 8f;
		//select外rect+
		int speed = 4;
		for(int count = 0;count < speed;count++){
			// Width climbs to 8 in four steps of 2, and every step also forces the height to 8. At
			// the peak SelectOutAnime starts, while this sequence shrinks back to 0 and grows to 8
			// again.
			selectWireOutOut.transform.localScale = new Vector2(selectWireOutOut.transform.localScale.x + (defaultOutOutWire / speed), defaultOutOutWire);
			yield return new WaitForSeconds(0.02f);
		}
		//外側start
		StartCoroutine("SelectOutAnime");
		//外側外側-
		for(int count = 0;count < speed;count++){
			selectWireOutOut.transform.localScale = new Vector2(selectWireOutOut.transform.localScale.x - (defaultOutOutWire / speed), defaultOutOutWire);
			yield return new WaitForSeconds(0.02f);
		}
		//外側外側+
		for(int count = 0;count < speed;count++){
			selectWireOutOut.transform.localScale = new Vector2(selectWireOutOut.transform.localScale.x + (defaultOutOutWire / speed), defaultOutOutWire);
			yield return new WaitForSeconds(0.02f);
		}
	}

	IEnumerator SelectOutAnime(){
		float defaultOutWire = 6f;
		//外側外側+
		int speed = 4;//周りに比べ同じような長さの方がいいはずだ

		//外側外側+
		for(int count = 0;count < speed;count++){
			// The inner outline reaches width 6 in four steps of 1.5. SelectImageAnime then widens
			// the select image to 1 in four steps of 0.25.
			selectWireOut.transform.localScale = new Vector2(selectWireOut.transform.localScale.x + (defaultOutWire / speed), defaultOutWire);
			yield return new WaitForSeconds(0.02f);
		}
		StartCoroutine("SelectImageAnime");
	}

	IEnumerator SelectImageAnime(){
		//外側外側+
		int speed = 4;//周りに比べ同じような長さの方がいいはずだ

		//外側外側+
		for(int count = 0;count < speed;count++){
			selectImage.transform.localScale = new Vector2(selectImage.transform.localScale.x + (1f / speed), 1f);
			yield return new WaitForSeconds(0.02f);
		}
	}
}
