/*
 * Drives the freeze power-up button. While a freeze is active, a radial fill and a blue overlay
 * fade with the freeze timer. In world 3 a counter shows either the owned freezes or their coin
 * price.
 */
using UnityEngine;

public class FreezePowerUpButtonScript : MonoBehaviour 
{
	public UnityEngine.UI.Image _TimerFade;
	public GameObject _FreezeBlueImg;
	public GameObject _CountObj;
	public GameObject _CoinCountObj;
	Color _OldColor;

	void Start () 
	{
		// The original overlay colour is captured once, before Update starts fading it, so that
		// OnEnableFreeze can restore its full alpha.
		_OldColor = _FreezeBlueImg.GetComponent<UnityEngine.UI.Image> ().color;
		UpdateCount ();
	}

	void UpdateCount()
	{
		// Only world 3 shows a counter: the owned count when it is above zero, otherwise the coin
		// price.
		if (StaticVariables._iSelectedWorld == 3) 
		{
			_CountObj.SetActive (true);
			_CoinCountObj.SetActive (true);
			if (PlayerPrefs.GetInt (StaticVariables._sZombieFreezePowerUp) > 0)
			{
				_CountObj.transform.GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = ""+PlayerPrefs.GetInt (StaticVariables._sZombieFreezePowerUp);
				_CoinCountObj.SetActive (false);
			}
			else
			{
				_CoinCountObj.transform.GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = ""+StaticVariables._iZombieFreezePowerUPCoin;
				_CountObj.SetActive (false);
			}
		} 
		else 
		{
			_CountObj.SetActive (false);
			_CoinCountObj.SetActive (false);
		}	
	}

	public void OnEnableFreeze()
	{
		_TimerFade.enabled = true;
		_TimerFade.fillAmount = 1;
		_FreezeBlueImg.SetActive (true);
		_FreezeBlueImg.GetComponent<UnityEngine.UI.Image> ().color = _OldColor;
		UpdateCount ();
	}

	void Update () 
	{
		if (StaticVariables._isFreezePowerUp == false) 
			return;
		
		// Fill is the timer over the freeze duration; for example, 3 of 6 seconds gives 0.5. The
		// alpha is scaled by the same fraction but kept at or above 0.15.
		float fillAmt = (UIHandler.Instance._fFreeTimer / StaticVariables._fFreezePowerUpTime) ;
		_TimerFade.fillAmount  = fillAmt;
	
		float newAlpha  = fillAmt * _OldColor.a;
		if (newAlpha <= 0.15f) {
			newAlpha = 0.15f;
		}

		_FreezeBlueImg.GetComponent<UnityEngine.UI.Image> ().color = new Color (_OldColor.r, _OldColor.g, _OldColor.b, newAlpha);
	}

	public void OnDisableFreeze()
	{
		_FreezeBlueImg.SetActive (false);
		_TimerFade.enabled = false;
	}
}
