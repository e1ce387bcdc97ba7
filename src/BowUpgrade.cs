/*
 * Serializable data holders for the inspector: bow stats as ini_ starting and current values with
 * bow and four upgrade costs, sprite sets per upgrade, and per-type arrow values with a cost.
 */
using UnityEngine;

[System.Serializable]
public class BowUpgrade
{

	public BowUpgradeImages[] _upgradesForBow;

	public float ini_Zoom;
	public float ini_Speed;
	public float ini_Stability;
	public float ini_Accuracy;
	public float Zoom;
	public float Speed;
	public float Stability;
	public float Accuracy;
	public int iCostOfBow;

	public int icostofUpdate1;
	public int icostofUpdate2;
	public int icostofUpdate3;
	public int icostofUpdate4;



}



[System.Serializable]
public class BowUpgradeImages
{
	public Sprite[] _upgrades;
}

[System.Serializable]
public class ArrowUpgrade
{
	public float Normal;
	public float Fire;
	public float Lazer;
	public float Fantasy;
	public int CostOfArrow;

}
