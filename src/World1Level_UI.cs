/*
 * Shows and hides the world 1 level list by tweening the y scale of its title, two buttons and
 * panel. World1Level_In grows them over 1 s with delays from 0.2 to 0.4 s. World1Level_Out
 * flattens them in 0.25 s, panel first. myScript refers to the instance that woke last.
 */
using UnityEngine;

public class World1Level_UI : MonoBehaviour
{
    public static World1Level_UI myScript;
    public GameObject Ttl, Btn_Back, Btn_Mg, Panel_W1Lvl;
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
    public void World1Level_In()
    {
        iTween.ScaleTo(Ttl, iTween.Hash("y", 1, "time", 1f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Back, iTween.Hash("y", 1, "time", 1f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 1, "time", 1f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Panel_W1Lvl, iTween.Hash("y", 1, "time", 1f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
    }
    public void World1Level_Out()
    {
        // The title waits 0.2 s, so it is the last part to close, at 0.45 s.
        iTween.ScaleTo(Ttl, iTween.Hash("y", 0, "time", 0.25f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Back, iTween.Hash("y", 0, "time", 0.25f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 0, "time", 0.25f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Panel_W1Lvl, iTween.Hash("y", 0, "time", 0.25f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
    }
}
