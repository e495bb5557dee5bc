/*
 * Shows one floating message and then removes it. The text is reset to its start position and full
 * opacity, and its outline pulses between two widths. It then drifts upward while fading, and the
 * object is destroyed. Both coroutines are started and stopped by name, so a new message replaces
 * the running animation. switchErase records that the fade phase has begun.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

//ダンジョン内媒介のメッセージに関するスクリプト

public class DungeonMessageScript : MonoBehaviour
{
	Text textMessage;
	string messageDetal;
	Vector3 initMessagePos;
	bool switchErase;
	
	void Awake(){
		textMessage = transform.GetComponentInChildren<Text> ();
		messageDetal = "Hello World";
		initMessagePos = transform.GetComponentInChildren<Text>().transform.position;
		switchErase = false;
	}

	void Start () {
		transform.GetComponentInChildren<Text>().text = messageDetal;
		StartCoroutine ("ViewMessage");
	}
	
	void Update () {
	
	}
	
	public void SetMessage(string str){
		textMessage.enabled = true;
		StopCoroutine ("ViewMessage");
		StopCoroutine ("ViewMessage2");
		messageDetal = str;
		textMessage.text = messageDetal;
		// Once the pulse phase is over, a new message goes straight to the fade, which keeps the
		// current alpha and position instead of restoring them.
		if (switchErase == false) {
			StartCoroutine ("ViewMessage");
		}else if(switchErase == true){
			StartCoroutine ("ViewMessage2");
		}
	}
	
	IEnumerator ViewMessage() {
		textMessage.enabled = true;
		textMessage.text = messageDetal;
		textMessage.transform.position = initMessagePos;
		textMessage.color = (new Color (textMessage.color.r, textMessage.color.g, textMessage.color.b, 1.0f));
		int count = 0;
		// 15 cycles of two 0.04 s waits give about 1.2 s of pulsing.
		while (count < 15) {
			textMessage.GetComponent<Outline>().effectDistance = new Vector2(1.0f, 1.0f);
			yield return new WaitForSeconds(0.04f);
			textMessage.GetComponent<Outline>().effectDistance = new Vector2(1.5f, 1.5f);
			yield return new WaitForSeconds(0.04f);
			count++;
		}
		switchErase = true;
		StartCoroutine ("ViewMessage2");
	}
	
	IEnumerator ViewMessage2() {
		int count = 0;
		// Ten steps of −0.1 alpha take a fully opaque text to 0 before the object is destroyed.
		while (count < 10) {
			textMessage.transform.Translate (0.0f, 0.01f, 0.0f);
			textMessage.color = (new Color (textMessage.color.r, textMessage.color.g, textMessage.color.b, textMessage.color.a - 0.1f));
			textMessage.GetComponent<Outline>().enabled = false;
			yield return new WaitForSeconds(0.04f);
			textMessage.transform.Translate (0.0f, 0.01f, 0.0f);
			textMessage.GetComponent<Outline>().enabled = true;
			yield return new WaitForSeconds(0.04f);
			count++;
		}
		
		Destroy (gameObject);
	}
}
