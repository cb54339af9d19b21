/*
 * Scrolls a credits text up the screen in a loop and offers a Back button that loads the main_menu
 * scene.
 */
using System;
using UnityEngine;

[Serializable]
public class about : MonoBehaviour
{
	public float Posy;
	public float Posx;
	public string Mesaj;
	public GUISkin GuiSkin;

	public virtual void Start()
	{
		Posy = Screen.height;
		// Centres the 450-pixel-wide label: half the screen width minus half the label width.
		Posx = Screen.width / 2 - 225;
		Mesaj = "VORTEX RUNNER\n\n";
		Mesaj += "Lead Programmer\nSam Carter\nsam.carter@mail.example\n\n";
		Mesaj += "Programmer\nJordan Lee\njordan.lee@mail.example\n\n";
		Mesaj += "Sounds\nSam Carter\n\n";
		Mesaj += "Music\nStudio Tones\nwww.studiotones.example\n\n";
		Mesaj += "Test\nJordan Lee\n";
		Mesaj += "Sam Carter\n\n";
		Mesaj += "Support\nJordan Lee\n\n";
		Mesaj += "3D Model & Animation\nSam Carter\n\n";
		Mesaj += "Special Thanks\nMorgan Carter\nCasey Lee\nJordan Lee\n\n";
		Mesaj += "\n\n";
		Mesaj += "BraleVio Studios\n\n";
		Mesaj += "www.bralevio.example\n\n";
		Mesaj += "Facebook: facebook.com/BraleVioStudios\n\n";
		Mesaj += "Copyright© 2012";
	}

	/// <summary>
	/// GUI y grows downward, so lowering Posy by 32 pixels per second moves the text up.
	/// </summary>
	public virtual void Update() => Posy -= Time.deltaTime * 32;

	public virtual void OnGUI()
	{
		GUI.skin = GuiSkin;

		// Once the 850-pixel-tall label has scrolled fully above the top edge, it restarts just
		// below the bottom.
		if (Posy < -850)
			Posy = Screen.height;

		GUI.Label(new Rect(Posx, Posy, 450, 850), Mesaj);

		if (!GUI.Button(new Rect(Screen.width - 100, Screen.height - 100, 100, 100), "Back"))
			return;

		Application.LoadLevel("main_menu");
	}
}
