/// <summary>
/// The in-game screen or pop-up on show. A state with two names has one value.
/// </summary>
public enum e_GAME_UI_STATE
{
	None,
	InGame,
	LevelComplete,
	LevelFailed,
	Pause,
	ExitLevel,
	ExitGame,
	ArrowPurchase,
	No_Arrows,
	Shop,
	MissionPopUp,
	AnimalIndicatorPopUp,
	SkipLevel,
	ExtraTime,
	ShareContent,
	Rate,
	Share,
	gameplay = InGame,
	e_GAME_UI_GAMEPLAY_SCREEN = InGame,
	PLAYING = InGame,
	ONAREA = InGame,
	e_GAME_UI_LEVEL_COMPLETE_SCREEN = LevelComplete,
	e_GAME_UI_LEVEL_FAIL_SCREEN = LevelFailed,
}
