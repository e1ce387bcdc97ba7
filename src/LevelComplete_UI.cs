/*
 * Runs the level-complete panel. It parks the panel off-screen at x = -1500, slides it to the
 * centre, and then reveals one star for each star earned on the current level. The star count is
 * read from PlayerPrefs under a key built from the selected world and level. OnEntryAnimation
 * reads it to pick the praise sprite, and ShowStars reads it again to decide how many stars to
 * reveal. LevelComplete_In is a separate, staggered flip-in of the title bar, panels and buttons,
 * and it also sets the game state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelComplete_UI : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Awake so other scripts can reach the live instance; whichever instance
    /// wakes last is the one stored.
    /// </summary>
    public static LevelComplete_UI myScript;

    public GameObject Ttl_Bar;
    public GameObject Panel_LC;
    public GameObject Panel_Rewads;
    public GameObject Btn_Next , Btn_Retry, Btn_Home , Btn_Share , Btn_Mg;
    public GameObject _AppricationText;
    /// <summary>
    /// Praise sprites indexed by star count minus one, so entry 0 is shown for one star (or none
    /// stored) and entry 2 for three.
    /// </summary>
    public Sprite[] _Congo_Text;
    [Header("starEffect")]
    public Image[] Stars;
    public GameObject _StarEffect;
    public GameObject _StarParticle;
    /// <summary>
    /// World-space positions for each star's burst effect, indexed in step with Stars, so it needs
    /// at least as many entries as stars earned.
    /// </summary>
    public Vector3[] _StarPos;


    void Awake()
    {
        // Starts off-screen on the left so the entry slide has somewhere to come from.
        this.gameObject.transform.localPosition = new Vector3(-1500, 0, 0);
        myScript=this;
    }
    // Use this for initialization
    void Start ()
    {
        StartCoroutine(OnEntryAnimation(e_GAME_UI_STATE.e_GAME_UI_LEVEL_COMPLETE_SCREEN));
   }
   
    /// <summary>
    /// Timeline: a 0.1 s pause, the sounds, a 0.25 s slide to the local origin, then ShowStars.
    /// StartCoroutine returns at ShowStars' first yield, so mGameState switches to nextState while
    /// the stars are still waiting out their 1.25 s, not after they finish.
    /// </summary>
    public IEnumerator OnEntryAnimation(e_GAME_UI_STATE nextState)
    {
        // Hide every star so that only the earned ones appear when ShowStars re-enables them.
        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].enabled = false;
        }
        string _StarsEnabledCheck = StaticVariables._sStarsForLevels + StaticVariables._iSelectedWorld + "_" + StaticVariables._iCurrentLevelNo;
       
        int starCount = PlayerPrefs.GetInt(_StarsEnabledCheck);
        // Clamped to 1 so the sprite index is never negative: a stored 0 gives index 0, and a
        // stored 3 gives index 2.
        if (starCount <= 0)
        {
           starCount = 1;
        }
        _AppricationText.GetComponent<Image>().sprite = _Congo_Text[starCount - 1];
        // Position is reset again so the slide still starts off-screen when the coroutine is run
        // after the panel has moved.
        this.gameObject.transform.localPosition = new Vector3(-1500, 0, 0);
        yield return new WaitForSeconds(0.1f);
        SoundManager.Instance.PlayLCEffevt();
        SoundManager.Instance.PlayAnimationEffect();
        iTween.MoveTo(this.gameObject, iTween.Hash("position", Vector3.zero, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack, "islocal", true, "delay", 0.0f));
        yield return new WaitForSeconds(0.25f);
        StartCoroutine(ShowStars());
        
        
        StaticVariables.mGameState = nextState;
    }

    /// <summary>
    /// Each element is snapped to -90° about local x and bounces back to its current rotation over
    /// 1 s. Delays stagger them from 0 s for the title to 2 s for Btn_Mg. This sets the
    /// complete-screen state itself, apart from OnEntryAnimation.
    /// </summary>
    public void LevelComplete_In()
    {
        StaticVariables.mGameState = e_GAME_UI_STATE.e_GAME_UI_LEVEL_COMPLETE_SCREEN;
        iTween.RotateFrom(Ttl_Bar, iTween.Hash("x", -90f, "time", 1, "delay", 0f, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));

        iTween.RotateFrom(Panel_LC, iTween.Hash("x", -90f, "time", 1, "delay", 0.5f, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));
        iTween.RotateFrom(Btn_Next, iTween.Hash("x", -90f, "time", 1, "delay", 1, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));

        iTween.RotateFrom(Panel_Rewads, iTween.Hash("x", -90f, "time", 1f, "delay", 1.5, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));

        iTween.RotateFrom(Btn_Retry, iTween.Hash("x", -90f, "time", 1f, "delay", 1.25, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));
        iTween.RotateFrom(Btn_Home, iTween.Hash("x", -90f, "time", 1f, "delay", 1.5, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));
        iTween.RotateFrom(Btn_Share, iTween.Hash("x", -90f, "time", 1f, "delay", 1.75, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));
        iTween.RotateFrom(Btn_Mg, iTween.Hash("x", -90f, "time", 1f, "delay", 2, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));

    }

    public void LevelComplete_Out()
    {
    }
   
    IEnumerator ShowStars()
    {
        // Next is held at zero scale during the star sequence and springs back to full size after
        // the last star.
        if (Btn_Next)
        {
            Btn_Next.transform.localScale = Vector3.zero;
        }
        yield return new WaitForSeconds(1.25f);
        string _StarsEnabledCheck = StaticVariables._sStarsForLevels + StaticVariables._iSelectedWorld + "_" + StaticVariables._iCurrentLevelNo;

        // Unlike the entry animation there is no clamp here, so a stored 0 reveals no stars; with
        // three stars the loop takes about 3 × 0.35 s.
        int starCount = PlayerPrefs.GetInt(_StarsEnabledCheck);
        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].enabled = false;
            if (i < starCount)
            {
                SoundManager.Instance.PlayLevelStarsEffects();
                // The burst starts at 15× scale and shrinks to 1.2× over 0.25 s; the middle star
                // (i == 1) shrinks only to 1.75×, so it stays larger.
                GameObject effect = Instantiate(_StarEffect);
                effect.transform.position = _StarPos[i];
                effect.transform.localScale = Vector3.one * 15f;
              
                if (i == 1)
                {
                    iTween.ScaleTo(effect, iTween.Hash("scale", Vector3.one * 1.75f, "time", 0.25f, "easetype", iTween.EaseType.easeOutElastic));
                }
                else
                {
                    iTween.ScaleTo(effect, iTween.Hash("scale", Vector3.one * 1.2f, "time", 0.25f, "easetype", iTween.EaseType.easeOutElastic));
                }
                yield return new WaitForSeconds(0.35f);
                // After 0.35 s the burst is replaced by a particle object that removes itself
                // after 1 s, and the star image is shown at normal scale.
                Destroy(effect);
                effect = Instantiate(_StarParticle);
                effect.transform.position = _StarPos[i];
                Destroy(effect, 1.0f);
                Stars[i].enabled = true;
                Stars[i].transform.localScale = Vector3.one;
            }
        }
        if (Btn_Next)
        {
            iTween.ScaleTo(Btn_Next, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.spring));
        }
    }
}
