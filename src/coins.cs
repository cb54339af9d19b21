/*
 * On any trigger entry, counts a coin on sprinter and plays this object's sound and fly animation.
 */
using System;
using UnityEngine;

[Serializable]
public class coins : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		++sprinter.CoinsCount;
		audio.Play();
		animation.CrossFade("fly");
	}
}
