/*
 * Sets the main texture's mipmap bias to s once.
 */
using UnityEngine;

public class mipmap : MonoBehaviour
{
    public float s = -0.5f;
    
 
void  Start (){
	renderer.material.mainTexture.mipMapBias = s;
}
}
