using UnityEngine;

/// <summary>
/// Marks a button whose click effect is switched on and off through enabled.
/// </summary>
public class ButtonClickEffect : MonoBehaviour
{
}
