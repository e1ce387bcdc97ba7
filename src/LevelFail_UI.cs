/*
 * Slides the level-fail panel in from x = -1500 to the local origin on Start and plays the
 * animation and fail sounds. It switches the game state to the fail screen once the 0.25 s slide
 * has had time to finish.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelFail_UI : MonoBehaviour 
{
    public static LevelFail_UI myScript;
	public GameObject Panel_LF;
	

	void Awake ()
    {
        this.gameObject.transform.localPosition = new Vector3(-1500, 0, 0);
        myScript = this;
    }
    void Start()
    {
        StartCoroutine(OnEntryAnimation(e_GAME_UI_STATE.e_GAME_UI_LEVEL_FAIL_SCREEN));
    }

    public IEnumerator OnEntryAnimation(e_GAME_UI_STATE nextState)
    {

        // Reset so the slide still starts off-screen if this coroutine is run again.
        this.gameObject.transform.localPosition = new Vector3(-1500, 0, 0);
        yield return new WaitForSeconds(0.1f);
        SoundManager.Instance.PlayAnimationEffect();
        SoundManager.Instance.PlayLFEffect();
        iTween.MoveTo(this.gameObject, iTween.Hash("position", Vector3.zero, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack, "islocal", true, "delay", 0.0f));
        yield return new WaitForSeconds(0.25f);
        StaticVariables.mGameState = nextState;
    }
	
}
