/*
 * When enabled, punch-scales each object in Allobjs with staggered delays. If a scroll view is
 * set, it also slides the content horizontally according to the share of levels unlocked in the
 * selected world.
 */
using UnityEngine;
using UnityEngine.UI;



public class Pageanim : MonoBehaviour {

	#region  Variables
	public GameObject[] Allobjs;

	int lastWorld ;

	public GameObject _ScrollView;
	public float Timetofinish= 1.0f;
	public float Delay= 0.1f;
	public float Volume = 0.1f;

	#endregion


	void OnEnable ()
	{
		float start = 0.40f;

		for (int i = 0; i < Allobjs.Length; i++) 
		{
			iTween.PunchScale (Allobjs [i].gameObject, iTween.Hash ("x", Volume,"y",Volume, "time", Timetofinish, "delay", start, "easetype", "easeoutback"));
			// With the default Delay, the objects start at 0.40, 0.50, 0.60 seconds, and so on.
			start = start + Delay;
		}

		if (_ScrollView != null)
		{
			OnenablechangeScroll();
		}
	}

	void OnenablechangeScroll()
	{
		float pos =1f;
		string sUnlockedLevelsKey = StaticVariables._sLevelsUnlockedInWorld + StaticVariables._iSelectedWorld;
		int levelPref = PlayerPrefs.GetInt (sUnlockedLevelsKey);
		// The float cast avoids integer division. For example, 5 of 20 levels unlocked gives pos
		// 0.75 and x 4500.
		pos = 1f - ((float)levelPref / StaticVariables._iTotalLevels);

		if (_ScrollView) 
		{
			_ScrollView.GetComponent<ScrollRect> ().content.anchoredPosition = new Vector2 ( (6000*pos) , _ScrollView.GetComponent<ScrollRect> ().content.anchoredPosition.y);
		}

		lastWorld = StaticVariables._iSelectedWorld;
	}
}
