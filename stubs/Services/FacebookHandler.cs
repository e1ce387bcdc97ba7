// Stand-in for the Facebook sharing service: the share sheet is shown and closed without posting.
using UnityEngine;

public class FacebookHandler : MonoBehaviour
{
	public static FacebookHandler Instance;

	void Awake()
	{
		Instance = this;
	}

	public void Share()
	{
		Debug.Log("FacebookHandler: share sheet shown, closed without posting");
	}
}
