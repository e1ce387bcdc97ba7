using UnityEngine;

/// <summary>
/// Pulses the button's scale to draw the eye while its bonus can be claimed.
/// </summary>
public class ButtonHighlightAnimation : MonoBehaviour
{
	public void EnableHighLight()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.15f, "y", 1.15f, "time", 0.5f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInOutSine));
	}

	public void DisableHighLight()
	{
		iTween.Stop(gameObject);
		transform.localScale = Vector3.one;
	}
}
