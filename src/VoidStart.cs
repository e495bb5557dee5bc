using UnityEngine;

/// <summary>
/// Boot scene: jumps straight to the title scene.
/// </summary>
public class VoidStart : MonoBehaviour
{
	void Awake()
	{
	}

	// Use this for initialization
	void Start()
	{
		Application.LoadLevel("Title");
	}

	// Update is called once per frame
	void Update()
	{
	}
}
