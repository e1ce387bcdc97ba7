/*
 * Flashes the attached Light like lightning after a start delay. Awake keeps the inspector on-time
 * and gap so both countdowns can be refilled; each flash stays on for that on-time, then a gap
 * passes, until _iLightingCount reaches zero.
 */
using UnityEngine;

public class LightingEffect : MonoBehaviour
{
	private Light _light;
	public float _fLightingDelay = .25f;
	public float _fOffDelay = .1f;
	public int _iLightingCount = 5;
	private bool isOff = true;
	public float _fLightingStartTimer = 3f;
	private bool isCheckTimer = false;
	private float _fLightingGap, _fOnTime;
	// Use this for initialization
	void Awake ()
	{
		_light = GetComponent <Light>();
		_fLightingGap = _fLightingDelay;
		_fOnTime = _fOffDelay;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (_light && _iLightingCount > 0) {
			_fLightingStartTimer -= Time.deltaTime;
			if (_fLightingStartTimer <= 0) {

				if (isOff) {
					// isCheckTimer starts false, so the first flash comes right after the start
					// delay with no gap.
					if (isCheckTimer && _fLightingDelay > 0) {
						_fLightingDelay -= Time.deltaTime;
						return;
					}

					// Every gap waits the inspector value of _fLightingDelay.
					_fLightingDelay = _fLightingGap;
					isCheckTimer = false;
					_light.enabled = true;
					isOff = false;
				} else {
					_fOffDelay -= Time.deltaTime;

					if (_fOffDelay <= 0) {
						_fOffDelay = _fOnTime;
						isOff = true;
						_light.enabled = false; 
						isCheckTimer = true;
						_iLightingCount--;
					}

				}
			}
		}
	}
}
