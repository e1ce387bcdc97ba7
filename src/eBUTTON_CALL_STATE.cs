/*
 * Lists the actions a button can request, such as sign-in, sharing, ads, purchases and unlocks,
 * with values counting up implicitly.
 */
using UnityEngine;

public enum eBUTTON_CALL_STATE
{
	/// <summary>
	/// None is zero, the default for any unset field of this type.
	/// </summary>
	None,
	SignIn,
	SignOut,
	MoreGames	,
	ShareIt	,
	ShowLeaderboard	,
	ShowAchievement	,
	SubmitScore	,
	SubmitAchievement	,
	Rateit	,
	ShowFullScreenAds	,
	ShowPopUpAds	,
	Exit	,
	PromoCode	,
	FeedBack	,
	FBLike,
	ShowGPlus	,
	HideGPlus	,
	FirstTimeSignIn,
	FBShare,
	Rate_Native,
	Share_Native,
	RemoveAds,
	UnlockAllLevels_Bows_Arrows,
	UnlockAllLevels,
	UnlockAllBows,
	UnlockAllArrows,
	CoinPack1,
	CoinPack2,
	CoinPack3,
	CoinPack4,
	CoinPack5,
	CoinPack6,
	UnlockLevels_Native,
	UnlockBows_Native,
	UnlockArrows_Native,
	FBConnect,
	FBContentRewardShare,

}
