/*
 * Drives the dungeon's on-screen UI: the stamina and depth readout, a pair of flashing side
 * arrows, a stack of up to five popup message canvases, and several comment panels that pop open
 * by growing their vertical scale. Awake allocates the message array and collapses the panels,
 * then Start creates the first message and launches two endless coroutines, FlashAnime and
 * StaminaPlus. The arrow coroutines stop FlashAnime by name and restart it when they finish.
 * Stamina lives in PlayerStatas.Player, which StaminaPlus both reads and increments.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class DungeonUIScript : MonoBehaviour {

	/* --- 右上の表示 --- */
	public Text	stamina;
	public Text	staminaSlash;
	public Text	depth;

		/* --- 左右の矢印 --- */
	public Image	triangleR;
	public Image	triangleL;
	public Image	wireR;
	public Image	wireL;
	public Image	lineR;
	public Image	lineL;

	/// <summary>
	/// Initial color of triangleR, captured in Awake. Both arrow coroutines restore both triangles
	/// to it, so an interrupted FlashAnime restarts from the same alpha.
	/// </summary>
	Color32	reColorTriangle;

	/* --- 一言メッセージ --- */
	public Canvas	Message;
	/// <summary>
	/// Five message slots with the newest at index 0; MessageControll shifts older ones toward
	/// index 4.
	/// </summary>
	Canvas[]	catchMessage;
	Vector3	initMessagePos;

	string	messageDetal;


	/* --- オブジェクトのコメント --- */
	public GameObject	juelComment;
	public GameObject	uncleComment;
	public GameObject	uncleMessage;
	public GameObject	fullItemComment;
	public GameObject	lakeComment;

	void Awake () {

		/* --- カラー変数 --- */
		reColorTriangle = triangleR.color;

		/* --- messageのガラクタ -- */ 
		catchMessage = new Canvas[5];
		// Allocated in Awake so the slots exist before Start fills slot 0.
		messageDetal = "Hello World";

		/* コメント */
		juelComment.SetActive (true);
		uncleComment.SetActive (true);
		uncleMessage.SetActive (true);
		fullItemComment.SetActive (true);
		lakeComment.SetActive (true);

		// Panels stay active but get y and z scale 0, so they are invisible until an Advent
		// coroutine grows y again.
		juelComment.transform.localScale = new Vector3(juelComment.transform.localScale.x, 0.0f, 0.0f);
		uncleComment.transform.localScale = new Vector2(uncleComment.transform.localScale.x, 0.0f);
		uncleMessage.transform.localScale = new Vector2(uncleMessage.transform.localScale.x, 0.0f);
		fullItemComment.transform.localScale = new Vector3(juelComment.transform.localScale.x, 0.0f, 0.0f);
		lakeComment.transform.localScale = new Vector3(lakeComment.transform.localScale.x, 0.0f, 0.0f);
	}

	// Use this for initialization
	void Start () {

		// Slot 0 gets a message canvas that receives no SetMessage text; the first MessageControll
		// call moves it to slot 1.
		catchMessage[0] = Instantiate (Message) as Canvas;

		stamina.text = PlayerStatas.Player.stamina.ToString ();
		staminaSlash.text = "/"+ PlayerStatas.Player.maxStamina;
		depth.text = PlayerStatas.Player.depth.ToString ();


		/*---- アニメのコルーチン -----*/
		StartCoroutine ("FlashAnime");
		StartCoroutine ("StaminaPlus");

	}

	/*-- ステータスのコルーチン --*/
	IEnumerator StaminaPlus() {
		// Each pass waits 15 seconds. Below max, it adds one stamina point, refreshes the text and
		// blinks the readout off and on twice in 0.3 s steps. At max, it polls once a second until
		// stamina changes. Either way it then restarts itself by name, so it runs for the object's
		// whole life.
		yield return new WaitForSeconds (15.0f);

		if (PlayerStatas.Player.stamina != PlayerStatas.Player.maxStamina) {
			PlayerStatas.Player.stamina += 1;
			GetComponent<DungeonUIScript> ().SomeDisplay();
			stamina.enabled = false;
			staminaSlash.enabled = false;
			yield return new WaitForSeconds (0.3f);
			stamina.enabled = true;
			staminaSlash.enabled = true;
			yield return new WaitForSeconds (0.3f);
			stamina.enabled = false;
			staminaSlash.enabled = false;
			yield return new WaitForSeconds (0.3f);
			stamina.enabled = true;
			staminaSlash.enabled = true;
		}

		else if (PlayerStatas.Player.stamina == PlayerStatas.Player.maxStamina) {
			while (PlayerStatas.Player.stamina == PlayerStatas.Player.maxStamina) {
				yield return new WaitForSeconds (1.0f);
			}
		}
		StartCoroutine ("StaminaPlus");
	}


	/*-- Text反映 --*/
	public void SomeDisplay() {
		// Only stamina and depth are rewritten; the "/max" text is set once in Start.
		stamina.text = PlayerStatas.Player.stamina + "";
		depth.text = PlayerStatas.Player.depth + "";
	}

	/*--矢印 点滅アニメ--*/
	IEnumerator FlashAnime () {


		// One cycle first runs 19 steps (count 1 to 19) that raise triangle alpha by 0.02 and
		// lower wire blue by 0.05: +0.38 alpha and -0.95 blue over 0.76 s. After a 0.06 s pause,
		// the second loop undoes the same totals, so an uninterrupted cycle ends at its starting
		// colors.
		while (true) {

			for (int count = 1; count < 20; count++) {
				triangleR.color = new Color (triangleR.color.r, triangleR.color.g, triangleR.color.b, triangleR.color.a + 0.02f);
				wireR.color = new Color (wireR.color.r, wireR.color.g, wireR.color.b - 0.05f, wireR.color.a);
				triangleL.color = new Color (triangleL.color.r, triangleL.color.g, triangleL.color.b, triangleL.color.a + 0.02f);
				wireL.color = new Color (wireL.color.r, wireL.color.g, wireL.color.b - 0.05f, wireL.color.a);
				yield return new WaitForSeconds (0.04f);
			}

			yield return new WaitForSeconds (0.06f);

			//次は透明へ
			for (int count = 1; count < 20; count++) {
				triangleR.color = new Color (triangleR.color.r, triangleR.color.g, triangleR.color.b, triangleR.color.a - 0.02f);
				wireR.color = new Color (wireR.color.r, wireR.color.g, wireR.color.b + 0.05f, wireR.color.a);
				triangleL.color = new Color (triangleL.color.r, triangleL.color.g, triangleL.color.b, triangleL.color.a - 0.02f);
				wireL.color = new Color (wireL.color.r, wireL.color.g, wireL.color.b + 0.05f, wireL.color.a);
				yield return new WaitForSeconds (0.04f);
			}
			yield return new WaitForSeconds (0.06f);
		}
	}


	/* 右の部屋に行くっぽいときのマーク */
	public IEnumerator ArrowMoveRight () {
		// Stopping FlashAnime mid-cycle leaves partial alpha and blue changes behind; the color
		// reset at the end removes them before the flash restarts.
		StopCoroutine ("FlashAnime");

		lineR.transform.Translate (new Vector3 (0.4f, 0.0f, 0.0f));
		lineR.color = new Color (lineR.color.r, lineR.color.g, lineR.color.b - 1.0f, lineR.color.a);
		triangleR.transform.Translate (new Vector3 (0.4f, 0.0f, 0.0f));
		triangleR.color = new Color32 (255, 111, 0, 200);
		wireR.transform.Translate (new Vector3 (0.4f, 0.0f, 0.0f));
		wireR.color = new Color32 (255, 255, 0, 255);

		yield return new WaitForSeconds (0.2f);

		// Two -0.2 steps undo the 0.4 jump. Two +0.5 blue steps restore the line's blue, since b -
		// 1.0 + 0.5 + 0.5 = b.
		for (int count = 0; count < 2; count++) {
			lineR.transform.Translate (new Vector3 (-0.2f, 0.0f, 0.0f));
			triangleR.transform.Translate (new Vector3 (-0.2f, 0.0f, 0.0f));
			wireR.transform.Translate (new Vector3 (-0.2f, 0.0f, 0.0f));
			lineR.color = new Color (lineR.color.r, lineR.color.g, lineR.color.b + 0.5f, lineR.color.a);

			yield return new WaitForSeconds (0.02f);
		}
		// Both sides are reset, not only the right: the triangles go back to reColorTriangle and
		// the wires to opaque white.
		triangleR.color = new Color32 (reColorTriangle.r, reColorTriangle.g, reColorTriangle.b, reColorTriangle.a);
		wireR.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		triangleL.color = new Color32 (reColorTriangle.r, reColorTriangle.g, reColorTriangle.b, reColorTriangle.a);
		wireL.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);

		StartCoroutine ("FlashAnime");
	}

	/* 左の部屋に行くっぽいときのマーク */
	public IEnumerator ArrowMoveLeft () {
		// Mirrors ArrowMoveRight: it jumps 0.4 left, returns with two +0.2 steps, and then resets
		// both sides the same way.
		StopCoroutine ("FlashAnime");

		lineL.transform.Translate (new Vector3 (-0.4f, 0.0f, 0.0f));
		lineL.color = new Color (lineL.color.r, lineL.color.g, lineL.color.b - 1.0f, lineL.color.a);
		triangleL.transform.Translate (new Vector3 (-0.4f, 0.0f, 0.0f));
		triangleL.color = new Color32 (255, 111, 0, 200);
		wireL.transform.Translate (new Vector3 (-0.4f, 0.0f, 0.0f));
		wireL.color = new Color32 (255, 255, 0, 255);

		yield return new WaitForSeconds (0.2f);

		for (int count = 0; count < 2; count++) {
			lineL.transform.Translate (new Vector3 (0.2f, 0.0f, 0.0f));
			triangleL.transform.Translate (new Vector3 (0.2f, 0.0f, 0.0f));
			wireL.transform.Translate (new Vector3 (0.2f, 0.0f, 0.0f));
			lineL.color = new Color (lineL.color.r, lineL.color.g, lineL.color.b + 0.5f, lineL.color.a);

			yield return new WaitForSeconds (0.02f);
		}
		triangleR.color = new Color32 (reColorTriangle.r, reColorTriangle.g, reColorTriangle.b, reColorTriangle.a);
		wireR.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		triangleL.color = new Color32 (reColorTriangle.r, reColorTriangle.g, reColorTriangle.b, reColorTriangle.a);
		wireL.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);

		StartCoroutine ("FlashAnime");
	}

	/* --- なんか起こした時のメッセージ表示 --- */
	public void MessageControll (string str) {
		
		// Walks down from index 3 so each canvas is copied up a slot before its own slot is
		// overwritten. The canvas held in slot 4 drops out of the array, and nothing here destroys
		// it. Each shifted canvas is raised 0.2 twice, 0.4 in total.
		for (int count = 3; count >= 0; count--) {
			if (catchMessage [count] != null) {
				catchMessage [count+1] = catchMessage [count];

				catchMessage [count].transform.Translate (0.0f, 0.2f, 0.0f);
				StartCoroutine ("SimpleWait");
				catchMessage [count].transform.Translate (0.0f, 0.2f, 0.0f);
			}
		}

		catchMessage [0] = Instantiate (Message) as Canvas;
		catchMessage [0].GetComponent<DungeonMessageScript> ().SetMessage (str);
	}


	public void MessageStop () {
		
		// For every filled slot, this stops ViewMessage and ViewMessage2 on the message's
		// DungeonMessageScript and turns on its Outline. Each message canvas must carry both
		// components, or these calls dereference null.
		for (int count = 0; count < 5; count++) {
			if (catchMessage [count] != null) {
				catchMessage [count].GetComponent<DungeonMessageScript> ().StopCoroutine ("ViewMessage");
				catchMessage [count].GetComponent<DungeonMessageScript> ().StopCoroutine ("ViewMessage2");

				var outline = catchMessage [count].GetComponentInChildren<Outline> ();
				outline.enabled = true;

			}
		}

	}

	public void MessageErase () {
		// Hides messages only by disabling their Canvas component. The slots stay filled, so later
		// MessageControll calls still shift and raise them.
		for (int count = 0; count < 5; count++) {
			if (catchMessage [count] != null) {
				catchMessage [count].enabled = false;
			}
		}
	}




	/* ---------- ここからコメントアニメ ---------- */

	public IEnumerator AdventUncleComment () {

		// This pop-open step is shared by all Advent methods. Three +0.4 steps take y from 0 to
		// 1.2, then -0.2 settles it at 1.0. Starting from a nonzero y ends above 1.0.
		for (int count = 0; count < 3; count++) {
			uncleComment.transform.localScale = new Vector3 (uncleComment.transform.localScale.x, uncleComment.transform.localScale.y + 0.4f, 0.0f);
			yield return new WaitForSeconds (0.01f);
		}
		uncleComment.transform.localScale = new Vector3 (uncleComment.transform.localScale.x, uncleComment.transform.localScale.y - 0.2f, 0.0f);
	}

	/* --- おっさんとの会話 --- */

	public IEnumerator AdventUncleMessage(bool lackPhantom) {

		// Needs DungeonControllScript (with hero and uncle) and DungeonSomeEvents on this same
		// GameObject.
		GetComponent<DungeonControllScript> ().hero.GetComponent<Animator> ().SetTrigger ("Right");

		Text uncleText = uncleMessage.GetComponentInChildren<Text>();
		uncleComment.transform.localScale = new Vector3 (uncleComment.transform.localScale.x, 0.0f, 0.0f);


		uncleText.text = string.Empty;

		for (int count = 0; count < 3; count++) {
			uncleMessage.transform.localScale = new Vector3 (uncleMessage.transform.localScale.x, uncleMessage.transform.localScale.y + 0.4f, 0.0f);
			yield return new WaitForSeconds (0.01f);
		}
		uncleMessage.transform.localScale = new Vector3 (uncleMessage.transform.localScale.x, uncleMessage.transform.localScale.y - 0.2f, 0.0f);
		GetComponent<DungeonControllScript> ().uncle.GetComponent<Animator> ().SetTrigger ("isLeft");

		// Both branches print three dots at 0.5 s intervals (1.5 s in total). Only lackPhantom
		// true adds "ん", plays the jewel sound and posts a message through MessageControll.
		if (!lackPhantom) {
			for (int count = 0; count < 3; count++) {
				uncleText.text += "・";
				yield return new WaitForSeconds (0.5f);
			}
		}

		else if (lackPhantom) {
			for (int count = 0; count < 3; count++) {
				uncleText.text += "・";
				yield return new WaitForSeconds (0.5f);
			}
			uncleText.text += "ん";
			yield return new WaitForSeconds (0.1f);
			Sounds.SEjuel ();
			MessageControll ("なんと無償でファントムを頂いた！！");
		}


		// The uncle turns back and the window collapses to y 0. Then UncleAdvent starts, and
		// AnimationOn is cleared last.
		GetComponent<DungeonControllScript> ().uncle.GetComponent<Animator> ().SetTrigger ("isRight");

		uncleMessage.transform.localScale = new Vector3 (uncleMessage.transform.localScale.x, 0.0f, 0.0f);

		GetComponent<DungeonSomeEvents> ().StartCoroutine ("UncleAdvent");
		GetComponent<DungeonControllScript> ().AnimationOn = false;
	}


	/* --- 宝石のコメント --- */

	public IEnumerator AdventJuelComment () {

		for (int count = 0; count < 3; count++) {
			juelComment.transform.localScale = new Vector3 (juelComment.transform.localScale.x, juelComment.transform.localScale.y + 0.4f, 0.0f);
			yield return new WaitForSeconds (0.01f);
		}
		juelComment.transform.localScale = new Vector3 (juelComment.transform.localScale.x, juelComment.transform.localScale.y - 0.2f, 0.0f);
	}


	/*  ---  湖で現れます -- -*/
	public IEnumerator AdventLakeComment () {

		for (int count = 0; count < 3; count++) {
			lakeComment.transform.localScale = new Vector3 (lakeComment.transform.localScale.x, lakeComment.transform.localScale.y + 0.4f, 0.0f);
			yield return new WaitForSeconds (0.01f);
		}
		lakeComment.transform.localScale = new Vector3 (lakeComment.transform.localScale.x, lakeComment.transform.localScale.y - 0.2f, 0.0f);
	}



	/* --- アイテムがいっぱいの時のコメント --- */

	public IEnumerator AdventFullItemComment () {

		for (int count = 0; count < 3; count++) {
			fullItemComment.transform.localScale = new Vector3 (fullItemComment.transform.localScale.x, fullItemComment.transform.localScale.y + 0.4f, 0.0f);
			yield return new WaitForSeconds (0.01f);
		}
		fullItemComment.transform.localScale = new Vector3 (fullItemComment.transform.localScale.x, fullItemComment.transform.localScale.y - 0.2f, 0.0f);
	}


	IEnumerator SimpleWait () {
		yield return new WaitForSeconds (0.01f);
	}




}
