/*
 * Moves this object forward along its own z axis at Speed units per second, independent of frame
 * rate.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraFlyScript : MonoBehaviour
{
	public int Speed = 2;

	public virtual void Update() => transform.Translate(Vector3.forward * Time.deltaTime * Speed);
}
