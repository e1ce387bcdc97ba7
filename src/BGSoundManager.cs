using UnityEngine;

/// <summary>
/// Plays the background music from one persistent object, so the music carries on across scenes.
/// </summary>
public class BGSoundManager : MonoBehaviour
{
	static BGSoundManager mInstance = null;
	AudioSource _audioSource;

	public static BGSoundManager Instance
	{
		get
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject();
				go.name = "BGSoundManager";
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<BGSoundManager>();
				mInstance._audioSource = go.AddComponent<AudioSource>();
			}
			return mInstance;
		}
	}

	public void PlayAudioClip(AudioClip _clip)
	{
		_audioSource.clip = _clip;
		_audioSource.loop = true;
		_audioSource.Play();
	}

	/// <summary>
	/// The volume is given in percent, so 75 plays at 0.75.
	/// </summary>
	public void SetVolume(float _fVolume)
	{
		_audioSource.volume = _fVolume / 100.0f;
	}
}
