///
///メニュースクリーンサイズライン可変
///親に対してスケール変化をさせる。
///IOS4比にあわせてある。
///
using UnityEngine;

public class MenuScaleChange : MonoBehaviour {
//基本画面サイズ
	const float originScreenX = 7.5f;
	const float originScreenY = 4.18f;
	private Vector2 originScreenVector = new Vector2(originScreenX,originScreenY);

//変更対象リスト
	public GameObject canvas;
	public GameObject buttonInFirst;	///戻る用ボタン

	void Awake(){
		// The world point of the viewport's top-right corner is divided by 7.5 and 4.18 to get a
		// scale for each axis. Each scale is capped at 1 so the UI only shrinks. A corner at (6,
		// 4.18) gives (0.8, 1).
		Vector2 nowMaxViewVector = Camera.main.ViewportToWorldPoint(new Vector2(1f,1f));	///float 型 で受け取る
		float scaleXNow = nowMaxViewVector.x / originScreenX;
		if(scaleXNow > 1){ scaleXNow = 1f;}
		float scaleYNow = nowMaxViewVector.y / originScreenY;
		if(scaleYNow > 1){ scaleYNow = 1f;}
		Vector2	calcScale = new Vector2(scaleXNow,scaleYNow);

		canvas.transform.localScale = calcScale;
		buttonInFirst.transform.localScale = calcScale;

	}
	void Update () {
	}
}
