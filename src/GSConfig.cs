using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SceneManagement;


/// <summary>
/// Unity component holding static Google Play Games IDs and sign-in state; on Start it loads the
/// saved per-object collection counts, or saves the defaults when none are stored.
/// </summary>
public class GSConfig : MonoBehaviour
{
    /// <summary>
    /// Awake sets this to the instance that woke most recently; nothing shown here reads it.
    /// </summary>
    static GSConfig obj;



    #region ALL OBJECT CONTINUE COUNT
    /// <summary>
    /// These are static, so other scripts can read them directly without a reference to this
    /// component.
    /// </summary>
    public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";
    public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
    public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
    public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
    public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
    public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";
    public static string ACH_6 = "YOUR_ACHIEVEMENT_ID_6";
    public static string ACH_7 = "YOUR_ACHIEVEMENT_ID_7";
    public static string ACH_8 = "YOUR_ACHIEVEMENT_ID_8";
    public static string ACH_9 = "YOUR_ACHIEVEMENT_ID_9";
    public static string ACH_10 = "YOUR_ACHIEVEMENT_ID_10";
    public static string ACH_11 = "YOUR_ACHIEVEMENT_ID_11";
    public static string ACH_12 = "YOUR_ACHIEVEMENT_ID_12";
    public static string ACH_13 = "YOUR_ACHIEVEMENT_ID_13";
    public static string ACH_14 = "YOUR_ACHIEVEMENT_ID_14";
    public static string ACH_15 = "YOUR_ACHIEVEMENT_ID_15";
    public static string ACH_16 = "YOUR_ACHIEVEMENT_ID_16";
    public static string ACH_17 = "YOUR_ACHIEVEMENT_ID_17";
    public static string ACH_18 = "YOUR_ACHIEVEMENT_ID_18";
    public static string ACH_19 = "YOUR_ACHIEVEMENT_ID_19";
    public static string ACH_20 = "YOUR_ACHIEVEMENT_ID_20";
    public static string ACH_21 = "YOUR_ACHIEVEMENT_ID_21";
    public static string ACH_22 = "YOUR_ACHIEVEMENT_ID_22";
    public static string ACH_23 = "YOUR_ACHIEVEMENT_ID_23";
    public static string ACH_24 = "YOUR_ACHIEVEMENT_ID_24";
    public static string ACH_25 = "YOUR_ACHIEVEMENT_ID_25";
    public static string ACH_26 = "";
    public static string ACH_27 = "";
    public static string ACH_28 = "";
    public static string ACH_29 = "";
    public static string ACH_30 = "";


    #region NEW

    public static string[] Ach_all = new string[] { };

    #endregion





    /// <summary>
    /// Records whether Google Play Games sign-in succeeded; the two authentication handlers below
    /// set it.
    /// </summary>
    public static bool isSignG = false;

    /// <summary>
    /// Eighteen counters, all zero until Start replaces them with the saved array.
    /// </summary>
    public static int[] objCollectList = new int[18];
    #endregion
    /// <summary>
    /// Ten level thresholds in ascending order, from 5 to 150.
    /// </summary>
    public static int[] UnlockAchievementLevel = { 5, 10, 20, 40, 50, 75, 90, 101, 125, 150 };
    public static int[] UnlockAchievementPowerups = { 50, 75, 50, 5, 75 };
    public static int[] UnlockAchievementUseBoosters = { 1, 3, 4, 1, 4 };


    void Awake()
    {
        // Awake runs before Start, so obj is already set when the saved counts are loaded.
        obj = this;

    }

    // Use this for initialization
    void Start()
    {
        Debug.Log("------- GSCOnfig start::" + objCollectList.Length);
        print("------- GSCOnfig start 11::" + objCollectList.Length);

        // A zero-length result counts as no saved data; any non-empty saved array replaces the
        // 18-slot default whatever its length, which the log after this block shows.
        if (PlayerPrefsX.GetIntArray("objCollectedCount").Length > 0)
        {
            Debug.Log("--GSConfig already have data");
            objCollectList = PlayerPrefsX.GetIntArray("objCollectedCount");
        }
        else
        {
            Debug.Log("--GSConfig don't have data");
            // Saving the defaults here sends later runs into the load branch above.
            PlayerPrefsX.SetIntArray("objCollectedCount", objCollectList);
        }
        print("------- GSCOnfig start 22::" + objCollectList.Length);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnDisable()
    {
    }
    void authenticationSucceededEvent(string param)
    {
        // The param string is ignored; only the flag changes.
        isSignG = true;
    }

    void HandleAuthenticationFailedEvent(string param)
    {
        Debug.Log("Sign in failed GPG");
        // A failed attempt clears the flag, so an earlier success is not kept.
        isSignG = false;
    }
    //======================================== CHECK ACHIEVEMENTS ==============================



    public static void checkResqueAndBlockersAchievements()
    {





    }


}
