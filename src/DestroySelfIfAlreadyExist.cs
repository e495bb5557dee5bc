using UnityEngine;

public class DestroySelfIfAlreadyExist : MonoBehaviour {

	public DestroySelfIfAlreadyExist(){}

	void Awake () {
		string name = gameObject.name;
		// The object is renamed first so GameObject.Find cannot match itself; any hit is an
		// earlier copy with the same name.
		gameObject.name = "temporary";
		if ( GameObject.Find(name) ){
			Destroy(gameObject);
		}else{
			gameObject.name = name;
		}
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
