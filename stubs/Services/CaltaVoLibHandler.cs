// Stand-in for the publisher's native library handler: the native share sheet is shown and
// closed without posting.
using UnityEngine;

public class CaltaVoLibHandler : MonoBehaviour
{
	public static CaltaVoLibHandler Instance;

	void Awake()
	{
		Instance = this;
	}

	public void NativeShare(string title, string message)
	{
		Debug.Log("CaltaVoLibHandler: share sheet \"" + title + ": " + message + "\" shown, closed without posting");
	}
}
