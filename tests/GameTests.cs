/*
 * Drives the whole game end to end through xUnit tests. Each test gets a fresh GameTests instance,
 * which captures console output and boots the program. The test then feeds text commands such as
 * taps, waits and pauses, and checks the scene, the saved prefs and the printed analytics, store
 * and recording lines. The helpers build on each other: Run sends commands in order, StartRound
 * picks a character and starts play, Meet steers an obstacle at the player, and PlayRound chains
 * these into a full round that ends on the game-over panel.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program as Main does, then plays it with the start's typed commands.
public class GameTests
{
	/// <summary>
	/// Holds everything written to the console since the constructor ran, so Contains checks search
	/// the test's whole history.
	/// </summary>
	readonly StringWriter _printed = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for every test, so each test boots again. Output is redirected
	/// before Boot so that lines printed during start-up are captured too.
	/// </summary>
	public GameTests()
	{
		Console.SetOut(_printed);
		Program.Boot();
	}

	/// <summary>
	/// A "wait" between commands is what lets time-driven changes, such as a scene load, finish
	/// before the next command runs.
	/// </summary>
	static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Program.Command(command);
	}

	/// <summary>
	/// The first tap picks the character, the wait gives the scene time to change, and the bare tap
	/// starts play. Find returns null if no active object has the character's name.
	/// </summary>
	static GameObject StartRound(string character = "Player1")
	{
		Run("tap " + character, "wait 0.1", "tap");
		return GameObject.Find(character);
	}

	// Brings the highest obstacle down just above the player, its gap dx to the side, and lets it pass.
	// The tap that starts a round also turns the player, who then heads left.
	static void Meet(GameObject player, float dx)
	{
		// Ordering by y and taking the last picks the highest obstacle; Last throws if no object
		// is named Obstacle.
		GameObject obstacle = Engine.objects.Where(g => g.name == "Obstacle").OrderBy(g => g.transform.position.y).Last();
		// For example, dx of -8 puts the gap in the leftward path, so passing it scores a point. A
		// dx of 100 leaves only wall ahead, so the player crashes.
		obstacle.transform.position = player.transform.position + new Vector3(dx, 10, 0);
		Run("wait 0.2");
	}

	// A round of two gaps, a wall, the fall and the game-over panel.
	static void PlayRound()
	{
		// The two passes give the score of 2 that the game-over test expects. The third Meet
		// crashes, and the 3-second wait takes the state from Crash to Over.
		GameObject player = StartRound();
		Meet(player, -8);
		Meet(player, -8);
		Meet(player, 100);
		Run("wait 3");
	}

	static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

	[Fact]
	public void StartUpReachesTheMainMenu()
	{
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(OverLaySc.Instance.gameObject.activeSelf);
		// Assert.True relies on GameObject's conversion to bool, which is false for null.
		Assert.True(GameObject.Find("Analytics"));
	}

	[Fact]
	public void PickingAnUnlockedCharacterStartsItsRound()
	{
		Run("tap Player2", "wait 0.1");
		Assert.Equal("Player2", PlayerPrefs.GetString("PlayerSprite", ""));
		Assert.Contains("Flurry: Main Menu Clicks=Player2_Opened", _printed.ToString());
		Assert.Equal("InGame", Application.loadedLevelName);
		Assert.True(GameObject.Find("Player2").GetComponent<Player>());
	}

	[Fact]
	public void PickingTheLockedCharacterAsksTheStoreAndStays()
	{
		Run("tap Player3", "wait 0.1");
		Assert.Contains("Flurry: Main Menu Clicks=Player3_Closed", _printed.ToString());
		Assert.Contains("Store: the purchase of Player3 was not completed", _printed.ToString());
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(GameObject.Find("lock"));
	}

	[Fact]
	public void TheStorePanelComesInAndGoes()
	{
		Run("tap Store", "wait 2");
		Assert.Equal(new Vector3(0, 0, -4), GameObject.Find("StorePanel").transform.position);
		Assert.True(GameObject.Find("StoreBg"));
		Run("tap Close", "wait 2");
		Assert.False(GameObject.Find("StorePanel"));
		Assert.False(GameObject.Find("StoreBg"));
	}

	[Fact]
	public void ARoundStartsScoresTurnsAndCrashes()
	{
		GameObject player = StartRound();
		Assert.False(GameObject.Find("TapMsg"));
		Assert.True(GameObject.Find("PauseBtn"));
		Assert.Contains("Flurry: Player1_Game_Duration started", _printed.ToString());
		Assert.Contains("Kamcord: recording started", _printed.ToString());

		Meet(player, -8);
		Assert.Equal("1", Text("ScoreText"));

		float x = player.transform.position.x;
		// A tap mid-round turns the player, so x grows once it heads right after starting left.
		Run("tap", "wait 0.2");
		Assert.True(player.transform.position.x > x);

		Meet(player, 100);
		Assert.Equal(GameLoop.enGameStates.Crash, GameLoop.Instance.gameState);
		Run("wait 3");
		Assert.Equal(GameLoop.enGameStates.Over, GameLoop.Instance.gameState);
		Assert.Equal(new Vector3(0, 40, -2), GameObject.Find("GameOverPanel").transform.position);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(5)]
	public void GameOverCountsUpAndKeepsTheBestScore(int highScore)
	{
		// A stored best of 1 is beaten by the round's 2, so the prefs and the text show 2 and the
		// "new" marker shows. A stored 5 is kept and the marker stays hidden.
		PlayerPrefs.SetInt("Player1/HighScore", highScore);
		PlayRound();
		Assert.Equal("2", Text("GameOverScore"));
		Assert.Equal(Math.Max(highScore, 2), PlayerPrefs.GetInt("Player1/HighScore", -1));
		Assert.Equal(Math.Max(highScore, 2).ToString(), Text("HighScore"));
		Assert.Equal(highScore < 2, GameObject.Find("GameOverPanel").transform.Find("new").renderer.enabled);
		Assert.True(GameObject.Find("Cats"));
		Assert.Contains("Flurry: Player1_Game_Column_Count Completed=2", _printed.ToString());
		Assert.Contains("Flurry: Player1_Game_Duration ended", _printed.ToString());
		// Trimming and using EndsWith checks that the recording stop was the last line printed
		// before the replay tap.
		Assert.EndsWith("Kamcord: recording stopped", _printed.ToString().Trim());
		Run("tap ShowVideo");
		Assert.Contains("Kamcord: replay of", _printed.ToString());
	}

	[Fact]
	public void PauseStopsTheRoundUntilATap()
	{
		GameObject player = StartRound();
		GameObject obstacle = Engine.objects.First(g => g.name == "Obstacle");
		Run("tap PauseBtn");
		// Positions are taken after the pause tap, so any movement during the half-second wait
		// fails the test.
		Vector3 at = player.transform.position, obstacleAt = obstacle.transform.position;
		Run("wait 0.5");
		Assert.True(GameObject.Find("PauseOverlay"));
		Assert.Equal(at, player.transform.position);
		Assert.Equal(obstacleAt, obstacle.transform.position);
		Run("tap", "wait 0.1");
		Assert.False(GameObject.Find("PauseOverlay"));
		Assert.NotEqual(obstacleAt, obstacle.transform.position);
	}

	[Fact]
	public void RetryShowsTheAdAndReplaysAndMenuGoesBack()
	{
		PlayRound();
		Run("tap Retry", "wait 0.1");
		Assert.Contains("ChartBoost: interstitial shown at preLevel", _printed.ToString());
		Assert.Equal(GameLoop.enGameStates.Pre, GameLoop.Instance.gameState);
		PlayRound();
		Run("tap Menu", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ResetClearsEachCharactersHighScoreAndSaves()
	{
		string[] characters = { "Player1", "Player2", "Player3", "Baby" };
		foreach (string character in characters)
			PlayerPrefs.SetInt(character + "/HighScore", 3);
		Run("tap ResetHighScore");
		foreach (string character in characters)
			Assert.Equal(0, PlayerPrefs.GetInt(character + "/HighScore", -1));
		// The saved file holds a name, a tab and a value per line, so this shows the reset reached
		// disk.
		Assert.Contains("Player2/HighScore\t0", File.ReadAllText("PlayerPrefs.txt"));
	}

	[Fact]
	public void PausingTheAppSavesThePrefs()
	{
		PlayerPrefs.SetString("PlayerSprite", "Baby");
		Run("pause");
		Assert.Contains("PlayerSprite\tBaby", File.ReadAllText("PlayerPrefs.txt"));
	}

	[Fact]
	public void BabyMeetsItsObstaclesAndStaysWithinSeventy()
	{
		GameObject baby = StartRound("Baby");
		Assert.Contains(Engine.objects, g => g.name == "ObstacleBaby");
		// Sixty steps of 0.05 s cover 3 seconds, and the bound is checked after every step.
		for (int i = 0; i < 60; i++)
		{
			Run("wait 0.05");
			Assert.InRange(baby.transform.position.x, -70, 70);
		}
	}

	[Fact]
	public void TheStartSaysWhatItCannotDo()
	{
		// The bad commands print a message that the test finds in the output.
		Run("jump", "tap Nobody");
		Assert.Contains("Unknown command: jump", _printed.ToString());
		Assert.Contains("No active object Nobody", _printed.ToString());
	}
}
