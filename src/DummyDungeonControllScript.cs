/*
 * Makes the stored dungeon controller run ReturnWakeUp, then destroys its own GameObject at once.
 */
using UnityEngine;

public class DummyDungeonControllScript : MonoBehaviour {

	public DummyDungeonControllScript(){}

	void Start () {
		SystemData.HoldDungeonControll.GetComponent<DungeonControllScript>().StartCoroutine("ReturnWakeUp");
		Destroy(gameObject);
	}

	void Update () {
		
	}
}
