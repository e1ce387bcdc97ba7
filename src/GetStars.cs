/*
 * Sets up one level-select button. Awake collects the children of StarBase into _stars, hides
 * them, and sets the third child's Text from LanguageHandler. Each OnEnable then reads PlayerPrefs
 * for the selected world. If LevelNum is unlocked, the button is enabled and shows the saved
 * stars; if not, it is dimmed and disabled.
 */
using UnityEngine;
using UnityEngine.UI;


public class GetStars : MonoBehaviour 
{
	public GameObject StarBase;

	public GameObject[] _stars;

	public int LevelNum;


	void Awake()
	{

		int i = 0;

		_stars = new GameObject[StarBase.transform.childCount];

		foreach(Transform child in StarBase.transform)
		{
			_stars [i] = child.gameObject;
			_stars[i].SetActive(false);

			i++;

		}

		// GetChild(2) requires at least three children, and the third must carry a Text component.
		Text levelName = transform.GetChild(2).GetComponent<Text>();
		levelName.text =  "" + LanguageHandler.Instance.getStringForKey(eLanguageKeys.level);

	}
	

	void OnEnable()
	{

		if (LevelSelection.Instance != null) 
		{

			string sUnlockedLevelsKey = StaticVariables._sLevelsUnlockedInWorld + StaticVariables._iSelectedWorld;

			Sprite spriteForButton = LevelSelection.Instance.getSpriteForLevel(LevelNum);

			GameObject gameobj = this.gameObject;

			gameobj.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);

			if(transform.GetComponentInChildren<Text>())
			{
				transform.GetComponentInChildren<Text>().text = "" + LevelNum;
			}

			// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved progress every
			// level above zero stays locked.
			if( LevelNum <=  PlayerPrefs.GetInt ( sUnlockedLevelsKey ))
			{
				GetComponent<Button>().interactable = true;

				string sStarsKey = StaticVariables._sStarsForLevels  + StaticVariables._iSelectedWorld + "_"  + LevelNum;

				int starsForLevel = PlayerPrefs.GetInt (sStarsKey);

				for (int i = 0; i < _stars.Length; i++) 
				{
					
					// Shows the first starsForLevel stars. With 2 saved, indices 0 and 1 are shown
					// and the rest hidden.
					if (starsForLevel - 1 >= i)
					{
						_stars [i].SetActive (true);
					}
					else
					{
						_stars [i].SetActive (false);
					}
				}

			}
			else
			{

			for (int i = 0; i < _stars.Length; i++) 
			{
				_stars [i].SetActive (false);
			}


				GetComponent<Button> ().interactable = false;

				gameobj.GetComponent<Image> ().color = new Color (1, 1, 1, .5f);
			}
			// The sprite is only replaced when LevelSelection returns one.
			if (gameobj && spriteForButton)
				gameobj.GetComponent<Image> ().sprite = spriteForButton;
		}
	}
	
}
