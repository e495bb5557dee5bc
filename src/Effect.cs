/*
 * Keeps a black and a white full-screen Image in static fields, so any code can fade the screen
 * through static methods without a reference to this component. The Ad methods set alpha straight
 * to 0 or 1, the Fade methods step it over five short waits, and the Tune methods shift it by any
 * amount. Passing true raises alpha and false lowers it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Effect : MonoBehaviour {

	/*  黒エフェクト  */
	public Image	black;
	public Image	white;
	static Image	Black; //静的
	static Image	White; //静的

	// Use this for initialization
	void Start () {
		// The statics are assigned here, so any static call before this Start finds them null, and
		// a second Effect instance would replace them.
		Black = black;
		White = white;

		BlackAd (false);
		WhiteAd (false);
	}


	/*---- 黒エフェクト  かかる[true] / とれる[false]----*/

	public static void BlackAd(bool flag) {
		Black.enabled = true;

		if (flag == false)
			Black.color = new Color (Black.color.r, Black.color.g, Black.color.b, 0.0f);
		else if (flag == true)
			Black.color = new Color (Black.color.r, Black.color.g, Black.color.b, 1.0f);
	}

	public static IEnumerator BlackFade(bool flag) {

		float multiply = 1.0f;

		if (flag == false) {
			multiply = -1.0f;
		} 
		else if (flag == true) {
			multiply = 1.0f;
		}

		// Five steps of 0.2 span the full range in about 0.1 s; from alpha 0 with true, this gives
		// 0.2, 0.4 … 1.0. Any other starting alpha ends outside 0 to 1 by the same offset.
		for (int count = 0; count < 5; count++) {
			Black.color = new Color (Black.color.r, Black.color.g, Black.color.b, Black.color.a + 0.2f * multiply);
			yield return new WaitForSeconds (0.02f);
			print ("おいおいおいおい"+ Black.color.a + flag);
		}
	}

	public static void BlackTune(bool flag, float num) {

		float multiply = 1.0f;

		if (flag == false) {
			multiply = -1.0f;
		} 
		else if (flag == true) {
			multiply = 1.0f;
		}
		Black.color = new Color (Black.color.r, Black.color.g, Black.color.b, Black.color.a + num*multiply);

	}





	/*---- 白エフェクト  かかる[true] / とれる[false]----*/

	//effect == false => 透
	//effect == true => 白

	public static void WhiteAd(bool flag) {
		White.enabled = true;

		if (flag == false)
			White.color = new Color (White.color.r, White.color.g, White.color.b, 0.0f);
		else if (flag == true)
			White.color = new Color (White.color.r, White.color.g, White.color.b, 1.0f);
	}

	public static IEnumerator WhiteFade(bool flag) {

		float multiply = 1.0f;

		if (flag == false) {
			multiply = -1.0f;
		} 
		else if (flag == true) {
			multiply = 1.0f;
		}

		for (int count = 0; count < 5; count++) {
			White.color = new Color (White.color.r, White.color.g, White.color.b, White.color.a + 0.2f * multiply);
			yield return new WaitForSeconds (0.02f);
			print ("おいおいおいおい"+ White.color.a + flag);
		}
	}

	public static void WhiteTune(bool flag, float num) {

		float multiply = 1.0f;

		if (flag == false) {
			multiply = -1.0f;
		} 
		else if (flag == true) {
			multiply = 1.0f;
		}
		White.color = new Color (White.color.r, White.color.g, White.color.b, White.color.a + num*multiply);

	}


}
