using UnityEngine;

/// <summary>
/// A zombie of the zombie world: it stands where the level put it until an arrow kills it; a
/// living zombie that reaches the hero while not frozen fails the level.
/// </summary>
public class ZombieController : MonoBehaviour
{
	ZombieState _state = ZombieState.Walk;

	/// <summary>
	/// Dead is final: the colliders are turned off and the zombie cries out, once.
	/// </summary>
	public void changeState(ZombieState _newState)
	{
		if (_state == ZombieState.Dead)
			return;
		_state = _newState;
		if (_state != ZombieState.Dead)
			return;
		foreach (Collider _col in GetComponentsInChildren<Collider>())
			_col.enabled = false;
		SoundManager.Instance.PlayZombieEffect();
	}

	void OnTriggerEnter(Collider _obj)
	{
		if (_state == ZombieState.Dead || StaticVariables._isFreezePowerUp || _obj.tag != "Player")
			return;
		if (StaticVariables.mGameState == e_GAME_UI_STATE.InGame)
			UIHandler.Instance.decreaseHealthOnAnimalHit();
	}
}
