/*
 * Runs once at Awake and scales four objects to the screen. It divides the world coordinates of
 * the viewport's top-right corner by the reference 7.5 × 4.18 and caps each axis at 1, so objects
 * only shrink. For example, a corner at (6.0, 5.0) gives a scale of (0.8, 1).
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 画面サイズに合わせてUIと画像の縮尺を調整する
/// 基準サイズ 7.5f 4.18f
/// </summary>
public class BattleScaleChange : MonoBehaviour
{
	private const float originScreenX = 7.5f;
	private const float originScreenY = 4.18f;

	public GameObject backImage;
	public GameObject canvasEnemy;
	public GameObject canvasUI;
	public GameObject button;

	void Awake()
	{
		Vector2 screenVector = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
		float scaleX = screenVector.x / originScreenX;
		if(scaleX > 1){
			scaleX = 1;
		}
		float scaleY = screenVector.y / originScreenY;
		if(scaleY > 1){
			scaleY = 1;
		}
		Vector2 ratio = new Vector2(scaleX, scaleY);

		backImage.transform.localScale = ratio;
		canvasEnemy.transform.localScale = ratio;
		canvasUI.transform.localScale = ratio;
		button.transform.localScale = ratio;

	}

	void Update()
	{

	}
}
