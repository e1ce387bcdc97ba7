/// <summary>
/// The menu page or pop-up on show. A state with two names has one value.
/// </summary>
public enum e_MENU_STATE
{
	None,
	Menu,
	Store,
	Settings,
	Exit,
	ShopPage,
	DailyBonus,
	OneTimeBonus,
	AdOnFirstOpen,
	ShowOffer,
	Rate,
	DONE,
	Null,
	WORLD_PAGE,
	LEVEL_SELECTION,
	BOW_ARROW_SELECTION,
	SHOP,
	UNLOCK_WORLD_ALERT,
	NO_ARROW_POP_UP,
	Normal_Menu = Menu,
	MAIN_MENU = Menu,
}
