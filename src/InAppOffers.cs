/*
 * Shows a one-time purchase offer on daily-bonus days 1 to 3, each day with its own sprite, price
 * text and claimed flag in PlayerPrefs. Start picks the day's offer and hides the button when that
 * day's offer was already claimed. ClaimOffer sends the matching purchase request, and
 * OnInAppClaim, passed in as the callback, grants coins or unlocks, marks the offer claimed and
 * closes the popup. ClaimOffer and OnInAppClaim rely on Start having already set the day count and
 * the per-day key.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using SmartLocalization;

public class InAppOffers : MonoBehaviour {

	private bool isOfferAvalaible;
	/// <summary>
	/// Start appends the day number, e.g. day 2 gives "Archery_IsOfferClaimed2", so each day's
	/// offer is tracked on its own.
	/// </summary>
	private string _sOfferClaimedKey = "Archery_IsOfferClaimed";
	private int _iOfferDaysCount;

	public GameObject _OfferBtn;
	public GameObject _InAppOffersPopUp;
	public Sprite[] _Offers;
	public Text _BuyCost1;


	void Start () {


		// Hidden by default, so any day count outside 1 to 3 shows no offer.
		_OfferBtn.SetActive(false);
	
		_iOfferDaysCount = PlayerPrefs.GetInt(DailyBonusScript._dailyBonusDaysCount);

		if(_iOfferDaysCount>=1 && _iOfferDaysCount<=3)
		{
			_sOfferClaimedKey += _iOfferDaysCount;

			if(_iOfferDaysCount >=1 && _iOfferDaysCount <=3)
			{
				_OfferBtn.SetActive(true);

				switch(_iOfferDaysCount)
				{
					case 1 :
						// Only the key's presence is checked; OnInAppClaim writes it when the
						// purchase succeeds.
						if(PlayerPrefs.HasKey(_sOfferClaimedKey))
							_OfferBtn.SetActive(false);
						else
						{
							_InAppOffersPopUp.GetComponent <Image>().sprite = _Offers[0];
							_BuyCost1.text = "" + ExternalInterfaceHandler.Instance.getStringForBuyButtons(8);

							// When the store returns the plain word "buy" instead of a price, a
							// fixed price string is shown.
							if(ExternalInterfaceHandler.Instance.getStringForBuyButtons(8).ToLower() == "buy")
							{
								_BuyCost1.text = "24.99$";
							}
						}
						break;

					case 2 :
						if(PlayerPrefs.HasKey(_sOfferClaimedKey))
							_OfferBtn.SetActive(false);
						else
						{
							_InAppOffersPopUp.GetComponent <Image>().sprite = _Offers[1];
							_BuyCost1.text = "" + ExternalInterfaceHandler.Instance.getStringForBuyButtons(9);

							if(ExternalInterfaceHandler.Instance.getStringForBuyButtons(8).ToLower() == "buy")
							{
								_BuyCost1.text = "49.99$";
							}
						}
						break;

					case 3 :
						if(PlayerPrefs.HasKey(_sOfferClaimedKey))
							_OfferBtn.SetActive(false);
						else
						{
							int iUnLockedLevelWorld = 0;
							int iUnLockedBowCount   = 0;
							int iUnLockedArrowCount = 0;

							// Worlds are numbered from 1, matching the suffixes of the per-world
							// PlayerPrefs keys.
							for(int i =1;i<=StaticVariables._iTotalWorlds;i++)
							{
								string sLevelKey = StaticVariables._sLevelsUnlockedInWorld + i;
								if(PlayerPrefs.GetInt(sLevelKey) == StaticVariables._iTotalLevels)
									iUnLockedLevelWorld++;

								string sTotBowKey = StaticVariables._sTotalUnlockedBowPerWorld + i;
								if(PlayerPrefs.GetInt(sTotBowKey) == 1111)
									iUnLockedBowCount++;

								string sTotArrowKey = StaticVariables._sTotalUnlockedArrowPerWorld + i;
								if(PlayerPrefs.GetInt(sTotArrowKey) == 1111)
									iUnLockedArrowCount++;
							}

							// The offer is hidden if every world has its arrow value at 1111 or
							// every world has its bow value at 1111.
							if(iUnLockedArrowCount == StaticVariables._iTotalWorlds || iUnLockedBowCount == StaticVariables._iTotalWorlds)
							{
								_OfferBtn.SetActive(false);
							}

							// The sprite is set even when the button was hidden just above.
							_InAppOffersPopUp.GetComponent <Image>().sprite = _Offers[2];
							_BuyCost1.text = "";
						}
						break;
				}
			}
		}
	}

	public void ClaimOffer()
	{
		// Each day's offer maps to its own purchase state, and the result comes back through
		// OnInAppClaim.
		switch(_iOfferDaysCount)
		{
			case 1 :
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack5,"",OnInAppClaim,eACHIEVEMENTS_STATE.None,eADS_STATE.None);
				break;

			case 2 :
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack6,"",OnInAppClaim,eACHIEVEMENTS_STATE.None,eADS_STATE.None);
				break;

			case 3 :
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllBows,"",OnInAppClaim,eACHIEVEMENTS_STATE.None,eADS_STATE.None);
				break;
		}
	}


	public void OnInAppClaim(eBUTTON_CALL_STATE state,string _status)
	{
		// Coins are read before the switch and written back only in the two coin-pack cases.
		int totalCoins = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);

		switch(state)
		{
			case eBUTTON_CALL_STATE.CoinPack5:
				PlayerPrefs.SetString(_sOfferClaimedKey,"true");
				totalCoins += StaticVariables._iShop5;
				PlayerPrefs.SetInt(StaticVariables._sTotalCoins,totalCoins);
				break;

			case eBUTTON_CALL_STATE.CoinPack6:
				PlayerPrefs.SetString(_sOfferClaimedKey,"true");
				totalCoins += StaticVariables._iShop6;
				PlayerPrefs.SetInt(StaticVariables._sTotalCoins,totalCoins);
				break;
			
			case eBUTTON_CALL_STATE.UnlockAllBows:
				PlayerPrefs.SetString(_sOfferClaimedKey,"true");
				MenuHandler.Instance.UnlockAllArrows();
				MenuHandler.Instance.UnlockAllBows();
				break;
		}

		// Hides the button only if some case above wrote the claimed key; the popup is closed for
		// any state.
		if(PlayerPrefs.HasKey(_sOfferClaimedKey))
			_OfferBtn.SetActive(false);

		MenuHandler.Instance.OnOfferClose();
	}

}
