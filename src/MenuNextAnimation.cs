///
///MenuSceneのそれぞれのスライド変化をする
///
using UnityEngine;
using System.Collections;
using UnityEngine.UI; ///UI用

public class MenuNextAnimation : MonoBehaviour {

	public Canvas firstImageUnion;
//外枠表示に必要な対象
	public Image selectWireOutOut;
	public Image selectWireOut;
	public GameObject selectImage;


	void Awake() {
	}


	void Start () {
	}

	void Update () {
	}

	/// <summary>
	/// Starts the slide-out and the shrink at the same time, and neither waits for the other.
	/// </summary>
	public void GoNextAnimation(string flagNextScene){
		StartCoroutine("DownSlideItemListUnion",flagNextScene);
		StartCoroutine("SelectImageAnime");
	}

	IEnumerator DownSlideItemListUnion(string flagNextScene){

//量大きすぎて、その後出来るアニメーションなくなることを考慮
		int count = 1;
		// Four drops of 300 move the union 1200 units down. Then the scene named by flagNextScene
		// loads, whether or not the shrink has finished.
		while(count <= 4){
		firstImageUnion.transform.localPosition = new Vector2(firstImageUnion.transform.localPosition.x,firstImageUnion.transform.localPosition.y - 300f);
			yield return new WaitForSeconds(0.01f);
			count++;
		}

		Application.LoadLevel(flagNextScene);
	}


	IEnumerator SelectImageAnime(){
//ダウンサイズし、透明にしていく動きをな
		int speed = 2;
		int count = 0;
		while(count <speed){
			// Two steps of 0.5 take the select image from width 1 to 0. Then both outlines shrink
			// together, widths 8 and 6 in steps of 4 and 3.
			selectImage.transform.localScale = new Vector2(selectImage.transform.localScale.x - (1f / speed), 1f);
			yield return new WaitForSeconds(0.01f);
			count++;
		}
		StartCoroutine("SelectOutOutAnime");

	}

	IEnumerator SelectOutOutAnime(){
		StartCoroutine("SelectOutAnime");
		float defaultOutOutWire = 8f;
		int speed = 2;
		int count = 0;
		while(count< speed){
			selectWireOutOut.transform.localScale = new Vector2(selectWireOutOut.transform.localScale.x - (defaultOutOutWire / speed), defaultOutOutWire);
			yield return new WaitForSeconds(0.01f);
			count++;
		}
	}

	IEnumerator SelectOutAnime(){
		float defaultOutWire = 6f;
		int speed = 2;//周りに比べ同じような長さの方がいいはずだ
		int count = 0;
		while(count < speed){
			selectWireOut.transform.localScale = new Vector2(selectWireOut.transform.localScale.x - (defaultOutWire / speed), defaultOutWire);
			yield return new WaitForSeconds(0.01f);
			count++;
		}
	}
}
