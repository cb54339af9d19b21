/*
 * Behaviour whose Start and Update do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class camera : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
