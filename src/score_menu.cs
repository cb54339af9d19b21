/*
 * Shows the end-of-level result and moves on to the next level. Start fades in, then compares the
 * run's coins with the best stored under "BestScore" plus the level name. It saves and flags a new
 * record only when the coins are strictly greater. Next Level resets the shared sprinter statics,
 * then advances Current_Level from level1 through level6 and loads it.
 */
using System;
using UnityEngine;

public class score_menu : MonoBehaviour {
	
	bool ShowBestScore;
public GUISkin Skin;
public Rect windowRect = new Rect (20, 20, 120, 50);
	
	// Best Score
	public Texture BestScore;
	
	private bool LevelLoading;
	// Use this for initialization
	void  Start (){
		LevelLoading = false;
		var ShaderGUI = GetComponent<ShaderDatabase>();
        ShaderGUI.StartCoroutine(ShaderGUI.WhiteIn());
	    windowRect = new Rect(Screen.width/2 -150,Screen.height/2 -210,300,420);
		// For level2 the key is "BestScorelevel2". A level never saved reads as 0, so any run with
		// coins sets the first record.
		var savedBestScore = PlayerPrefs.GetInt("BestScore" + level_menu.Current_Level,0);
		Debug.Log("Best:"+savedBestScore);
		if(sprinter.CoinsCount > savedBestScore) {
			ShowBestScore = true;
		    PlayerPrefs.SetInt("BestScore" + level_menu.Current_Level,sprinter.CoinsCount);
		    PlayerPrefs.Save();
		}
			
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// Draw GUI
    void OnGUI (){
        GUI.skin  = Skin;
	    windowRect = GUI.Window(1, windowRect, DoMyWindow, "Level Completed!");
    }
	// Level Menu
    public virtual void DoMyWindow (int windowID ){
		if (ShowBestScore)
	    GUI.DrawTexture ( new Rect (50,35,168,76), BestScore); // Best Score Images
		
		// Once Next Level is pressed, the labels switch to the loading text.
		if (!LevelLoading)
		{
		GUI.Label (new Rect (20,150,200,50), level_menu.Current_Level.ToUpper() + " Completed!"); // Level Completed!
        GUI.Label (new Rect (20,200,200,50), "Your Score: " + sprinter.CoinsCount); // Your Coins
		}
		else
		GUI.Label (new Rect (20,150,200,50), level_menu.Current_Level.ToUpper() + " Loading..."); // Level Loading
			
        if (GUI.Button (new Rect (160,300,100,65), "Next Level"))
        {
		LevelLoading = true;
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
		// Each case updates Current_Level before loading, so the next score screen keys its best
		// score to the new level. On level6 or any other name nothing matches and no scene loads.
		switch (level_menu.Current_Level)
		{
		case "level1": // Next Level 2
		level_menu.Current_Level = "level2";
        Application.LoadLevel("level2");
		break;
		case "level2":
		level_menu.Current_Level = "level3";
        Application.LoadLevel("level3");
		break;
		case "level3":
		level_menu.Current_Level = "level4";
        Application.LoadLevel("level4");
		break;
		case "level4":
		level_menu.Current_Level = "level5";
        Application.LoadLevel("level5");
		break;
		case "level5":
		level_menu.Current_Level = "level6";
        Application.LoadLevel("level6");
		break;
		}
		
        }
		
    }
}
