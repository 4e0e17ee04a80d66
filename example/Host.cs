// The host's part of the Unity player: builds each scene's objects as Unity would load them from the
// scene files and the inspector's values (no scene file is written; art and sound are blank
// placeholders), runs the frames, and turns typed commands into a player's input. One command a line
// on stdin; after each, one status line on stdout.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	/// <summary>The build order.</summary>
	public static readonly string[] Scenes = { "BaseScene", "MainScene", "SceneLevel1", "SceneLevel2", "SceneLevel3", "CreditsScene" };
	/// <summary>Where each level's Respawn stands, far enough apart that one level's spawn touches nothing in the next.</summary>
	public static readonly float[] RespawnX = { 0, 20, 40 };

	public static Player player;
	public static Animator playerAnimator;
	public static AudioSource music;
	public static GameObject control;
	public static GameObject exitPanel;
	public static GameObject commit;
	public static GameObject cancel;
	public static Tracker ghost;
	public static Renderer background;
	public static FollowCamera follower;

	public static void Main(string[] args)
	{
		if (args.Length > 0 && Array.IndexOf(Scenes, args[0]) < 0)
		{
			Console.Error.WriteLine("Scenes: " + string.Join(", ", Scenes));
			Environment.Exit(2);
		}
		Start(args.Length > 0 ? args[0] : null);
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
				continue;
			try
			{
				Console.WriteLine(Command(line));
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("bad command: " + line);
			}
		}
	}

	/// <summary>Starts at that scene (null: scene 0), as the player or the editor's play button does.</summary>
	public static void Start(string scene)
	{
		Engine.Start(Scenes, Build, scene);
	}

	/// <summary>
	/// wait S | drag DX DY | key E | key Escape | click Commit | click Cancel | send NAME: applies it,
	/// runs one frame (wait: S seconds of frames) and returns the status line.
	/// </summary>
	public static string Command(string line)
	{
		string[] words = line.Trim().Split(' ');
		Action input = null;
		int frames = 1;
		switch (words[0])
		{
		case "wait":
			frames = (int)Math.Round(Number(words[1]) / Engine.FrameTime);
			break;
		case "drag":
			Vector2 delta = new Vector2(Number(words[1]), Number(words[2]));
			input = () => Engine.Send(control, "OnDrag", delta);
			break;
		case "key":
			Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			break;
		case "click":
			GameObject button = words[1] == "Commit" ? commit : words[1] == "Cancel" ? cancel : null;
			if (button == null)
				return "unknown button: " + words[1];
			input = () => Engine.Send(button, "OnClick");
			break;
		case "send":
			input = () => Engine.Broadcast(words[1]);
			break;
		default:
			return "unknown command: " + line;
		}
		for (int i = 0; i < frames && !Engine.HasQuit; i++)
		{
			Engine.RunFrame(input);
			input = null;
		}
		return Status();
	}

	public static string Status()
	{
		bool hasPlayer = player;
		Camera camera = Camera.main;
		Fog fog = camera != null ? camera.GetComponent<Fog>() : null;
		return "scene=" + Application.loadedLevelName
			+ " player=" + (hasPlayer ? Point(player.transform.position) : "-")
			+ " face=" + (hasPlayer ? Mathf.Sign(playerAnimator.transform.localScale.x).ToString(CultureInfo.InvariantCulture) : "-")
			+ " life=" + (hasPlayer ? Number(player.CurrentLife) : "-")
			+ " fear=" + (hasPlayer ? Number(player.CurrentFear) : "-")
			+ " walk=" + (hasPlayer ? Flag(playerAnimator.GetBool("Walking")) : "-")
			+ " ground=" + (hasPlayer ? Flag(playerAnimator.GetBool("BackToTheGround")) : "-")
			+ " ghost=" + (ghost ? Point(ghost.transform.position) : "-")
			+ " cam=" + (camera != null ? Point(camera.transform.position) : "-")
			+ " bg=" + (background ? Number(background.material.mainTextureOffset.x) : "-")
			+ " fog=" + (fog != null ? Number(fog.CurrentRadius) : "-")
			+ " music=" + (music && music.clip != null ? music.clip.name : "-")
			+ " playing=" + (music ? Flag(music.isPlaying) : "-")
			+ " time=" + Number(Time.timeScale)
			+ " panel=" + (exitPanel ? Flag(exitPanel.activeSelf) : "-")
			+ " quit=" + Flag(Engine.HasQuit);
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static string Number(float value)
	{
		return value.ToString("0.00", CultureInfo.InvariantCulture);
	}

	static string Point(Vector3 position)
	{
		return Number(position.x) + "," + Number(position.y);
	}

	static string Flag(bool value)
	{
		return value ? "true" : "false";
	}

	static void Build(string scene)
	{
		switch (scene)
		{
		case "BaseScene":
			BuildBaseScene();
			break;
		case "MainScene":
			new GameObject("MainSceneController").AddComponent<MainSceneController>();
			Place("Main Camera", 0, -10, "MainCamera").AddComponent<Camera>();
			break;
		case "CreditsScene":
			GameObject credits = new GameObject("CreditsSceneController");
			credits.AddComponent<CreditsSceneController>();
			credits.AddComponent<StopAudio>();
			Place("Main Camera", 0, -10, "MainCamera").AddComponent<Camera>();
			break;
		default:
			BuildLevel(RespawnX[Array.IndexOf(Scenes, scene) - 2]);
			break;
		}
	}

	/// <summary>The player, the music and the UI, all kept across loads; Game goes on to SceneLevel1.</summary>
	static void BuildBaseScene()
	{
		GameObject playerObject = Place("Player", 0, 0, "Player");
		player = playerObject.AddComponent<Player>();
		player.multiplyMaterial = new Material();
		player.FearOverTime = 0.02f;
		PlayerController playerController = playerObject.AddComponent<PlayerController>();
		playerObject.AddComponent<CharacterController>();
		playerObject.AddComponent<DontDestroyOnLoad>();
		GameObject sprite = Child(playerObject, "Sprite");
		playerAnimator = sprite.AddComponent<Animator>();
		playerController.playerAnimation = sprite.AddComponent<PlayerAnimationtrigger>();

		GameObject audioObject = Place("Audio", 0, 0, "Audio");
		music = audioObject.AddComponent<AudioSource>();
		AudioManager audioManager = audioObject.AddComponent<AudioManager>();
		audioManager.Audio1 = new AudioClip("Audio1", 2);
		audioManager.Audio2 = new AudioClip("Audio2", 3);
		audioObject.AddComponent<DontDestroyOnLoad>();

		GameObject ui = new GameObject("UI");
		GameController gameController = ui.AddComponent<GameController>();
		ui.AddComponent<DontDestroyOnLoad>();
		control = Child(ui, "Control");
		gameController.controlListener = control.AddComponent<UIEventListener>();
		gameController.playerController = playerController;
		exitPanel = Child(ui, "ExitPanel");
		ExitPanel panel = exitPanel.AddComponent<ExitPanel>();
		gameController.exitPanel = panel;
		commit = Child(exitPanel, "Commit");
		panel.commitListener = commit.AddComponent<UIEventListener>();
		cancel = Child(exitPanel, "Cancel");
		panel.cancleListener = cancel.AddComponent<UIEventListener>();
		exitPanel.SetActive(false);

		new GameObject("Game").AddComponent<Game>();
	}

	/// <summary>
	/// Along x from the Respawn at r: a FEAR zone left of it; to its right a DAMAGE zone, a solid
	/// zone that applies when the player leaves it, the ghost and the exit.
	/// </summary>
	static void BuildLevel(float r)
	{
		Place("Respawn", r, 0, "Respawn");
		GameObject mainCamera = Place("Main Camera", r, -10, "MainCamera");
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<CameraManager>();
		Fog fog = mainCamera.AddComponent<Fog>();
		fog.followPlayer = true;
		fog.mat = new Material();
		background = Place("Background", r, 10, "Untagged").AddComponent<Renderer>();
		background.material = new Material();
		background.gameObject.AddComponent<ParallaxEffect>().parallaxFactor = 0.5f;
		follower = Place("Foreground", r, 5, "Untagged").AddComponent<FollowCamera>();
		Place("Music", r, 0, "Untagged").AddComponent<PlayAudio>();

		Zone("Fear zone", r - 3, 2, true, Modifier.ModiferKind.FEAR, -0.01f).OnStay = true;
		Zone("Damage zone", r + 2, 1, true, Modifier.ModiferKind.DAMAGE, 0.25f).OnEnter = true;
		Zone("Wall", r + 3.5f, 1, false, Modifier.ModiferKind.DAMAGE, 0.1f).OnExit = true;

		GameObject ghostObject = Place("Ghost", r + 5, 0, "Untagged");
		ghostObject.AddComponent<Collider>().isTrigger = true;
		ghost = ghostObject.AddComponent<Tracker>();
		ghostObject.AddComponent<RoundHouseKick>().Ghost = ghost;
		Child(ghostObject, "Sprite").AddComponent<MonsterAnimation>();

		GameObject exit = Place("Exit", r + 10, 0, "Untagged");
		exit.AddComponent<Collider>().isTrigger = true;
		exit.AddComponent<LoadLevel>();
	}

	static ApplyModifiers Zone(string name, float x, float width, bool trigger, Modifier.ModiferKind kind, float value)
	{
		GameObject zone = Place(name, x, 0, "Untagged");
		Collider box = zone.AddComponent<Collider>();
		box.isTrigger = trigger;
		box.size = new Vector3(width, 1, 1);
		ApplyModifiers modifiers = zone.AddComponent<ApplyModifiers>();
		modifiers.modifiers = new System.Collections.Generic.List<Modifier> { new Modifier { kind = kind, value = value } };
		return modifiers;
	}

	static GameObject Place(string name, float x, float z, string tag)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}
}
