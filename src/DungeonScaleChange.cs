/*
 * Shrinks the dungeon scene's main objects to fit screens smaller than a fixed reference size,
 * using the world position of the viewport's top-right corner.
 */
using UnityEngine;

//ダンジョンシーンの画面のスケールを整えるスクリプト

public class DungeonScaleChange : MonoBehaviour {

	const float originScreenX = 7.5f;
	const float originScreenY = 4.18f;
	public GameObject backAndPlate;
	public GameObject character;
	public GameObject uiCanvas;
	public GameObject effect;
	public GameObject button;
	public GameObject message;
	// Use this for initialization
	void Awake () {
		var screenVector = Camera.main.ViewportToWorldPoint (new Vector2 (1.0f, 1.0f));
		float scaleX = screenVector.x/originScreenX;
		// Capped at 1, so objects only shrink. Example: a corner at x 6.0 gives 6.0 / 7.5 = 0.8.
		if (scaleX > 1.0f)scaleX = 1.0f;
		float scaleY = screenVector.y/originScreenY;
		if (scaleY > 1.0f)scaleY = 1.0f;
		Vector2 scaleVec = new Vector2 (scaleX, scaleY);

		backAndPlate.transform.localScale = scaleVec;
		character.transform.localScale = scaleVec;
		uiCanvas.transform.localScale = scaleVec;
		effect.transform.localScale = scaleVec;
		button.transform.localScale = scaleVec;
		message.transform.localScale = scaleVec;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
