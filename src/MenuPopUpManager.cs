/*
 * Opens the menu pop-ups by calling PopUp_In on the PopUpManager attached to each pop-up object.
 * The world-purchase pop-up first sets its message from the world number: 1 to 4 each get a named
 * message, and any other number gets a generic one.
 */
using UnityEngine;
using UnityEngine.UI;
public class MenuPopUpManager : MonoBehaviour 
{
    public static MenuPopUpManager myScript;
    public GameObject PopUp_Rate ,PopUp_ArrowLimit, PopUp_WorldPurchase;

    public Text Text_WorldLock;
    
    void Awake()
    {
        myScript = this;
    }
	// Use this for initialization
	void Start () 
	{
	}
	// Update is called once per frame
	void Update ()
    {
	}
    public void PopUP_Rate_In()
    {
        // Needs a PopUpManager component on PopUp_Rate; it is looked up on every call.
        PopUp_Rate.GetComponent<PopUpManager>().PopUp_In();
    }
    public void PopUP_ArrowLimit_In()
    {
        PopUp_ArrowLimit.GetComponent<PopUpManager>().PopUp_In();
    }
    public void PopUP_WorldPurchase_In(int WorldCount)
    {

        // The text is set before PopUp_In so the pop-up opens with this world's message rather
        // than the last one shown.
        switch (WorldCount)
        {
            case 1:
                Text_WorldLock.text = "You Don't have enough Stars to Unlock ''Forest Mania''\nWould you like to Purchase?";
                break;
            case 2:
                Text_WorldLock.text = "You Don't have enough Stars to Unlock ''Zombie Land''\nWould you like to Purchase?";
                break;
            case 3:
                Text_WorldLock.text = "You Don't have enough Stars to Unlock ''Sports Champion''\nWould you like to Purchase?";
                break;
            case 4:
                Text_WorldLock.text = "You Don't have enough Stars to Unlock ''Modern Archer''\nWould you like to Purchase?";
                break;
            default :
                Text_WorldLock.text = "You Don't have enough Stars to Unlock this theme\nWould you like to Purchase?";
                break;
        }

        PopUp_WorldPurchase.GetComponent<PopUpManager>().PopUp_In();
    }
}
