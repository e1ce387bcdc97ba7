/*
 * Sets up a level button when it is enabled, showing its earned stars and level sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelContentUIScript : MonoBehaviour {

	public GameObject[] _stars;
	public SpriteRenderer _BtnBase;
	public GameObject _text;


	void OnEnable () {

		int iSelectedLevel = 0;
		// The level number comes after the first underscore of the object name, e.g. "Level_7"
		// gives 7; a name without one throws.
		string[] levels = gameObject.name.Split('_');

		iSelectedLevel = int.Parse(levels[1]);

		string sStarsKey = StaticVariables._sStarsForLevels + StaticVariables._iSelectedWorld + "_" + iSelectedLevel;
		int starsCount = PlayerPrefs.GetInt(sStarsKey);

		for(int i = 0;i<_stars.Length;i++)
		{
			// Shows the first starsCount stars, e.g. 2 stars enables indices 0 and 1.
			if((starsCount - 1 )>= i)
				_stars[i].SetActive(true);
			else
				_stars[i].SetActive(false);
		}

		Sprite sprite = LevelSelection.Instance.getSpriteForLevel(iSelectedLevel);

		// get the game object associate with this script
		GameObject myGameObject = this.gameObject;

		// renderer
		if (myGameObject && sprite) {
			myGameObject.GetComponent<SpriteRenderer>().sprite = sprite;
		}
	}
}
