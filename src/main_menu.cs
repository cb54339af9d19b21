/*
 * Drives the title screen with Unity's immediate-mode GUI. Start fades the view in through the
 * ShaderDatabase coroutine and places two windows. Each OnGUI pass then draws the logo and one of
 * those windows, either the main menu or the level picker, chosen by ShowLevelWindow. Starting a
 * game from either window records the level in level_menu.Current_Level, loads that scene and
 * resets the shared sprinter statics.
 */
using System;
using UnityEngine;

public class main_menu : MonoBehaviour {
	
    public Rect windowRect = new Rect (20, 20, 120, 50);
	
    public Rect levelwindowRect = new Rect (20, 20, 120, 50);	
	
    /// <summary>
    /// Set by the Levels button and cleared by Back. False shows the main menu, true shows the
    /// level picker.
    /// </summary>
    public bool ShowLevelWindow;
	
	// Menu texture
    public Texture Logo;   
	
	// Menu Skin Style
    public GUISkin Skin;
	
	// Use this for initialization
	void  Start (){
	    // Keeps the device screen from dimming while the menu sits idle.
	    iPhoneSettings.screenCanDarken  = false;
	    windowRect = new Rect(Screen.width/2 -150,Screen.height/2 -210,300,420);
        // The level window's corner sits 100 left of and 150 above the screen centre.
        levelwindowRect = new Rect(Screen.width/2 -100,Screen.height/2 -150,200,320);
		// The ShaderDatabase must sit on this same object, and the coroutine runs on that
		// component.
		var ShaderGUI = GetComponent<ShaderDatabase>();
        ShaderGUI.StartCoroutine(ShaderGUI.WhiteIn());
	}
	
	// Update is called once per frame
	void  Update (){
	    
	}
    /// <summary>
    /// Both ifs test the same flag in opposite ways, so only one window is drawn per pass. The rect
    /// that GUI.Window returns is stored back each time.
    /// </summary>
    void OnGUI (){
        // Add Menu Skin Style
		GUI.skin  = Skin;
		
        // Add Menu Logo Images
		GUI.Label (new Rect (Screen.width - 250 ,Screen.height - 114,250,114), Logo);
		
		// Fist Menu
        if (!ShowLevelWindow)
	    windowRect = GUI.Window(1, windowRect, DoMyWindow, "Game Menu");
	    
	    // Level Menu
	    if(ShowLevelWindow)
        levelwindowRect = GUI.Window(2, levelwindowRect, DoMyLevelWindow, "Levels");
    }
	// First Menu
    public virtual void DoMyWindow (int windowID ){
        // Buttons stack down one column from y 40 in steps of Fasila. New Game is at 40 and Levels
        // at 110. Two steps then put About at 250, leaving an empty slot. Exit is at 320, and its
        // bottom at 370 stays inside the 420-high window.
        var ButtonY = 40;
        var ButtonX = 60;
        var Fasila = 70;
		
		// New Game
        if (GUI.Button (new Rect (ButtonX,ButtonY,160,50), "New Game"))
        {
		    // Current_Level is set first because the death menu's Restart and the score screen
		    // both read it to know which scene to reload or follow.
		    level_menu.Current_Level ="level1";
            Application.LoadLevel("level1");
            sprinter.RunSpeed = 7.0f;
            sprinter.Runner_Status = "Run";
            sprinter.GoLeftOrRight = String.Empty;
            sprinter.GoLeftMiddleRight = String.Empty;
            sprinter.CoinsCount = 0;
            sprinter.Dusus = false;
            sprinter.Yereindi = false;
		    sprinter.Snd_Fall_isPlaying = false;
            sprinter.Snd_Wind_isPlaying= false;
            sprinter.Snd_Wind_CanPlaying = false;
        }
        ButtonY += Fasila;
	// Level
        if (GUI.Button (new Rect (ButtonX,ButtonY,160,50), "Levels"))
            ShowLevelWindow = true;
		
        ButtonY += Fasila;
        ButtonY += Fasila;
        if (GUI.Button (new Rect (ButtonX,ButtonY,160,50), "About"))
            Application.LoadLevel("about");
        ButtonY+=Fasila;
	// Exit
        if (GUI.Button (new Rect (ButtonX,ButtonY,160,50), "Exit"))
            Application.Quit();
    }
	/// <summary>
	/// Six level buttons sit in a two-column grid at x 20 and 110, with rows at y 30, 100 and 170.
	/// Each repeats New Game's reset with its own scene name.
	/// </summary>
	public virtual  void  DoMyLevelWindow (int windowID ){
	    if (GUI.Button (new Rect (20,30,75,50), "Level 1"))	    {
		    level_menu.Current_Level ="level1";
            Application.LoadLevel("level1");
            // Speed, status, lane targets, coins, and the jump and sound flags are all static.
            // Without this reset, a level would start with the last run's values, for instance
            // still in Die.
            sprinter.RunSpeed = 7.0f;
            sprinter.Runner_Status = "Run";
            sprinter.GoLeftOrRight = String.Empty;
            sprinter.GoLeftMiddleRight = String.Empty;
            sprinter.CoinsCount = 0;
            sprinter.Dusus = false;
            sprinter.Yereindi = false;
		    sprinter.Snd_Fall_isPlaying = false;
            sprinter.Snd_Wind_isPlaying= false;
            sprinter.Snd_Wind_CanPlaying = false;
	    }
		
	    if (GUI.Button (new Rect (110,30,75,50), "Level 2"))	    {
		    level_menu.Current_Level ="level2";
            Application.LoadLevel("level2");
            sprinter.RunSpeed = 7.0f;
            sprinter.Runner_Status = "Run";
            sprinter.GoLeftOrRight = String.Empty;
            sprinter.GoLeftMiddleRight = String.Empty;
            sprinter.CoinsCount = 0;
            sprinter.Dusus = false;
            sprinter.Yereindi = false;
		    sprinter.Snd_Fall_isPlaying = false;
            sprinter.Snd_Wind_isPlaying= false;
            sprinter.Snd_Wind_CanPlaying = false;
	    }
		
	    if (GUI.Button (new Rect (20,100,75,50), "Level 3"))	    {
		    level_menu.Current_Level ="level3";
            Application.LoadLevel("level3");
            sprinter.RunSpeed = 7.0f;
            sprinter.Runner_Status = "Run";
            sprinter.GoLeftOrRight = String.Empty;
            sprinter.GoLeftMiddleRight = String.Empty;
            sprinter.CoinsCount = 0;
            sprinter.Dusus = false;
            sprinter.Yereindi = false;
		    sprinter.Snd_Fall_isPlaying = false;
            sprinter.Snd_Wind_isPlaying= false;
            sprinter.Snd_Wind_CanPlaying = false;
	    }

	    if (GUI.Button (new Rect (110,100,75,50), "Level 4"))	    {
		    level_menu.Current_Level ="level4";
            Application.LoadLevel("level4");
            sprinter.RunSpeed = 7.0f;
            sprinter.Runner_Status = "Run";
            sprinter.GoLeftOrRight = String.Empty;
            sprinter.GoLeftMiddleRight = String.Empty;
            sprinter.CoinsCount = 0;
            sprinter.Dusus = false;
            sprinter.Yereindi = false;
		    sprinter.Snd_Fall_isPlaying = false;
            sprinter.Snd_Wind_isPlaying= false;
            sprinter.Snd_Wind_CanPlaying = false;
	    }

	    if (GUI.Button (new Rect (20,170,75,50), "Level 5"))	    {
		    level_menu.Current_Level ="level5";
            Application.LoadLevel("level5");
            sprinter.RunSpeed = 7.0f;
            sprinter.Runner_Status = "Run";
            sprinter.GoLeftOrRight = String.Empty;
            sprinter.GoLeftMiddleRight = String.Empty;
            sprinter.CoinsCount = 0;
            sprinter.Dusus = false;
            sprinter.Yereindi = false;
		    sprinter.Snd_Fall_isPlaying = false;
            sprinter.Snd_Wind_isPlaying= false;
            sprinter.Snd_Wind_CanPlaying = false;
	    }

	    if (GUI.Button (new Rect (110,170,75,50), "Level 6"))	    {
		    level_menu.Current_Level ="level6";
            Application.LoadLevel("level6");
            sprinter.RunSpeed = 7.0f;
            sprinter.Runner_Status = "Run";
            sprinter.GoLeftOrRight = String.Empty;
            sprinter.GoLeftMiddleRight = String.Empty;
            sprinter.CoinsCount = 0;
            sprinter.Dusus = false;
            sprinter.Yereindi = false;
		    sprinter.Snd_Fall_isPlaying = false;
            sprinter.Snd_Wind_isPlaying= false;
            sprinter.Snd_Wind_CanPlaying = false;
	    }
	    
		// Back Butoon
        if (GUI.Button (new Rect (110,240,75,50), "Back"))
            ShowLevelWindow = false;
	    
    }
}
