/// <summary>
/// The achievements AchievementsHandler checks; None is 0 and means no achievement.
/// </summary>
public enum eACHIEVEMENTS_STATE
{
	None,
	UnlockAllBows,
	UnlockAllArrows,
	UnlockWorld2,
	UnlockWorld3,
	Collect5HourlyBonus,
	Stars3_25Levels,
	Stars3_50Levels,
	Stars3_75Levels,
	Get_200Stars,
	Pots_5,
	Pendulum_5,
	Windmill_10,
	Kites_10,
	World1_AllLevels_3Stars,
	Goats_10,
	PolarBear_10,
	HeadShot_20,
	Deer_HeadShot_10,
	Lions_10,
	World2_AllLevels_3Stars,
	Zombies_25,
	Zombies_50,
	Zombies_100,
	Zombies_250,
	World3_AllLevels_3Stars,
}
