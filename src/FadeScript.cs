using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the full-screen image of the fade canvas: out when a scene opens, in before the loading
/// scene.
/// </summary>
public class FadeScript : MonoBehaviour
{
	private float _fFadeTime = 0.5f;

	public IEnumerator FadeOut()
	{
		for (float t = 0; t < _fFadeTime; t += Time.deltaTime)
		{
			SetAlpha(1 - t / _fFadeTime);
			yield return null;
		}
		SetAlpha(0);
		gameObject.SetActive(false);
	}

	public IEnumerator FadeIn()
	{
		for (float t = 0; t < _fFadeTime; t += Time.deltaTime)
		{
			SetAlpha(t / _fFadeTime);
			yield return null;
		}
		SetAlpha(1);
		// LoadingPage then loads StaticVariables._SceneToLoad.
		Application.LoadLevel("LoadingScene");
	}

	void SetAlpha(float alpha)
	{
		Image _fadeImage = GetComponent<Image>();
		_fadeImage.color = new Color(_fadeImage.color.r, _fadeImage.color.g, _fadeImage.color.b, alpha);
	}
}
