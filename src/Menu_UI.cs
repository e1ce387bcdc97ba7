/*
 * Animates the main-menu title and buttons with iTween. Menu_In runs on Start: it grows each
 * button to full scale, moves it to its place in local space, and lowers the title. Entry delays
 * bring the buttons in waves from 0 s to 1.25 s. Menu_Out shrinks every button to zero over 0.25
 * s, gathers them at one point and sends the title off the top. SetAnimControl_On turns on the
 * Play button's Animator.
 */
using UnityEngine;

public class Menu_UI : MonoBehaviour
{
    public static Menu_UI myScript;
    public GameObject Ttl;
    public GameObject Btn_Play , Btn_Set , Btn_Store , Btn_Ach , Btn_Lb , Btn_Sign , Btn_Mg , Btn_DailyReward;

    void Awake()
    {
        myScript = this;
    }
    // Use this for initialization
    void Start ()
    {
        Menu_In();
    }
	// Update is called once per frame
	void Update () 
	{
	   
	}

    public void Menu_In()
    {
        // Title eases to local y = 150 over 1 s.
        iTween.MoveTo(Ttl, iTween.Hash("x", 0, "y", 150, "time", 1f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
        // Play appears first with no delay, scaling to 1 while its local z rotation eases back to
        // 0.
        iTween.ScaleTo(Btn_Play, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.RotateTo(Btn_Play, iTween.Hash("z", 0, "time", 1f, "delay", 0f, "islocal", true));

        // Waves: Play at 0 s, Btn_Lb and Btn_Store at 0.5 s, Btn_Ach and Btn_Set at 1 s, and
        // Btn_Sign, Btn_Mg and Btn_DailyReward at 1.25 s.
        iTween.ScaleTo(Btn_Ach, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 1, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
        // The bottom row sits on local y = -188 at x = -230, -120, 120 and 230 (Ach, Lb, Store,
        // Set), with Sign below it at (0, -238).
        iTween.MoveTo(Btn_Ach.gameObject, iTween.Hash("x", -230, "y", -188, "time", 1f, "delay", 1, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));

        iTween.ScaleTo(Btn_Set, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(Btn_Set.gameObject, iTween.Hash("x", 230, "y", -188, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));

        iTween.ScaleTo(Btn_Lb, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.5, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(Btn_Lb.gameObject, iTween.Hash("x", -120, "y", -188, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));

        iTween.ScaleTo(Btn_Store, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(Btn_Store.gameObject, iTween.Hash("x", 120, "y", -188, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));

        iTween.ScaleTo(Btn_Sign, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 1.25, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(Btn_Sign.gameObject, iTween.Hash("x", 0, "y", -238, "time", 1f, "delay", 1.25f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));

        // Btn_Mg and Btn_DailyReward only scale; they keep whatever position they have in the
        // scene.
        iTween.ScaleTo(Btn_Mg, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 1.25, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));

        iTween.ScaleTo(Btn_DailyReward, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 1.25, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
    }

    /// <summary>
    /// Only turns the Animator on; nothing in this class turns it off again.
    /// </summary>
    public void SetAnimControl_On()
    {
        Btn_Play.GetComponent<Animator>().enabled = true;
    }

    /// <summary>
    /// Buttons shrink to zero in three waves (0, 0.1 and 0.2 s) and all move to local (0, -148), so
    /// they collapse together below the centre.
    /// </summary>
    public void Menu_Out()
    {
        iTween.ScaleTo(Btn_Play, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
        // Play spins to z = -180 as it shrinks; Menu_In rotates it back to 0.
        iTween.RotateTo(Btn_Play, iTween.Hash("z", -180, "time", 0.25f, "delay", 0f, "islocal", true));

        iTween.ScaleTo(Btn_Sign, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(Btn_Sign.gameObject, iTween.Hash("x", 0, "y", -148, "time", 0.25f, "delay", 0f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));

        iTween.ScaleTo(Btn_Lb, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0.1, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(Btn_Lb.gameObject, iTween.Hash("x", 0, "y", -148, "time", 1f, "delay", 0.1f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));

        iTween.ScaleTo(Btn_Store, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(Btn_Store.gameObject, iTween.Hash("x", 0, "y", -148, "time", 0.25, "delay", 0.1f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));

        iTween.ScaleTo(Btn_Ach, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0.2, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(Btn_Ach.gameObject, iTween.Hash("x", 0, "y", -148, "time", 0.25f, "delay", 0.2, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));

        iTween.ScaleTo(Btn_Set, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(Btn_Set.gameObject, iTween.Hash("x", 0, "y", -148, "time", 0.25f, "delay", 0.2f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
        
        iTween.ScaleTo(Btn_Mg, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0.2, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));

        iTween.ScaleTo(Btn_DailyReward, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0.2, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));

        // Title rises to y = 500 at once, clearing the top as the buttons go.
        iTween.MoveTo(Ttl, iTween.Hash("x", 0, "y", 500, "time", 0.25f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
    }
}
