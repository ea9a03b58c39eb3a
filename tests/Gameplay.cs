/*
 * Tests that play the game scene through the typed commands of HostTest. Most tests place a
 * spawner prefab on the tunnel axis a few units ahead, press play, wait until the player should
 * have reached it, then check the printed sounds and HUD values and the state of the player and
 * the placed objects. Each test gets a fresh scene, because xUnit builds a new instance per test
 * and the base constructor restarts the program.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class GameplayJobs : HostTest
{
	/// <summary>
	/// These properties look the object up by name on every access, so they see whatever scene is
	/// loaded at that moment.
	/// </summary>
	static CreateAndMoveEmptyScript Spawner { get { return Find<CreateAndMoveEmptyScript>("Spawner0"); } }
	static ScoreManager Score { get { return Find<ScoreManager>("GameManager"); } }
	static MainScript Main { get { return Find<MainScript>("GameManager"); } }
	static Transform Player { get { return GameObject.Find("Player").transform; } }

	/// <summary>Places one of the spawners' prefabs on the tunnel's axis at z, its parts turned by angle.</summary>
	static GameObject Put(GameObject prefab, float z, float angle = 0)
	{
		// Turning about Vector3.forward rotates around the tunnel's z axis. An angle of 180 puts
		// the prefab's parts on the far side of the tunnel.
		return (GameObject)Object.Instantiate(prefab, new Vector3(0, 0, z), Quaternion.AngleAxis(angle, Vector3.forward));
	}

	[Fact]
	public void TiltTurnsThePlayerAroundTheTunnel()
	{
		Play("click UI playBtn", "tilt 0 0.5", "tilt 0 0");
		// The player rests at radius 3. The expected x is -3·sin(π/18) ≈ -0.521, a turn of π/18
		// radians from the bottom.
		Assert.Equal(-3 * Math.Sin(Math.PI / 18), Player.position.x, 3);
		// Only the angle changes: the distance from the z axis stays 3.
		Assert.Equal(3, new Vector3(Player.position.x, Player.position.y, 0).magnitude, 3);
	}

	[Fact]
	public void TapJumpsTowardTheCentreAndBack()
	{
		Assert.Contains("sound: jump", Play("click UI playBtn", "tap", "wait 0.2"));
		Assert.Equal("Jump", Find<Animation>("Player").playing);
		// From its rest height of -3, the player has risen above -1, toward the tunnel centre.
		Assert.True(Player.position.y > -1);
		Play("wait 0.6");
		// After 0.8 s in total, the player is back at its rest height.
		Assert.Equal(-3, Player.position.y, 3);
		Assert.Equal("Slide", Find<Animation>("Player").playing);
		// A second tap after landing plays the jump sound again.
		Assert.Contains("sound: jump", Play("tap"));
	}

	[Fact]
	public void CoinsScoreAndFlyToTheCollector()
	{
		// The first coin found before play starts. The test relies on it being reached within 3.1
		// s.
		CoinScript coin = Object.FindObjectsOfType<CoinScript>()[0];
		string printed = Play("click UI playBtn", "wait 3.1");
		Assert.Contains("sound: coin", printed);
		Assert.Contains("Coins: 1\n", printed);
		// A collected coin is detached from its parent before it flies off.
		Assert.Null(coin.transform.parent);
		Play("wait 1");
		Assert.False(coin.gameObject.activeInHierarchy);
	}

	/// <summary>
	/// The obstacle takes 20 health: 100 prints as 1.00, and after the hit it prints as 0.80.
	/// </summary>
	[Fact]
	public void ObstacleHurtsAndIsDestroyed()
	{
		GameObject obstacle = Put(Spawner.prefabObj[1], 5);
		string printed = Play("click UI playBtn", "wait 0.15");
		Assert.Contains("sound: hit", printed);
		Assert.Contains("Health: 0.80", printed);
		Assert.Equal("Strike", Find<Animation>("Player").playing);
		Material player = Find<PlayerJumpScript>("Player")._mterial;
		Assert.Equal("player hit", player.GetTexture("_MainTex").name);
		// An empty transform means the obstacle has no children left.
		Assert.Empty(obstacle.transform);
		Play("wait 0.2");
		Assert.Equal("player", player.GetTexture("_MainTex").name);
	}

	[Fact]
	public void MagnetPullsCoinsForTenSeconds()
	{
		Put(Spawner.bonusPrefab[0], 5);
		// The coin lies on the opposite side of the tunnel. Collecting it within 0.5 s shows that
		// the magnet pulls it in.
		Put(Spawner.prefabObjCoin[0], 30, 180);
		string printed = Play("click UI playBtn", "wait 0.5");
		Assert.Contains("sound: magnet", printed);
		Assert.Contains("screens: HUD, MagnetHUD\nCoins: 1\n", printed);
		Assert.Contains("Magnet: 1.00", printed);
		Assert.Equal(PlayerState.Magnetron, Main._state);
		Renderer sphere = Find<Renderer>("PowerSphere");
		Assert.True(sphere.enabled);
		Assert.Equal("magnet sphere", sphere.material.GetTexture("_MainTex").name);
		// 0.5 s plus 9.7 s is 10.2 s, just past the ten-second magnet time, so the magnet bar
		// leaves the HUD.
		Assert.Contains("screens: HUD\n", Play("wait 9.7"));
		Assert.Equal(PlayerState.Ordinary, Main._state);
	}

	[Fact]
	public void ShieldKeepsObstaclesHarmless()
	{
		Put(Spawner.bonusPrefab[1], 5);
		GameObject obstacle = Put(Spawner.prefabObj[3], 15);
		string printed = Play("click UI playBtn", "wait 0.5");
		Assert.Contains("sound: invisible", printed);
		Assert.Contains("screens: HUD, ShieldHUD\n", printed);
		Assert.Contains("Health: 1.00\nShield: 1.00", printed);
		Assert.Equal("shield sphere", Find<Renderer>("PowerSphere").material.GetTexture("_MainTex").name);
		Assert.DoesNotContain("sound: hit", printed);
		// The obstacle keeps its children, so touching it under the shield did not destroy it.
		Assert.NotEmpty(obstacle.transform);
	}

	[Fact]
	public void AidBoxHeals()
	{
		// The aid box adds 20: 50 becomes 70, which prints as 0.70.
		Score.playerHealth = 50;
		Put(Spawner.bonusPrefab[2], 5);
		string printed = Play("click UI playBtn", "wait 0.15");
		Assert.Contains("sound: aid box", printed);
		Assert.Contains("Health: 0.70", printed);
	}

	[Fact]
	public void HealthZeroEndsTheGame()
	{
		// The stored best score is cleared so the game-over score is written.
		PlayerPrefs.SetInt("SCORE", 0);
		Score.playerHealth = 20;
		Put(Spawner.prefabObj[1], 5);
		string printed = Play("click UI playBtn", "wait 0.15");
		// 20 health minus the obstacle's 20 reaches 0, which ends the game at once.
		Assert.Contains("state: GameOver\nscreens: GameOver\nCoinsGameOver: 0\nDistanceGameOver: 1\nScore: 2\n", printed);
		Assert.Equal(2, PlayerPrefs.GetInt("SCORE"));
	}

	[Fact]
	public void PowerRules()
	{
		// A pickup while a power is active stays in the scene.
		Put(Spawner.bonusPrefab[0], 5);
		// The shield lies behind the magnet, so it is reached while the magnet is active.
		GameObject shield = Put(Spawner.bonusPrefab[1], 15);
		Assert.DoesNotContain("sound: invisible", Play("click UI playBtn", "wait 0.5"));
		Assert.Equal(PlayerState.Magnetron, Main._state);
		Assert.NotEmpty(shield.transform);
		// While a power is active, a spawned bonus is the aid box.
		for (int i = 0; i < 5; i++) Spawner.gameObject.SendMessage("GenerateBonusObjects");
		// Each of the five messages spawns one bonus, and all of them are aid boxes.
		Assert.Equal(5, Moving().Count(g => g.name == "AidBox"));
		// The power bar holds, hidden, while the game is not running.
		Assert.DoesNotContain("MagnetHUD", Play("wait 0.7", "click UI pauseBtn", "wait 2"));
		// The bar dropped by 0.1 per second of play and did not move during the 2 s pause.
		Assert.Equal(0.9f, Main._magnet.GetComponent<UISlider>().sliderValue, 3);
		// One more second of play takes the bar from 0.90 to 0.80.
		Assert.Contains("Magnet: 0.80", Play("click UI resumeBtn", "wait 1"));
	}

	[Fact]
	public void ScoreRules()
	{
		// Health stays at most 100.
		Score.playerHealth = 90;
		Put(Spawner.bonusPrefab[2], 5);
		Assert.Contains("Health: 1.00", Play("click UI playBtn", "wait 0.15"));
		// 90 plus the aid box's 20 is capped at 100.
		Assert.Equal(100, Score.playerHealth);
		// Speed stops at 2.3.
		Score.speed = 2.35f;
		Play("wait 0.1");
		// One 0.1 s step clamps a speed of 2.35 down to 2.3.
		Assert.Equal(2.3f, Score.speed);
		// The best score is stored only when higher.
		PlayerPrefs.SetInt("SCORE", 100000);
		Score.playerHealth = 0;
		// Setting health to 0 directly is enough to end the game on the next step.
		Assert.Contains("state: GameOver", Play("wait 0.1"));
		Assert.Equal(100000, PlayerPrefs.GetInt("SCORE"));
	}
}
