using UnityEngine;

/// <summary>
/// Merges the static meshes under this object into batches when it wakes, so those children must
/// already be in place.
/// </summary>
public class StaticBatching : MonoBehaviour
{
	// Use this for initialization
	void Awake()
	{
		StaticBatchingUtility.Combine(this.gameObject);
	}

	// Update is called once per frame
	void Update()
	{
	}
}
