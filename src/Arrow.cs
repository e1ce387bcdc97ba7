using UnityEngine;

public class Arrow : MonoBehaviour
{
    public GameObject _ArrowObj;
    Rigidbody _thisRigid;
	// Use this for initialization
	void Start ()
    {
        _thisRigid = GetComponent<Rigidbody>();
        // One push along forward at start; after that only physics moves the arrow.
        _thisRigid.AddForce (transform.forward*2000);
        Invoke ("CheckForMiss", 3.0f);
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Points the arrow along its velocity so it follows the arc.
        transform.rotation=Quaternion.LookRotation(_thisRigid.velocity);
	}



	void OnTriggerEnter (Collider _obj)
	{
		TargetHitManager.staticscript_hitManager.TargetHitName (_obj.gameObject, gameObject);
	}

	// A hit parents the arrow to what it hit; an arrow still free is a miss.
	void CheckForMiss ()
	{
		if (transform.parent != null)
			return;
		if (PlayerPrefs.GetInt (StaticVariables._ArrowFreeTimeAva) == 0)
			UIHandler.Instance.CheckForArrowCountAfterTimer ();
		Destroy (gameObject);
	}
}
