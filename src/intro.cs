/*
 * Sizes two logo GUITextures to fit the screen, then steps their alpha frame by frame from the
 * Start coroutine before switching scenes. Both start fully transparent, so nothing shows before
 * the first fade begins.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class intro : MonoBehaviour
{
	public Material VortexLogo;
	public Material BraleVioLogo;
	private GameObject Vortex;
	private GameObject BraleVio;
	private GUITexture BraleVioTexture;
	private GUITexture VortexTexture;
	private Color color;

	/// <summary>
	/// Fades the BraleVioLogo texture in and out, then the VortexLogo texture, with 1 s pauses, and
	/// then loads main_menu.
	/// </summary>
	public virtual IEnumerator Start()
	{
		iPhoneSettings.screenCanDarken = false;
		BraleVioTexture = (GUITexture)GameObject.Find("BraleVioLogo").GetComponent("GUITexture");
		// Each colour channel of 128 converts to about 0.5; alpha 0 keeps the logo invisible until
		// it fades in.
		color = new Color32(128, 128, 128, 0);
		BraleVioTexture.color = color;
		VortexTexture = (GUITexture)GameObject.Find("VortexLogo").GetComponent("GUITexture");
		VortexTexture.color = color;
		SetTexturePos(BraleVioTexture);
		SetTexturePos(VortexTexture);

		while (color.a < 1)
		{
			// At 0.3 alpha per second a fade lasts about 3.3 seconds; the last frame can push
			// alpha slightly past 1, and the fade-out starts from that value.
			color.a += Time.deltaTime * 0.3f;
			BraleVioTexture.color = color;
			yield return null;
		}

		yield return new WaitForSeconds(1f);

		while (color.a > 0)
		{
			color.a -= Time.deltaTime * 0.3f;
			BraleVioTexture.color = color;
			yield return null;
		}

		yield return new WaitForSeconds(1f);
		// Resets alpha to 0 for the second logo, since the first fade-out can leave it slightly
		// below zero.
		color = new Color32(128, 128, 123, 0);

		while (color.a < 1)
		{
			color.a += Time.deltaTime * 0.3f;
			VortexTexture.color = color;
			yield return null;
		}

		yield return new WaitForSeconds(1f);

		while (color.a > 0)
		{
			color.a -= Time.deltaTime * 0.3f;
			VortexTexture.color = color;
			yield return null;
		}

		Application.LoadLevel("main_menu");
	}

	public virtual void SetTexturePos(GUITexture texture)
	{
		var textureHeight = texture.texture.height;
		var textureWidth = texture.texture.width;
		var screenHeight = Screen.height;
		var screenWidth = Screen.width;
		var screenAspect = (float)screenWidth / screenHeight;
		var textureAspect = (float)textureWidth / textureHeight;
		float insetHeight;
		float insetWidth;

		// Fits the texture inside the screen while keeping its aspect ratio. On a 1024×768 screen
		// (aspect 1.33), a 256×256 texture is narrower and gets 768×768, while a 512×256 texture
		// is wider and gets 1024×512.
		if (textureAspect == screenAspect)
		{
			insetHeight = screenHeight;
			insetWidth = screenWidth;
		}
		else if (textureAspect <= screenAspect)
		{
			insetHeight = screenHeight;
			insetWidth = screenHeight * textureAspect;
		}
		else
		{
			insetWidth = screenWidth;
			insetHeight = insetWidth / textureAspect;
		}

		// A negative half-size offset centres the inset on the object's screen position.
		texture.pixelInset = new Rect(-(insetWidth / 2), -(insetHeight / 2), insetWidth, insetHeight);
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
	}
}
