/*
 * Shows and hides the store screen by tweening the y scale of four parts. Store_In grows them over
 * 1 s with delays from 0.2 to 0.4 s, so it is done at 1.4 s. Store_Out flattens them in 0.25 s,
 * panel first and title last at 0.45 s. myScript refers to the instance that woke last.
 */
using UnityEngine;

public class Store_UI : MonoBehaviour
{
    public static Store_UI myScript;
    public GameObject Ttl, Btn_Back, Btn_Mg, Panel_Store;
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
    public void Store_In()
    {
        // Each part needs a y scale of 0 beforehand for the grow to be seen.
        iTween.ScaleTo(Ttl, iTween.Hash("y", 1, "time", 1f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Back, iTween.Hash("y", 1, "time", 1f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 1, "time", 1f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Panel_Store, iTween.Hash("y", 1, "time", 1f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
    }
    public void Store_Out()
    {
        iTween.ScaleTo(Ttl, iTween.Hash("y", 0, "time", 0.25f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Back, iTween.Hash("y", 0, "time", 0.25f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 0, "time", 0.25f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Panel_Store, iTween.Hash("y", 0, "time", 0.25f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
    }
}
