/*
 * Moves the object each frame along direction, taken in its own axes, at speed units per second.
 * Its z rotation is zeroed for the step so roll does not tilt the path, then put back.
 */
using UnityEngine;

public class constantMovement : MonoBehaviour
{
    public float speed = 1;
    public Vector3 direction;
    
 
void  Update (){
	float zRotation = transform.localRotation.eulerAngles.z;
	Vector3 flatRotation = transform.localRotation.eulerAngles;
	flatRotation.z = 0;
	transform.localRotation = Quaternion.Euler(flatRotation);
	
	transform.position += transform.TransformDirection(direction) * speed * Time.deltaTime;
	
	Vector3 restoredRotation = transform.localRotation.eulerAngles;
	restoredRotation.z = zRotation;
	transform.localRotation = Quaternion.Euler(restoredRotation);
}
}
