/*
 * Sets up the chosen level when the scene starts, advances it through its sets of targets, and in
 * the forest world keeps a live list of animal goals. Awake runs first. It maps the level number
 * to an entry of _levelDatas, turns on that entry's objects, moves the player to the start point
 * and copies the level settings into StaticVariables. enableNextSetOfTargets then steps the shared
 * index currentProbs, which also moves the arrow target. In world 2, OnHitWithAnimals removes
 * matched goals from _animalsLevelData, and setMissionStringBasedOnData rebuilds the localized
 * mission text and reward from what remains. Update cycles an outline colour on a set of
 * materials, but only in world 1.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// this script sits on the scene as a component, which will be used to manage different levels in game. 
/// </summary>
public class InGameLevelsManager : MonoBehaviour 
{
    public int _fDummyLevel                 = 1;
	/// <summary>
	/// Level configurations set in the Inspector. Two level numbers share each entry: level n uses
	/// element ceil(n/2) - 1, so levels 1 and 2 use element 0 and levels 5 and 6 use element 2.
	/// </summary>
	public LevelDatas[] _levelDatas 		= null;
	/// <summary>
	/// The entry picked in Awake. Every later method reads its arrays through this reference, so
	/// Awake must have run first.
	/// </summary>
	private LevelDatas _currentLevelData 	= null;
	/// <summary>
	/// Index of the active set of targets inside _currentLevelData. It indexes _TargetPositions,
	/// _allProps and _iTargetInEachProbs together, so those arrays must line up. It starts at 0 in
	/// Awake and only increases.
	/// </summary>
	private int currentProbs                = 0;
	/// <summary>
	/// The Player-tagged object found in Awake. Awake places it at the level's start transform.
	/// </summary>
	private GameObject _character 			= null;
	[HideInInspector]
	public Transform _ArrowRefPosition 		= null;
    [HideInInspector]
    public string _MissionString            = string.Empty;

	/// <summary>
	/// Sum of _iTargetInEachProbs over all sets. Awake publishes it as
	/// StaticVariables._iTotalTargetsInLevel.
	/// </summary>
	private int totalTargetCount            = 0;

	/// <summary>
	/// Points to the manager whose Awake ran most recently. Each Awake overwrites it without
	/// checking for an existing instance.
	/// </summary>
	public static InGameLevelsManager Instance = null;
    private static InGameLevelsManager _instance = null;
    [HideInInspector]
    public int rewardForForestTheme         = 0;

    /// <summary>
    /// Seconds between outline colour steps in Update. The value 1.0 means one step per second or
    /// slightly more, since Update resets the timer and drops any overshoot.
    /// </summary>
    private float _fTargetTimer             = 1.0f; // hardcoding a value, targets colour changes
    
    // code for forest theme--------------------------------------------------------------------------------

    private ForestLevelsData _ForestLevelData                   = null;
    /// <summary>
    /// Mutable copy of the forest level's animal goals. OnHitWithAnimals can remove entries from it
    /// without changing the array in _ForestLevelData.
    /// </summary>
    private List<AnimalsLevelData> _animalsLevelData            = null;

    /// <summary>
    /// These Head and Normal counters hold the remaining goals per animal. An entry with area
    /// HeadHit counts as Head; any other hit area counts as Normal.
    /// </summary>
    private int _iGoatNormal   = 0;
    private int _iGoatHead     = 0;

    private int _iSheepNormal  = 0;
    private int _iSheepHead    = 0;

    private int _iPolarBearNormal  = 0;
    private int _iPolarBearHead    = 0;

    private int _iZebraNormal      = 0;
    private int _iZebraHead        = 0;

    private int _iDeerNormal       = 0;
    private int _iDeerHead         = 0;

    private int _iWolfNormal       = 0;
    private int _iWolfHead         = 0;

    private int _iElephantNormal   = 0;
    private int _iElephantHead     = 0;

    private int _iLionNormal       = 0;
    private int _iLionHead         = 0;

    /// <summary>
    /// Number of remaining goals per animal whose character is Run_Attack or Walk_Attack. A
    /// non-zero value switches both that animal's Head line and its Normal line to the attack
    /// wording.
    /// </summary>
    private int _iGoatAttack        = 0;
    private int _iSheepAttack       = 0;
    private int _iPolarBaerAttack   = 0;
    private int _iZebraAttack       = 0;
    private int _iDeerAttack        = 0;
    private int _iWolfAttack        = 0;
    private int _iElephantAttack    = 0;
    private int _iLionAttack        = 0;

    /// <summary>
    /// These flags are set when any entry of that animal is Idle, and they select the idle wording.
    /// </summary>
    private bool _bGoatIdle      = false;
    private bool _bSheepIdle      = false;
    private bool _bPolarBaerIdle  = false;
    private bool _bZebraIdle      = false;
    private bool _bDeerIdle       = false;
    private bool _bWolfIdle       = false;
    private bool _bElephantIdle   = false;
    private bool _bLionIdle       = false;

    /// <summary>
    /// Materials whose "_OutlineColor" Update rewrites in world 1.
    /// </summary>
    public Material[] _MaterialsToChangeColor;
    /// <summary>
    /// Colours Update cycles through in order, wrapping to the start. It must hold at least one
    /// colour when world 1 is selected, or indexing it fails.
    /// </summary>
    public Color[] _VaroiusColors;

    /// <summary>
    /// Index into _VaroiusColors of the colour last applied.
    /// </summary>
    private int _iPresentColor      = 0;
    /// <summary>
    /// Time gathered since the last colour step. Update compares it to _fTargetTimer.
    /// </summary>
    private float _fTimer           = 0.0f;

    // ---------------------------------------------------------------------------------------------------------

    void Awake()
    {
        // Registers this object first, so that anything later in Awake that reads
        // InGameLevelsManager.Instance finds it.
        Instance = this;

        // AdsManager may be absent in this scene, so the status is reported only when an instance
        // exists.
        if(AdsManager.Instance)
        {
            AdsManager.Instance.SetStatus(ReachedPage.InGame, 0);  
        }

        rewardForForestTheme = 0;

        // A Player-tagged object must exist when the scene loads. Otherwise the lookup yields no
        // object and the .gameObject access fails.
        _character = GameObject.FindGameObjectWithTag("Player").gameObject;

        currentProbs = 0;
		// Resets the shared count of arrows used, so that a replay does not carry over the
		// previous level's count.
		StaticVariables._iArrowUsedInLevel = 0;

        Debug.Log("LevelMgr Selected Level No:" + StaticVariables._iCurrentLevelNo);
		
	    // An out-of-range level number wraps back to level 1 instead of indexing past the
	    // configured levels. For example, with _iTotalLevels = 20, a level number of 21 becomes 1.
	    if(StaticVariables._iCurrentLevelNo > StaticVariables._iTotalLevels)
            StaticVariables._iCurrentLevelNo = 1;

	    // Level 0 is treated as level 1. Without this, getLevelVal would return 0 and the index
	    // below would be -1.
	    if(StaticVariables._iCurrentLevelNo == 0)         // 0th level is dummy
            StaticVariables._iCurrentLevelNo = 1;

        int _iLevelIndex = getLevelVal();
  
        // Converts the 1-based value from getLevelVal to an array index. _levelDatas must hold at
        // least ceil(_iTotalLevels/2) entries.
        _currentLevelData = _levelDatas[_iLevelIndex - 1]; // To aranage in Inspector
       
        // _AreaParent is optional per level, so it is enabled only when it has been assigned.
        if(_currentLevelData._AreaParent)
            _currentLevelData._AreaParent.gameObject.SetActive(true);

        _currentLevelData._TargetLevelObject.SetActive(true);

        // Shows the first set of targets: its position object here and its prop object just below.
        // enableNextSetOfTargets later hides the prop when it advances.
        _currentLevelData._TargetPositions[currentProbs].gameObject.SetActive(true);
        _ArrowRefPosition = _currentLevelData._TargetPositions[currentProbs];

        _currentLevelData._allProps[currentProbs].SetActive(true);

        // Copies the level's mode, time limit and score total into StaticVariables for other
        // scripts to read.
        StaticVariables._bIsTargetBasedGame       = _currentLevelData.isTargetBasedGame;
        StaticVariables._iTotalTimeForLevelsinsec = _currentLevelData.TimeForLevelinSec;
        StaticVariables._iTotalScoreInLevel       = _currentLevelData.TotalScore;

        // Moves the player to the level's start transform, setting both position and rotation.
        _character.transform.position = _currentLevelData._StartPosition.position;
        _character.transform.rotation = _currentLevelData._StartPosition.rotation;

		UpArrowLocator.target = _ArrowRefPosition;
        totalTargetCount = 0;
    

	    // Publishes the target count of the first set. enableNextSetOfTargets updates this value
	    // when it advances.
	    StaticVariables._iCurrentSetOfTargets = _currentLevelData._iTargetInEachProbs[0];

        // Adds up the targets in all sets. For example, {3, 2, 4} gives 9.
        for(int i = 0; i < _currentLevelData._iTargetInEachProbs.Length; i++)
            totalTargetCount += _currentLevelData._iTargetInEachProbs[i];

        StaticVariables._iTotalTargetsInLevel = totalTargetCount;

        #region Code for forest theme
        // World 2 is the forest theme. Only in this world are the animal list and the mission
        // string built.
        if (StaticVariables._iSelectedWorld == 2)
        {
            _ForestLevelData = _currentLevelData._ForestLevelData;

            // Copies the entries one by one into a new list. Removals made on hits then touch only
            // this list, not the level data array.
            _animalsLevelData = new List<AnimalsLevelData>();

            for (int i = 0; i < _ForestLevelData._AnimalsLevelData.Length; i++)
            {
                _animalsLevelData.Add(_ForestLevelData._AnimalsLevelData[i]);
            }

            // Must run after the list above is filled, since it counts the entries in that list.
            setMissionStringBasedOnData();
        }
        else
            _ForestLevelData = null;
        #endregion
    }

    /// <summary>
    /// Returns the 1-based _levelDatas entry for the current level number, which is ceil(n/2). For
    /// example, level 5 gives 5/2 = 2 in integer division; 5 is odd, so the result is 3. Level 6
    /// gives 3 as well.
    /// </summary>
    int getLevelVal()
    {
		int _iLevel = 1;

		// Integer division rounds down, so an odd n needs the increment below to round up.
		_iLevel = StaticVariables._iCurrentLevelNo / 2;

		if (StaticVariables._iCurrentLevelNo % 2 != 0) 
			_iLevel++;	

		return _iLevel;
    }

	void Start()
	{

	}

    /// <summary>
    /// Moves to the next set of targets. It hides the previous set's prop, shows the new prop and
    /// position, points the arrow at them and publishes the new set's target count.
    /// </summary>
    public void enableNextSetOfTargets()
    {
	  	// The counter goes up before the bounds check. Calls made after the last set keep raising
	  	// currentProbs, and each of them returns at the check.
	  	currentProbs++;

		// Past the last set, nothing changes. The last set's objects stay active.
		if(currentProbs >= _currentLevelData._TargetPositions.Length)
			return;

		// Only the previous prop is hidden here. The previous target position object is left as it
		// is.
		_currentLevelData._allProps[currentProbs - 1].SetActive(false); 
		  
		_ArrowRefPosition = _currentLevelData._TargetPositions[currentProbs];
        
		_currentLevelData._allProps[currentProbs].SetActive(true);

        _currentLevelData._TargetPositions[currentProbs].gameObject.SetActive(true);

		// The count published here comes from the same index, so _iTargetInEachProbs must be at
		// least as long as _TargetPositions.
		StaticVariables._iCurrentSetOfTargets = _currentLevelData._iTargetInEachProbs[currentProbs];
        UpArrowLocator.target = _ArrowRefPosition;
    }

    #region Code for forest theme--------------------------------------------------------------------------------
    /// <summary>
    /// Checks a hit on an animal against the remaining forest goals. It returns true and removes
    /// one goal when a goal matches, and returns false otherwise. It uses _animalsLevelData, which
    /// Awake creates only in world 2. The mission string is not rebuilt here.
    /// </summary>
    public bool OnHitWithAnimals(GameObject _enemyObject, eENEMY_HIT_AREA mEnemyHitArea)
    {
        bool _bIsAnimalHit = false;

        // The hit object must carry an EnemyAI component, which supplies both the animal type and
        // its behaviour.
        eENEMY_TYPE mEnemyType = _enemyObject.GetComponent<EnemyAI>().mEnemyType;
        eCHARACTER_PROPERTY mAnimalCharacter = _enemyObject.GetComponent<EnemyAI>().mCharacterType;

        AnimalsLevelData mAnimalsLevelData = null;
        int _iIndex = -1;

        // The _iIndex check stops matching after the first hit, so one shot removes at most one
        // goal, even when several entries are identical.
        for (int i = 0; i < _animalsLevelData.Count; i++)
        {
            if (_iIndex == -1)
            {               
                mAnimalsLevelData = _animalsLevelData[i];

                // A goal with area Normal accepts a hit anywhere on the body, while a HeadHit goal
                // needs a head hit. For example, a HeadHit goal for an idle goat is not matched by
                // a body shot on that goat.
                if ((mEnemyHitArea == mAnimalsLevelData.mHitArea) || (mAnimalsLevelData.mHitArea == eENEMY_HIT_AREA.Normal))
                {
                    // Both the animal type and the behaviour must match. A running goat does not
                    // satisfy a goal for an idle goat.
                    if (mEnemyType == mAnimalsLevelData.mEnemyType && mAnimalCharacter == mAnimalsLevelData.mCharatcer)
                    {
                        _iIndex = i;
                    }
                }
                else
                {
                    // Logged once for each entry checked before a match whose area differs from
                    // the hit area.
                    Debug.Log("Flase Hit Area -- ");
                }
            }
        }

        if (_iIndex != -1)
        {
            _bIsAnimalHit = true;
            // Removes the matched goal, so it no longer counts in later mission strings and cannot
            // be matched again.
            _animalsLevelData.RemoveAt(_iIndex);
        }

        _iIndex = -1;

        return _bIsAnimalHit;
    }

    /// <summary>
    /// Rebuilds _MissionString from the goals still in _animalsLevelData. It counts them per animal
    /// and per hit area, turns each non-zero count into one localized line, and on the first call
    /// sets the reward. It needs _animalsLevelData to be non-null, as Awake sets it up in world 2.
    /// </summary>
    public void setMissionStringBasedOnData()
    {		
		// All counters and flags are cleared first, because this method is called again after
		// goals are removed and must not add to the earlier tallies.
		_iGoatAttack	 
		= _iGoatHead 
		= _iGoatNormal 	 
		= 0;
        
		_iSheepAttack
		= _iSheepHead
		= _iSheepNormal
		= 0;

		_iPolarBaerAttack
		= _iPolarBearHead
		= _iPolarBearNormal
		= 0;

		_iZebraAttack
		= _iZebraHead
		= _iZebraNormal
		= 0;

		_iDeerAttack 
		= _iDeerHead
		= _iDeerNormal
		= 0;

		_iWolfAttack
		= _iWolfHead 
		= _iWolfNormal
		= 0;

		_iElephantAttack
		= _iElephantHead
		= _iElephantNormal
		= 0;

		_iLionAttack
		= _iLionHead
		= _iLionNormal
		= 0;

		_bGoatIdle 
		= _bElephantIdle
		= _bDeerIdle
		= _bLionIdle
		= _bPolarBaerIdle
		= _bSheepIdle
		= _bWolfIdle
		= _bZebraIdle
		= false;

        // Starts from empty, because the loops below decide whether to insert a "\n" by checking
        // whether text already exists.
        _MissionString = string.Empty;

        AnimalsLevelData mAnimalsLevelData = null;

        // The first pass only counts. The text is built afterwards, so that each animal's attack
        // and idle state is known before its lines are written.
        for (int i = 0; i < _animalsLevelData.Count; i++)
        {
            mAnimalsLevelData = _animalsLevelData[i];

            // Types not listed in this switch are not counted. Dear_RunningAway fills the deer
            // counters and Bear fills the polar bear counters.
            switch (mAnimalsLevelData.mEnemyType)
            {
                case eENEMY_TYPE.Goat:

                    // Attack is tallied separately from the area. An attacking head goal adds to
                    // both _iGoatAttack and _iGoatHead.
                    if (mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Run_Attack || mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Walk_Attack)
                    {
                        ++_iGoatAttack;
                    }

                    // Any area other than HeadHit falls into the Normal count.
                    if (mAnimalsLevelData.mHitArea == eENEMY_HIT_AREA.HeadHit)
                    {
                        ++_iGoatHead;
                    }
                    else
                    {
                        ++_iGoatNormal;
                    }

                    // The flag is set if any goat goal is Idle. It matters only when no goat goal
                    // attacks, because attack wording takes priority below.
                    if (mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Idle)
                    {
                        _bGoatIdle = true;
                    }
                    break;

                case eENEMY_TYPE.Sheep:

                    if (mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Run_Attack || mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Walk_Attack)
                    {
                        ++_iSheepAttack;
                    }

                    if (mAnimalsLevelData.mHitArea == eENEMY_HIT_AREA.HeadHit)
                    {
                        ++_iSheepHead;
                    }
                    else
                    {
                        ++_iSheepNormal;
                    }

                    if (mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Idle)
                    {
                        _bSheepIdle = true;
                    }
                    break;

                case eENEMY_TYPE.Dear_RunningAway:

                    if (mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Run_Attack || mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Walk_Attack)
                    {
                        ++_iDeerAttack;
                    }

                    if (mAnimalsLevelData.mHitArea == eENEMY_HIT_AREA.HeadHit)
                    {
                        ++_iDeerHead;
                    }
                    else
                    {
                        ++_iDeerNormal;
                    }

                    if (mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Idle)
                    {
                        _bDeerIdle = true;
                    }
                    break;

                case eENEMY_TYPE.Zebra:
                    if (mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Run_Attack || mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Walk_Attack)
                    {
                        ++_iZebraAttack;
                    }

                    if (mAnimalsLevelData.mHitArea == eENEMY_HIT_AREA.HeadHit)
                    {
                        ++_iZebraHead;
                    }
                    else
                    {
                        ++_iZebraNormal;
                    }

                    if (mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Idle)
                    {
                        _bZebraIdle = true;
                    }
                    break;

                case eENEMY_TYPE.Bear:

                    if (mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Run_Attack || mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Walk_Attack)
                    {
                        ++_iPolarBaerAttack;
                    }

                    if (mAnimalsLevelData.mHitArea == eENEMY_HIT_AREA.HeadHit)
                    {
                        ++_iPolarBearHead;
                    }
                    else
                    {
                        ++_iPolarBearNormal;
                    }

                    if (mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Idle)
                    {
                        _bPolarBaerIdle = true;
                    }
                    break;

                case eENEMY_TYPE.Elephant:
                    if (mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Run_Attack || mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Walk_Attack)
                    {
                        ++_iElephantAttack;
                    }

                    if (mAnimalsLevelData.mHitArea == eENEMY_HIT_AREA.HeadHit)
                    {
                        ++_iElephantHead;
                    }
                    else
                    {
                        ++_iElephantNormal;
                    }

                    if (mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Idle)
                    {
                        _bElephantIdle = true;
                    }

                    break;

                case eENEMY_TYPE.Wolf:

                    if (mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Run_Attack || mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Walk_Attack)
                    {
                        ++_iWolfAttack;
                    }

                    if (mAnimalsLevelData.mHitArea == eENEMY_HIT_AREA.HeadHit)
                    {
                        ++_iWolfHead;
                    }
                    else
                    {
                        ++_iWolfNormal;
                    }

                    if (mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Idle)
                    {
                        _bWolfIdle = true;
                    }
                    break;

                case eENEMY_TYPE.Lion:
                    if (mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Run_Attack || mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Walk_Attack)
                    {
                        ++_iLionAttack;
                    }

                    if (mAnimalsLevelData.mHitArea == eENEMY_HIT_AREA.HeadHit)
                    {
                        ++_iLionHead;
                    }
                    else
                    {
                        ++_iLionNormal;
                    }

                    if (mAnimalsLevelData.mCharatcer == eCHARACTER_PROPERTY.Idle)
                    {
                        _bLionIdle = true;
                    }
                    break;
            }

        }

		// Lines are written in a fixed order: goat, sheep, deer, zebra, elephant, wolf, lion,
		// polar bear. Each animal's Head line comes before its Normal line, and a line is written
		// only when its count is non-zero.
		string _stringToLocalize = string.Empty;
		string _tempString   = string.Empty;


        // Template choice for every line follows the same order: any attacking goal of that animal
        // selects attack wording, else any idle goal selects idle wording, else the moving wording
        // is used. Head lines use the "head" variant of each key.
        if (_iGoatHead != 0)
        {
			// A newline goes in front of every line except the first.
			if (_MissionString != string.Empty)
				_MissionString = _MissionString + "\n";

			if (_iGoatAttack == 0) // no attack
			{
				if (_bGoatIdle) // goat idle
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.idlehead);

					// "xyz" and "XYZ" are replaced with the same text because Replace is
					// case-sensitive and a template may use either form. For 2 goat head goals the
					// inserted text is "2 " followed by the localized goat name.
					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iGoatHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.goat));


					_tempString = _tempString.Replace ("XYZ", string.Empty + _iGoatHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.goat));

					// Each line is prefixed with "*".
					_MissionString = _MissionString + "*" + _tempString;
				}
				else // goat moving
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.movinghead);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iGoatHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.goat));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iGoatHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.goat));

					_MissionString = _MissionString + "*" + _tempString;
				}
			}
			else // attack
			{
				_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.attackhead);

				_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iGoatHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.goat));

				_tempString = _tempString.Replace ("XYZ", string.Empty + _iGoatHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.goat));

				_MissionString = _MissionString + "*" + _tempString;
			}
        }

        // Same pattern as the Head line above, using the Normal count and the idle, moving or
        // attack keys without "head".
        if (_iGoatNormal != 0)
        {
			if (_MissionString != string.Empty)
				_MissionString = _MissionString + "\n";

			if (_iGoatAttack == 0) // no attack
			{
				if (_bGoatIdle) // goat idle
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.idle);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iGoatNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.goat));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iGoatNormal+ " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.goat));

					_MissionString = _MissionString + "*" + _tempString;
				}
				else // goat moving
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.moving);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iGoatNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.goat));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iGoatNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.goat));

					_MissionString = _MissionString + "*" + _tempString;
				}
			}
			else // attack
			{
				_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.attack);

				_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iGoatNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.goat));

				_tempString = _tempString.Replace ("XYZ", string.Empty + _iGoatNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.goat));

				_MissionString = _MissionString + "*" + _tempString;

			}
        }

        // Sheep lines use the same template rules as the goat lines, with the sheep counters and
        // the localized sheep name.
        if (_iSheepHead != 0)
        {
			if (_MissionString != string.Empty)
				_MissionString = _MissionString + "\n";

			if (_iSheepAttack == 0) // no attack
			{
				if (_bSheepIdle) // sheep idle
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.idlehead);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iSheepHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.sheep));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iSheepHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.sheep));

					_MissionString = _MissionString + "*" + _tempString;
				}
				else // sheep moving
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.movinghead);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iSheepHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.sheep));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iSheepHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.sheep));

					_MissionString = _MissionString + "*" + _tempString;
				}
			}
			else // attack
			{
				_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.attackhead);

				_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iSheepHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.sheep));

				_tempString = _tempString.Replace ("XYZ", string.Empty + _iSheepHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.sheep));

				_MissionString = _MissionString + "*" + _tempString;
			}
        }

        if (_iSheepNormal != 0)
        {
			if (_MissionString != string.Empty)
				_MissionString = _MissionString + "\n";

			if (_iSheepAttack == 0) // no attack
			{
				if (_bSheepIdle) // sheep idle
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.idle);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iSheepNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.sheep));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iSheepNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.sheep));

					_MissionString = _MissionString + "*" + _tempString;
				}
				else // sheep moving
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.moving);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iSheepNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.sheep));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iSheepNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.sheep));

					_MissionString = _MissionString + "*" + _tempString;
				}
			}
			else // attack
			{
				_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.attack);

				_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iSheepNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.sheep));

				_tempString = _tempString.Replace ("XYZ", string.Empty + _iSheepNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.sheep));

				_MissionString = _MissionString + "*" + _tempString;
			}
        }

        // Deer lines come before zebra here, although the first pass counts them under
        // Dear_RunningAway.
        if (_iDeerHead != 0)
        {
			if (_MissionString != string.Empty)
				_MissionString = _MissionString + "\n";

			if (_iDeerAttack == 0) // no attack
			{
				if (_bDeerIdle) // deer idle
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.idlehead);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iDeerHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.deer));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iDeerHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.deer));

					_MissionString = _MissionString + "*" + _tempString;
				}
				else // deer moving
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.movinghead);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iDeerHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.deer));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iDeerHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.deer));

					_MissionString = _MissionString + "*" + _tempString;
				}
			}
			else //attack
			{
				_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.attackhead);

				_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iDeerHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.deer));

				_tempString = _tempString.Replace ("XYZ", string.Empty + _iDeerHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.deer));

				_MissionString = _MissionString + "*" + _tempString;
			}
        }

        if (_iDeerNormal != 0)
        {
			if (_MissionString != string.Empty)
				_MissionString = _MissionString + "\n";

			if (_iDeerAttack == 0) // no attack
			{
				if (_bDeerIdle) // deer idle
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.idle);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iDeerNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.deer));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iDeerNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.deer));

					_MissionString = _MissionString + "*" + _tempString;
				}
				else // deer moving
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.moving);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iDeerNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.deer));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iDeerNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.deer));

					_MissionString = _MissionString + "*" + _tempString;
				}
			}
			else //attack
			{
				_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.attack);

				_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iDeerNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.deer));

				_tempString = _tempString.Replace ("XYZ", string.Empty + _iDeerNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.deer));

				_MissionString = _MissionString + "*" + _tempString;
			}
        }

        // Zebra lines use the same template rules, with the zebra counters and name.
        if (_iZebraHead != 0)
        {
			if (_MissionString != string.Empty)
				_MissionString = _MissionString + "\n";

			if (_iZebraAttack == 0) // no attack
			{
				if (_bZebraIdle) // zebra idle
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.idlehead);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iZebraHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.zebra));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iZebraHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.zebra));

					_MissionString = _MissionString + "*" + _tempString;
				}
				else // zebra moving
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.movinghead);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iZebraHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.zebra));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iZebraHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.zebra));

					_MissionString = _MissionString + "*" + _tempString;
				}
			}
			else //attack
			{
				_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.attackhead);

				_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iZebraHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.zebra));

				_tempString = _tempString.Replace ("XYZ", string.Empty + _iZebraHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.zebra));

				_MissionString = _MissionString + "*" + _tempString;
			}
        }

        if (_iZebraNormal != 0)
        {
			if (_MissionString != string.Empty)
				_MissionString = _MissionString + "\n";

			if (_iZebraAttack == 0) // no attack
			{
				if (_bZebraIdle) // zebra idle
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.idle);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iZebraNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.zebra));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iZebraNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.zebra));

					_MissionString = _MissionString + "*" + _tempString;
				}
				else // zebra moving
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.moving);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iZebraNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.zebra));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iZebraNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.zebra));

					_MissionString = _MissionString + "*" + _tempString;
				}
			}
			else //attack
			{
				_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.attack);

				_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iZebraNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.zebra));

				_tempString = _tempString.Replace ("XYZ", string.Empty + _iZebraNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.zebra));

				_MissionString = _MissionString + "*" + _tempString;
			}
        }

        // Elephant lines use the same template rules, with the elephant counters and name.
        if (_iElephantHead != 0)
        {
			if (_MissionString != string.Empty)
				_MissionString = _MissionString + "\n";

			if (_iElephantAttack == 0) // no attack
			{
				if (_bElephantIdle) // elephant idle
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.idlehead);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iElephantHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.elephant));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iElephantHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.elephant));

					_MissionString = _MissionString + "*" + _tempString;
				}
				else // elephant moving
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.movinghead);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iElephantHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.elephant));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iElephantHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.elephant));

					_MissionString = _MissionString + "*" + _tempString;
				}
			}
			else //attack
			{
				_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.attackhead);

				_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iElephantHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.elephant));

				_tempString = _tempString.Replace ("XYZ", string.Empty + _iElephantHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.elephant));

				_MissionString = _MissionString + "*" + _tempString;
			} 
        }

        if (_iElephantNormal != 0)
        {

			if (_MissionString != string.Empty)
				_MissionString = _MissionString + "\n";
			
			if (_iElephantAttack == 0) // no attack
			{
				if (_bElephantIdle) // elephant idle
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.idle);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iElephantNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.elephant));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iElephantNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.elephant));

					_MissionString = _MissionString + "*" + _tempString;
				}
				else // elephant moving
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.moving);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iElephantNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.elephant));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iElephantNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.elephant));

					_MissionString = _MissionString + "*" + _tempString;
				}
			}
			else //attack
			{
				_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.attack);

				_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iElephantNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.elephant));

				_tempString = _tempString.Replace ("XYZ", string.Empty + _iElephantNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.elephant));

				_MissionString = _MissionString + "*" + _tempString;
			} 
        }

        // Wolf lines use the same template rules, with the wolf counters and name.
        if (_iWolfHead != 0)
        {
			if (_MissionString != string.Empty)
				_MissionString = _MissionString + "\n";

			if (_iWolfAttack == 0) // no attack
			{
				if (_bWolfIdle) // wolf idle
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.idlehead);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iWolfHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.wolf));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iWolfHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.wolf));

					_MissionString = _MissionString + "*" + _tempString;
				}
				else // wolf moving
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.movinghead);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iWolfHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.wolf));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iWolfHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.wolf));

					_MissionString = _MissionString + "*" + _tempString;
				}
			}
			else //attack
			{
				_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.attackhead);

				_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iWolfHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.wolf));

				_tempString = _tempString.Replace ("XYZ", string.Empty + _iWolfHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.wolf));

				_MissionString = _MissionString + "*" + _tempString;
			} 
        }

        if (_iWolfNormal != 0)
        {
			if (_MissionString != string.Empty)
				_MissionString = _MissionString + "\n";

			if (_iWolfAttack == 0) // no attack
			{
				if (_bWolfIdle) // wolf idle
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.idle);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iWolfNormal+ " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.wolf));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iWolfNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.wolf));

					_MissionString = _MissionString + "*" + _tempString;
				}
				else // wolf moving
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.moving);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iWolfNormal+ " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.wolf));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iWolfNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.wolf));

					_MissionString = _MissionString + "*" + _tempString;
				}
			}
			else //attack
			{
				_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.attack);

				_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iWolfNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.wolf));

				_tempString = _tempString.Replace ("XYZ", string.Empty + _iWolfNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.wolf));

				_MissionString = _MissionString + "*" + _tempString;
			} 
        }

        // Lion lines use the same template rules, with the lion counters and name.
        if (_iLionHead != 0)
        {
			if (_MissionString != string.Empty)
				_MissionString = _MissionString + "\n";

			if (_iLionAttack == 0) // no attack
			{
				if (_bLionIdle) // lion idle
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.idlehead);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iLionHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.lion));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iLionHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.lion));

					_MissionString = _MissionString + "*" + _tempString;
				}
				else // lion moving
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.movinghead);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iLionHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.lion));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iLionHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.lion));

					_MissionString = _MissionString + "*" + _tempString;
				}
			}
			else //attack
			{
				_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.attackhead);

				_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iLionHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.lion));

				_tempString = _tempString.Replace ("XYZ", string.Empty + _iLionHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.lion));

				_MissionString = _MissionString + "*" + _tempString;
			} 
        }

        if(_iLionNormal != 0)
        {
			if (_MissionString != string.Empty)
				_MissionString = _MissionString + "\n";

			if (_iLionAttack == 0) // no attack
			{
				if (_bLionIdle) // lion idle
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.idle);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iLionNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.lion));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iLionNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.lion));

					_MissionString = _MissionString + "*" + _tempString;
				}
				else // lion moving
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.moving);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iLionNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.lion));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iLionNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.lion));

					_MissionString = _MissionString + "*" + _tempString;
				}
			}
			else //attack
			{
				_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.attack);

				_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iLionNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.lion));

				_tempString = _tempString.Replace ("XYZ", string.Empty + _iLionNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.lion));

				_MissionString = _MissionString + "*" + _tempString;
			}
        }

        // Polar bear lines come last. They are fed by entries of type Bear.
        if (_iPolarBearHead != 0)
        {
			if (_MissionString != string.Empty)
				_MissionString = _MissionString + "\n";

			if (_iPolarBaerAttack == 0) // no attack
			{
				if (_bPolarBaerIdle) // polarbear idle
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.idlehead);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iPolarBearHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.polarbear));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iPolarBearHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.polarbear));

					_MissionString = _MissionString + "*" + _tempString;
				}
				else // polarbear moving
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.movinghead);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iPolarBearHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.polarbear));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iPolarBearHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.polarbear));

					_MissionString = _MissionString + "*" + _tempString;
				}
			}
			else //attack
			{
				_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.attackhead);

				_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iPolarBearHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.polarbear));

				_tempString = _tempString.Replace ("XYZ", string.Empty + _iPolarBearHead + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.polarbear));

				_MissionString = _MissionString + "*" + _tempString;
			} 
        }

        if (_iPolarBearNormal != 0)
        {
			if (_MissionString != string.Empty)
				_MissionString = _MissionString + "\n";


			if (_iPolarBaerAttack == 0) // no attack
			{
				if (_bPolarBaerIdle) // polarbear idle
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.idle);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iPolarBearNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.polarbear));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iPolarBearNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.polarbear));

					_MissionString = _MissionString + "*" + _tempString;
				}
				else // polarbear moving
				{
					_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.moving);

					_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iPolarBearNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.polarbear));

					_tempString = _tempString.Replace ("XYZ", string.Empty + _iPolarBearNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.polarbear));

					_MissionString = _MissionString + "*" + _tempString;
				}
			}
			else //attack
			{
				_stringToLocalize = LanguageHandler.Instance.getStringForKey (eLanguageKeys.attack);

				_tempString = _stringToLocalize.Replace ("xyz", string.Empty + _iPolarBearNormal+ " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.polarbear));

				_tempString = _tempString.Replace ("XYZ", string.Empty + _iPolarBearNormal + " " + LanguageHandler.Instance.getStringForKey (eLanguageKeys.polarbear));

				_MissionString = _MissionString + "*" + _tempString;
			} 
        }

        // With no goals left, the text is a fixed English sentence instead of a localized one.
        if(_MissionString == string.Empty)
            _MissionString = "All Targets are finished.";

         Debug.Log(_MissionString);

        // The reward is set only while it is still 0, so it keeps the value from the full goal
        // list even after hits shrink the list. Each head goal is worth 50 and each normal goal
        // 25. For example, 2 head goals and 3 normal goals give 2*50 + 3*25 = 175.
        if(rewardForForestTheme == 0)
        rewardForForestTheme=(_iGoatHead+_iSheepHead+_iPolarBearHead+_iLionHead+_iWolfHead+_iZebraHead+_iElephantHead+_iDeerHead)*50+(_iGoatNormal+_iSheepNormal+_iPolarBearNormal+_iLionNormal+_iWolfNormal+_iZebraNormal+_iElephantNormal+_iDeerNormal)*25;
    }

    #endregion

    /// <summary>
    /// Steps the outline colour once per _fTargetTimer seconds, but only in world 1. The other
    /// worlds leave the materials alone.
    /// </summary>
    void Update()
    {
        // Color changing behavior ------------------------
        if(StaticVariables._iSelectedWorld == 1)
        {
            // Time.deltaTime is added every frame, so the step rate does not depend on frame rate.
            _fTimer += Time.deltaTime;

            if (_fTargetTimer <= _fTimer)
            {
                // The timer resets to zero instead of subtracting the interval. Each step
                // therefore waits at least a full interval after the frame on which the previous
                // step happened.
                _fTimer = 0.0f;
                // The index advances before use, so the first step applies colour 1, not colour 0.
                // With 3 colours the sequence is 1, 2, 0, 1 and so on.
                _iPresentColor++;

                if (_iPresentColor >= _VaroiusColors.Length)
                    _iPresentColor = 0;

                // Every listed material gets the same colour at the same moment, through the
                // shader property "_OutlineColor".
                for (int i = 0; i < _MaterialsToChangeColor.Length; i++)
                    _MaterialsToChangeColor[i].SetColor("_OutlineColor", _VaroiusColors[_iPresentColor]);
            }
        }
        // ------------------------------------------------
	}
}
