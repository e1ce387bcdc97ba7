using UnityEngine;

/// <summary>
/// The map of the ancient world shown while aiming; its children are the map markers.
/// </summary>
public class AncientMapHandler : MonoBehaviour
{
	public static AncientMapHandler Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Shows marker n and hides the others.
	/// </summary>
	public void InitilaizeMapDatas(int n)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(i == n);
		}
	}

	/// <summary>
	/// Hides one shown mark named like the object that was shot, inside the markers, if there is one.
	/// </summary>
	public void CheckForDestroyedObjects(GameObject obj)
	{
		foreach (Transform _marker in transform)
		{
			foreach (Transform _mark in _marker)
			{
				if (_mark.name == obj.name && _mark.gameObject.activeInHierarchy)
				{
					_mark.gameObject.SetActive(false);
					return;
				}
			}
		}
	}
}
