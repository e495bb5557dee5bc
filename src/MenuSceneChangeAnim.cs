///
///MenuScene各アニメーションの動き
///
using UnityEngine;
using System.Collections;

public class MenuSceneChangeAnim : MonoBehaviour {
//SlideIn対象
	public GameObject MainImageUnion;
//線表示対象
	public UnityEngine.UI.Image selectWireOutOut;
	/// <summary>
	/// Full width of each outline, read from its scale as set in the editor during Awake. Every
	/// grow and shrink step below moves toward this target.
	/// </summary>
	private float outOutSize;
	public UnityEngine.UI.Image selectWireOut;
	private float outSize;
//円中の板影
	public GameObject[] circleInnerImage;

	void Awake(){
		// Each outline's x scale is saved and then zeroed, and its y is set to that saved width.
		// The inner images start at width 0, and the main union starts 1000 units to the left.
		outOutSize = selectWireOutOut.transform.localScale.x;
		selectWireOutOut.transform.localScale = new Vector2(0f,outOutSize); 

		outSize = selectWireOut.transform.localScale.x;
		selectWireOut.transform.localScale = new Vector2(0f,outSize); 

		foreach(GameObject innerImage in circleInnerImage){
			innerImage.transform.localScale = new Vector2(0f,1f);
		}

		MainImageUnion.transform.localPosition = new Vector2(MainImageUnion.transform.localPosition.x - 1000f,MainImageUnion.transform.localPosition.y);
		print(outOutSize);
		print(outSize);
	}

	void Start () {
		StartCoroutine("StartOutOutAnime");
	}

	IEnumerator RightSlideAnime(){
		int speed = 3;
		for(int count = 1;count <= speed;count++){
			MainImageUnion.transform.localPosition = new Vector2(MainImageUnion.transform.localPosition.x + (1000f / speed),MainImageUnion.transform.localPosition.y);
			yield return new WaitForSeconds(0.01f);
		}
	}

	IEnumerator StartOutOutAnime(){
		//select外rect+
		int speed = 3;
		for(int count = 0;count < speed;count++){
			// Three steps of outOutSize/3 grow the outer outline back to its saved width. If that
			// width was 8, each step adds 8/3.
			selectWireOutOut.transform.localScale = new Vector2(selectWireOutOut.transform.localScale.x + (outOutSize / speed), outOutSize);
			yield return new WaitForSeconds(0.01f);

		}
		//外側外側+
		StartCoroutine("StartOutAnime");
		StartCoroutine("RightSlideAnime");
	}

	IEnumerator StartOutAnime(){
		//外側外側+
		int speed = 3;//周りに比べ同じような長さの方がいいはずだ
		//外側外側+
		for(int count = 0;count < speed;count++){
			// The inner outline grows the same way, and then the inner images widen to 1.
			selectWireOut.transform.localScale = new Vector2(selectWireOut.transform.localScale.x + (outSize / speed), outSize);
			yield return new WaitForSeconds(0.01f);
		}
		StartCoroutine("StartCircleInnerAnime");
	}

	IEnumerator StartCircleInnerAnime(){
		//外側外側+
		int speed = 3;//周りに比べ同じような長さの方がいいはずだ
		//外側外側+
		for(int count = 0;count < speed;count++){
			foreach(GameObject innerImage in circleInnerImage){
				innerImage.transform.localScale = new Vector2(innerImage.transform.localScale.x + (1f / speed), 1f);
			}
			yield return new WaitForSeconds(0.01f);
		}
		// Sent to every component on this GameObject, so controllers that define SetAnimationOn
		// clear their flag here and their buttons work again. DontRequireReceiver avoids an error
		// when none does.
		SendMessage("SetAnimationOn",false,SendMessageOptions.DontRequireReceiver);
	

	}


	/// <summary>
	/// Locks the buttons through SetAnimationOn(true) first, then runs the slide-down and the
	/// shrink in parallel. The string is the scene name later passed to Application.LoadLevel.
	/// </summary>
	public void NextMenuSceneAnim(string flagNextScene){
		SendMessage("SetAnimationOn",true,SendMessageOptions.DontRequireReceiver);
		StartCoroutine("DownSlideMainImageUnion",flagNextScene);
		StartCoroutine("EndCircleInnerAnime");
	}

	IEnumerator DownSlideMainImageUnion(string flagNextScene){

//量大きすぎて、その後出来るアニメーションなくなることを考慮
		int count = 1;
		// After four drops of 300 units the scene loads, and the shrink steps may still be running
		// at that point.
		while(count <= 4){
			MainImageUnion.transform.localPosition = new Vector2(MainImageUnion.transform.localPosition.x,MainImageUnion.transform.localPosition.y - 300f);
			yield return new WaitForSeconds(0.01f);
			count++;
		}

		Application.LoadLevel(flagNextScene);
	}
	
	IEnumerator EndCircleInnerAnime(){
		// The inner images shrink from 1 to 0 in two steps of 0.5. Then both outlines shrink to 0
		// together, in two steps of half their saved width.
		int speed = 2;
		int count = 0;
		while(count <speed){
			foreach(GameObject innerImage in circleInnerImage){
				innerImage.transform.localScale = new Vector2(innerImage.transform.localScale.x - (1f / speed), 1f);
			}
			yield return new WaitForSeconds(0.01f);
			count++;
		}
		StartCoroutine("EndOutOutAnime");
		StartCoroutine("EndOutAnime");
	}


	IEnumerator EndOutOutAnime(){
		int speed = 2;
		int count = 0;
		while(count< speed){
			selectWireOutOut.transform.localScale = new Vector2(selectWireOutOut.transform.localScale.x - (outOutSize / speed), outOutSize);
			yield return new WaitForSeconds(0.01f);
			count++;
		}
	}

	IEnumerator EndOutAnime(){
		int speed = 2;//周りに比べ同じような長さの方がいいはずだ
		int count = 0;
		while(count < speed){
			selectWireOut.transform.localScale = new Vector2(selectWireOut.transform.localScale.x - (outSize / speed), outSize);
			yield return new WaitForSeconds(0.01f);
			count++;
		}
	}

}
