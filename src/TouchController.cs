/*
 * Logs a message when the first touch or a left mouse click begins over a UI element, as reported
 * by the current EventSystem.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchController : MonoBehaviour
{
    private Canvas UICanvas;
    private GameObject UICanvasObject;

	public static int fingerId = 0;

    void Start()
    {
        UICanvasObject = GameObject.FindGameObjectWithTag("UICanvas");
        UICanvas = UICanvasObject.GetComponent<Canvas>();
    }
	void Update()
	{
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				// Passes the touch's fingerId so the check uses that touch's pointer rather than
				// the mouse.
				if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
				{
                    Debug.Log("Touched the UI");
				}
			}
		}
		if (Input.GetMouseButtonDown(0))
		{
			if (EventSystem.current.IsPointerOverGameObject())
			{
                Debug.Log("Clicked on the UI");
			}
		}	
    }
	private bool IsPointerOverGameObject(int fingerId)
	{
		EventSystem eventSystem = EventSystem.current;
	
		// Stricter than the plain check: the pointer must be over UI and some object must be
		// selected.
		return eventSystem.IsPointerOverGameObject(fingerId)
			&& eventSystem.currentSelectedGameObject != null;
		
	} 
}
