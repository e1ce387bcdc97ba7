using UnityEngine;

/// <summary>
/// The swinging holder of a pot; the swing is a tween on this object.
/// </summary>
public class PotSwing : MonoBehaviour
{
	public void SwingOff()
	{
		iTween.Stop(gameObject);
	}
}
