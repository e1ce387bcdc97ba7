using UnityEngine;

/// <summary>
/// Sits on the "TopArrow" object and points it at the current set of targets.
/// </summary>
public class UpArrowLocator : MonoBehaviour
{
	public static Transform target;

	void Update()
	{
		if (target)
		{
			transform.rotation = Quaternion.LookRotation(target.position - transform.position);
		}
	}
}
