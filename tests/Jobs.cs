/*
 * Test base class, plus tests for the menu flow, the decor and the tutorial. The constructor
 * redirects console output, seeds Unity's random generator and starts the program. Play then runs
 * the typed commands in order and returns what they printed together with the current screen.
 * Parallel test runs are turned off because the console writer, the random seed and the running
 * scene are shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example host's scene 0 and plays it with typed commands.</summary>
public abstract class HostTest
{
	/// <summary>
	/// This writer collects everything the game prints. Play empties it after each call.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	protected HostTest()
	{
		// Without this redirect, Play could not return what the commands printed.
		Console.SetOut(output);
		// A fixed seed makes random spawns and item picks repeat from run to run.
		UnityEngine.Random.InitState(7);
		Program.Start();
	}

	/// <summary>What was printed since the last call, then the screen.</summary>
	protected string Play(params string[] commands)
	{
		foreach (string c in commands) Program.Command(c);
		string printed = output.ToString();
		// Clearing the buffer means the next Play call returns only newly printed text.
		output.GetStringBuilder().Clear();
		return printed + Program.Show();
	}

	/// <summary>
	/// GameObject.Find returns null when no object has the name, so a missing object fails here
	/// with a NullReferenceException.
	/// </summary>
	protected static T Find<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>
	/// Moving pieces are identified by having a MovementScript.
	/// </summary>
	protected static GameObject[] Moving() { return Object.FindObjectsOfType<MovementScript>().Select(m => m.gameObject).ToArray(); }
}

public class MenuJobs : HostTest
{
	[Fact]
	public void PlayRunsTunnelsSpawnersAndHud()
	{
		GameObject[] first = Moving();
		Transform tunnel = GameObject.Find("Tunnel0").transform;
		string screen = Play("click UI playBtn", "wait 9");
		// After 9 s of play, 3 coins have been collected and the distance reads 46.
		Assert.Contains("state: GameRunning\nscreens: HUD\nCoins: 3\nDistance: 46\n", screen);
		Assert.True(tunnel.position.z > 0);
		Assert.Contains(tunnel.GetComponent<Renderer>().material.GetTexture("_MainTex"), Find<MainScript>("GameManager").tunnelTextures);
		Assert.True(GameObject.Find("Spawner0").transform.position.z > 100);
		// The first moving piece has been passed and deactivated, while newly spawned pieces lie
		// beyond z 200.
		Assert.False(first[0].activeInHierarchy);
		Assert.Contains(Moving(), g => !first.Contains(g) && g.transform.position.z > 200);
		// The speed has risen to 0.6.
		Assert.Equal(0.6f, Find<ScoreManager>("GameManager").speed, 3);
	}

	[Fact]
	public void PauseStopsPlayAndResumes()
	{
		Assert.Contains("state: GamePaused\nscreens: Pause\n", Play("click UI playBtn", "back"));
		float z = GameObject.Find("Spawner0").transform.position.z;
		Play("wait 1");
		// The spawner's z did not change during the second waited while paused.
		Assert.Equal(z, GameObject.Find("Spawner0").transform.position.z);
		Assert.Contains("state: GameRunning\nscreens: HUD\n", Play("click UI resumeBtn"));
		Assert.Contains("state: GamePaused\nscreens: Pause\n", Play("click UI pauseBtn"));
		Assert.Contains("state: GameReady\nscreens: Menu\n", Play("click UI homeBtn"));
	}

	[Fact]
	public void HelpStepsThroughThreeScreens()
	{
		Assert.Contains("state: GameHelpScreen\nscreens: Help1\n", Play("click UI helpBtn"));
		Assert.Contains("screens: Help2\n", Play("click UI helpBtnFirst"));
		Assert.Contains("screens: Help3\n", Play("click UI helpBtnSecond"));
		Assert.Contains("state: GameReady\nscreens: Menu\n", Play("click UI helpBtnThired"));
		// Back from the first help screen returns to the menu.
		Assert.Contains("state: GameReady\nscreens: Menu\n", Play("click UI helpBtn", "back"));
	}

	[Fact]
	public void HighScoreScreenAndBack()
	{
		Assert.Contains("screens: HighScore\nHighScoreText: No Data Found\n", Play("click UI highScoreBtn"));
		Assert.Contains("screens: Menu\n", Play("click UI homeBtnHighScore"));
	}

	[Fact]
	public void OptionsAndHeyZapScreens()
	{
		Assert.Contains("screens: Options\n", Play("click UI optionBtn"));
		Assert.Contains("screens: Menu\n", Play("click UI homeBtnOption"));
		Assert.Contains("state: GameSateHeyZap\nscreens: HeyZap\n", Play("click UI heyZapBtnClicks"));
		Assert.Contains("screens: Menu\n", Play("click UI homeBtnHeyZap"));
		Assert.Contains("state: GameReady\nscreens: Menu\n", Play("click UI heyZapBtnClicks", "back"));
	}

	[Fact]
	public void GameOverButtonsReloadTheScene()
	{
		foreach (string button in new[] { "homeBtnGameOver", "restartBtn", "retryBtn" })
		{
			GameObject manager = GameObject.Find("GameManager");
			Assert.Contains("state: GameReady\nscreens: Menu\n", Play("click UI playBtn", "click UI " + button));
			// The manager is a different object, which shows the scene was reloaded and not just
			// reset.
			Assert.NotSame(manager, GameObject.Find("GameManager"));
		}
	}

	[Fact]
	public void AnalyticsSessionEndsWithQuit()
	{
		string printed = Play("back");
		Assert.Contains("analytics: start session YOUR_FLURRY_API_KEY\nanalytics: log event Cave Runner Event (timed)\n", printed);
		Assert.Contains("analytics: end timed event Cave Runner Event\nanalytics: end session\n", printed);
		// Back on the menu ends the analytics session and quits.
		Assert.True(Engine.quit);
	}

	[Fact]
	public void DecorPlaysSlowlyAndAttachesToTheRig()
	{
		Animation bird = Find<Animation>("Bird");
		Assert.Equal("Take 001", bird.playing);
		Assert.Equal(0.2f, bird["Take 001"].speed);
		// The leading slash makes Find match only a root-level object.
		Assert.Same(GameObject.Find("/GameObject").transform, GameObject.Find("Trail").transform.parent);
	}
}

public class TutorialJob : HostTest
{
	[Fact]
	public void TutorialStepsThroughLeftRightJumpCollect()
	{
		GameObject[] first = Moving();
		// The tutorial starts with Coins and Distance blank and health full.
		Assert.Contains("state: GameTutorial Left\nscreens: HUD\nCoins: \nDistance: \nHealth: 1.00\n", Play("click UI tutorialBtn"));
		Assert.Contains("state: GameTutorial Right\n", Play("tilt -0.5 0"));
		Assert.Contains("state: GameTutorial Jump\n", Play("tilt 0.5 0"));
		// Each step advances only on its own input: left tilt, then right tilt, then a tap.
		Assert.Contains("state: GameTutorial Collect\n", Play("tilt 0 0", "tap"));
		Assert.Contains("state: GameTutorial None\n", Play("wait 3.5"));
		Play("wait 8");
		Assert.Contains(Moving(), g => !first.Contains(g));
		// After the tutorial, every newly spawned piece is an obstacle.
		Assert.All(Moving().Where(g => !first.Contains(g)), g => Assert.StartsWith("Obstacle", g.name));
		Find<ScoreManager>("GameManager").playerHealth = 0;
		// With health at 0, the next step, here a tap, ends the game.
		Assert.Contains("state: GameOver\nscreens: GameOver\n", Play("tap"));
	}
}
