using UnityEngine;

/// <summary>
/// Shooting this object reveals a hidden target.
/// </summary>
public class RevealTargetShot : MonoBehaviour
{
	public GameObject _HiddenTarget;

	public void ShowTarget()
	{
		_HiddenTarget.SetActive(true);
	}
}
