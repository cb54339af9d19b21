using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the player's scenes by its typed commands, keeping what it prints.</summary>
public abstract class Game
{
	protected readonly List<string> printed = new List<string>();

	protected Game()
	{
		Scenes.Register();
		Engine.Report = printed.Add;
		Engine.quit = false;
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
	}

	protected void Play(string scene, params string[] commands)
	{
		Engine.Load(scene);
		Do(commands);
	}

	protected static void Do(params string[] commands)
	{
		foreach (var command in commands)
			Program.Execute(command);
	}

	/// <summary>Plays frame by frame until the condition holds, for at most a minute.</summary>
	protected static void WaitUntil(Func<bool> condition)
	{
		for (var frame = 0; !condition(); frame++)
		{
			Assert.True(frame < 3000, "timed out");
			Do("wait 0.02");
		}
	}

	protected static Transform Find(string name) => GameObject.Find(name).transform;

	protected static bool Drawn(string kind, string text) => GUI.controls.Any(c => c.kind == kind && c.text == text);
}
