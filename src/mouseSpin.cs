/*
 * While the left mouse button is held, spins the object about world Y against horizontal mouse
 * motion.
 */
using UnityEngine;

public class mouseSpin : MonoBehaviour
{
    
 
void  Update (){
	if(Input.GetMouseButton(0)){
	    Vector3 spinRotation = transform.rotation.eulerAngles;
	    spinRotation.y += Input.GetAxis("Mouse X") * Time.deltaTime * -100;
	    transform.rotation = Quaternion.Euler(spinRotation);
	}
}
}
