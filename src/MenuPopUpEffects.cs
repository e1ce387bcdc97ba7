/*
 * Runs a menu's entry and exit animations as coroutines in one of two styles picked by
 * isMenuAnimation: a title and list of objects that pop in and out by scale, or the whole object
 * sliding in from the left and out to the right. Entry writes the given state to
 * StaticVariables.mMenuState after its waits; exit leaves the state alone.
 */
using UnityEngine;
using System.Collections;

public class MenuPopUpEffects : MonoBehaviour 
{	
	public bool isMenuAnimation;
	public GameObject m_Title  ;
	public GameObject[] PopUpObjects;
	public GameObject[] MoveObjects;

		
	public IEnumerator OnEntryAnimation( e_MENU_STATE nextState)
	{
		if( isMenuAnimation)
		{
			// The title starts from zero so the scale-up tween below pops it in.
			m_Title.transform.localScale = Vector3.zero;
			// The title stays hidden through the first short wait and is shown again once the
			// panel is moved back to its local origin.
			m_Title.SetActive( false);
			for (int i = 0 ; i < PopUpObjects.Length ; i ++)
			{
				PopUpObjects[i].transform.transform.localScale = Vector3.zero;
			}
			
			yield return new WaitForSeconds (0.05f);
			transform.localPosition = Vector3.zero;
			
			m_Title.SetActive( true);
			
			SoundManager.Instance.PlayTitleEffect();
			iTween.ScaleTo(m_Title,iTween.Hash("Scale",Vector3.one,"time",1f,"easetype",iTween.EaseType.easeOutElastic));
			// This wait is shorter than the one-second title tween, so the other objects start
			// popping while the title is still settling.
			yield return new WaitForSeconds (0.6f);
			
			for (int i = 0 ; i < PopUpObjects.Length ; i ++)
			{
				iTween.ScaleTo(PopUpObjects[i],iTween.Hash("Scale",Vector3.one,"time",1f,"easetype",iTween.EaseType.easeOutQuart));
				// Pops are staggered 0.15 seconds apart; with four objects that is 0.6 seconds,
				// plus 0.1 seconds before the state changes.
				yield return new WaitForSeconds (0.15f);
			}
			yield return new WaitForSeconds (0.1f);
			
			// The state is set before the last one-second scale tweens have finished.
			StaticVariables.mMenuState = nextState;
		}
		else
		{
			gameObject.transform.localPosition = new Vector3(-1500f,0f,0f);
			yield return new WaitForSeconds( 0.1f);
			
			SoundManager.Instance.PlayAnimationEffect();
			iTween.MoveTo(gameObject, iTween.Hash("position", Vector3.zero, "time", 0.5F, "easetype", iTween.EaseType.easeOutBack,
					"islocal", true, "delay", 0f));
			yield return new WaitForSeconds( 0.5f);
			
			StaticVariables.mMenuState = nextState;
		}
	}
	
	public IEnumerator OnExitAnimation()
	{	
		if( isMenuAnimation)
		{	
			for (int i = 0 ; i < PopUpObjects.Length ; i ++)
			{
				iTween.ScaleTo(PopUpObjects[i],iTween.Hash("Scale",Vector3.zero,"time",0.15f,"easetype",iTween.EaseType.easeInQuart));
				yield return new WaitForSeconds (0.05f);
			}
			yield return new WaitForSeconds (0.05f);
				
			m_Title.SetActive( true);
			iTween.ScaleTo(m_Title,iTween.Hash("Scale",Vector3.zero,"time",0.35f,"easetype",iTween.EaseType.easeOutElastic));
			yield return new WaitForSeconds (0.2f);
		}
		else
		{
			SoundManager.Instance.PlayAnimationEffect();
			iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(1500f,0f,0f), "time", 0.25F, "easetype", iTween.EaseType.easeInBack,
					"islocal", true, "delay", 0f));
			yield return new WaitForSeconds( 0.25f);
			
			// Snapping back to -1500 puts the panel where the sliding entry animation expects to
			// start.
			gameObject.transform.localPosition = new Vector3(-1500f,0f,0f);
			
			yield return new WaitForSeconds( 0.05f);
		}
	}
}
