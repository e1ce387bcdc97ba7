/*
 * Hides tutorial panels 2 to 4 at start, then 3 s later hides the first and shows the second. It
 * publishes itself through _instance so the player controller can show the third and fourth.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour
{
    public static TutorialScript _instance;
    public GameObject tuto1;
    public GameObject tuto2;
    public GameObject tuto3;
    public GameObject tuto4;
	// Use this for initialization
	void Start () 
    {
        // Set only in Start, so callers check it for null first.
        _instance = this;
        tuto2.SetActive(false);
        tuto3.SetActive(false);
        tuto4.SetActive(false);
        Invoke("After", 3.0f);
	}

    void After()
    {
        tuto1.SetActive(false);
        tuto2.SetActive(true);
    }
}
