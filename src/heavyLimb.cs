/*
 * Makes the listed limbs lag behind their animated rotations. LateUpdate saves the animated pose
 * and shows a stored rotation instead. The next Update restores that pose and slerps the stored
 * rotation toward it; nothing runs while the renderer is disabled.
 */
using UnityEngine;

public class heavyLimb : MonoBehaviour
{
    public Transform[] limbs;
    private Quaternion[] rotations;
    private Quaternion[] animationRotations;
    public float heavyness = 1;
    
 
void  Start (){
	rotations = new Quaternion[limbs.Length];
	animationRotations = new Quaternion[limbs.Length];
	for(var i=0; i < limbs.Length; i++){
	    rotations[i] = limbs[i].localRotation;
	    animationRotations[i] = limbs[i].localRotation;
	}
}
 
void  Update (){
	if(renderer.enabled){
		// The 0.01 floor prevents a division by zero; at 0.02 s per frame and heavyness 0.5, each
		// frame closes 4% of the gap.
		heavyness = Mathf.Max(heavyness, 0.01f);
		for(var i=0; i < limbs.Length; i++){
			limbs[i].localRotation = animationRotations[i];
		    rotations[i] = Quaternion.Slerp(rotations[i], limbs[i].localRotation, Time.deltaTime/heavyness);
		}
    }
}
 
void LateUpdate () {
	if(renderer.enabled){
		for(var i=0; i < limbs.Length; i++){
		    animationRotations[i] = limbs[i].localRotation;
			limbs[i].localRotation = rotations[i];
		}
	}
}
}
