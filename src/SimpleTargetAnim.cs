/*
 * Drives simple motion on a target from Inspector switches. A swing and a move start once in
 * Start, and a rotation is requested every frame in Update while mb_rotate is on. Each motion uses
 * one axis only, chosen by the first true flag in the order x, y, z; if none is true, nothing
 * moves. Speed, ease, loop type, delay and local space all come from the shared public fields.
 */
using UnityEngine;

public class SimpleTargetAnim : MonoBehaviour
{
    public iTween.EaseType iTween_easeType;
    public iTween.LoopType iTween_loopType;

    public bool mb_rotate, mb_swing, mb_moveTo;
    public bool mb_islocal;
    public bool mb_xValue, mb_yValue, mb_zValue;

    public float mf_swingValue, mf_rotateValue, mf_speedValue, mf_moveToValue, mf_delayValue;

    // Use this for initialization
    void Start ()
    {		
		if(mb_swing)
        SwingObject ();

        if (mb_moveTo)
            MoveObject ();
	}

	// Update is called once per frame
	void Update()
    {
        if (mb_rotate)
            RotateObject ();
	}

	public void RotateObject ()
	{
		// Adds mf_rotateValue degrees on top of the current rotation instead of aiming at a fixed
		// angle.
		if (mb_xValue)
			iTween.RotateAdd(gameObject, iTween.Hash("x", mf_rotateValue, "y", 0,"z", 0, "speed", mf_speedValue, "easetype",  iTween_easeType,"islocal",mb_islocal));
		else if (mb_yValue)
			iTween.RotateAdd(gameObject, iTween.Hash("x", 0, "y", mf_rotateValue, "z", 0, "speed", mf_speedValue, "easetype",  iTween_easeType,"islocal",mb_islocal));
		else if (mb_zValue)
			iTween.RotateAdd(gameObject, iTween.Hash("x", 0, "y", 0, "z", mf_rotateValue, "speed", mf_speedValue, "easetype",  iTween_easeType,"islocal",mb_islocal));
	}

	public void SwingObject ()
	{	
		// Turns to the absolute angle mf_swingValue; with a loop type such as ping-pong it swings
		// back and forth.
		if (mb_xValue)
			iTween.RotateTo(gameObject, iTween.Hash("x", mf_swingValue, "speed", mf_speedValue, "delay", mf_delayValue,"easetype",  iTween_easeType,"looptype",iTween_loopType,"islocal",mb_islocal));
		else if (mb_yValue)
			iTween.RotateTo(gameObject, iTween.Hash("y", mf_swingValue, "speed", mf_speedValue, "delay", mf_delayValue,"easetype",  iTween_easeType,"looptype",iTween_loopType,"islocal",mb_islocal));
		else if (mb_zValue)
			iTween.RotateTo(gameObject, iTween.Hash("z", mf_swingValue, "speed", mf_speedValue, "delay", mf_delayValue,"easetype",  iTween_easeType,"looptype",iTween_loopType,"islocal",mb_islocal));
    }

	public void MoveObject ()
	{	
		// The two axes that are not chosen are copied from localPosition, so only the chosen axis
		// changes.
		if (mb_xValue)
			iTween.MoveTo (gameObject, iTween.Hash ("x", mf_moveToValue,"y", transform.localPosition.y,"z", transform.localPosition.z,"speed", mf_speedValue, "delay", mf_delayValue,"easetype",  iTween_easeType,"looptype",iTween_loopType,"islocal",mb_islocal));
		else if (mb_yValue)
			iTween.MoveTo (gameObject, iTween.Hash ("x", transform.localPosition.x,"y", mf_moveToValue,"z", transform.localPosition.z,"speed", mf_speedValue, "delay", mf_delayValue,"easetype",  iTween_easeType,"looptype",iTween_loopType,"islocal",mb_islocal));
		else if (mb_zValue)
			iTween.MoveTo (gameObject, iTween.Hash ("x", transform.localPosition.x,"y", transform.localPosition.y,"z", mf_moveToValue,"speed", mf_speedValue, "delay", mf_delayValue,"easetype",  iTween_easeType,"looptype",iTween_loopType,"islocal",mb_islocal));
    }	

	public void StopItween()
	{
		// Stops every iTween on this object, including the swing and the move.
		iTween.Stop (gameObject);
	}
}
