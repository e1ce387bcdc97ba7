/// <summary>
/// A zombie stands where the level put it (Walk) until an arrow kills it (Dead).
/// </summary>
public enum ZombieState
{
	Walk,
	Dead,
}
