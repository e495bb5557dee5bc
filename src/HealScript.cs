/*
 * Plays the cure sound when spawned and destroys its object one second later.
 */
using UnityEngine;

public class HealScript : MonoBehaviour {

	void Start () {
		Sounds.SEcure();
		Destroy(this.gameObject,1f);

	}
}
