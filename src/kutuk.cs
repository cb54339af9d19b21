/*
 * On any trigger entry, plays the sprint object's die2 animation, sets the shared runner state to
 * Die and turns off its gravity.
 */
using System;
using UnityEngine;

[Serializable]
public class kutuk : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		GameObject.Find("sprint").animation.CrossFade("die2");
		sprinter.Runner_Status = "Die";
		GameObject.Find("sprint").rigidbody.useGravity = false;
	}
}
