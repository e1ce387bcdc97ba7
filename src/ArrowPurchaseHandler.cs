using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game arrow purchase pop-up: shows the stored coins and arrows.
/// </summary>
public class ArrowPurchaseHandler : MonoBehaviour
{
	public Text _CoinCount;
	public Text _ArrowCount;

	void OnEnable()
	{
		updateCoinAndArrowCountInGame();
	}

	public void updateCoinAndArrowCountInGame()
	{
		_CoinCount.text = string.Empty + PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
		_ArrowCount.text = string.Empty + PlayerPrefs.GetInt(StaticVariables._sTotalArrows);
	}
}
