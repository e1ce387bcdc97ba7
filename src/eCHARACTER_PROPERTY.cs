/// <summary>
/// How an animal behaves: standing, moving, or moving to attack the player.
/// </summary>
public enum eCHARACTER_PROPERTY
{
	Idle,
	Walk,
	Walk_Attack,
	Run_Attack,
}
