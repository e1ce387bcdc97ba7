using UnityEngine;

/// <summary>
/// A door that swings open when it is shot.
/// </summary>
public class OpenWheelDoor : MonoBehaviour
{
	public void OpenDoor()
	{
		iTween.RotateTo(gameObject, iTween.Hash("y", 90, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));
	}
}
