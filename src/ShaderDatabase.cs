using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// White fades over the whole screen: WhiteIn clears a white cover, WhiteOut brings it back.
/// </summary>
[Serializable]
public class ShaderDatabase : MonoBehaviour
{
	public float fadeLength = 2f;
	private GameObject white;

	public virtual IEnumerator WhiteIn()
	{
		SetAlpha(1);
		var time = 0.0f;

		while (time < fadeLength)
		{
			time += Time.deltaTime;
			SetAlpha(Mathf.InverseLerp(fadeLength, 0, time));
			yield return null;
		}

		// Snaps alpha to exactly 0, because the last step can overshoot.
		SetAlpha(0);
	}

	public virtual IEnumerator WhiteOut()
	{
		SetAlpha(0);
		var time = 0.0f;

		while (time < fadeLength)
		{
			time += Time.deltaTime;
			SetAlpha(Mathf.InverseLerp(0, fadeLength, time));
			yield return null;
		}

		SetAlpha(1);
	}

	/// <summary>
	/// The cover is made on first need, because WhiteIn is started from other scripts' Start, which
	/// may run before this one's.
	/// </summary>
	private void SetAlpha(float alpha)
	{
		if (white == null)
		{
			var whiteTexture = new Texture2D(1, 1);
			whiteTexture.SetPixel(0, 0, Color.white);
			whiteTexture.Apply();
			white = new GameObject("White");
			white.AddComponent(typeof(GUITexture));
			// The z value orders GUITextures, so the cover at 1000 draws over everything else.
			white.transform.position = new Vector3(0.5f, 0.5f, 1000);
			white.guiTexture.texture = whiteTexture;
		}

		var color = white.guiTexture.color;
		color.a = alpha;
		white.guiTexture.color = color;
	}
}
