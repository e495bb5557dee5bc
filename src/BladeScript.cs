/*
 * Plays the slash sound when spawned and destroys its object half a second later.
 */
using UnityEngine;

public class BladeScript : MonoBehaviour {

	void Start () {
		Sounds.SEslash();
		Destroy(this.gameObject, 0.5f);
	}
}
