/*
 * Flashes a renderer's material by switching its colour between the first two entries of
 * indicatorTexture every half second, so that array needs at least two colours.
 */
using UnityEngine;

public class IndicatorBlinkOnCar : MonoBehaviour {

	Material _material;

	public Color[] indicatorTexture;
	float mfTimer;
	float mfTargetTimer = 0.5f;
	int indicatorCount;

	// Use this for initialization
	void Start () {
		_material = this.GetComponent<Renderer>().material;
	}
	
	// Update is called once per frame
	void Update () {
		mfTimer = mfTimer + Time.deltaTime;
		if(mfTimer > mfTargetTimer)
		{	
			mfTimer = 0;
			indicatorCount++;
			if(indicatorCount > 1)
				indicatorCount = 0;
			
			_material.color = indicatorTexture[indicatorCount];
		}
	}
}
