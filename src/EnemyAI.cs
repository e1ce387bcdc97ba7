using UnityEngine;

/// <summary>
/// An animal of the forest world. Its type and character are matched against the level's animal
/// list when an arrow hits one of its child colliders (Head, BodyCollider, LegCollider).
/// </summary>
public class EnemyAI : MonoBehaviour
{
	public eENEMY_TYPE mEnemyType;
	public eCHARACTER_PROPERTY mCharacterType;
	bool _isDead = false;

	/// <summary>
	/// Dies once: every collider of the animal is turned off and it cries out.
	/// </summary>
	public void OnDeathChangeProperties()
	{
		if (_isDead)
			return;
		_isDead = true;
		foreach (Collider _col in GetComponentsInChildren<Collider>())
			_col.enabled = false;
		SoundManager.Instance.AnimalSound(mEnemyType);
	}

	/// <summary>
	/// A living attacking animal that reaches the hero during play fails the level.
	/// </summary>
	void OnTriggerEnter(Collider _obj)
	{
		if (_isDead || _obj.tag != "Player")
			return;
		if (mCharacterType != eCHARACTER_PROPERTY.Walk_Attack && mCharacterType != eCHARACTER_PROPERTY.Run_Attack)
			return;
		if (StaticVariables.mGameState == e_GAME_UI_STATE.InGame)
			UIHandler.Instance.decreaseHealthOnAnimalHit();
	}
}
