// Stand-in for the ads and app-services manager: ads, rate, share, more games, promo code and
// native alert dialogs only print what they would show; no app is installed.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public class Product
	{
		public string id;
	}

	public static AdsManager Instance;

	public Product[] productIds = System.Array.ConvertAll(InAppPurchaseManager.allSkus, s => new Product { id = s });
	public float levelCompleteAdDelay = 1f, levelFailAdDelay = 1f;
	public string rateMessage = "Enjoying the game? Please rate it.";
	public string shareMessage = "Share the game with your friends.";
	public bool isPromoEnabled = false;
	public int shareBonus = 100;

	void Awake()
	{
		Instance = this;
	}

	public void SetStatus(ReachedPage page, int level)
	{
		Debug.Log("AdsManager: show interstitial for " + page + " (level " + level + ")");
	}

	/// <summary>
	/// The delay only goes into the log; nothing is scheduled or shown after it.
	/// </summary>
	public void SetStatusWithDelay(ReachedPage page, float delay, int level)
	{
		Debug.Log("AdsManager: show interstitial for " + page + " in " + delay + " s (level " + level + ")");
	}

	public void RateGame()
	{
		Debug.Log("AdsManager: open the store page to rate the game");
	}

	public void ShowRateDialog(int level)
	{
		Debug.Log("AdsManager: rate dialog after level " + level + ", closed");
	}

	public void ShowShareDialog(int level)
	{
		Debug.Log("AdsManager: share dialog after level " + level + ", closed");
	}

	public void ShowMoreGames()
	{
		Debug.Log("AdsManager: show more games");
	}

	public void ShowPromoPopup(string message)
	{
		Debug.Log("AdsManager: promo code pop-up \"" + message + "\", closed");
	}

	public void ShowAlertDialog(string message, string yes, string no, AlertType type)
	{
		Debug.Log("AdsManager: alert (" + type + ") \"" + message + "\" [" + yes + "/" + no + "], closed");
	}

	/// <summary>
	/// The package name is ignored.
	/// </summary>
	public bool isGameInstalled(string package)
	{
		return false;
	}
}
