/// <summary>
/// A zombie walks toward the player until an arrow kills it.
/// </summary>
public enum ZombieState
{
	Walk,
	Dead,
}
