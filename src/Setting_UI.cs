/*
 * Shows and hides the settings screen by tweening the y scale of its five parts with bounce
 * easing. Settings_In reveals them one after another, from the title bar at 0.4 s to the last
 * button at 1 s, each over 0.25 s. Settings_Out hides the panel and one button at once and the
 * rest within 0.4 s. myScript holds the instance that woke last.
 */
using UnityEngine;

public class Setting_UI : MonoBehaviour
{
    public static Setting_UI myScript;
    public GameObject Ttl_Bar, Panel_Set,Btn_Home, Btn_Sound, Btn_Mg;
    void Awake()
    {
        myScript = this;
    }
    void Start()
    {
		
    }  
	
    void Update()
    {
       
    }
    public void Settings_In()
    {
        // The full reveal ends 1 + 0.25 = 1.25 s after the call.
        iTween.ScaleTo(Ttl_Bar, iTween.Hash("y", 1, "time", 0.25f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Panel_Set, iTween.Hash("y", 1, "time", 0.25f, "delay", 0.55f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Home, iTween.Hash("y", 1, "time", 0.25f, "delay", 0.75f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Sound, iTween.Hash("y", 1, "time", 0.25f, "delay", 0.95f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 1, "time", 0.25f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
    }
    public void Settings_Out()
    {
        iTween.ScaleTo(Ttl_Bar, iTween.Hash("y", 0, "time", 0.25f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Panel_Set, iTween.Hash("y", 0, "time", 0.25f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        // The home button is the last to go, closing at 0.4 + 0.25 = 0.65 s.
        iTween.ScaleTo(Btn_Home, iTween.Hash("y", 0, "time", 0.25f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Sound, iTween.Hash("y", 0, "time", 0.25f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 0, "time", 0.25f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
    }
}
