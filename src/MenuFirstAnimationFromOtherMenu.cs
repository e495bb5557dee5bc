///
///MenuScene　タイトルから来た場合の動きの使用、記述
///
using UnityEngine;
using System.Collections;
using UnityEngine.UI; ///UI用

public class MenuFirstAnimationFromOtherMenu : MonoBehaviour {
//スライドインに必要な対象
	public Canvas theTopInfoText;
	public Canvas firstImageUnion;
//外枠表示に必要な対象
	public GameObject canvasBaseImage;
	public Image selectWireOutOut;
	public Image selectWireOut;
	public GameObject selectImage;
	private bool initializeOn;///コルーチンでの動きが始まりと同時にに実行されてほしくないため、かいひフラグ

	void Awake(){
		// Only when not coming from the dungeon, the image union moves 1000 units left, which
		// RightSlideAnime later undoes. The outlines also start at zero width, and initializeOn is
		// raised.
		if(!SystemData.FlagInMenu_FromDungeonOn){
			theTopInfoText.enabled = true;
			firstImageUnion.transform.localPosition = new Vector2(firstImageUnion.transform.localPosition.x - 1000f,firstImageUnion.transform.localPosition.y);
			selectWireOutOut.transform.localScale = new Vector2(0f,1f); 
			selectWireOut.transform.localScale = new Vector2(0f,1f);
			selectImage.transform.localScale = new Vector2(0f,1f);
			initializeOn = true;
		}
	}

	void Start () {
	}

	void Update () {
	}

	private IEnumerator GoFirstAnimationFromOtherMenu(){
		// Polls every 0.01 s until initializeOn is true. Only Awake raises it, and only off the
		// dungeon path, so on that path this coroutine keeps waiting.
		while(!initializeOn){ yield return new WaitForSeconds(0.01f); }	///シングルトンの通過値がを受け取り次第、動きを始動。
		StartCoroutine("SelectOutOutAnime");
	}

	IEnumerator RightSlideAnime(){
		int speed = 3;
		// The counter runs from 1 to 3, and three steps of 1000/3 return the union to its starting
		// x.
		for(int count = 1;count <= speed;count++){
			firstImageUnion.transform.localPosition = new Vector2(firstImageUnion.transform.localPosition.x + (1000f / speed),firstImageUnion.transform.localPosition.y);
			yield return new WaitForSeconds(0.01f);
		}
	}

	IEnumerator SelectOutOutAnime(){
		float defaultOutOutWire = 8f;
		//select外rect+
		int speed = 3;
		int count = 0;
		while(count< speed){
			print(selectWireOutOut.transform.localScale.x);
			print(defaultOutOutWire / speed);
			// Three steps of 8/3 take the width from 0 to 8, also forcing the height to 8. The
			// inner outline and the slide then start together.
			selectWireOutOut.transform.localScale = new Vector2(selectWireOutOut.transform.localScale.x + (defaultOutOutWire / speed), defaultOutOutWire);
			yield return new WaitForSeconds(0.01f);
			print(selectWireOutOut.transform.localScale.x);

			count++;
		}
		StartCoroutine("SelectOutAnime");
		StartCoroutine("RightSlideAnime");
	}

	IEnumerator SelectOutAnime(){
		float defaultOutWire = 6f;
		//外側外側+
		int speed = 3;//周りに比べ同じような長さの方がいいはずだ
		int count = 0;
		//外側外側+
		while(count < speed){
			// Width reaches 6 in three steps of 2 before the select image is widened.
			selectWireOut.transform.localScale = new Vector2(selectWireOut.transform.localScale.x + (defaultOutWire / speed), defaultOutWire);
			yield return new WaitForSeconds(0.01f);
			print(selectWireOut.transform.localScale.x);
			count++;
		}
		StartCoroutine("SelectImageAnime");
	}

	IEnumerator SelectImageAnime(){
		int speed = 3;//周りに比べ同じような長さの方がいいはずだ
		//外側外側+
		for(int count = 0;count < speed;count++){
			selectImage.transform.localScale = new Vector2(selectImage.transform.localScale.x + (1f / speed), 1f);
			yield return new WaitForSeconds(0.01f);
		}
		// The last step of the opening unlocks the menu buttons.
		GetComponent<MenuControllScript>().animationOn = false;
	}
}
