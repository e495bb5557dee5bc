/*
 * Plays the arrow sound when spawned and destroys its GameObject half a second later.
 */
using UnityEngine;

public class ArrowScript : MonoBehaviour
{

	void Start ()
	{
		Sounds.SEarrow();
		Destroy(gameObject,0.5f);
	}
}
