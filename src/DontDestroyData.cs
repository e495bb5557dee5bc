/*
 * Keeps one persistent copy of the data prefab, reusing an existing clone found by name, otherwise
 * instantiating it.
 */
using UnityEngine;

public class DontDestroyData : MonoBehaviour {

	public GameObject dontDestroyData;

	public DontDestroyData(){}

	void Awake () {
		GameObject hold = GameObject.Find("DontDestroyData(Clone)");
		if(hold == null){
			DontDestroyOnLoad(Instantiate(dontDestroyData));
		}else{
			DontDestroyOnLoad(hold);
		}
	}
	
	void Update () {
		
	}
}
