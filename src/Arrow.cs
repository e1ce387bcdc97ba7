using UnityEngine;

public class SimpleArrow : MonoBehaviour
{
    Rigidbody _thisRigid;
	// Use this for initialization
	void Start ()
    {
        _thisRigid = GetComponent<Rigidbody>();
        // One push along forward at start; after that only physics moves the arrow.
        _thisRigid.AddForce (transform.forward*2000);
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Points the arrow along its velocity so it follows the arc.
        transform.rotation=Quaternion.LookRotation(_thisRigid.velocity);
	}



	void OnTriggerEnter (Collider _obj)
	{
	}
}
