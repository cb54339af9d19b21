// The host's part, which Unity plays: it registers the game's scenes, loads the first one and plays
// it from typed commands, printing what a player would see and hear.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	private const string Help = "commands: wait SECONDS | click TEXT | key NAME | drag DX SECONDS | touch X Y began|ended | show | quit";

	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.Load(args.Length > 0 ? args[0] : "intro");
		string line;

		// Input ends on the quit flag, at end of input (ReadLine gives null) or on the word quit.
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Execute(line);
	}

	public static void Execute(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// numbers[k] goes with words[k + 1]. A word that is not a number gives NaN, which the
		// guards below reject. Invariant culture makes "0.5" read the same under any locale.
		var numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : float.NaN).ToArray();

		switch (words.FirstOrDefault())
		{
			case "wait" when numbers.Length == 1 && !float.IsNaN(numbers[0]):
				Engine.Play(numbers[0]);
				break;
			case "click" when words.Length > 1:
				// The trimmed line starts with "click" and a space, so Substring(6) drops both.
				// The last Trim removes extra spaces, while spaces inside the text, as in "New
				// Game", stay.
				GUI.click = line.Trim().Substring(6).Trim();
				// Cleared first, so a true value after the frame comes from this click.
				GUI.clicked = false;
				var text = GUI.click;
				Engine.Frame();

				if (!GUI.clicked)
					Engine.Report("no button " + text);
				break;
			case "key" when words.Length == 2:
				Input.keysDown.Add(words[1]);
				Engine.Frame();
				break;
			case "drag" when numbers.Length == 2 && !numbers.Any(float.IsNaN):
				// The button and offset hold for the whole wait and are reset afterwards, so later
				// frames see no drag.
				Input.mouseButton0 = true;
				Input.mouseX = numbers[0];
				Engine.Play(numbers[1]);
				Input.mouseButton0 = false;
				Input.mouseX = 0;
				break;
			// Three numbers means four words, the last being the phase. That word's own number is
			// NaN, so only x and y are tested, through their sum, which is NaN if either is.
			case "touch" when numbers.Length == 3 && (words[3] == "began" || words[3] == "ended") && !float.IsNaN(numbers[0] + numbers[1]):
				Input.touches = new[] { new Touch { position = new Vector2(numbers[0], numbers[1]), phase = words[3] == "began" ? TouchPhase.Began : TouchPhase.Ended } };
				Engine.Frame();
				break;
			case "show":
				Show();
				break;
			default:
				Engine.Report(Help);
				break;
		}
	}

	/// <summary>The scene, the controls drawn in the last frame, then each object.</summary>
	private static void Show()
	{
		Engine.Report("scene " + Engine.loadedLevelName);

		foreach (var (kind, text, rect) in GUI.controls)
			Engine.Report($"gui {kind} \"{text?.Replace("\n", "\\n")}\" {rect}");

		foreach (var gameObject in Engine.Objects)
		{
			var transform = gameObject.transform;
			var line = $"object {gameObject.name} at {transform.position} turned {transform.rotation.eulerAngles}";

			if (gameObject.renderer != null)
				line += gameObject.renderer.enabled ? " shown" : " hidden";

			if (gameObject.guiTexture is GUITexture texture)
				line += FormattableString.Invariant($" guiTexture \"{texture.texture?.name}\" alpha {texture.color.a:0.##} inset {texture.pixelInset}");

			if (gameObject.animation is Animation animation && animation.Cast<AnimationState>().Any(s => animation.IsPlaying(s.name)))
				line += " playing" + string.Concat(animation.Cast<AnimationState>().Where(s => animation.IsPlaying(s.name))
					.Select(s => FormattableString.Invariant($" {s.name}@{s.normalizedTime:0.##}")));

			Engine.Report(line);
		}
	}
}
