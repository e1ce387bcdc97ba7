// #region For Unity API

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// #endregion

// #region For Generated codes
using System;
// #endregion

public class ShareContentScript : MonoBehaviour
{
    /// <summary>
    /// Index of the fact picked for this entry, so the shown text and the shared string match.
    /// </summary>
    private int shareContent;
    public Text     _shareFactText;
    public Text     _shareRewardText;
    public GameObject   _ShareBtn;
    public GameObject   _CloseBtn;
    public string[] _ShareFact=new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};

    public IEnumerator OnEntryAnimation (e_GAME_UI_STATE nextState)
    {
        // Integer Range excludes the upper bound, so any index from 0 to Length - 1 can come up;
        // the array needs at least one entry.
        shareContent = UnityEngine.Random.Range (0, _ShareFact.Length);
        _shareFactText.text = string.Empty + _ShareFact [shareContent];
        // Kept in a static so a share action elsewhere posts the same fact that is displayed.
        StaticVariables._StrinToShare = _ShareFact[shareContent];
        _shareRewardText.text="Share and Get "+AdsManager.Instance.shareBonus+" Coins.!!";
        // Removes a tween still running from an earlier entry so it cannot move the panel away
        // from the reset position below.
        if (GetComponent<iTween> ()) {
            Destroy (GetComponent<iTween> ());
        }
        // Starts 1500 units to the left, then slides to the centre after 0.2 s.
        transform.localPosition = new Vector3 (-1500, 0, 0);
        _ShareBtn.transform.localScale = Vector3.one * 0;
        _CloseBtn.transform.localScale = Vector3.one * 0;
        yield return new WaitForSeconds (0.2f);
        SoundManager.Instance.PlayAnimationEffect();
        iTween.MoveTo (gameObject, iTween.Hash ("position", Vector3.zero, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack, "islocal", true, "delay", 0f));
        yield return new WaitForSeconds (0.25f);
        iTween.ScaleTo (_ShareBtn, iTween.Hash ("scale", Vector3.one, "easetype", iTween.EaseType.easeInOutExpo, "time", 0.25f));
        iTween.ScaleTo (_CloseBtn, iTween.Hash ("scale", Vector3.one, "easetype", iTween.EaseType.easeInOutExpo, "time", 0.25f, "delay", 0.75f));

        // The state changes only after the slide, about 0.45 s after the call.
        StaticVariables.mGameState=nextState;
    }


}
