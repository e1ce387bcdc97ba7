using UnityEngine;

/// <summary>
/// A pendulum with a small and a large arm, each swung by its own tween; a hit stops that arm.
/// </summary>
public class DoublePendulum : MonoBehaviour
{
	public GameObject _SmallArm;
	public GameObject _LargeArm;

	public void ChangeState(bool isSmall)
	{
		iTween.Stop(isSmall ? _SmallArm : _LargeArm);
	}
}
