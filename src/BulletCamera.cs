using UnityEngine;

/// <summary>
/// The main camera: it follows the hero (Effect1) or holds the aiming view (Effect6), as the hero
/// controller sets _cameraEffect, and a swipe looks around while aiming; the bow's release shoots
/// from it, and it follows the arrow with GameManager.currentCamEffectNo's effect while
/// StaticVariables._bIsCameraEffects is set.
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

	// Where effects 1 to 6 put the camera, in the arrow's frame.
	static readonly Vector3[] _effectOffsets = {
		new Vector3(0f, 0.3f, -1.5f), new Vector3(1.5f, 0.3f, 0f), new Vector3(-1.5f, 0.3f, 0f),
		new Vector3(0f, 2f, -0.5f), new Vector3(0f, 0.3f, 1.5f), new Vector3(0.5f, 0.5f, 3f) };
	int _iEffectNo;
	float _fEffectTime;
	// How far a swipe turns the aiming view, in degrees per pixel.
	const float _fSwipeDegreesPerPixel = 0.1f;

	// After the hero has moved: the shot's effect while it plays, else the walking or aiming view.
	void LateUpdate()
	{
		if (StaticVariables._bIsCameraEffects)
		{
			_fEffectTime += Time.deltaTime;
			// A hit (the arrow sticks to what it hit) ends the effect 1.5 s after the shot, before
			// GameManager's check 2 s after the hit; a miss ends it when the arrow is gone.
			if (lastArrow && (lastArrow.transform.parent == null || _fEffectTime < 1.5f))
			{
				Transform _arrow = lastArrow.transform;
				transform.position = _arrow.position + _arrow.rotation * _effectOffsets[_iEffectNo - 1];
				transform.rotation = Quaternion.LookRotation(_arrow.position - transform.position);
				return;
			}
			StaticVariables._bIsCameraEffects = false;
		}
		Transform _hero = GameManager._manager.characterControl.transform;
		if (_cameraEffect == CameraFollowEffects.Effect1)
		{
			transform.position = _hero.position + Vector3.up * 2f - _hero.forward * distance;
			transform.rotation = Quaternion.LookRotation(_hero.position + Vector3.up - transform.position);
		}
		else if (_cameraEffect == CameraFollowEffects.Effect6)
		{
			// A finger moving on the screen looks around: to the right turns right, upward turns up.
			if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				rotationX += Input.GetTouch(0).deltaPosition.x * _fSwipeDegreesPerPixel;
				rotationY -= Input.GetTouch(0).deltaPosition.y * _fSwipeDegreesPerPixel;
				FinalRotWithLerp = new Vector3(rotationX, rotationY, 0);
			}
			// The eye point, as the hero controller set it; FinalRotWithLerp holds yaw, then pitch.
			transform.position = _hero.position + new Vector3(0, 1.8f, 0);
			Vector3 _aim = Quaternion.Euler(FinalRotWithLerp.y, FinalRotWithLerp.x, 0) * Vector3.forward;
			transform.rotation = Quaternion.LookRotation(Vector3.Slerp(transform.forward, _aim, Time.deltaTime * 5));
		}
	}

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
		// On the first play the first shot moves the instructions on; instruction 4 clears itself.
		if (StaticVariables._isInstructionAvalaible && StaticVariables._iArrowUsedInLevel == 1)
			InstructionHandler.Instance.ShowInstruction(4);
		lastArrow = Instantiate(_ArrowPrefab, transform.position, transform.rotation);
		_iEffectNo = GameManager._manager.currentCamEffectNo;
		_fEffectTime = 0;
		StaticVariables._bIsCameraEffects = true;
	}
}
