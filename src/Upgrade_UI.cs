/*
 * Shows and hides the upgrade screen. UpgradePage_In grows five parts in y over 1 s with delays
 * from 0.2 to 0.6 s. At 0.7 s OnPages asks UpgradePage.myScript to switch to tab 1.
 * UpgradePage_Out cancels that pending call, flattens all parts in 0.25 s, and turns off the three
 * upgrade pages and the bows and arrows objects.
 */
using UnityEngine;

public class Upgrade_UI : MonoBehaviour
{
    public static Upgrade_UI myScript;
    public GameObject TtlBar, PanelUpgrade, Btn_Back, Btn_Next, Btn_Mg;
    public GameObject[] UpgradePages;
    public GameObject BowsObj, ArrowsObj;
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
    public void UpgradePage_In()
    {
        iTween.ScaleTo(TtlBar, iTween.Hash("y", 1, "time", 1f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(PanelUpgrade, iTween.Hash("y", 1, "time", 1f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Back, iTween.Hash("y", 1, "time", 1f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Next, iTween.Hash("y", 1, "time", 1f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 1, "time", 1f, "delay", 0.6f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        // 0.7 s is just after the last part starts growing, so the tab opens while the frame is
        // still bouncing in.
        Invoke("OnPages", 0.7f);
    }
    void OnPages()
    {
        // The tab number 1 is passed as it is; which tab it means is decided in UpgradePage.
        UpgradePage.myScript.TabSwitching(1);
    }
    public void UpgradePage_Out()
    {
        // All parts shrink together with no delay; a first tab still pending does not open.
        CancelInvoke("OnPages");
        iTween.ScaleTo(TtlBar, iTween.Hash("y", 0, "time", 0.25f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(PanelUpgrade, iTween.Hash("y", 0, "time", 0.25f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Back, iTween.Hash("y", 0, "time", 0.25f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Next, iTween.Hash("y", 0, "time", 0.25f, "delay", 0, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 0, "time", 0.25f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));

        // Indexes 0 to 2 directly, so UpgradePages needs at least three entries.
        UpgradePages[0].gameObject.SetActive(false);
        UpgradePages[1].gameObject.SetActive(false);
        UpgradePages[2].gameObject.SetActive(false);
        BowsObj.gameObject.SetActive(false);
        ArrowsObj.gameObject.SetActive(false);
    }
}
