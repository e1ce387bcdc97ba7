/*
 * Holds the game's sound settings and clips. Awake makes sure a saved on/off status exists,
 * applies it through the global AudioListener volume and the sound button's look, and starts the
 * background clip through BGSoundManager. The other methods play one-shot effects on the shared
 * _BtnSource, so effects overlap instead of cutting each other off, and all of them are silenced
 * while the listener volume is 0. OnSoundButtonClick flips the saved status and applies it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour {

	public Image _SoundBtn;

	public Sprite[] _OnOff;

	[Header("BG SOUNDS :")]
	public AudioClip _BGClip;
	[Header("MENU EFFECTS :")]
	public AudioSource _BtnSource;

	public AudioClip _BtnEffects, _TitleEffect,_AnimationSliderEffect,_StarEffects;

	/// <summary>
	/// Set in OnEnable and cleared in OnDisable, so callers see it only while this component is
	/// enabled. With several enabled copies, the last one enabled wins.
	/// </summary>
	public static SoundManager Instance = null;
    [Header("PLAY AREA EFFECTS:")]
    public AudioClip _LeftLegClip;
    public AudioClip _RightLegClip, _CollectBowClip,_ArrowHitClip,_ArrowRelaseClip, _LF, _LC;
    /// <summary>
    /// Passed unchanged to BGSoundManager.SetVolume right after the background clip starts.
    /// </summary>
    public float VolumeForBGClip = 75f;
    public AudioClip[] _WolfClips;
    public AudioClip[] _GoatClips;
    public AudioClip[] _ElephantClips;
	public AudioClip[] _LionClips;
	public AudioClip[] _BearClips;
    public AudioClip[] _ZebraClips;
    public AudioClip[] _ZombieClip;

    void OnEnable()
    {
        Instance = this;
    }

    void OnDisable()
    {
        Instance = null;
    }

	void Awake () {

        // On first run the status defaults to 1, which SetSoundsBasedOnState treats as on.
        if (!PlayerPrefs.HasKey(StaticVariables._sSoundStatus))
        {
            PlayerPrefs.SetInt(StaticVariables._sSoundStatus, 1);
        }
        // The listener is muted first, then SetSoundsBasedOnState sets the volume to 1 or 0 from
        // the saved status.
        AudioListener.volume = 0;
		SetSoundsBasedOnState ();

        PlayBGSound();
    }

    void PlayBGSound() {
        if (_BGClip != null)
        {
            BGSoundManager.Instance.PlayAudioClip(_BGClip);
            BGSoundManager.Instance.SetVolume(VolumeForBGClip);
        }
    }

	public void SetSoundsBasedOnState()
	{
		// Only a stored 1 counts as on; any other value mutes. A button with a child gets the
		// localized on or off text on child 0's Text, which needs LanguageHandler.Instance. A
		// button with no child swaps sprites, using _OnOff[0] for on and _OnOff[1] for off.
		if (PlayerPrefs.GetInt (StaticVariables._sSoundStatus)==1) {
			if(_SoundBtn)
            {
                if (_SoundBtn.transform.childCount > 0)
                {
                    _SoundBtn.transform.GetChild(0).GetComponent<Text>().text = "" + LanguageHandler.Instance.getStringForKey(eLanguageKeys.soundon);
                }
                else
                {
                    _SoundBtn.sprite = _OnOff[0];
                }
			}
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.volume =0;
			if(_SoundBtn)
            {
                if (_SoundBtn.transform.childCount > 0)
                {
                    _SoundBtn.transform.GetChild(0).GetComponent<Text>().text = "" + LanguageHandler.Instance.getStringForKey(eLanguageKeys.soundoff);
                }
                else
                {
                    _SoundBtn.sprite = _OnOff[1];
                }
            }
		}
	}

	public void OnSoundButtonClick()
	{
		// Toggles 1 to 0 and 0 to 1. Any other stored value is left as it is and stays muted.
		if (PlayerPrefs.GetInt (StaticVariables._sSoundStatus)==1) {
			PlayerPrefs.SetInt (StaticVariables._sSoundStatus,0);
		}
		else if( PlayerPrefs.GetInt (StaticVariables._sSoundStatus)==0) {
			PlayerPrefs.SetInt (StaticVariables._sSoundStatus,1);
		}
		SetSoundsBasedOnState ();
	}

	public void PlayBtnEffects()
	{
		_BtnSource.PlayOneShot (_BtnEffects);
	}
	public void PlayTitleEffect()
	{
		_BtnSource.PlayOneShot(_TitleEffect);
	}
	public void PlayAnimationEffect()
	{
		_BtnSource.PlayOneShot (_AnimationSliderEffect);
	}
    public void PlayLeftLegEffect()
    {
        _BtnSource.PlayOneShot(_LeftLegClip);
    }
    public void PlayRightLegEffect()
    {
        _BtnSource.PlayOneShot(_RightLegClip);
    }
	public void PlayLCEffevt()
	{
		_BtnSource.PlayOneShot(_LC);
	}
	public void PlayLFEffect()
	{
		_BtnSource.PlayOneShot(_LF);
	}
    public void PlayCollectBowEffect()
    {
        _BtnSource.PlayOneShot(_CollectBowClip);
    }
	public void PlayArrowHitEffect()
	{
		_BtnSource.PlayOneShot(_ArrowHitClip);
	}
	public void PlayArrowReleaseEffect()
	{
		_BtnSource.PlayOneShot(_ArrowRelaseClip);
	}
	public void PlayLevelStarsEffects()
	{
		_BtnSource.PlayOneShot(_StarEffects);
	}
    /// <summary>
    /// Each listed animal plays a random clip from its array. Random.Range with ints excludes the
    /// upper bound, so the index is always valid, for example 0 to 2 for three clips. Empty arrays
    /// return silently and Sheep shares the goat clips. Both Dear cases and any unlisted type play
    /// nothing.
    /// </summary>
    public void AnimalSound(eENEMY_TYPE mType)
    {
        int iTemp = 0;

        switch (mType)
        {
            case eENEMY_TYPE.Bear:
                if(_BearClips.Length <=0)
                {
                    return;
                }
                iTemp = Random.Range(0, _BearClips.Length);
                _BtnSource.PlayOneShot(_BearClips[iTemp]);
                break;
            case eENEMY_TYPE.Dear_Attacking:
                break;
            case eENEMY_TYPE.Dear_RunningAway:
                break;
            case eENEMY_TYPE.Elephant:
                if (_ElephantClips.Length <= 0)
                {
                    return;
                }
                iTemp = Random.Range(0, _ElephantClips.Length);
                _BtnSource.PlayOneShot(_ElephantClips[iTemp]);
                break;
            case eENEMY_TYPE.Goat:
                if (_GoatClips.Length <= 0)
                {
                    return;
                }
                iTemp = Random.Range(0, _GoatClips.Length);
                _BtnSource.PlayOneShot(_GoatClips[iTemp]);
                break;
            case eENEMY_TYPE.Lion:
                if (_LionClips.Length <= 0)
                {
                    return;
                }
                iTemp = Random.Range(0, _LionClips.Length);
                _BtnSource.PlayOneShot(_LionClips[iTemp]);
                break;
            case eENEMY_TYPE.Sheep:
                if (_GoatClips.Length <= 0)
                {
                    return;
                }
                iTemp = Random.Range(0, _GoatClips.Length);
                _BtnSource.PlayOneShot(_GoatClips[iTemp]);
                break;
            case eENEMY_TYPE.Wolf:
                if (_WolfClips.Length <= 0)
                {
                    return;
                }
                iTemp = Random.Range(0, _WolfClips.Length);
                _BtnSource.PlayOneShot(_WolfClips[iTemp]);
                break;
            case eENEMY_TYPE.Zebra:
                if (_ZebraClips.Length <= 0)
                {
                    return;
                }
                iTemp = Random.Range(0, _ZebraClips.Length);
                _BtnSource.PlayOneShot(_ZebraClips[iTemp]);
                break;
        }
    }
    /// <summary>
    /// Follows the same pattern as AnimalSound: it skips an empty array and otherwise plays one
    /// random clip.
    /// </summary>
    public void PlayZombieEffect()
    {
        if (_ZombieClip.Length <= 0)
        {
            return;
        }
        int _iRandomClip = Random.Range(0, _ZombieClip.Length);
        _BtnSource.PlayOneShot(_ZombieClip[_iRandomClip]);
    }
}
