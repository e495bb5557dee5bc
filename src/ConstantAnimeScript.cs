/*
 * Drives a shared colour flash across three command Images. PurpleFlash starts an endless
 * coroutine that reads attackMain's current colour at each step and writes an adjusted copy to all
 * three through AssignmentColors. SetOriginCollor restores the colour captured in Awake, though
 * the running coroutine keeps stepping from whatever colour it finds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 選択コマンド表示のアニメーションコントロール
/// </summary>
public class ConstantAnimeScript : MonoBehaviour
{
	public Image attackMain;
	public Image attackSub;
	public Image asset;

	private Color originColor;
	private bool animationOn;
	public bool AnimationOn { set{animationOn = value;} }

	void Awake()
	{
		// Only attackMain's colour is captured, and SetOriginCollor applies it to all three
		// Images.
		originColor = attackMain.color;
		animationOn = true;
	}

	void Start()
	{
	}

	void Update()
	{
	}

	// 全ボタンを元の色に戻す
	public void SetOriginCollor()
	{
		attackMain.color = originColor;
		attackSub.color = originColor;
		asset.color = originColor;
	}

	// 紫の点滅を開始する
	public void PurpleFlash()
	{
			StartCoroutine("PurpleFlashMain");
	}
	
	// ボタンの点滅モーション
	private IEnumerator PurpleFlashMain()
	{
		System.Func<Color> atkMain = () => attackMain.color;
		while(true) {
			// ゆったり点滅
			for(int count = 0; count < 20; count++) {
				// 20 / 2 is an integer 10, so each step adds 0.025 alpha, +0.5 over this loop and
				// -0.5 in the closing loop. The red and green nudges of 0.01 per step likewise
				// cancel, so each cycle of about 2.55 s ends on its starting colour.
				Color newColor = new Color(atkMain().r, atkMain().g, atkMain().b, atkMain().a + ((20 / 2) * 0.0025f));
				AssignmentColors(newColor);
				yield return new WaitForSeconds(0.05f);
			}
			// 構え1
			for (int count = 0; count < 5; count++) {
				Color newColor = new Color(atkMain().r + (0.05f / 5), atkMain().g + (0.05f / 5), atkMain().b, atkMain().a);
				AssignmentColors(newColor);
				yield return new WaitForSeconds(0.05f);
			}
			// 停止中
			yield return new WaitForSeconds(0.05f);
			// 構え2
			for (int count = 0; count < 5; count++) {
				Color newColor = new Color(atkMain().r - (0.05f / 5), atkMain().g - (0.05f / 5), atkMain().b, atkMain().a);
				AssignmentColors(newColor);
				yield return new WaitForSeconds(0.05f);
			}
			// ゆったり点滅 終わり
			for (int count = 0; count < 20; count++) {
				Color newColor = new Color(atkMain().r, atkMain().g, atkMain().b, atkMain().a - ((20 / 2) * 0.0025f));
				AssignmentColors(newColor);
				yield return new WaitForSeconds(0.05f);
			} // For End
		} // While End
	} // Purple End

	// 点滅の色まとめて変換担当
	private void AssignmentColors(Color newColor)
	{
		attackMain.color = newColor;
		attackSub.color = newColor;
		asset.color = newColor;
	}

} // script End
