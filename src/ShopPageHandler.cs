/*
 * Shop page for six coin packs. On Awake it writes the localized labels and fills each price label
 * from ExternalInterfaceHandler. A buy click records the pack number and asks
 * ExternalInterfaceHandler to run the purchase with OnInAppSuccess as the callback. That callback
 * adds the pack's coins to the saved total and closes whichever screen the current scene uses.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShopPageHandler : MonoBehaviour {

	public Text[] _BuyCost,_CoinsText;
	public Text _Title,_RemoveAds;
	/// <summary>
	/// Set by OnBuyClick and read when the purchase callback arrives, so the coins credited are for
	/// whichever pack was clicked last.
	/// </summary>
	private int purchaseTag;
	void Awake () {
		for (int i = 0; i < _CoinsText.Length; i++) {
			_CoinsText[i].text = ""+LanguageHandler.Instance.getStringForKey(eLanguageKeys.coins);
		}

		_Title.text = ""+LanguageHandler.Instance.getStringForKey(eLanguageKeys.purchase);
		_RemoveAds.text = ""+LanguageHandler.Instance.getStringForKey(eLanguageKeys.removeads);
		SetCostFromServer ();
	}

	/// <summary>
	/// _BuyCost needs at least six entries; price slots 4 to 9 map in order to elements 0 to 5.
	/// </summary>
	void SetCostFromServer(){
		_BuyCost [0].text = ExternalInterfaceHandler.Instance.getStringForBuyButtons (4);
		_BuyCost [1].text = ExternalInterfaceHandler.Instance.getStringForBuyButtons (5);
		_BuyCost [2].text = ExternalInterfaceHandler.Instance.getStringForBuyButtons (6);

		_BuyCost [3].text = ExternalInterfaceHandler.Instance.getStringForBuyButtons (7);
		_BuyCost [4].text = ExternalInterfaceHandler.Instance.getStringForBuyButtons (8);
		_BuyCost [5].text = ExternalInterfaceHandler.Instance.getStringForBuyButtons (9);
	}
	/// <summary>
	/// Tags 1 to 6 select CoinPack1 to CoinPack6. Any other tag still overwrites purchaseTag but
	/// starts no purchase.
	/// </summary>
	public void OnBuyClick(int tag)
	{
		purchaseTag = tag;
		switch (tag) {
		case 1:
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack1,string.Empty,OnInAppSuccess,eACHIEVEMENTS_STATE.None,eADS_STATE.None);
			break;
		case 2:
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack2,string.Empty,OnInAppSuccess,eACHIEVEMENTS_STATE.None,eADS_STATE.None);
			break;
		case 3:
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack3,string.Empty,OnInAppSuccess,eACHIEVEMENTS_STATE.None,eADS_STATE.None);
			break;
		case 4:
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack4,string.Empty,OnInAppSuccess,eACHIEVEMENTS_STATE.None,eADS_STATE.None);
			break;
		case 5:
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack5,string.Empty,OnInAppSuccess,eACHIEVEMENTS_STATE.None,eADS_STATE.None);
			break;
		case 6:
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack6,string.Empty,OnInAppSuccess,eACHIEVEMENTS_STATE.None,eADS_STATE.None);
			break;
		}
	}

	/// <summary>
	/// The button state and status string are ignored; every call here credits coins.
	/// </summary>
	public void OnInAppSuccess(eBUTTON_CALL_STATE mBtnState,string status) {

		OnPurchaseSuccess ();
	}
	public void OnPurchaseSuccess()
	{
		// PlayerPrefs.GetInt returns 0 when the key is missing. For example, tag 3 adds _iShop3 to
		// that stored total.
		int _totalCoins = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
		switch (purchaseTag) {
		case 1:
			_totalCoins += StaticVariables._iShop1;
			break;
		case 2:
			_totalCoins += StaticVariables._iShop2;
			break;
		case 3:
			_totalCoins += StaticVariables._iShop3;
			break;
		case 4:
			_totalCoins += StaticVariables._iShop4;
			break;
		case 5:
			_totalCoins += StaticVariables._iShop5;
			break;
		case 6:
			_totalCoins += StaticVariables._iShop6;
			break;
		}
		PlayerPrefs.SetInt (StaticVariables._sTotalCoins, _totalCoins);

		// Only these three scenes are handled; in any other scene the coins are saved but nothing
		// is closed.
		if (StaticVariables.mCurrentScene == e_SCENE_STATE.ONAREA_SELECTION) {
			LevelSelection.Instance.OnButtonClick("Close");
		}else if (StaticVariables.mCurrentScene == e_SCENE_STATE.ONMENUSCREEN) {
			MenuHandler.Instance.OnButtonClick("Close");
		}else if (StaticVariables.mCurrentScene == e_SCENE_STATE.ONAREA) {
			UIHandler.Instance.OnButtonClick("Close");
		}
	}
}
