using UnityEngine;

/// <summary>
/// The main camera: the hero controller moves it between the follow and the aiming view, and the
/// bow's release shoots from it.
/// </summary>
public class BulletCamera : MonoBehaviour
{
	public CameraFollowEffects _cameraEffect;
	public float distance;
	public float rotationX;
	public float rotationY;
	public Vector3 FinalRotWithLerp;

	public GameObject _ArrowPrefab;
	[HideInInspector]
	public GameObject lastArrow;

	/// <summary>
	/// The bow slider's release. Only while aiming in play, and only with an arrow left or during
	/// free-arrow time, which spends none.
	/// </summary>
	public void ShootArrow()
	{
		if (!StaticVariables._bISCharacterInFPS || StaticVariables.mGameState != e_GAME_UI_STATE.InGame)
			return;
		bool _isFreeArrowTime = PlayerPrefs.GetInt(StaticVariables._ArrowFreeTimeAva) != 0;
		if (StaticVariables._iTotalArrowsInLevel <= 0 && !_isFreeArrowTime)
			return;
		if (!_isFreeArrowTime)
		{
			StaticVariables._iTotalArrowsInLevel--;
			PlayerPrefs.SetInt(StaticVariables._sTotalArrows, System.Math.Max(0, PlayerPrefs.GetInt(StaticVariables._sTotalArrows) - 1));
		}
		StaticVariables._iArrowUsedInLevel++;
		SoundManager.Instance.PlayArrowReleaseEffect();
		UIHandler.Instance.OnTargetHitChangeValues();
		// On the first play the shot moves the instructions on; instruction 4 clears itself.
		if (StaticVariables._isInstructionAvalaible)
			InstructionHandler.Instance.ShowInstruction(4);
		lastArrow = Instantiate(_ArrowPrefab, transform.position, transform.rotation) as GameObject;
	}
}
