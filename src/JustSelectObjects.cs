using UnityEngine;

public class JustSelectObjects : MonoBehaviour {

	/// <summary>
	/// A plain holder for a list of objects set in the inspector.
	/// </summary>
	public GameObject[]	selected;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
