/*
 * When a collider leaves this trigger, re-allows the wind sound. Unless the runner is jumping, it
 * also drops the sprint object under gravity into the Fall state.
 */
using System;
using UnityEngine;

[Serializable]
public class fall : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerExit(Collider other)
	{
		sprinter.Snd_Wind_CanPlaying = true;

		if (sprinter.Runner_Status == "Jump")
			return;

		GameObject.Find("sprint").rigidbody.useGravity = true;
		GameObject.Find("sprint").animation.CrossFade("fly");
		sprinter.Runner_Status = "Fall";
		// Records the runner's position at the moment of falling, shifted by (2, 2, 0).
		sprinter.Fall_Camera_Pos = GameObject.Find("sprint").transform.position + new Vector3(2, 2, 0);
	}
}
