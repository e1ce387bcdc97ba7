/// <summary>
/// State shared by the scenes, the game's fixed numbers, and the PlayerPrefs keys (the _s and b_Is
/// strings). Per-world keys get the world number appended, per-level and per-bow keys then "_" and
/// the level or bow number.
/// </summary>
public static class StaticVariables
{
	// PlayerPrefs keys
	public static string _sTotalCoins					= "Archery_TotalCoins";
	/// <summary>
	/// Every key here is a string holding a PlayerPrefs name, and all of them start with
	/// "Archery_". Changing a value makes the game read and write under a new name, so progress
	/// saved under the old one is no longer found.
	/// </summary>
	public static string _sTotalArrows					= "Archery_TotalArrows";
	public static string _sTotalStarsInGame				= "Archery_TotalStarsInGame";
	public static string _sUnlockedWorldCount			= "Archery_UnlockedWorldCount";
	public static string _sLevelsUnlockedInWorld		= "Archery_LevelsUnlockedInWorld";
	public static string _sStarsForLevels				= "Archery_StarsForLevel";
	public static string _sTotalUnlockedBowPerWorld		= "Archery_UnlockedBowsInWorld";
	public static string _sTotalUnlockedArrowPerWorld	= "Archery_UnlockedArrowsInWorld";
	public static string _sUpgradedStateOfBow			= "Archery_BowUpgradeInWorld";
	public static string _sSelectedBow					= "Archery_SelectedBow";
	public static string _sSelectedArrow				= "Archery_SelectedArrow";
	public static string _sSoundStatus					= "Archery_SoundStatus";
	public static string _sZombieFreezePowerUp			= "Archery_ZombieFreezePowerUp";
	/// <summary>
	/// This key lacks the _s prefix but is a key string like the rest.
	/// </summary>
	public static string _ArrowFreeTimeAva				= "Archery_ArrowFreeTimeAvailable";
	/// <summary>
	/// The b_Is keys are key names too, not flags. The b_Is fields further down
	/// (b_IsShowWorldSelectionInStart, b_IsMenuPageShare, b_IsFPSControl) are real bool state.
	/// </summary>
	public static string b_IsAllBowsUnlocked			= "Archery_IsAllBowsUnlocked";
	public static string b_IsAllArrowsUnlocked			= "Archery_IsAllArrowsUnlocked";
	public static string b_IsAllLevelsUnlocked			= "Archery_IsAllLevelsUnlocked";
	public static string b_IsAllBowsArrowsevelsUnlocked	= "Archery_IsAllBowsArrowsLevelsUnlocked";

	// Game numbers
	public static int _iTotalWorlds					= 3;
	public static int _iTotalLevels					= 30;
	public static int _iWorld2UnlockStarCount		= 45;
	public static int _iWorld2UnlockCoinCount		= 5000;
	public static int _iWorld3UnlockStarCount		= 90;
	public static int _iWorld3UnlockCoinCount		= 10000;
	public static int _iWorld4UnlockStarCount		= 135;
	public static int _iWorld4UnlockCoinCount		= 15000;
	public static int _iWorld5UnlockStarCount		= 180;
	public static int _iWorld5UnlockCoinCount		= 20000;
	public static int _iCoinsRequiredForSkip		= 500;
	public static int _iCoinsRequiredForExtraTime	= 250;
	public static int _iZombieFreezePowerUPCoin		= 100;
	public static float _fFreezePowerUpTime			= 6;
	public static int _iScoreToBeAdded				= 100;
	public static int _iShop1						= 1000;
	public static int _iShop2						= 3000;
	public static int _iShop3						= 7500;
	public static int _iShop4						= 20000;
	public static int _iShop5						= 50000;
	public static int _iShop6						= 200000;
	public static string _backButtonString			= "BackButton";

	// Scene and screen state
	public static e_SCENE_STATE mCurrentScene;
	public static e_MENU_STATE mMenuState;
	public static e_GAME_UI_STATE mGameState;
	public static string _SceneToLoad				= "";
	public static string _StrinToShare;
	public static bool b_IsShowWorldSelectionInStart;
	public static bool b_IsMenuPageShare;
	public static bool isRewardContentShare;
	public static int _BowSelectionPageEnterCount;

	// The level being played
	public static int _iSelectedWorld				= 1;
	public static int _iCurrentLevelNo				= 1;
	public static bool _bIsTargetBasedGame;
	public static int _iTotalTargetsInLevel;
	public static int _iTotalTargetsHitInLevel;
	public static int _iCurrentSetOfTargets;
	public static int _iTotalArrowsInLevel;
	public static int _iArrowUsedInLevel;
	public static int _iTotalScoreInLevel;
	public static int _iTotalTimeForLevelsinsec;
	public static int _LevelFailedCount;
	public static int _iSkipLevelNo;
	public static int _iSkipLevelVal;
	public static int _iTimeOutLFCount;
	public static bool _isInstructionAvalaible;
	/// <summary>
	/// While this is true, ZombieController ignores a zombie touching the player, so no health is
	/// lost.
	/// </summary>
	public static bool _isFreezePowerUp;
	public static bool _bIsCameraEffects;
	public static bool _bISCharacterInFPS;
	public static bool b_IsFPSControl;
}
