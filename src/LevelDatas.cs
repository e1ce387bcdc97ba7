using UnityEngine;

/// <summary>
/// One serialized level layout, edited in the inspector. _ForestLevelData holds the animal entries
/// for animal levels.
/// </summary>
[System.Serializable]
public class LevelDatas 
{
		[HideInInspector]
		public string levelNumber;
    public bool isTargetBasedGame = true;
    public GameObject _TargetLevelObject;
    public Transform _AreaParent;
    public Transform _StartPosition;
    public Transform[] _TargetPositions;
    /// <summary>
    /// Props in order of how the levels work
    /// </summary>
    public GameObject[] _allProps;
    /// <summary>
    /// each set to be activate in order of above PROPS GameObejects
    /// </summary>
    public int[] _iTargetInEachProbs;
    public int TimeForLevelinSec;
    /// <summary>
    /// This score is to be distributed between each targets
    /// </summary>
    public int TotalScore;
    [Header("Forest Level Datas")]
    public ForestLevelsData _ForestLevelData;
		
		public LevelDatas (){}
}
		[System.Serializable]
		public class ForestLevelsData
		{
        public AnimalsLevelData[] _AnimalsLevelData;
		}
		[System.Serializable]
		public class AnimalsLevelData
		{
        /// <summary>
        /// A single animal in a level. The hit area is Normal unless it is set.
        /// </summary>
        public eENEMY_TYPE mEnemyType;
        public eCHARACTER_PROPERTY mCharatcer;
        public eENEMY_HIT_AREA mHitArea = eENEMY_HIT_AREA.Normal;
		}
