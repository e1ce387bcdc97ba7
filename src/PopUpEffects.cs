/*
 * Slides a pop-up in from the left and out to the right with iTween, playing the slide sound at
 * each transition. The entry coroutine sets StaticVariables.mGameState only after the 0.25 s
 * slide-in. The exit coroutine parks the panel back at -1500 and deactivates it about 0.35 s after
 * it starts.
 */
using UnityEngine;
using System.Collections;

public class PopUpEffects : MonoBehaviour {

	public IEnumerator OnEntryAnimation(e_GAME_UI_STATE nextState) {

        // Removes any tween still attached to this object so it cannot fight the new slide.
        if (GetComponent<iTween>()) {
           Destroy(GetComponent<iTween>());
        }

		gameObject.transform.localPosition = new Vector3(-1500,0,0);
        yield return new WaitForSeconds(0.2f);
        SoundManager.Instance.PlayAnimationEffect();
        iTween.MoveTo(gameObject, iTween.Hash(
                         "position", Vector3.zero,
                         "time", 0.25f,
                         "easetype", iTween.EaseType.easeOutBack,
                         "islocal", true,
                          "delay" , 0f
                     ));
        yield return new WaitForSeconds(0.25f);
        StaticVariables.mGameState = nextState;
    }

    public IEnumerator OnExitAnimation() {
        iTween.MoveTo(gameObject, iTween.Hash(
                          "position", new Vector3(1500, 0, 0),
                          "time", 0.25f,
                          "easetype", iTween.EaseType.easeInBack,
                          "islocal", true,
                           "delay", 0f
                      ));
        yield return new WaitForSeconds(0.25f);
        SoundManager.Instance.PlayAnimationEffect();
        gameObject.transform.localPosition = new Vector3(-1500, 0, 0);
        yield return new WaitForSeconds(0.1f);

        gameObject.SetActive(false);

    }
}
