/*
 * Toggles sound from a button. The choice is kept in PlayerPrefs under Prefs_String as the string
 * "true" or "false", and the button sprite is swapped to match. Awake sets the key to "true" the
 * first time any instance wakes in a run, so each launch starts with sound shown as on.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sound_Control : MonoBehaviour
{
    public Image Sound_Btn;
    public Sprite Sound_Off_Texture;
    public Sprite Sound_On_Texture;
    [HideInInspector]public string SoundS;
    public string Prefs_String;
    public static bool Is_GameLoad;

    private void Awake()
    {
        if (!PlayerPrefs.HasKey(Prefs_String))
        {
            PlayerPrefs.SetString(Prefs_String, "true");
        }
        if (!Is_GameLoad)
        {
            PlayerPrefs.SetString(Prefs_String, "true");
            Is_GameLoad = true;
        }

    }
    // Use this for initialization
    void Start()
    {
        SoundS = PlayerPrefs.GetString(Prefs_String);
        if (SoundS == "false")
        {
            Sound_Btn.sprite = Sound_Off_Texture;
        }
        else {
            Sound_Btn.sprite = Sound_On_Texture;
        }
    }

    // Update is called once per frame
    void Update()
    {
      
    }
    public void Btn_SoundF()
    {
        // Any stored value other than these two strings leaves both branches untouched.
        if (SoundS == "true")
        {
            PlayerPrefs.SetString(Prefs_String, "false");
            SoundS = PlayerPrefs.GetString(Prefs_String);
            Sound_Btn.sprite = Sound_Off_Texture;
            AudioListener.volume = 0;
        }
        else if (SoundS == "false")
        {
            PlayerPrefs.SetString(Prefs_String, "true");
            SoundS = PlayerPrefs.GetString(Prefs_String);
            Sound_Btn.sprite = Sound_On_Texture;
            AudioListener.volume = 1;
        }
    }
}
