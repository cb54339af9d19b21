/*
 * Shows a Restart window only while the runner's shared status is "Die". Pressing Restart reloads
 * the scene named in Current_Level and puts each sprinter static back to its starting value,
 * because static fields outlive scene loads.
 */
using System;
using UnityEngine;
public class level_menu : MonoBehaviour {
	
	public static  string Current_Level;
	
	public Rect windowRect = new Rect (20, 20, 120, 50);
	
	// Use this for initialization
	void  Start (){
	    // Centres the 200 by 200 window: on a 1024 by 768 screen its corner lands at (412, 284).
	    windowRect = new Rect(Screen.width/2 -100,Screen.height/2 -100,200,200);
	}
	
	// Update is called once per frame
	void  Update (){
	    
	}
        void OnGUI (){
        if (sprinter.Runner_Status == "Die")
	    windowRect = GUI.Window(1, windowRect, DoMyWindow, "Menu");
    }
    public virtual  void  DoMyWindow (int windowID ){
        if (GUI.Button (new Rect (20,80,170,50), "Restart"))
        {
            Application.LoadLevel(Current_Level);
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
    }
}
