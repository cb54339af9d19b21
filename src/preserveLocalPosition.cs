/*
 * Records each bone's local position and scale at start and writes them back after every frame's
 * animation, so only bone rotations come from animation.
 */
using UnityEngine;

public class preserveLocalPosition : MonoBehaviour
{
    private Vector3[] boneLocalPosition;
    private Vector3[] boneLocalScale;
    public SkinnedMeshRenderer skinnedMeshRenderer;
    
 
 
void Start () {
	boneLocalPosition = new Vector3[skinnedMeshRenderer.bones.Length];
	boneLocalScale = new Vector3[skinnedMeshRenderer.bones.Length];
	for(var i = 0; i < skinnedMeshRenderer.bones.Length; i++){
		boneLocalPosition[i] = skinnedMeshRenderer.bones[i].localPosition;
		boneLocalScale[i] = skinnedMeshRenderer.bones[i].localScale;
	}
}
 
/// <summary>
/// Arrays follow the bone order captured in Start, so the bone list must not grow afterwards.
/// </summary>
void LateUpdate () {
	 for(var i = 0; i < skinnedMeshRenderer.bones.Length; i++){
		skinnedMeshRenderer.bones[i].localPosition = boneLocalPosition[i];
		skinnedMeshRenderer.bones[i].localScale = boneLocalScale[i];
	 }
}
}
