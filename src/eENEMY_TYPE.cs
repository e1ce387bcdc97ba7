/// <summary>
/// The animal an EnemyAI plays.
/// </summary>
public enum eENEMY_TYPE
{
	Goat,
	Sheep,
	Dear_RunningAway,
	Dear_Attacking,
	Zebra,
	Bear,
	Elephant,
	Wolf,
	Lion,
}
