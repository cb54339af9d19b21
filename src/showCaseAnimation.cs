/*
 * Drives a character showcase. Arrow keys step through the animation list, and keys 1–3 toggle the
 * sword, the shield and the armored model. Each change crossfades the plain and armored models
 * identically, so either can be shown in sync. Every frame it also shows or hides props, ties the
 * chest and lever animations to the character's clip time, and fires footstep, swoosh and
 * armor-noise sounds at fixed points in the clip. The static fields let any code read the current
 * index and models, or set Player_newAnimation to force a re-blend.
 */
using UnityEngine;

public class showCaseAnimation : MonoBehaviour
{
    /// <summary>
    /// Base names; after GetAnimationName adds any "Sword" suffix, the result must exist as a clip
    /// on both adventurer and adventurerArmor.
    /// </summary>
    public string[] animations;
    /// <summary>
    /// Static, so it is shared by every instance and reset to 0 by each Start.
    /// </summary>
    static public int currentAnimationID;
    private string currentAnimationName;
    /// <summary>
    /// Last frame's clip. It is faded out on a switch and compared with the current name to detect
    /// the first frame of a new clip.
    /// </summary>
    private string previousAnimationName;
    private bool showSword = true;
    private bool showShield = true;
    /// <summary>
    /// True while the armored model renders; adds armor noise to movement sounds.
    /// </summary>
    private bool armorPlate;
    public Transform adventurer;
    public Transform adventurerArmor;
    public Transform sword;
    public Transform shield;
    /// <summary>
    /// One-shot: the next Update forces the armored model, re-blends and clears this flag.
    /// </summary>
    public bool isLogin;
    static public Transform Player_adventurerArmor;
    static public Transform Player_adventurer;
    /// <summary>
    /// Cleared once Update handles the re-blend.
    /// </summary>
    static public bool Player_newAnimation;
    public Transform[] footStepAudio;
    public Transform[] footStepAudioRun;
    /// <summary>
    /// The footstep toggle is re-armed 0.4 s after this time, limiting footsteps of either kind to
    /// one per 0.4 s.
    /// </summary>
    private float lastFootStepTime = 0;
    private bool footStepToogle = true;
    
    public Transform swooshAudio;
    private float lastSwooshTime = 0;
    private bool swooshToogle = true;
    
    public Transform noiseAudio;
    private float lastNoiseTime = 0;
    private bool noiseToogle = true;
    
    public Transform treasureChest;
    public Transform lever;
    
 
void Start () {
	currentAnimationID = 0;
	currentAnimationName = GetAnimationName(animations[currentAnimationID]);
	previousAnimationName = currentAnimationName;
	
	// Blend with default weight starts the first clip without stopping any others.
	adventurer.animation.Blend(currentAnimationName);

	Player_adventurerArmor = adventurerArmor;
	Player_adventurer = adventurer;
}
 
void  Update (){	
	
	// Gathers every reason this frame needs a re-blend.
	var newAnimationBool = false;
	
	if(Player_newAnimation)
		newAnimationBool = true;
		
	if (Input.GetKeyDown ("right")){
		newAnimationBool = true;
		currentAnimationID++;
		// Wraps both ways; with 5 entries, pressing right at index 4 gives 0, and pressing left at
		// 0 gives 4.
		if(currentAnimationID >= animations.Length) currentAnimationID = 0;
	}
	
	if (Input.GetKeyDown ("left")){
		newAnimationBool = true;
		currentAnimationID--;
		if(currentAnimationID < 0) currentAnimationID = animations.Length - 1;
	}
	
	// The sword toggle re-blends because GetAnimationName depends on showSword; the shield toggle
	// below does not, as it never changes a clip name.
	if (Input.GetKeyDown ("1"))
		if(showSword){
			showSword = false;
			newAnimationBool = true;
			sword.renderer.enabled = false;
		}else{
			showSword = true;
			newAnimationBool = true;
			sword.renderer.enabled = true;
		}
		
	if (Input.GetKeyDown ("2"))
		if(showShield){
			showShield = false;
			shield.renderer.enabled = false;
		}else{
			showShield = true;
			shield.renderer.enabled = true;
		}
	
	var newModel = false;

	// Both models keep animating; this only swaps which one renders.
	if (Input.GetKeyDown ("3")){
		if(armorPlate == false){
			adventurerArmor.Find("adventureArmor").renderer.enabled = true;
			adventurer.Find("adventurer").renderer.enabled = false;
			armorPlate = true;
		}else{
			adventurerArmor.Find("adventureArmor").renderer.enabled = false;
			adventurer.Find("adventurer").renderer.enabled = true;
			armorPlate = false;
		}
		newAnimationBool = true;
		newModel = true;
	}
	
	if(isLogin){
		isLogin = false;
		
		adventurerArmor.Find("adventureArmor").renderer.enabled = true;
		adventurer.Find("adventurer").renderer.enabled = false;
		armorPlate = true;
		
		newAnimationBool = true;
		newModel = true;
	}
	
	if(newAnimationBool){
		Player_newAnimation = false;
	
		// Rebuilds the name so the current sword state picks the Sword variant.
		currentAnimationName = GetAnimationName(animations[currentAnimationID]);
		
		float normalizedTime;
		
		// One-shot clips restart from 0. Other clips inherit the previous clip's normalized time
		// to keep the stride phase; for example, leaving walk at 2.3 starts run at 2.3.
		if(GetRewind(currentAnimationName))
			normalizedTime = 0;
		else
			normalizedTime = adventurer.animation[previousAnimationName].normalizedTime;
		
		// Weight 0 with fade 0 drops the old clip at once, while the new clip fades up to weight 1
		// over Blend's default fade length.
		adventurer.animation.Blend(previousAnimationName, 0, 0);
		adventurer.animation.Blend(currentAnimationName, 1);
		adventurer.animation[currentAnimationName].normalizedTime = normalizedTime;
		
		adventurerArmor.animation.Blend(previousAnimationName, 0, 0);
		adventurerArmor.animation.Blend(currentAnimationName, 1);
		adventurerArmor.animation[currentAnimationName].normalizedTime = normalizedTime;
		
		// The chest and its first child render only during openChest.
		if(treasureChest != null)
			if(currentAnimationName == "openChest"){
				treasureChest.renderer.enabled = true;
				treasureChest.GetChild(0).renderer.enabled = true;
			}else{
				treasureChest.renderer.enabled = false;
				treasureChest.GetChild(0).renderer.enabled = false;
			}
		
		// The lever's two children render only during the two lever clips.
		if(lever != null)
			if(currentAnimationName == "pullLever" || currentAnimationName == "pullLeverBack"){
				lever.GetChild(0).renderer.enabled = true;
				lever.GetChild(1).renderer.enabled = true;
			}else{
				lever.GetChild(0).renderer.enabled = false;
				lever.GetChild(1).renderer.enabled = false;
			}
	}
	
	// Re-arms each sound 0.4 s after it last played.
	if(Time.time > lastFootStepTime + 0.4f)
	    footStepToogle = true;
	if(Time.time > lastSwooshTime + 0.4f)
	    swooshToogle = true;
	if(Time.time > lastNoiseTime + 0.4f)
	    noiseToogle = true;
	    
	// The shield lag is reset to 0.5 every frame; shieldBlock lowers it to 0.1 so the shield
	// follows more tightly. The shield must carry a heavyLimb.
	var shieldLimb = (heavyLimb)shield.GetComponent("heavyLimb");
	shieldLimb.heavyness = 0.5f;
	
	// Numbers are points in the clip cycle where a sound fires; walking-type clips step at 0.45
	// and 0.95.
	switch (currentAnimationName){
    	case "walk": 
    	case "walkSword": 
    	case "run": 
    	case "runSword": 
    	case "strafeR": 
    	case "strafeRSword": 
    	case "strafeL": 
    	case "strafeLSword": 
    	case "crouchWalk": 
    	case "crouchWalkSword": 
    	case "crouchStrafeR": 
    	case "crouchStrafeRSword": 
    	case "crouchStrafeL": 
    	case "crouchStrafeLSword": 
    	    FootStepSound(0.95f);
    	    FootStepSound(0.45f);
    	    if(armorPlate){
    	        NoiseSound(0.95f);
    	        NoiseSound(0.45f);
    	    }
    	    break;
    	case "sprint": 
    	case "sprintSword": 
    	case "crouchRun": 
    	case "crouchRunSword": 
    	    FootStepRunSound(0.95f);
    	    FootStepRunSound(0.45f);
    	    if(armorPlate){
    	        NoiseSound(0.95f);
    	        NoiseSound(0.45f);
    	    }
    	    break;
		case "jump": 
    	    FootStepSound(0.55f);
			if(armorPlate){
    	        NoiseSound(0.55f);
			}
    	    break;
    	case "swordStrike1":  
    	    // Only on the clip's first frame, the sword is shown if hidden.
    	    if(currentAnimationName != previousAnimationName)
    	        if(!showSword){
			        showSword = true;
			        sword.renderer.enabled = true;
			    }
    	    SwooshSound(0.3f);
    	    break;
    	case "swordStrike1Stuck":  
    	    if(currentAnimationName != previousAnimationName)
    	        if(!showSword){
			        showSword = true;
			        sword.renderer.enabled = true;
			    }
    	    SwooshSound(0.3f);
    	    FootStepRunSound(0.8f);
    	    FootStepSound(0.95f);
    	    if(armorPlate)
    	        NoiseSound(0.8f);
    	    break;
    	case "swordStrike2":  
    	    if(currentAnimationName != previousAnimationName)
    	        if(!showSword){
			        showSword = true;
			        sword.renderer.enabled = true;
			    }
    	    SwooshSound(0.4f);
    	    break;
    	case "swordStrike3":  
    	    if(currentAnimationName != previousAnimationName)
    	        if(!showSword){
			        showSword = true;
			        sword.renderer.enabled = true;
			    }
    	    FootStepRunSound(0.1f);
    	    FootStepRunSound(0.28f);
    	    FootStepRunSound(0.4f);
    	    FootStepSound(0.8f);
    	    FootStepSound(0.95f);
    	    SwooshSound(0.5f);
    	    if(armorPlate){
    	        NoiseSound(0.28f);
    	        NoiseSound(0.8f);
    	    }
    	    break;
    	case "die1":  
    	case "die2":  
    	    // On entering a death, the shield and sword are hidden once.
    	    if(currentAnimationName != previousAnimationName){
    	        if(showShield){
			        showShield = false;
			        shield.renderer.enabled = false;
			    }
				if(showSword){
					showSword = false;
					sword.renderer.enabled = false;
				}
			}
    	    FootStepRunSound(0.48f);
    	    FootStepSound(0.8f);
    	    if(armorPlate){
    	        NoiseSound(0.48f);
    	        NoiseSound(0.8f);
    	    }
    	    break;
    	case "shieldBlock":   
    		// Overrides the 0.5 set above for this frame only.
    		shieldLimb.heavyness = 0.1f;
    	    if(currentAnimationName != previousAnimationName){
    	        if(!showShield){
			        showShield = true;
			        shield.renderer.enabled = true;
			    }
				if(!showSword){
					showSword = true;
					sword.renderer.enabled = true;
				}
			}
    	    break;
		case "openChest":
    	    if(currentAnimationName != previousAnimationName){
    	        if(showShield){
			        showShield = false;
			        shield.renderer.enabled = false;
			    }
				if(showSword){
					showSword = false;
					sword.renderer.enabled = false;
				}
			}
			// Starts the chest clip if needed, then locks its time to the character's openChest
			// time so the lid tracks the hands.
			if(!treasureChest.animation.IsPlaying("open"))
				treasureChest.animation.Play("open");

			treasureChest.animation["open"].normalizedTime = adventurer.animation["openChest"].normalizedTime;
			break;
		case "swordStance":
			if(currentAnimationName != previousAnimationName)
				if(!showSword){
			        showSword = true;
			        sword.renderer.enabled = true;
			    }
			break;
		case "pullLever": 
		case "pullLeverBack":
    	    if(currentAnimationName != previousAnimationName){
    	        if(showShield){
			        showShield = false;
			        shield.renderer.enabled = false;
			    }
				if(showSword){
					showSword = false;
					sword.renderer.enabled = false;
				}
			}
			// Plays the lever clip matching the direction and slaves its time to the character's
			// clip.
			if(currentAnimationName == "pullLever"){
				if(!lever.animation.IsPlaying("leverPull"))
					lever.animation.Play("leverPull");
				lever.animation["leverPull"].normalizedTime = adventurer.animation["pullLever"].normalizedTime;
			}else{
				if(!lever.animation.IsPlaying("leverPullBack"))
					lever.animation.Play("leverPullBack");
				lever.animation["leverPullBack"].normalizedTime = adventurer.animation["pullLeverBack"].normalizedTime;
			}
			break;
	}
	
	// Must run last: the next frame's first-frame checks and fade-out use this value.
	previousAnimationName = currentAnimationName;
	
}
 
/// <summary>
/// With showSword on, appends "Sword" to the eleven listed base names, so "crouch" becomes
/// "crouchSword". Any other name, such as "jump", is returned unchanged; with the sword hidden,
/// every name is unchanged.
/// </summary>
string GetAnimationName(string animationName){
	if(showSword)
		switch (animationName){
    		case "idle": 
    			animationName = animationName + "Sword";
    		break;
    		case "walk": 
    			animationName = animationName + "Sword";
    		break;
    		case "run":
    			animationName = animationName + "Sword";
    		break;
    		case "sprint": 
    			animationName = animationName + "Sword";
    		break;
    		case "strafeR": 
    			animationName = animationName + "Sword";
    		break;
    		case "strafeL": 
    			animationName = animationName + "Sword";
    		break;
    		case "crouch": 
    			animationName = animationName + "Sword";
    		break;
    		case "crouchWalk":  
    			animationName = animationName + "Sword";
    		break;
  			case "crouchRun": 
    			animationName = animationName + "Sword";
   			break;
   			case "crouchStrafeR":
				animationName = animationName + "Sword";
   			break;
   			case "crouchStrafeL":
				animationName = animationName + "Sword";
   			break;
		}
		
		return animationName;
}
 
/// <summary>
/// True for one-shot actions (jump, sword stance and strikes, deaths, chest, lever), which Update
/// restarts at time 0; any other name returns false and inherits the previous clip's time.
/// </summary>
bool GetRewind(string animationName){
	switch (animationName){
    	case "jump": 
    	    return true;
		case "swordStance":
			return true;
    	case "swordStrike1":  
    	    return true;
    	case "swordStrike1Stuck":  
    	    return true;
    	case "swordStrike2":  
    	    return true;
    	case "swordStrike3":  
    	    return true;
    	case "die1":  
    	    return true;
    	case "die2":  
    	    return true;
    	case "openChest":  
    	    return true;
    	case "pullLever":  
    	    return true;
    	case "pullLeverBack":  
    	    return true;
	}

	return false;
}
 
/// <summary>
/// Takes the fractional clip time, so 2.47 becomes 0.47, which is within 0.1 of 0.45 and fires. It
/// plays a random clip from footStepAudio at random pitch and volume. Random.Range on ints excludes
/// the top, so the index stays inside the array.
/// </summary>
void  FootStepSound (float normalizedTime){
	var animationTime = adventurer.animation[currentAnimationName].normalizedTime - Mathf.Floor(adventurer.animation[currentAnimationName].normalizedTime);
	if(Mathf.Abs(animationTime - normalizedTime) < 0.1f)
		if(footStepToogle){
			int rSound = Random.Range(0, footStepAudio.Length);
			footStepAudio[rSound].audio.Play();
			footStepAudio[rSound].audio.pitch = Random.Range(0.65f, 0.75f);
			footStepAudio[rSound].audio.volume = Random.Range(0.45f, 0.55f);
			lastFootStepTime = Time.time;
			footStepToogle = false;
		}
}
 
/// <summary>
/// Same test and shared footstep toggle, but uses footStepAudioRun with higher pitch and volume
/// ranges.
/// </summary>
void  FootStepRunSound (float normalizedTime){
	var animationTime = adventurer.animation[currentAnimationName].normalizedTime - Mathf.Floor(adventurer.animation[currentAnimationName].normalizedTime);
	if(Mathf.Abs(animationTime - normalizedTime) < 0.1f)
		if(footStepToogle){
			int rSound = Random.Range(0, footStepAudioRun.Length);
			footStepAudioRun[rSound].audio.Play();
			footStepAudioRun[rSound].audio.pitch = Random.Range(0.75f, 0.85f);
			footStepAudioRun[rSound].audio.volume = Random.Range(0.65f, 0.75f);
			lastFootStepTime = Time.time;
			footStepToogle = false;
		}
}
 
/// <summary>
/// Has its own toggle, so it can sound alongside footsteps in the same frame.
/// </summary>
void  SwooshSound (float normalizedTime){
	var animationTime = adventurer.animation[currentAnimationName].normalizedTime - Mathf.Floor(adventurer.animation[currentAnimationName].normalizedTime);
	if(Mathf.Abs(animationTime - normalizedTime) < 0.1f)
		if(swooshToogle){
			swooshAudio.audio.Play();
			swooshAudio.audio.pitch = Random.Range(0.9f, 1.2f);
			swooshAudio.audio.volume = Random.Range(0.65f, 0.75f);
			lastSwooshTime = Time.time;
			swooshToogle = false;
		}
}
 
/// <summary>
/// Armor noise with its own toggle; Update calls it only while armorPlate is set.
/// </summary>
void  NoiseSound (float normalizedTime){
	var animationTime = adventurer.animation[currentAnimationName].normalizedTime - Mathf.Floor(adventurer.animation[currentAnimationName].normalizedTime);
	if(Mathf.Abs(animationTime - normalizedTime) < 0.1f)
		if(noiseToogle){
			noiseAudio.audio.Play();
			noiseAudio.audio.pitch = Random.Range(1f, 1.3f);
			noiseAudio.audio.volume = Random.Range(0.65f, 0.75f);
			lastNoiseTime = Time.time;
			noiseToogle = false;
		}
}
}
