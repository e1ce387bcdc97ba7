/// <summary>
/// The page reached, reported to the ads service.
/// </summary>
public enum ReachedPage
{
	Menu,
	InGame,
	LevelComplete,
	LevelFail,
	Others,
}
