/// <summary>
/// Where an ad is asked for; None is 0 and asks for none.
/// </summary>
public enum eADS_STATE
{
	None,
	Menu,
	GamePlay,
	LevelComplete,
	LevelFailed,
	StartAdLoading,
}
