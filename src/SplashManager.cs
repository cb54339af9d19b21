/*
 * Loops the splashes textures full-screen, fading each in from black, holding it, then fading back
 * to black before showing the next. Start builds two GUITexture objects: a one-pixel black cover
 * at z 500 and the splash at z 400. Update launches the fadeAnim coroutine whenever canUpdate is
 * true. The coroutine clears canUpdate at once and sets it again only after switching to the next
 * texture, so one cycle runs at a time.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SplashManager : MonoBehaviour
{
	public GUISkin skin;
	public Texture[] splashes;
	public float fadeLength = 3f;
	public float waitLength = 5f;
	private int currentSplash;
	private GameObject fade;
	private GameObject splash;
	private bool canUpdate;

	public virtual void Start()
	{
		// The screen stays on while the splashes loop.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		currentSplash = 0;
		canUpdate = true;
		var blackTexture = new Texture2D(1, 1);
		blackTexture.SetPixel(0, 0, Color.black);
		blackTexture.Apply();
		fade = new GameObject("Fade");
		fade.AddComponent(typeof(GUITexture));
		fade.transform.position = new Vector3(0.5f, 0.5f, 500);
		fade.guiTexture.texture = blackTexture;
		splash = new GameObject("Splash");
		splash.AddComponent(typeof(GUITexture));
		splash.transform.position = new Vector3(0.5f, 0.5f, 400);
		splash.guiTexture.texture = splashes[currentSplash];
	}

	public virtual IEnumerator fadeAnim()
	{
		canUpdate = false;
		var color = fade.guiTexture.color;
		color.a = 1;
		fade.guiTexture.color = color;
		var time = 0.0f;

		while (time < fadeLength)
		{
			time += Time.deltaTime;
			// Alpha falls from 1 to 0 over fadeLength seconds; with fadeLength 3, at time 1.5 it
			// is 0.5.
			var alpha = Mathf.InverseLerp(fadeLength, 0, time);
			color = fade.guiTexture.color;
			color.a = alpha;
			fade.guiTexture.color = color;
			yield return null;
		}

		color = fade.guiTexture.color;
		color.a = 0;
		fade.guiTexture.color = color;
		yield return null;
		time = 0.0f;

		while (time < waitLength)
		{
			time += Time.deltaTime;
			yield return null;
		}

		yield return null;
		time = 0.0f;

		while (time < fadeLength)
		{
			time += Time.deltaTime;
			var alpha = Mathf.InverseLerp(0, fadeLength, time);
			color = fade.guiTexture.color;
			color.a = alpha;
			fade.guiTexture.color = color;
			yield return null;
		}

		color = fade.guiTexture.color;
		color.a = 1;
		fade.guiTexture.color = color;
		yield return null;
		++currentSplash;

		// Wraps back to the first texture after the last one.
		if (currentSplash >= splashes.Length)
			currentSplash = 0;

		splash.guiTexture.texture = splashes[currentSplash];
		canUpdate = true;
	}

	public virtual void Update()
	{
		if (!canUpdate)
			return;

		// StartCoroutine runs fadeAnim up to its first yield before returning, so canUpdate is
		// already false on the next frame and no second cycle starts.
		StartCoroutine(fadeAnim());
	}
}
