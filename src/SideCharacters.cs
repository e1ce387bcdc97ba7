using UnityEngine;

public class SideCharacters : MonoBehaviour
{
    Animator _self;
    // Use this for initialization
    void Start()
    {
        _self = GetComponent<Animator>();
        ChangeIdleAnimation();
    }
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Int Range excludes 3, so IdleNumber is 0, 1 or 2.
    /// </summary>
    void ChangeIdleAnimation()
    {
        _self.SetInteger("IdleNumber", Random.Range(0, 3));

    }
}
