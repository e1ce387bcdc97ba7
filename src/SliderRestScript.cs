/*
 * Resets the attached Slider's value to zero whenever this object is enabled or disabled.
 */
using UnityEngine;

public class SliderRestScript : MonoBehaviour {

    void OnEnable()
    {
        gameObject.GetComponent<UnityEngine.UI.Slider>().value = 0;
    }

    void OnDisable()
    {

        gameObject.GetComponent<UnityEngine.UI.Slider>().value = 0;
    }
}
