// The game's scenes as the host builds them: only the objects, components and placeholder assets
// (blank textures, empty clips named after the fields they fill) that the scripts look up or that
// Unity's inspector would assign.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.Scenes["intro"] = Intro;
		Engine.Scenes["main_menu"] = MainMenu;
		Engine.Scenes["about"] = () => Camera<about>().GuiSkin = new GUISkin();
		Engine.Scenes["score_menu"] = ScoreMenu;
		Engine.Scenes["splash"] = () => Object("splash").AddComponent<SplashManager>().splashes = new Texture[] { Blank("splash1"), Blank("splash2"), Blank("splash3") };
		Engine.Scenes["showcase"] = Showcase;

		for (var number = 1; number <= 6; number++)
		{
			// Copied on each pass: the for variable is shared by all passes, so a lambda reading
			// number would see 7 once the loop ends. Only level6 gets the finish that plays the
			// finale.
			var last = number == 6;
			Engine.Scenes["level" + number] = () => Level(last);
		}
	}

	private static GameObject Object(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
	{
		var gameObject = new GameObject(name);
		// x, y and z are local to parent when one is given.
		gameObject.transform.parent = parent;
		gameObject.transform.localPosition = new Vector3(x, y, z);
		return gameObject;
	}

	private static Texture2D Blank(string name, int width = 1, int height = 1) => new Texture2D(width, height) { name = name };

	private static AudioClip Clip(string name) => new AudioClip { name = name };

	private static Renderer Shown(GameObject gameObject, bool shown = true)
	{
		var renderer = gameObject.AddComponent<Renderer>();
		renderer.enabled = shown;
		return renderer;
	}

	/// <summary>"Main Camera", with a Camera and the given script.</summary>
	private static T Camera<T>(Transform parent = null) where T : Component
	{
		// Named "Main Camera" so that Camera.main and GameObject.Find can reach it.
		var camera = Object("Main Camera", parent: parent);
		camera.AddComponent<Camera>();
		return camera.AddComponent<T>();
	}

	private static void Intro()
	{
		Camera<intro>();
		Object("BraleVioLogo", 0.5f, 0.5f).AddComponent<GUITexture>().texture = Blank("BraleVioLogo", 512, 512);
		Object("VortexLogo", 0.5f, 0.5f).AddComponent<GUITexture>().texture = Blank("VortexLogo", 1024, 256);
	}

	private static void MainMenu()
	{
		var menu = Camera<main_menu>();
		menu.Logo = Blank("Logo", 250, 114);
		menu.Skin = new GUISkin();
		menu.gameObject.AddComponent<ShaderDatabase>();
	}

	private static void ScoreMenu()
	{
		var menu = Camera<score_menu>();
		menu.Skin = new GUISkin();
		menu.BestScore = Blank("BestScore", 168, 76);
		menu.gameObject.AddComponent<ShaderDatabase>();
	}

	/// <summary>A trigger box with the given script.</summary>
	private static GameObject Box<T>(string name, float x, float y, float z, float width, float height, float depth) where T : Component
	{
		var box = Object(name, x, y, z);
		// The collider comes before the script, whose Awake runs inside AddComponent and so can
		// already reach it.
		box.AddComponent<Collider>().size = new Vector3(width, height, depth);
		box.AddComponent<T>();
		return box;
	}

	/// <summary>
	/// The runner starts in the middle lane (z -4.5) of a track whose lanes lie at z 0, -4.5 and -8.
	/// The first platform ends at x 40 with the falling edge; the next starts 3 units later.
	/// </summary>
	private static void Level(bool last)
	{
		var sprint = Object("sprint", 0, 0.1f, -4.5f);
		// sprinter's Awake runs inside this call, before the animation, audio source, rigidbody
		// and collider below exist.
		var runner = sprint.AddComponent<sprinter>();

		// Each public AudioClip field gets a clip of its own name, so its sounds print as "sound
		// Snd_Jump1" and the like.
		foreach (var field in typeof(sprinter).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(runner, Clip(field.Name));

		var animation = sprint.AddComponent<Animation>();
		animation.AddClip("run", 0.8f, true);
		animation.AddClip("jump", 1, false);
		animation.AddClip("fly", 1, true);
		animation.AddClip("idle", 2, true);
		animation.AddClip("die2", 1.5f, false);
		sprint.AddComponent<AudioSource>();
		sprint.AddComponent<Rigidbody>().useGravity = false;
		sprint.AddComponent<Collider>();
		// The camera rides behind and above the runner, looking down the track.
		var camera = Camera<ShaderDatabase>(sprint.transform).gameObject;
		camera.transform.localPosition = new Vector3(-6, 3, 0);
		camera.transform.localRotation = Quaternion.Euler(15, 90, 0);
		camera.AddComponent<level_menu>();
		camera.AddComponent<SwipeManager>();
		// The first ground spans x -5 to 40 and the second 43 to 100, which leaves the 3-unit gap.
		// The edge sits at the first one's end, and the finish at 80 lies on the second.
		Box<sprinter_triger>("ground", 17.5f, 0, -4, 45, 0.2f, 14);
		Box<fall>("edge", 40, 0, -4, 0.5f, 10, 14);
		Box<sprinter_triger>("ground", 71.5f, 0, -4, 57, 0.2f, 14);

		for (var x = 8; x <= 16; x += 4)
		{
			// Coins at x 8, 12 and 16 in the middle lane, three in all.
			var coin = Box<coins>("coin", x, 0.5f, -4.5f, 1, 1, 1);
			coin.AddComponent<AudioSource>().clip = Clip("coin");
			coin.AddComponent<Animation>().AddClip("fly", 1, false);
		}

		// The log lies in the lane at z 0, and the speed pad in the lane at z -8.
		Box<kutuk>("log", 24, 0.5f, 0, 1, 1, 1);
		Box<maxrunner>("speed pad", 12, 0, -8, 2, 0.2f, 3);

		if (last)
			Box<final>("finish", 80, 0, -4, 1, 10, 14);
		else
			Box<level_completed>("finish", 80, 0, -4, 1, 10, 14);
	}

	private static void Showcase()
	{
		string[] animations = { "idle", "walk", "run", "sprint", "strafeR", "strafeL", "crouch", "crouchWalk", "crouchRun", "crouchStrafeR", "crouchStrafeL", "jump", "swordStance", "swordStrike1", "swordStrike1Stuck", "swordStrike2", "swordStrike3", "shieldBlock", "die1", "die2", "openChest", "pullLever", "pullLeverBack" };
		var once = new[] { "jump", "swordStrike1", "swordStrike1Stuck", "swordStrike2", "swordStrike3", "die1", "die2", "openChest", "pullLever", "pullLeverBack" };
		// All 23 clips plus a Sword variant of the first 11, idle to crouchStrafeL, 34 in all.
		var clips = animations.Concat(animations.Take(11).Select(name => name + "Sword")).ToArray();
		var shield = Object("shield");
		Shown(shield);
		var limbs = new[] { Object("strap", 0, 0.2f, 0, shield.transform).transform, Object("rim", 0, -0.2f, 0, shield.transform).transform };
		shield.AddComponent<heavyLimb>().limbs = limbs;
		var sword = Object("sword");
		Shown(sword);

		var adventurer = Object("adventurer");
		adventurer.AddComponent<mouseSpin>();
		// The child shares its parent's name. GameObject.Find("adventurer") gives the parent,
		// because it was made first.
		var body = Object("adventurer", parent: adventurer.transform);
		var skin = body.AddComponent<SkinnedMeshRenderer>();
		skin.material = new Material { mainTexture = Blank("adventurer") };
		skin.bones = new[] { Object("hips", 0, 1, 0, body.transform).transform, Object("spine", 0, 0.3f, 0, body.transform).transform };
		body.AddComponent<mipmap>();
		body.AddComponent<preserveLocalPosition>().skinnedMeshRenderer = skin;
		// Every clip of the character swings the shield's limbs and shifts and swells its bones.
		Action<float> pose = time =>
		{
			foreach (var limb in limbs)
				limb.localRotation = Quaternion.Euler(0, 0, 90);

			foreach (var bone in skin.bones)
			{
				bone.localPosition += new Vector3(0, 0, 0.1f);
				bone.localScale = new Vector3(2, 2, 2);
			}
		};

		var armor = Object("adventurerArmor");
		Shown(Object("adventureArmor", parent: armor.transform), false);

		var (adventurerAnimation, armorAnimation) = (adventurer.AddComponent<Animation>(), armor.AddComponent<Animation>());

		foreach (var name in clips)
		{
			adventurerAnimation.AddClip(name, 1, !once.Contains(name), pose);
			armorAnimation.AddClip(name, 1, !once.Contains(name));
		}

		var chest = Object("treasureChest");
		Shown(chest, false);
		Shown(Object("lid", parent: chest.transform), false);
		chest.AddComponent<Animation>().AddClip("open", 1, false);
		var lever = Object("lever");
		Shown(Object("base", parent: lever.transform), false);
		Shown(Object("handle", parent: lever.transform), false);
		var leverAnimation = lever.AddComponent<Animation>();
		leverAnimation.AddClip("leverPull", 1, false);
		leverAnimation.AddClip("leverPullBack", 1, false);

		var mover = Object("mover", 0, 3, 5);
		mover.transform.localRotation = Quaternion.Euler(0, 90, 20);
		var movement = mover.AddComponent<constantMovement>();
		movement.speed = 2;
		movement.direction = new Vector3(1, 0, 0);
		var camera = Camera<CameraFlyScript>();
		camera.transform.localPosition = new Vector3(0, 1, -10);
		camera.gameObject.AddComponent<camera>();

		var showcase = Object("showcase").AddComponent<showCaseAnimation>();
		showcase.animations = animations;
		showcase.adventurer = adventurer.transform;
		showcase.adventurerArmor = armor.transform;
		showcase.sword = sword.transform;
		showcase.shield = shield.transform;
		showcase.footStepAudio = Sounds("footStep1", "footStep2");
		showcase.footStepAudioRun = Sounds("footStepRun1", "footStepRun2");
		// Sounds returns one transform per name; these two fields take a single one.
		showcase.swooshAudio = Sounds("swoosh")[0];
		showcase.noiseAudio = Sounds("noise")[0];
		showcase.treasureChest = chest.transform;
		showcase.lever = lever.transform;
	}

	/// <summary>An object with an AudioSource playing a clip of its own name, for each name.</summary>
	private static Transform[] Sounds(params string[] names) => names.Select(name =>
	{
		var sound = Object(name);
		sound.AddComponent<AudioSource>().clip = Clip(name);
		return sound.transform;
	}).ToArray();
}
