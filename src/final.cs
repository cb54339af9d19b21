/*
 * At the finish trigger, the runner idles and goes silent. A white-out starts 3 seconds later, and
 * the about scene loads after 3 more.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class final : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Unity runs an IEnumerator trigger handler as a coroutine, which lets it wait between steps.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		sprinter.Runner_Status = "Final";
		GameObject.Find("sprint").animation.CrossFade("idle", 1f);
		GameObject.Find("sprint").audio.Stop();
		yield return new WaitForSeconds(3f);
		var ShaderGUI = Camera.main.GetComponent<ShaderDatabase>();
		ShaderGUI.StartCoroutine(ShaderGUI.WhiteOut());
		yield return new WaitForSeconds(3f);
		Application.LoadLevel("about");
	}
}
