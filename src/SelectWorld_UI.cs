/*
 * Shows and hides the world-selection screen by tweening only the y scale of six UI parts.
 * SelectWorld_In stretches each part to y = 1 over 1 s in staggered order, with the title first at
 * 0.2 s and the two labels last at 0.5 s. SelectWorld_Out flattens them to y = 0 in 0.25 s, with
 * the store panel and labels first. The static myScript gives other code a handle to the instance
 * that woke last.
 */
using UnityEngine;

public class SelectWorld_UI : MonoBehaviour
{
    public static SelectWorld_UI myScript;
    public GameObject Ttl, Btn_Back, Btn_Mg, Panel_Store, Label_Gems, Label_Coins;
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
    public void SelectWorld_In()
    {
        // Parts must start at y scale 0 to be seen growing; the last one settles at 0.5 + 1 = 1.5
        // s.
        iTween.ScaleTo(Ttl, iTween.Hash("y", 1, "time", 1f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Back, iTween.Hash("y", 1, "time", 1f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 1, "time", 1f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Panel_Store, iTween.Hash("y", 1, "time", 1f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Label_Gems, iTween.Hash("y", 1, "time", 1f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Label_Coins, iTween.Hash("y", 1, "time", 1f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
    }
    public void SelectWorld_Out()
    {
        // The longest hide ends at 0.2 + 0.25 = 0.45 s, so the title is the last part to close.
        iTween.ScaleTo(Ttl, iTween.Hash("y", 0, "time", 0.25f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Back, iTween.Hash("y", 0, "time", 0.25f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 0, "time", 0.25f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Panel_Store, iTween.Hash("y", 0, "time", 0.25f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Label_Gems, iTween.Hash("y", 0, "time", 0.25f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Label_Coins, iTween.Hash("y", 0, "time", 0.25f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
    }
}
