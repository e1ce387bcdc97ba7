/*
 * Runs the menu's intro and outro animations. The title drops in from 1500 units above its scene
 * position, and an optional overlay image fades its alpha between 0 and 0.5. The listed pop-up
 * objects grow from zero scale one after another. Start must run before either coroutine, because
 * it records the resting title position that both of them use. The entry coroutine keeps
 * StaticVariables.mMenuState at None until its last step, and the exit coroutine plays the steps
 * in reverse and then deactivates this object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MenuTitleEffects : MonoBehaviour {

	public Image _Title,_TransparentImg;

	public GameObject[] _PopUpAnimation;

	private Vector3 _titleStartPos,_titleOriginalPos;

	/// <summary>
	/// This starts as transparent black and only its alpha is ever written, so the overlay is drawn
	/// black at the tweened alpha.
	/// </summary>
	private Color _col;
	private float delay;

	void Start () {
	
        // The title slides in from above the screen to where the scene places it.
        _titleOriginalPos = _Title.transform.localPosition;
        _titleStartPos = _titleOriginalPos + new Vector3(0f, 1500f, 0f);
    }

    void OnEnable() {
    }

    /// <summary>
    /// With n pop-ups the state change lands after about 0.45 + 0.35 + n × 0.1 + 0.1 seconds, which
    /// is 1.2 s for three pop-ups. Nothing runs until the coroutine is started with StartCoroutine.
    /// </summary>
    public IEnumerator OnEntryAnimation(e_MENU_STATE nextState) {
        StaticVariables.mMenuState = e_MENU_STATE.None;

        // The pop-ups are collapsed first so they stay hidden until their turn to scale in.
        for (int i = 0; i < _PopUpAnimation.Length; i++) {
            GameObject _obj = _PopUpAnimation[i];
            _obj.transform.localScale = Vector3.zero;
        }

        _Title.transform.localPosition = _titleStartPos;

        if (_TransparentImg) {
            // iTween calls OnChnageVal by its name on every update, so renaming that method stops
            // the fade from being applied.
            iTween.ValueTo(gameObject, iTween.Hash(
                                 "from", 0,
                                "to", 0.5f,
                               "time", 0.5f,
                               "easetype", iTween.EaseType.linear,
                                "onupdate", "OnChnageVal",
                                "onupdatetarget", gameObject
                         ));
        }
        yield return new WaitForSeconds(0.1f);
        yield return new WaitForSeconds(0.35f);
        iTween.MoveTo(_Title.gameObject, iTween.Hash(
                           "position", _titleOriginalPos,
                          "time", 0.5f,
                          "delay", 0f,
                          "easetype", iTween.EaseType.easeOutElastic,
                          "islocal", true));
        yield return new WaitForSeconds(0.35f);
        // Each pop-up starts 0.1 s after the previous one, so their 0.2 s tweens overlap.
        for (int i = 0; i < _PopUpAnimation.Length; i++) {
            GameObject _obj = _PopUpAnimation[i];
            iTween.ScaleTo(_obj, iTween.Hash(
                        "scale", Vector3.one,
                        "time", 0.2f,
                        "delay", delay,
                        "easetype", iTween.EaseType.easeOutElastic,
                        "islocal", true
                    ));
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(0.1f);
        StaticVariables.mMenuState = nextState;
    }

    public void OnChnageVal(float val) {
        _col.a = val;
        _TransparentImg.color = _col;
    }

    /// <summary>
    /// The pop-ups shrink in reverse order 0.05 s apart, the title moves back above the screen, and
    /// the overlay fades from 0.5 to 0. With n pop-ups the object is deactivated after about n ×
    /// 0.05 + 0.15 seconds.
    /// </summary>
    public IEnumerator OnExitAnimation() {

        for (int i = _PopUpAnimation.Length - 1; i >= 0; i--) {
            GameObject _obj = _PopUpAnimation[i];
            iTween.ScaleTo(_obj, iTween.Hash(
                         "scale", Vector3.zero,
                        "time", 0.1f,
                        "easetype", iTween.EaseType.easeInElastic,
                        "islocal", true
                    ));
            yield return new WaitForSeconds(0.05f);
        }
        iTween.MoveTo(_Title.gameObject, iTween.Hash(
                          "position", _titleStartPos,
                         "time", 0.1f,
                         "delay", 0f,
                         "easetype", iTween.EaseType.easeOutElastic,
                         "islocal", true));
        yield return new WaitForSeconds(0.05f);
        if (_TransparentImg) {
            iTween.ValueTo(gameObject, iTween.Hash(
                                 "from", 0.5f,
                                "to", 0.0f,
                               "time", 0.1f,
                               "easetype", iTween.EaseType.linear,
                                "onupdate", "OnChnageVal",
                                "onupdatetarget", gameObject
                         ));
        }
        yield return new WaitForSeconds(0.1f);
        // Deactivating stops the coroutines running on this object, so this has to stay the last
        // step.
        gameObject.SetActive(false);
    }
}
