/*
 * Seeds PlayerPrefs with values typed into the Inspector so unlocks, progress and currency can be
 * set before play. Start runs the write once, and only when IsNeedPrefs is on; otherwise stored
 * values are left as they are.
 */
using UnityEngine;

public class SetPrefs_Test : MonoBehaviour
{
    public static SetPrefs_Test myScript;
    public bool IsNeedPrefs;
    public int UnlockBows, UnlockArrows, UnlockWorlds, UnlockW1Levels, UnlockW2Levels, UnlockW3Levels, UnlockW4Levels, UnlockW5Levels, Coins, Gems, Arrows;
    void Awake()
    {
        myScript = this;
    }
    void Start()
    {
        SetPRefsForTest();
    }  
	
    void Update()
    {
       
    }
    void SetPRefsForTest()
    {
        if (IsNeedPrefs)
        {
            // Every bow key gets the same value, so all bows share one unlock state.
            for (int i = 0; i < MyGamePrefs.UnLckBows.Length; i++)
            {
                PlayerPrefs.SetInt(MyGamePrefs.UnLckBows[i], UnlockBows);
            }
            for (int i = 0; i < MyGamePrefs.UnLckBows.Length; i++)
            {
                PlayerPrefs.SetInt(MyGamePrefs.UnLckd_Worlds[i], UnlockWorlds);
            }
            PlayerPrefs.SetInt(MyGamePrefs.UnLckdArrows, UnlockArrows);
            PlayerPrefs.SetInt(MyGamePrefs.UnLckd_WL1Levels, UnlockW1Levels);
            PlayerPrefs.SetInt(MyGamePrefs.UnLckd_WL2Levels, UnlockW2Levels);
            PlayerPrefs.SetInt(MyGamePrefs.UnLckd_WL3Levels, UnlockW3Levels);
            PlayerPrefs.SetInt(MyGamePrefs.UnLckd_WL4Levels, UnlockW4Levels);
            PlayerPrefs.SetInt(MyGamePrefs.UnLckd_WL5Levels, UnlockW5Levels);

            // These overwrite the saved totals outright instead of adding to them.
            PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, Coins);
            PlayerPrefs.SetInt(MyGamePrefs.TotalGems, Gems);
            PlayerPrefs.SetInt(MyGamePrefs.TotalArrow, Arrows);
        }
    }
}
