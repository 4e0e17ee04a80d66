/*
 * Drives the whole game through Host, which starts at a named scene (or the default when null) and
 * takes typed commands such as wait, drag, key, click and send. Each command returns a status line
 * of space-separated name=value fields, which the tests read with Field, while positions, fear and
 * life come straight from Host's objects. Every test begins with Host.Start, because state carries
 * over between tests and they must run one after another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The Unity stand-in's state is static, like Unity's: one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What the game does, driven through the example's scenes with typed commands.</summary>
public class GameTests
{
	/// <summary>
	/// Returns the text after the '=' of the first field that begins with name and '='. For
	/// example, Field("scene=A face=1", "face") gives "1". Because the '=' is part of the match,
	/// "player" never matches "playing=". If no field matches, First throws.
	/// </summary>
	static string Field(string status, string name)
	{
		return status.Split(' ').First(field => field.StartsWith(name + "=")).Substring(name.Length + 1);
	}

	/// <summary>Starts the game and runs until SceneLevel1 has started.</summary>
	static void StartInFirstLevel()
	{
		Host.Start(null);
		Host.Command("wait 0.04");
	}

	static float PlayerX { get { return Host.player.transform.position.x; } }
	static float GhostX { get { return Host.ghost.transform.position.x; } }

	/// <summary>
	/// Steps at most 1000 times 0.02 s, which is 20 s of game time, and fails if the condition
	/// still does not hold.
	/// </summary>
	static void RunUntil(Func<bool> done)
	{
		for (int i = 0; i < 1000 && !done(); i++)
			Host.Command("wait 0.02");
		Assert.True(done());
	}

	[Fact]
	public void StartLoadsTheFirstLevelKeepingPlayerUiAndMusic()
	{
		Host.Start(null);
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		string status = Host.Command("wait 0.04");
		Assert.Equal("SceneLevel1", Field(status, "scene"));
		// The player found before the level load must be the same object afterwards, so it
		// survives the scene change.
		Assert.Same(player, GameObject.FindGameObjectWithTag("Player"));
		Assert.True(Host.control);
		Assert.Equal("Audio1", Field(status, "music"));
		Assert.Equal("true", Field(status, "playing"));
		// About two seconds in, the music has moved on from Audio1 to Audio2 and loops.
		status = Host.Command("wait 2.1");
		Assert.Equal("Audio2", Field(status, "music"));
		Assert.Equal("true", Field(status, "playing"));
		Assert.True(Host.music.loop);
	}

	[Fact]
	public void DragWalksAndKeepsWalkingTheWayItPoints()
	{
		StartInFirstLevel();
		Host.Command("drag 30 0");
		string status = Host.Command("wait 0.1");
		Assert.Equal("1", Field(status, "face"));
		Assert.Equal("true", Field(status, "walk"));
		float x = PlayerX;
		Host.Command("wait 0.1");
		Assert.True(PlayerX > x);
		Host.Command("drag -30 0");
		x = PlayerX;
		status = Host.Command("wait 0.1");
		Assert.True(PlayerX < x);
		Assert.Equal("-1", Field(status, "face"));
		Host.Command("drag 30 0");
		// Releasing the drag keeps the last facing of -1, not the facing of the drag before it.
		status = Host.Command("drag 0 0");
		Assert.Equal("-1", Field(status, "face"));
	}

	[Fact]
	public void SteepUpwardDragJumpsAndFlatOneSteers()
	{
		StartInFirstLevel();
		// The upward drag 1 2 jumps at once: the player leaves the ground, climbs above 3 and
		// lands back at x 0.
		string status = Host.Command("drag 1 2");
		Assert.Equal("false", Field(status, "ground"));
		float top = 0;
		while (Host.player.transform.position.y > 0)
		{
			top = Math.Max(top, Host.player.transform.position.y);
			status = Host.Command("wait 0.02");
		}
		Assert.True(top > 3);
		Assert.Equal(0, PlayerX);
		status = Host.Command("wait 0.02");
		Assert.Equal("true", Field(status, "ground"));
		status = Host.Command("drag 2 1");
		// The flatter drag 2 1 keeps y at 0.00, the second part of player=x,y, yet moves the
		// player right.
		Assert.Equal("0.00", Field(status, "player").Split(',')[1]);
		Assert.True(PlayerX > 0);
	}

	[Fact]
	public void FearToggleFallsWithTimeAndSizesTheFog()
	{
		StartInFirstLevel();
		Fog fog = Camera.main.GetComponent<Fog>();
		// With a pulse speed of pi/2, at about 1 s the mask alpha must equal the base intensity
		// plus the full pulse intensity.
		fog.FogPulseSpeed = (float)Math.PI / 2;
		while (Time.time < 0.999f)
			Host.Command("wait 0.02");
		Assert.Equal(fog.RefFogIntensity + fog.FogPulseIntensity, fog.mat.GetFloat("_MaskAlpha"), 4);

		// The first E sets fear to 0.2 with the fear tint, and the second sets it to 0.8 with the
		// brave tint. Tint channels never exceed 1.
		Host.Command("key E");
		Assert.Equal(0.2f, Host.player.CurrentFear);
		Color tint = Host.player.multiplyMaterial.GetColor("_Color");
		Assert.Equal(Host.player.FearColor, tint);
		Assert.True(tint.r <= 1 && tint.g <= 1 && tint.b <= 1);
		Vector3 centre = Camera.main.WorldToScreenPoint(Host.player.transform.position);
		Assert.Equal(centre.x, fog.mat.GetFloat("_xCenter"));
		Assert.Equal(centre.y, fog.mat.GetFloat("_yCenter"));
		// The fog centres on the player's screen point, and its radius stays within one radius
		// pulse of RefRadius times fear.
		Assert.InRange(fog.CurrentRadius - fog.RefRadius * Host.player.CurrentFear, -fog.RadiusPulseIntensity, fog.RadiusPulseIntensity);

		Host.Command("key E");
		Assert.Equal(0.8f, Host.player.CurrentFear);
		tint = Host.player.multiplyMaterial.GetColor("_Color");
		Assert.Equal(Host.player.BraveColor, tint);
		Assert.True(tint.r <= 1 && tint.g <= 1 && tint.b <= 1);
		Host.Command("wait 1");
		// After 1 s fear has dropped by FearOverTime, so that value is a loss per second.
		Assert.Equal(0.8f - Host.player.FearOverTime, Host.player.CurrentFear, 3);
		Host.Command("key E");
		// Twelve more seconds bring fear to 0, and it goes no lower.
		Host.Command("wait 12");
		Assert.Equal(0, Host.player.CurrentFear);
	}

	[Fact]
	public void GhostChasesWithinTheRadiusThatFearSetsAndGoesHome()
	{
		StartInFirstLevel();
		Transform sprite = Host.ghost.GetComponentInChildren<MonsterAnimation>().transform;
		Host.Command("wait 0.5");
		// An idle ghost holds at x 5. Raised fear draws it left toward the player while its sprite
		// scale stays positive.
		Assert.Equal(5, GhostX);
		Host.Command("key E");
		Host.Command("wait 1");
		Assert.True(GhostX < 4.5f);
		Assert.True(sprite.localScale.x > 0);
		// Once the player walks off left, the ghost heads back right with a negative sprite scale,
		// then settles between 4.29 and 5 and stays there.
		Host.Command("drag -30 0");
		Host.Command("wait 1");
		float x = GhostX;
		Host.Command("wait 0.1");
		Assert.True(GhostX > x);
		Assert.True(sprite.localScale.x < 0);
		Host.Command("wait 3");
		x = GhostX;
		Assert.InRange(x, 4.29f, 5);
		Host.Command("wait 0.5");
		Assert.Equal(x, GhostX);
	}

	[Fact]
	public void KickPutsTheGhostToSleepAndCallsJump()
	{
		StartInFirstLevel();
		List<bool> jumps = new List<bool>();
		// OnjumpEvent reports true when a jump starts. From that moment the ghost stays frozen for
		// 0.9 s and is moving again by 1.1 s.
		Host.player.GetComponent<PlayerController>().OnjumpEvent += jumping => jumps.Add(jumping);
		Host.Command("key E");
		RunUntil(() => jumps.Contains(true));
		float x = GhostX;
		Host.Command("wait 0.9");
		Assert.Equal(x, GhostX);
		Host.Command("wait 0.2");
		Assert.NotEqual(x, GhostX);
	}

	[Fact]
	public void ZonesApplyOnEnterWhileStayingAndWhenTheCollisionEnds()
	{
		StartInFirstLevel();
		Host.Command("drag 30 0");
		RunUntil(() => PlayerX > 1.1f);
		// Walking right, life drops to 0.75 once past x 1.1, holds there up to 4.3, and falls to
		// 0.65 past 4.6.
		Assert.Equal(0.75f, Host.player.CurrentLife);
		RunUntil(() => PlayerX > 4.3f);
		Assert.Equal(0.75f, Host.player.CurrentLife);
		RunUntil(() => PlayerX > 4.6f);
		Assert.Equal(0.65f, Host.player.CurrentLife, 5);

		Host.Command("drag -30 0");
		// Left of x -1.6, fear rises on every 0.02 s step, so that zone keeps acting while the
		// player stays in it.
		RunUntil(() => PlayerX < -1.6f);
		float fear = Host.player.CurrentFear;
		for (int step = 0; step < 3; step++)
		{
			Host.Command("wait 0.02");
			Assert.True(Host.player.CurrentFear > fear);
			fear = Host.player.CurrentFear;
		}
	}

	[Fact]
	public void ExitLoadsTheNextLevelAndTheLastGoesBackToTheFirst()
	{
		StartInFirstLevel();
		for (int level = 1; level <= 3; level++)
		{
			string scene = Application.loadedLevelName;
			Host.Command("drag 30 0");
			RunUntil(() => Application.loadedLevelName != scene);
			Host.Command("wait 0.02");
			// Levels 1, 2 and 3 give level % 3 of 1, 2 and 0, so the scenes come from indices 3, 4
			// and then 2, wrapping back to the first level. RespawnX uses the same remainders.
			Assert.Equal(Host.Scenes[level % 3 + 2], Application.loadedLevelName);
			Assert.Equal(Host.RespawnX[level % 3], PlayerX);
		}
	}

	[Fact]
	public void EscapeShowsThePanelAndPausesUntilEscapeOrCancelAndCommitQuits()
	{
		StartInFirstLevel();
		// Commit does nothing until the panel is open.
		Assert.Equal("false", Field(Host.Command("click Commit"), "quit"));
		Host.Command("drag 30 0");
		string status = Host.Command("key Escape");
		Assert.Equal("true", Field(status, "panel"));
		Assert.Equal("0.00", Field(status, "time"));
		// While paused, waiting returns the identical status, so nothing advances.
		Assert.Equal(status, Host.Command("wait 0.5"));
		status = Host.Command("key Escape");
		Assert.Equal("false", Field(status, "panel"));
		Assert.Equal("1.00", Field(status, "time"));
		Host.Command("key Escape");
		float x = PlayerX;
		// Cancel closes the panel, and the drag from before Escape carries on, moving the player
		// right.
		status = Host.Command("click Cancel");
		Assert.Equal("false", Field(status, "panel"));
		Host.Command("wait 0.1");
		Assert.True(PlayerX > x);
		Host.Command("key Escape");
		Assert.Equal("true", Field(Host.Command("click Commit"), "quit"));
	}

	[Fact]
	public void CamerasFollowThePlayer()
	{
		StartInFirstLevel();
		Host.Command("drag 30 0");
		Host.Command("wait 0.5");
		Vector3 camera = Camera.main.transform.position;
		// The camera trails the player by at least 0.5 yet has passed 0.5. The follower shares its
		// x and y, and the background scrolls at half the camera x.
		Assert.InRange(camera.x, 0.5f, PlayerX - 0.5f);
		Assert.Equal(camera.x, Host.follower.transform.position.x);
		Assert.Equal(camera.y, Host.follower.transform.position.y);
		Assert.Equal(camera.x * 0.5f, Host.background.material.mainTextureOffset.x, 4);
	}

	[Fact]
	public void MenuAndCreditsLeadOnWithoutAPlayer()
	{
		Host.Start("MainScene");
		// MainScene moves to BaseScene and then to SceneLevel1 on successive waits. The credits
		// and menu messages switch scenes, and exit quits from either scene.
		Assert.Equal("BaseScene", Field(Host.Command("wait 0.02"), "scene"));
		Assert.Equal("SceneLevel1", Field(Host.Command("wait 0.02"), "scene"));
		Host.Start("MainScene");
		Assert.Equal("CreditsScene", Field(Host.Command("send OnCredits"), "scene"));
		Assert.Equal("MainScene", Field(Host.Command("send OnMainMenu"), "scene"));
		Assert.Equal("true", Field(Host.Command("send OnExit"), "quit"));
		Host.Start("CreditsScene");
		Assert.Equal("true", Field(Host.Command("send OnExit"), "quit"));
	}

	[Fact]
	public void MenuAndCreditsRespawnThePlayerAndSteerTheMusic()
	{
		StartInFirstLevel();
		Host.Command("drag 30 0");
		Host.Command("wait 0.3");
		Assert.Equal(0.75f, Host.player.CurrentLife);
		// Loading build index 1, MainScene, restores life to 1 and plays Audio1. OnPlay then
		// returns to SceneLevel1 at x 0.
		Application.LoadLevel(1);
		string status = Host.Command("wait 0.04");
		Assert.Equal("MainScene", Field(status, "scene"));
		Assert.Equal(1, Host.player.CurrentLife);
		Assert.Equal("Audio1", Field(status, "music"));
		Assert.Equal("true", Field(status, "playing"));
		Host.Command("send OnPlay");
		status = Host.Command("wait 0.02");
		Assert.Equal("SceneLevel1", Field(status, "scene"));
		Assert.Equal(0, PlayerX);

		Host.Command("drag 30 0");
		// Build index 5 stops the music, and OnPlayAgain loads build index 2 with the player back
		// at x 0.
		Application.LoadLevel(5);
		status = Host.Command("wait 0.04");
		Assert.Equal("false", Field(status, "playing"));
		Host.Command("send OnPlayAgain");
		Host.Command("wait 0.02");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(0, PlayerX);
	}
}
