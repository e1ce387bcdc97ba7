/*
 * Turns an arrow hit into the response for whatever was struck, choosing first by the selected
 * world and then by the hit object's name or tag. TargetHitName stores the target and arrow in
 * mg_targetHit and mg_arrow, and the effect helpers (PotEffect, DustEffect, BloodEffect,
 * AddForceToTarget, FallAnimation, AnimationStop) read those fields, so they act only on the hit
 * most recently passed in. Each counted hit ends in CallGameManager. In the forest world,
 * CallGameManager first asks the level manager whether the animal hit counts. Other scripts reach
 * the enabled instance through the static reference.
 */
using UnityEngine;

public class TargetHitManager : MonoBehaviour
{
    /// <summary>
    /// Shared entry point for callers; it is null while no instance is enabled.
    /// </summary>
    public static TargetHitManager staticscript_hitManager;
    
    /// <summary>
    /// Prefab spawned and parented to the arrow by DustEffect.
    /// </summary>
    public GameObject mg_Woodeffect;
    /// <summary>
    /// Prefab spawned at the target's position by PotEffect.
    /// </summary>
    public GameObject mg_potEffect;
    /// <summary>
    /// Prefab spawned by BloodEffect and parented to the hit object.
    /// </summary>
    public GameObject mg_BloodEffect;
    /// <summary>
    /// Local offset for dust and blood effects. DustEffect overwrites it with Vector3.forward, so
    /// BloodEffect uses the inspector value only until a dust effect has run.
    /// </summary>
    public Vector3 mv_offSetValue;
    /// <summary>
    /// EnemyAI of the last animal hit. ForestTheme_HitAnimals sets it, and CallGameManager and the
    /// deer head-shot check read it.
    /// </summary>
    private EnemyAI _HitAnimalsScr;
    /// <summary>
    /// Body area reported to the level manager; each forest case sets it before calling
    /// CallGameManager.
    /// </summary>
    private eENEMY_HIT_AREA _HitAnimalArea=eENEMY_HIT_AREA.Normal;
    /// <summary>
    /// Colliders on the parent of the last kite hit, switched off by RemoveColliderGroup; null
    /// until the first kite hit.
    /// </summary>
    [HideInInspector]
    public Collider[] mCol_target;
    [HideInInspector]
    public GameObject mg_targetHit;
    [HideInInspector]
    public GameObject mg_arrow;
    [HideInInspector]
    public GameObject mg_parentObj;
    [HideInInspector]
    public GameObject mg_effectParent;

    void OnEnable()
    {
        // The first enabled instance wins, and only its disable clears the reference.
        if (staticscript_hitManager == null)
        {
            staticscript_hitManager = this;
        }
    }
    void OnDisable()
    {
        if (staticscript_hitManager == this)
        {
            staticscript_hitManager = null;
        }
    }
    
    void Start()
    {
        
    }

    
    void Update()
    {
    }
    public void TargetHitName(GameObject targetHit, GameObject arrowObj)
    {
        // Keeps the text before the first space and renames the object with it, so "Pot (3)"
        // becomes "Pot" and the switches below can match copies by their base name. A name with no
        // space stays unchanged.
        string[] nameParts = targetHit.name.Split(new char[] { ' ' });
        targetHit.name = nameParts[0];
        
        Debug.Log(targetHit.name);
        // Removing the arrow's Rigidbody stops its physics. Parenting it to the target makes it
        // move, hide and get destroyed along with that object.
        Destroy(arrowObj.GetComponent<Rigidbody>());
        SoundManager.Instance.PlayArrowHitEffect();
        // These must be stored before the switch, because every effect helper reads them.
        mg_targetHit = targetHit;
        mg_arrow = arrowObj;
        arrowObj.transform.parent = targetHit.transform;
        
        //Ancient World
        if (StaticVariables._iSelectedWorld == 1)
        {
            if (AncientMapHandler.Instance)
                AncientMapHandler.Instance.CheckForDestroyedObjects(targetHit);

            // Names not listed here get only the sound and the attached arrow, with no level
            // progress.
            switch (targetHit.name)
            {
                case "RevealTarget":
                    targetHit.GetComponent<RevealTargetShot>().ShowTarget();
                    break;
                case "OpenWheelDoor":
                    targetHit.GetComponent<OpenWheelDoor>().OpenDoor();
                    break;
                case "Target":
                    AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Windmill_10);
                    PotEffect();
                    CallGameManager();
                    break;
                case "SmallTrgt":
                    AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Pendulum_5);
                    PotEffect();
                    // SmallTrgt and LargeTrgt differ only in the flag passed to the DoublePendulum
                    // found on the target or one of its ancestors.
                    targetHit.transform.GetComponentInParent<DoublePendulum>().ChangeState(true);
                    CallGameManager();
                    break;
                case "LargeTrgt":
                    AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Pendulum_5);
                    PotEffect();
                    targetHit.transform.GetComponentInParent<DoublePendulum>().ChangeState(false);
                    CallGameManager();
                    break;
                case "SwingPot":
                    targetHit.transform.parent.GetComponent<PotSwing>().SwingOff();
                    PotEffect();
                    CallGameManager();
                    break;

                // Turning the collider off first means no later arrow can hit this object again
                // and call CallGameManager a second time.
                case "StatueFull":
                    targetHit.GetComponent<Collider>().enabled = false;
                    DustEffect();
                    FallAnimation();
                    CallGameManager();
                    break;
                // Both names lead to the same break-away response.
                case "StatueHalf":
                case "HalfStatue":
                    targetHit.GetComponent<Collider>().enabled = false;
                    DustEffect();
                    AddForceToTarget();
                    CallGameManager();
                    break;
                // The SimpleTargetAnim found on the target or an ancestor is told to stop its
                // tween before FallAnimation rotates the parent.
                case "iTweenStatue":
                    targetHit.GetComponent<Collider>().enabled = false;
                    targetHit.GetComponentInParent<SimpleTargetAnim>().StopItween();
                    FallAnimation();
                    CallGameManager();
                    break;

                // Switches off both the child's and the parent's colliders, with no effect
                // spawned.
                case "PotChild":
                    targetHit.GetComponent<Collider>().enabled = false;
                    targetHit.transform.parent.gameObject.GetComponent<Collider>().enabled = false;
                    CallGameManager();
                    break;
                case "Kite":
                    targetHit.GetComponent<Collider>().enabled = false;
                    AnimationStop();
                    // mCol_target holds the kite's parent colliders, which RemoveColliderGroup
                    // turns off 5 seconds later. A second kite hit within that window turns the
                    // first kite's colliders off at once, before the array is replaced.
                    if (mCol_target != null)
                    {
                        CancelInvoke("RemoveColliderGroup");
                        RemoveColliderGroup();
                    }
                    mCol_target = targetHit.transform.parent.gameObject.GetComponents<Collider>();
                    AnimationStop();
                    AddForceToTarget();
                    // The method is named as a string here, so renaming RemoveColliderGroup
                    // silently stops this call.
                    Invoke("RemoveColliderGroup", 5.0f);
                    AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Kites_10);
                    CallGameManager();
                    break;
                case "PotLarge":
                    targetHit.GetComponent<Collider>().enabled = false;
                    DustEffect();
                    AddForceToTarget();
                    CallGameManager();
                    break;
                // PotSmall, PotMed_1 and PotMed_2 share the pot achievement; plain "Pot" gets the
                // same effect without it.
                case "PotSmall":
                    AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Pots_5);
                    targetHit.GetComponent<Collider>().enabled = false;
                    PotEffect();
                    CallGameManager();

                    break;
                case "PotMed_1":
                    AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Pots_5);
                    targetHit.GetComponent<Collider>().enabled = false;
                    PotEffect();
                    CallGameManager();
                    break;
                case "PotMed_2":
                    AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Pots_5);
                    targetHit.GetComponent<Collider>().enabled = false;
                    PotEffect();
                    CallGameManager();
                    break;
                case "Pot":
                    targetHit.GetComponent<Collider>().enabled = false;
                    PotEffect();
                    CallGameManager();
                    break;

                case "Theme2_Obs1":
                    targetHit.GetComponent<Collider>().enabled = false;
                    PotEffect();
                    CallGameManager();
                    break;
                case "Theme2_Obs2":
                    targetHit.GetComponent<Collider>().enabled = false;
                    PotEffect();
                    CallGameManager();
                    break;
            }
        }
        //Forest World
        else if (StaticVariables._iSelectedWorld == 2)
        {
            // In the forest, the collider's name tells which part was struck. Head counts as a
            // head shot, and the leg and body colliders count as normal hits.
            Debug.Log(targetHit.name);
			switch (targetHit.name) 
			{
                case "Head":
						if(UIHandler.Instance)
							UIHandler.Instance.onAnimalHit(targetHit.transform.position,"Head Shot");
						// This must run first because it sets _HitAnimalsScr, which
						// CallGameManager and the deer check below both read.
						ForestTheme_HitAnimals ();
						BloodEffect ();
                        _HitAnimalArea = eENEMY_HIT_AREA.Head;
						CallGameManager ();
					AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.HeadShot_20);
                    if (_HitAnimalsScr.mEnemyType == eENEMY_TYPE.Dear_Attacking || _HitAnimalsScr.mEnemyType == eENEMY_TYPE.Dear_RunningAway)
                    {
                        AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Deer_HeadShot_10);
                    }
						break;
                case "LegCollider":
						if(UIHandler.Instance)
							UIHandler.Instance.onAnimalHit(targetHit.transform.position,"Body Shot");
						ForestTheme_HitAnimals ();
						BloodEffect ();
                    _HitAnimalArea = eENEMY_HIT_AREA.Normal;
						CallGameManager ();
                        break;
                case "BodyCollider":
						if(UIHandler.Instance)
							UIHandler.Instance.onAnimalHit(targetHit.transform.position,"Body Shot");
						ForestTheme_HitAnimals ();
						BloodEffect ();
                    _HitAnimalArea = eENEMY_HIT_AREA.Normal;
						CallGameManager ();
						break;
                    
			}
            // Runs for every name, matched or not, and hides the arrow's mesh a tenth of a second
            // later.
            Invoke("DisableArrowAfterDelayForForest", 0.1f);
        }
        else if (StaticVariables._iSelectedWorld == 3)
        {
            // Zombie world: only objects tagged Target count. The ZombieController is looked for
            // on the hit object, then on the root of its hierarchy, so hits on child colliders
            // still set the zombie to dead.
            if (targetHit.tag == "Target")
            {
                BloodEffect();
                AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Zombies_250);
                CallGameManager();
                if (targetHit.GetComponent<ZombieController>())
                {
                    targetHit.GetComponent<ZombieController>().changeState(ZombieState.Dead);
                }
                else
                {
                    GameObject rootObj = targetHit.transform.root.gameObject;
                    if (rootObj)
                    {
                        if (rootObj.GetComponent<ZombieController>())
                        {
                            
                            rootObj.GetComponent<ZombieController>().changeState(ZombieState.Dead);
                        }
                    }
                }
            }
        }

    }
    private void DisableArrowAfterDelayForForest()
    {
        // Reads mg_arrow at the moment it runs, not at the moment it was scheduled.
        mg_arrow.GetComponent<Arrow>()._ArrowObj.SetActive(false);
    }
	private void ForestTheme_HitAnimals()
	{
		// Cleared first so a lookup that finds nothing leaves no animal from an earlier hit.
		_HitAnimalsScr = null;
		// GetComponentInParent checks the hit collider and then its ancestors, so a head or leg
		// collider finds the EnemyAI above it.
		GameObject animalObj = mg_targetHit.GetComponentInParent<EnemyAI> ().gameObject;
		if (animalObj) 
		{
			_HitAnimalsScr = animalObj.GetComponent<EnemyAI> ();
			_HitAnimalsScr.OnDeathChangeProperties ();
			// DestroyAfterDelay goes on the parent of the animal object, not on the animal itself.
			animalObj.transform.parent.gameObject.AddComponent<DestroyAfterDelay> ();
            // Kind-specific achievements; other enemy types add nothing here.
            if (_HitAnimalsScr.mEnemyType == eENEMY_TYPE.Lion)
            {
                AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Lions_10);
            }
            if (_HitAnimalsScr.mEnemyType == eENEMY_TYPE.Bear)
            {
                AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.PolarBear_10);
            }
            if (_HitAnimalsScr.mEnemyType == eENEMY_TYPE.Goat)
            {
                AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Goats_10);
            }
            
		} 
		else 
		{
			Debug.Log ("OBJ NOT FOUND ____");
		}
	}
    public void CallGameManager()
    {
        // In the forest world, the level target counts only when OnHitWithAnimals returns true.
        // Without a level manager, every hit counts.
        if (StaticVariables._iSelectedWorld == 2)
        {
            if (InGameLevelsManager.Instance)
            {
                if (!InGameLevelsManager.Instance.OnHitWithAnimals(_HitAnimalsScr.gameObject,_HitAnimalArea))
                    return;
            }
        }
        GameManager._manager.SetFinishedLevelTarget();
        
    }


    public void RemoveColliderGroup()
    {
        // Walks the array filled at the last kite hit.
        for (int i = 0; i < mCol_target.Length; i++)
        {
            mCol_target[i].enabled = false;
        }
    }
    public void FallAnimation()
    {
        // Rotates the parent, not the hit object, to 270 degrees on x over one second, easing out.
        mg_parentObj = mg_targetHit.transform.parent.gameObject;
        iTween.RotateTo(mg_parentObj, iTween.Hash("x",270,"time",1,"easetype",iTween.EaseType.easeOutQuad));
    }
    public void AddForceToTarget()
    {
        // Detached so the impulse moves only this object. The attached arrow stays its child, so
        // it falls with the target and is destroyed with it.
        mg_targetHit.transform.parent = null;
        if (mg_targetHit.gameObject.GetComponent<Rigidbody>() == null)
        {
            mg_targetHit.AddComponent<Rigidbody>();
        }
        // Applies an impulse of 2 along the target's own backward axis, then destroys the target,
        // children included, after 3 s.
        mg_targetHit.GetComponent<Rigidbody>().AddForce(-mg_targetHit.transform.forward * 2.0f, ForceMode.Impulse);
        Destroy(mg_targetHit, 3.0f);
        
    }
    public void PotEffect()
    {
        // Spawns the effect at the target with no rotation, hides the target and arrow at once,
        // and destroys the target after 5 s.
        Instantiate(mg_potEffect, mg_targetHit.transform.position, Quaternion.identity);
        mg_targetHit.SetActive(false);
        mg_arrow.SetActive(false);
        Destroy(mg_targetHit, 5.0f);
    }
    public void DustEffect()
    {
        // Once parented, Vector3.forward puts the dust one unit ahead along the arrow's local z
        // axis. The position given to Instantiate is replaced by the localPosition set after
        // parenting.
        mv_offSetValue = Vector3.forward;
        mg_effectParent = Instantiate(mg_Woodeffect, mv_offSetValue, mg_arrow.transform.rotation);
        mg_effectParent.transform.parent = mg_arrow.transform;
        mg_effectParent.transform.localPosition = mv_offSetValue;
    }
    public void BloodEffect()
    {
        
        // Parented to the hit object rather than the arrow, so the blood follows the animal or
        // zombie.
        mg_effectParent = Instantiate(mg_BloodEffect, mv_offSetValue, mg_arrow.transform.rotation);
        mg_effectParent.transform.parent = mg_targetHit.transform;
        mg_effectParent.transform.localPosition = mv_offSetValue;

    }
    public void ColliderRemoveDelay()
    {
        // Switches off the stored target's collider.
        mg_targetHit.GetComponent<Collider>().enabled = false;
    }
    public void AnimationStop()
    {
       // Stops animation on the stored target by disabling its Animator.
       mg_targetHit.GetComponent<Animator>().enabled = false;
    }
   
}
