/*
 * At Awake, sets every listed Image to fully transparent black, hiding the buttons without
 * disabling them.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonInvisible : MonoBehaviour
{
	// ボタンなどのImageコンポーネントのあるObjectを格納
	public Image[] buttonImage;
	
	void Awake()
	{
		// ボタンのImageを一時的に消去
		foreach (Image image in buttonImage) {
			image.color = new Color(0, 0, 0, 0);
		}
	}

	void Start()
	{

	}

	void Update()
	{

	}
}
