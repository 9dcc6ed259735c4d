using TTUties;
using UnityEngine;

public class GameLoop : MonoBehaviour
{
	public enum enGameStates
	{ 
		Pre,
		Running,
		Crash,
		Over
	}
	
	public const string SKIN = "skin1";
	public const int PIXELS_2_UNITS_RATE = 10;
	public const float OBSTACLE_RANGE = 3.8f;
	public const float OBSTACLE_RANGE_BABY = 5.5f;
	private static GameLoop _instance;
	public static string playerPrefabName = string.Empty;
	public static GameLoop Instance
	{
		get { return _instance; }
	}
	
	public GameObject pauseBtn;
	public GameObject	pauseOverley;
	public GameObject tapMsg;
	public float obstacleSpeed;
	public float speed;
	public int maxObs;
	private bool _videoRecordingStarted;
	private TextMesh _scoreTxt;
	private GameOverPanelSc _gameOverPanelSc;
	private int _score;
	private bool _isPaused;
	public float levelStartTime;
	public enGameStates gameState;
	public float obstacleRange;
	
	public GameObject parallax;
	private ParallaxSc _parallaxSc;
	
	
	private void Start()
	{
		_instance = this;
		
		playerPrefabName = DORMEZOPlayerPrefsWrapperSc.GetValue("PlayerSprite", playerPrefabName);
			
		_gameOverPanelSc = GameObject.Find("GameOverPanel").GetComponent<GameOverPanelSc>();
		_gameOverPanelSc.gameObject.SetActive(false);
		
		_parallaxSc = parallax.GetComponent<ParallaxSc>();
		
		IsPaused = false;
		pauseBtn.SetActive(false);
		
		Application.targetFrameRate = -1;
		
		_scoreTxt = GameObject.FindGameObjectWithTag("ScoreText").GetComponent<TextMesh>();
		
		speed = 1.5f;
		obstacleSpeed = speed;
		levelStartTime = 0f;
		gameState = enGameStates.Pre;
		maxObs = 5;
		_score = 0;
		
		// Generate Mines
		string folder = SKIN + "/";
		string spriteName;
		if (playerPrefabName == "Baby")
		{
			spriteName = folder + "ObstacleBaby";
			obstacleRange = OBSTACLE_RANGE_BABY;
		}
		else
		{	
			spriteName = folder + "Obstacle";
			obstacleRange = OBSTACLE_RANGE;
		}
		for (int i = 0; i < maxObs; i++)
		{
			// Obstacles are spaced 100 units apart from y=350; x is within ±obstacleRange*10, e.g.
			// ±38 for the default skin.
			Instantiate(Resources.Load(spriteName), new Vector3(Random.Range(-obstacleRange * PIXELS_2_UNITS_RATE, obstacleRange * PIXELS_2_UNITS_RATE), i * PIXELS_2_UNITS_RATE*PIXELS_2_UNITS_RATE + 350f, 0f), Quaternion.identity);
		}
		
		// Place player below view
		spriteName = folder + playerPrefabName;
		Debug.Log(spriteName);
		GameObject instantiatedPlayer = Instantiate(Resources.Load(spriteName)) as GameObject;
		Vector3 placePosition = instantiatedPlayer.transform.position;
		// Starting 30 units lower keeps the player below view until play begins.
		placePosition.y -= 30f;
		instantiatedPlayer.transform.position = placePosition;
	}
	
	
	#region Event handling
	private void OnEnable()
	{
		OverLaySc.Instance.Hide();
		TouchSpaceSc.OnPress += OnPress;
	}

	private void OnDisable()
	{
		TouchSpaceSc.OnPress -= OnPress;
		
		// Stop recording when the loop is disabled so a recording never outlives the scene.
		StoptVideoRecording();
	}
	
		
	// Game Loop
    private void OnPress()
    {
		if (gameState == enGameStates.Pre)
		{
			gameState = enGameStates.Running;
			
			// Zero means the level has not started yet, so recording, analytics and the tap hint
			// run only on the first start.
			if (levelStartTime == 0)
			{
				levelStartTime = Time.time;
				
				StartVideoRecording();
				
				SendAnalytics();
				
				tapMsg.SetActive(false);
			}
			
			pauseBtn.SetActive(true);
		}
    }
	
		
	private void SendAnalytics()
	{
		// Log How Long this player level took to complete - Using character name in string name
		// The event name includes the character, so each skin gets its own duration metric.
		string eventName = playerPrefabName + "_Game_Duration";
		DORMEZOFlurrySc.LogTimedEvent(eventName);
	}
    #endregion
	
	
	private void Update()
	{
		// If game Paused, pause updates & wait for touch
		if (_isPaused)
		{
			// While paused, any tap resumes; the setter restores the time scale.
			if (Input.GetMouseButtonDown(0))
				IsPaused = false;
		}
	}

	public void Crash()
	{
		// Stop Player and environment
		speed = 0f;
		_parallaxSc.speed = speed;
		
		// Hide pause button as game over screen no longer needs to be paused
		IsPaused = false;
		pauseBtn.SetActive(false);
		gameState = enGameStates.Crash;
	}
	
	public void GameOver()
	{
		// Log game over metric
		DORMEZOFlurrySc.LogEvent("Game Over");
		
		// Stop Player and environment
		speed = 0f;
		_parallaxSc.speed = speed;
		
		gameState = enGameStates.Over;
		
		// Hide pause button as game over screen no longer needs to be paused
		pauseBtn.SetActive(false);
		
		// Bring in Gameover Panel
		_gameOverPanelSc.AnimateIn();
	}
	
	#region VIDEO RECORDING
	public static void MyLoadLevel(string levelName)
	{
		Application.LoadLevel(levelName);
	}
	
	// Video Recording for Social Sharing
	public void StartVideoRecording()
	{
		if (!_videoRecordingStarted)
		{	
			// Flag guards against starting twice and against stopping when nothing was started.
			_videoRecordingStarted = true;
			Kamcord.StartRecording();
		}
	}
	
	public void StoptVideoRecording()
	{
		// Only stop if recording has been started
		if (_videoRecordingStarted)
		{	
			_videoRecordingStarted = false;
			Kamcord.StopRecording();
		}
	}
	
	public void ShowVideoRecording()
	{
		Kamcord.ShowView();
	}
	#endregion
	
	
	// Properties
	public bool IsPaused
	{
		get { return _isPaused; }
		set
		{
			_isPaused = value;
			
			// Pause or start Parallax, so it will show or hide completely
			_parallaxSc.isPaused = _isPaused;
			
			// Stop time + show pause overley + pause button (if not game over)
			pauseOverley.SetActive(_isPaused);
			// The pause button is hidden while the overlay shows, and shown again on resume.
			pauseBtn.SetActive(!_isPaused);
			
			
			if (_isPaused)
			{
				Time.timeScale = 0f;
			}
			else
			{
				// Normal is 1 (but other values can and do work)
				Time.timeScale = 2f;
			}
		}
	}
	
	public int Score
	{
		get { return _score; }
		set
		{
			_score = value;
			
			// Score Capped at 9999
			if (_score > 9999)
				_score = 9999;
			
			// Appending an empty string converts the int to text.
			_scoreTxt.text = _score + string.Empty;
		}
	}
}
