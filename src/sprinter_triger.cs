/*
 * Acts as a landing surface. Unless the runner is falling, anything entering it snaps the "sprint"
 * object to 0.1 above this trigger, stops that object's audio and clears the jump and wind flags.
 * It also returns the status to Run and sets Yereindi so the next Update plays the landing sound.
 */
using UnityEngine;
public class sprinter_triger : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void  OnTriggerEnter ( Collider other){
	if (sprinter.Runner_Status != "Fall") {
     GameObject.Find ("sprint").animation.CrossFade ("run");
          var pos = GameObject.Find("sprint").transform.position;
        pos.y = transform.position.y + 0.1f;
    GameObject.Find("sprint").transform.position = pos;
    GameObject.Find("sprint").audio.Stop();
    sprinter.Snd_Wind_isPlaying = false;
    sprinter.Snd_Wind_CanPlaying = false;
    sprinter.Runner_Status = "Run";
    sprinter.Dusus = false;
    sprinter.Yereindi = true;
	}
}
void  OnCollisionEnter ( Collision  collision ){
}
}
