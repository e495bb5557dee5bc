/*
 * Plays the charge sound twice, 0.05 s apart, then destroys its object half a second after the
 * second sound.
 */
using UnityEngine;
using System.Collections;

public class ShockScript : MonoBehaviour {

	IEnumerator Start () {
		Sounds.SEcharge();
		yield return new WaitForSeconds(0.05f);
		Sounds.SEcharge();
		Destroy(this.gameObject,0.50f);
	}
}
