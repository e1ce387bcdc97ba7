/*
 * Animates a modal pop-up panel and a dimming backdrop behind it with iTween, and gives buttons
 * quit and scroll-reset actions. PopUp_In grows and spins the panel in while it raises the
 * backdrop's alpha through ShowFillingEffect1. PopUp_Out shrinks both and fades the alpha back to
 * 0. Is_PopUpShwoing is the shared flag: it blocks a second PopUp_In until PopUp_Out clears it.
 */
using UnityEngine;
using UnityEngine.UI;


public class PopUpManager : MonoBehaviour
{
    public GameObject PopUP;
    public Image AlphaPage;	
	public bool Is_ExitPopup;
	public bool Is_BuyMorePopUp;
	public GameObject BuyPageScroll;
	public GameObject Page_LF;
	[HideInInspector]
	public bool Is_PopUpShwoing;
				
    void Start()
    {
		
    }  
	
    void Update()
    {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(Is_ExitPopup)
			{
				if(!Is_PopUpShwoing)
				{
				}	
			}	
		}		
    }

    public void PopUp_In()
    {
		// Repeat opens while the pop-up is shown are ignored, so the tweens never stack.
		if(!Is_PopUpShwoing)
		{
			iTween.ScaleTo(PopUP,iTween.Hash("x", 1,"y",1,"time",0.75f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.easeInOutExpo));
			iTween.RotateFrom(PopUP,iTween.Hash("z", -180,"time",0.75f,"delay",0f,"islocal",true));

			iTween.ScaleTo(AlphaPage.gameObject,iTween.Hash("x", 1,"y",1,"time",0f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.easeInOutExpo));
			// Fades from the current alpha, not from 0, so reopening during a fade carries on from
			// where it is.
			iTween.ValueTo(gameObject,iTween.Hash("from",AlphaPage.color.a,"to",0.75,"time",0.75f,"easetype",iTween.EaseType.linear,"onupdate","ShowFillingEffect1","delay",0f));

			if(Is_BuyMorePopUp)
			{
				Invoke("SetScroll",0.2f);	
			}			
			Is_PopUpShwoing = true;
		}	
    }

    //At PopUp Out We Do
    public void PopUp_Out()
    {
		iTween.ScaleTo(PopUP,iTween.Hash("x", 0,"y",0,"time",0.25f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.ScaleTo(AlphaPage.gameObject,iTween.Hash("x", 0,"y",0,"time",0f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.ValueTo(gameObject,iTween.Hash("from",AlphaPage.color.a,"to",0,"time",0.25f,"easetype",iTween.EaseType.linear,"onupdate","ShowFillingEffect1","delay",0f));
		Is_PopUpShwoing = false;	
    }	
	
	public void ShowFillingEffect1(float FillValue)
	{
		AlphaPage.color = new Color (0,0,0,FillValue);
	}	
	
	public void ExitFromGame()
	{
		Application.Quit();
	}	
	
	public void ExitFromLevel()
	{
	}	
	
	public void SetScroll()
	{
		// Resets only local y to 0 and keeps x and z, so the buy list starts at its top.
		BuyPageScroll.gameObject.transform.localPosition = new Vector3(BuyPageScroll.gameObject.transform.localPosition.x,0,BuyPageScroll.gameObject.transform.localPosition.z);
	}
}
