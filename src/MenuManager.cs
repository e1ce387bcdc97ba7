/*
 * Prepares the world-selection menu. On Start it seeds any missing PlayerPrefs keys, resets the
 * current world, level, bow and arrow choices to 0, and then shows or hides each world's lock from
 * the stored unlock strings. Buttons call Set_SelectWorld, Set_Theme and Set_SelectLevel to record
 * choices. LoadGame passes the scene chosen by ThemeNumber to the loading scene.
 */
using UnityEngine;
public class MenuManager : MonoBehaviour
{

    public static MenuManager myScript;
    public string[] SceneNamesT;
    int CurrentWolrd;

    public GameObject[] Worlds;
    
    public GameObject[] Btn_WorldLock ;

    [HideInInspector]
    public int ThemeNumber;

    public string[] Is_UnlckWorlds;

    void Awake()
    {
        myScript = this;
        
    }
    // Use this for initialization
    void Start ()
    {
        // Order matters: CheckLocks reads the unlock strings that CheckHasKey creates on a first
        // run.
        CheckHasKey();
        Set_DefaultValues();
        CheckLocks();
    }
     
    // Update is called once per frame
    void Update () 
    {
    }

	void CheckHasKey()
	{
		if(!PlayerPrefs.HasKey(MyGamePrefs.SelectedWorld))
		{
			PlayerPrefs.SetInt(MyGamePrefs.SelectedWorld,0);

        }
		if(!PlayerPrefs.HasKey(MyGamePrefs.SelectedLevel))
		{
			PlayerPrefs.SetInt(MyGamePrefs.SelectedLevel,0);
		}
        if (!PlayerPrefs.HasKey(MyGamePrefs.UnLckd_WL1Levels))
        {
            PlayerPrefs.SetInt(MyGamePrefs.UnLckd_WL1Levels,1);
        }
        // Fixed at four worlds; each missing unlock flag starts as the string "false".
        for (int i = 0; i < 4; i++)
        {
            if (!PlayerPrefs.HasKey(MyGamePrefs.UnLckd_Worlds[i]))
            {
                PlayerPrefs.SetString(MyGamePrefs.UnLckd_Worlds[i], "false");
            }
        }
       
	}
		
    /// <summary>
    /// Runs on every menu Start, so world, level, bow and arrow choices never carry over from an
    /// earlier visit.
    /// </summary>
    void Set_DefaultValues()
    {
        PlayerPrefs.SetInt(MyGamePrefs.SelectedWorld, 0);
        PlayerPrefs.SetInt(MyGamePrefs.SelectedLevel, 0);
        PlayerPrefs.SetInt(MyGamePrefs.SelectedBow, 0);
        PlayerPrefs.SetInt(MyGamePrefs.SelectedArrow,0);
    }
	public void Set_SelectWorld(int WorldCount)
	{
		CurrentWolrd=WorldCount;
		PlayerPrefs.SetInt(MyGamePrefs.SelectedWorld,WorldCount);
	}
    public void Set_Theme(int ThemeNo)
    {
        ThemeNumber = ThemeNo;
    }
    public void Set_SelectLevel(int LevelCount)
    {
        // Closes the level list before storing the chosen level.
        World1Level_UI.myScript.World1Level_Out();
        PlayerPrefs.SetInt(MyGamePrefs.SelectedLevel,LevelCount);
    }
    /// <summary>
    /// ThemeNumber 1 to 3 maps to SceneNamesT[0] to [2]. The name is left in
    /// LoadingManager.SceneName and the "Loading" scene is opened. Any other value loads nothing.
    /// </summary>
    public void LoadGame()
    {
        if (ThemeNumber == 1)
        {
            if (BuildManager.Is_Test)
            {
                print("World 1 Theme 1");
            }
            LoadingManager.SceneName = SceneNamesT[0];
            Application.LoadLevel("Loading");
        }
        else if (ThemeNumber == 2)
        {
            if (BuildManager.Is_Test)
            {
                print("World 1 Theme 2");
            }
            LoadingManager.SceneName = SceneNamesT[1];
            Application.LoadLevel("Loading");
        }
        else if (ThemeNumber == 3)
        {
            if (BuildManager.Is_Test)
            {
                print("World 1 Theme 3");
            }
            LoadingManager.SceneName = SceneNamesT[2];
            Application.LoadLevel("Loading");
        }
    }
    /// <summary>
    /// The length of Is_UnlckWorlds drives both loops, so UnLckd_Worlds, Btn_WorldLock and Worlds
    /// need at least that many entries.
    /// </summary>
    public void CheckLocks()
    {
        for (int i = 0; i < Is_UnlckWorlds.Length; i++)
        {
            Is_UnlckWorlds[i] = PlayerPrefs.GetString(MyGamePrefs.UnLckd_Worlds[i]);
        }

        for (int i = 0; i < Is_UnlckWorlds.Length; i++)
        {
            // Only the exact string "true" unlocks a world: its lock overlay is hidden and its
            // Button enabled. Any other value does the opposite.
            if (Is_UnlckWorlds[i] == "true")
            {
                Btn_WorldLock[i].gameObject.SetActive(false);
                Worlds[i].GetComponent<UnityEngine.UI.Button>().enabled = true;
            }
            else
            {
                Btn_WorldLock[i].gameObject.SetActive(true);
                Worlds[i].GetComponent<UnityEngine.UI.Button>().enabled = false;
            }
            
        }
    }
}
