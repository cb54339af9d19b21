/*
 * Moves the runner and holds the game state that menus and triggers share through static fields.
 * Each Update ends a speed boost after 5 seconds, plays footsteps and slides between lanes while
 * running, and handles the landing and falling sounds. It also raises and then lowers the body
 * during a jump and, unless the runner is dead or finished, pushes it forward along x. OnGUI's
 * Jump, Left and Right buttons act only while the status is "Run".
 */
using System;
using UnityEngine;
public class sprinter : MonoBehaviour {
	
	// Max Runner
	public static bool MaxRunner;
	public static float MaxRunnerStartTime;
// Sounds
    public AudioClip Snd_Jump1;
    public AudioClip Snd_Jump2;
    public AudioClip Snd_JumpEnd1;
    public AudioClip Snd_JumpEnd2;
    public AudioClip Snd_Step1;
    public AudioClip Snd_Step2;
    public AudioClip Snd_Fall;
    public AudioClip Snd_Wind;

public static  float RunSpeed = 7.0f;
public static  float FlySpeed = 10.0f;
public static  string Runner_Status = "Run";	
/// <summary>
/// Lanes lie on z at 0, -4.5 and -8. GoLeftOrRight is the slide direction and GoLeftMiddleRight the
/// lane to stop in; both are cleared on arrival.
/// </summary>
public static  string GoLeftOrRight = String.Empty;	
public static  string GoLeftMiddleRight = String.Empty;
public static  bool Dusus;
public static  bool Snd_Fall_isPlaying;
public static  bool Snd_Wind_isPlaying;
public static  bool Snd_Wind_CanPlaying;
public static  bool Yereindi;
public static  int CoinsCount;
public static  Vector3 Fall_Camera_Pos;
	
	   /// <summary>
	   /// Each footstep may play once per run cycle. These flags are cleared when the step plays
	   /// and set again near the cycle's end.
	   /// </summary>
	   public bool Food_Time_Left = true;
	   public bool Food_Time_Right = true;

	// Use this for initialization
	void  Start (){
	    iPhoneSettings.screenCanDarken  = false;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos;
		
		if (MaxRunner)
		{
			// The boost lasts just over 5 seconds from MaxRunnerStartTime, then speed drops back
			// to 7.
			if (Time.time - MaxRunnerStartTime > 5f) {
			MaxRunner = false;
				RunSpeed = 7f;
			}
		}
		
    if (Runner_Status == "Run") {
        // Keeps only the fraction of the run clip's normalized time, so 2.37 gives 0.37, the phase
        // within the current loop.
        var runCycle = GetComponent<Animation>()["run"].normalizedTime - Mathf.Floor(GetComponent<Animation>()["run"].normalizedTime);
        // The left step plays when the phase is within 0.1 of 0.32, that is from 0.22 to 0.42. The
        // right step below uses 0.72 to 0.92.
        if (Mathf.Abs (runCycle - 0.32f) < 0.1f) {
		if (Food_Time_Left)
		{
            audio.PlayOneShot(Snd_Step1);
		    Food_Time_Left = false;
		}
        }		
        if (Mathf.Abs (runCycle - 0.82f) < 0.1f) {
		if (Food_Time_Right)
		{
            audio.PlayOneShot(Snd_Step2);
		    Food_Time_Right = false;
		}
        }
		if(runCycle > 0.95f)
		{
		    Food_Time_Left = true;
            Food_Time_Right = true;
		}
		// GO LEFT
        if (GoLeftOrRight == "Left") {
            pos = transform.position;
            pos.z = transform.position.z + Time.deltaTime * 5f;
            transform.position = pos;
            // Sliding left adds 5 units a second to z. Once z passes the target lane it is snapped
            // exactly onto it, which lets the equality tests in OnGUI match.
            if (transform.position.z > 0 && GoLeftMiddleRight == "Left") { 
              pos = transform.position;
              pos.z = 0;
              transform.position = pos;
             GoLeftOrRight = String.Empty;
             GoLeftMiddleRight = String.Empty;
            }
//------------------------
            if (transform.position.z > -4.5f && GoLeftMiddleRight == "Middle") {
                pos = transform.position;
                pos.z = -4.5f;
                transform.position = pos;
             GoLeftOrRight = String.Empty;
             GoLeftMiddleRight = String.Empty;
            }
//------------------
        }
	   // GO RIGHT
        if (GoLeftOrRight == "Right") {
            pos = transform.position;
            pos.z = transform.position.z - Time.deltaTime * 5f;
            transform.position = pos;
            if (transform.position.z < -8 && GoLeftMiddleRight == "Right") { 
                pos = transform.position;
                pos.z = -8;
                transform.position = pos;
             GoLeftOrRight = String.Empty;
             GoLeftMiddleRight = String.Empty;
            }
//------------------------
            if (transform.position.z < -4.5f && GoLeftMiddleRight == "Middle") {
                pos = transform.position;
                pos.z = -4.5f;
                transform.position = pos;
             GoLeftOrRight = String.Empty;
             GoLeftMiddleRight = String.Empty;
            }
//------------------
        }
		
    }
		// Play Landing Sound Effect
	    if (Yereindi == true)
        {                 
            Yereindi = false;
                audio.PlayOneShot(Snd_JumpEnd1);
        }
	    // Move Falling Camera
	    if (Runner_Status == "Fall")
	    {
		// Fall Sounds
            if (Snd_Fall_isPlaying == false) {
                // The flag limits the fall sound to one play per fall; the menus clear it before a
                // new run.
                Snd_Fall_isPlaying = true;
            audio.PlayOneShot (Snd_Fall);
            }
	    GameObject.Find("Main Camera").camera.transform.position = Fall_Camera_Pos;
        GameObject.Find("Main Camera").camera.transform.LookAt(transform);
	    }
	    
    // The runner rises at 5 units a second for the first 0.5 seconds of the jump clip, about 2.5
    // units. Dusus then switches it to falling at 10 units a second until a landing trigger clears
    // the flag.
    if (Runner_Status == "Jump")  {
	// Falling
        if (Dusus == true) {
            pos = transform.position;
            pos.y = transform.position.y - Time.deltaTime * 10f;
            transform.position = pos;
        }        
// Raising statuses
        if (GetComponent<Animation>().IsPlaying("jump")) {
            if (GetComponent<Animation>()["jump"].time < 0.5f)
            {
                pos = transform.position;
                pos.y = transform.position.y + Time.deltaTime * 5f;
                transform.position = pos;
            }
            else
                Dusus = true;
        }
	// Falling states
        
        if (GetComponent<Animation>().IsPlaying("jump") == true && Dusus == true && Snd_Wind_isPlaying == false && Snd_Wind_CanPlaying == true) {
            // Wind plays once per descent, and only while Snd_Wind_CanPlaying is true. The jump
            // clip is then set to blend and faded into fly over 2 seconds.
            Snd_Wind_isPlaying = true;
            audio.PlayOneShot(Snd_Wind);
	    // Override Animation
            GetComponent<Animation>()["jump"].blendMode = AnimationBlendMode.Blend;
            GetComponent<Animation>().CrossFade("fly", 2f);
        }
        }
// Conditions for horizontal movement
        if (Runner_Status != "Die" && Runner_Status != "Final") { 
			if (Dusus == true) {
            pos = transform.position;
            pos.x = transform.position.x + Time.deltaTime * FlySpeed;
            transform.position = pos;
        }
        else
        {
            pos = transform.position;
            pos.x = transform.position.x + Time.deltaTime * RunSpeed;
            transform.position = pos;
        }
        }

        }

	void  OnGUI (){
        GUI.Box (new Rect(0,0,100,25),"Coins:" + CoinsCount);
	// Scene buttons
        if (GUI.Button (new Rect (Screen.width - 100,Screen.height - 100,100,100), "JUMP")
            && Runner_Status == "Run"
        )
        {
            audio.PlayOneShot(Snd_Jump1);
            Runner_Status = "Jump";
            GetComponent<Animation>().CrossFade("jump",0.1f);
        }
        if (GUI.Button (new Rect (Screen.width - 50,0,50,50), "Back"))
            Application.LoadLevel("main_menu");
	    
        if (GUI.Button (new Rect (0,Screen.height - 100,100,100), "Left")
            && Runner_Status == "Run")
        {
            GoLeftOrRight = "Left";
            GoLeftMiddleRight = "Left";
                 // From z -8, or mid-slide at -6, the target is Middle. From exactly -4.5 it is
                 // Left. From 0 it stays Left, and Update snaps z straight back to 0.
                 if (transform.position.z == -8)
            GoLeftMiddleRight = "Middle";
                 if (transform.position.z <= -4.5f)
            GoLeftMiddleRight = "Middle";
                 if (transform.position.z == -4.5f)
            GoLeftMiddleRight = "Left";
        }

        if (GUI.Button (new Rect (130,Screen.height - 100,100,100), "Right")
            && Runner_Status == "Run")
        {
            GoLeftOrRight = "Right";
            GoLeftMiddleRight = "Right";
                 // Mirrors Left: from 0 or -3 the target is Middle, and from exactly -4.5 it is
                 // Right.
                 if (transform.position.z == 0)
            GoLeftMiddleRight = "Middle";
                 if (transform.position.z >= -4.5f)
            GoLeftMiddleRight = "Middle";
                 if (transform.position.z == -4.5f)
            GoLeftMiddleRight = "Right";
        }
	    
	 // Speed information            

if (MaxRunner)
{
var boostSeconds = Mathf.FloorToInt (Time.time - MaxRunnerStartTime);
        // At 2.3 seconds into a boost, boostSeconds is 2, so the bar is 40 wide and reads 3.
        GUI.Box (new Rect(100,0, ( 60 - boostSeconds * 10),25),(5-boostSeconds).ToString());
}
    }
}
