using UnityEngine;

/// <summary>
/// The level swipe of the level selection; currentValue is the index of the level shown.
/// </summary>
public class SwipeControl : MonoBehaviour
{
	public int currentValue;
}
