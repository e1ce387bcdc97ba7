/// <summary>
/// The scene that is loaded. A state with two names has one value.
/// </summary>
public enum e_SCENE_STATE
{
	Scene_Loading,
	Menu,
	SELECTIONSCENE,
	GamePlayArea,
	ONMENUSCREEN = Menu,
	ONAREA_SELECTION = SELECTIONSCENE,
	ONAREA = GamePlayArea,
}
