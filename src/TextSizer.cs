/*
 * Sets the font size of every listed GUIText to the screen width divided by Value, with the width
 * read once in Awake. A Value of 0 falls back to 50, so a 1920-pixel screen gives 38 by integer
 * division.
 */
using UnityEngine;

public class TextSizer : MonoBehaviour {
    public GUIText[] Texts;
    int screenWidth;
    public int Value;
	// Use this for initialization
	void Awake () 
    {
        screenWidth = Screen.width;
        if (Value == 0)
        {
            Value = 50;
        }
       
	}

    
	void Start () 
    {
        int i;
        for (i = 0; i < Texts.Length; i++)
        {
            Texts[i].fontSize = screenWidth / Value;
        }
	}
    void Update()
    {
    }
}
