using UnityEngine;

/// <summary>
/// Removes its object a few seconds after it is added, e.g. a shot animal.
/// </summary>
public class DestroyAfterDelay : MonoBehaviour
{
	void Start()
	{
		Destroy(gameObject, 5.0f);
	}
}
