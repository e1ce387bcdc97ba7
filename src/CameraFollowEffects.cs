/// <summary>
/// The camera's follow effect, numbered 1 to 6 like GameManager.currentCamEffectNo.
/// </summary>
public enum CameraFollowEffects
{
	Effect1 = 1,
	Effect2,
	Effect3,
	Effect4,
	Effect5,
	Effect6,
}
