/*
 * Fills an unlock panel with the required stars and coins beside the saved totals. It enables the
 * stars unlock button only when enough stars are saved.
 */
using UnityEngine;
using UnityEngine.UI;
public class UnlockWorldScript : MonoBehaviour {

    public Image _UnlockUsingStarsButton, _UnlcokUsingCoinsButton;
    public Text _StarsReqCount, _StarsAvaCount, _CoinsReqCount, _CoinsAvaCount, _CoinCountCommon, _StarsCountCommon;
	
	public void SetData(int starsCountReq , int coinsCountReq)
    {
        _StarsReqCount.text = "" + starsCountReq;
        _CoinsReqCount.text = ""+coinsCountReq;
        // Both totals read as 0 from PlayerPrefs when their keys are missing.
        int totalAvailableStarsInGame = PlayerPrefs.GetInt(StaticVariables._sTotalStarsInGame);
        int totalAvailableCoins = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
        _StarsAvaCount.text = "" + totalAvailableStarsInGame;
        _CoinsAvaCount.text = "" + totalAvailableCoins;

        _CoinCountCommon.text = ""+totalAvailableCoins;
        _StarsCountCommon.text = ""+ totalAvailableStarsInGame;

        // Equal counts enable the button, for example 10 required and 10 saved. Otherwise
        // raycasts, interaction and the Button component are all turned off, and the image drops
        // to half alpha.
        if (starsCountReq > totalAvailableStarsInGame) {
            _UnlockUsingStarsButton.raycastTarget = false;
			_UnlockUsingStarsButton.GetComponent<Button> ().interactable = false;
			_UnlockUsingStarsButton.GetComponent<Button> ().enabled = false;
            _UnlockUsingStarsButton.color = new Color(1f,1f,1f,0.5f);
        } else {
            _UnlockUsingStarsButton.raycastTarget = true;
			_UnlockUsingStarsButton.GetComponent<Button> ().interactable = true;
			_UnlockUsingStarsButton.GetComponent<Button> ().enabled = true;
            _UnlockUsingStarsButton.color = new Color(1f,1f,1f,1f);
        }
    }
}
