/*
 * Drives the game-over panel. Start hides the buttons, background and new-record marker, and shows
 * the icon for the stored character. AnimateIn saves any beaten high score and tweens the panel to
 * (0, 40, -2). When the tween arrives, it logs analytics, reveals the buttons and counts the score
 * up. At the end of the count, the record text and marker are set by comparing the score with
 * _prevHighScore, which HandleHighScore read before saving, and video recording stops.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameOverPanelSc : MonoBehaviour 
{
	Vector3 _center = new Vector3(0,40,-2);
	TextMesh _scoretxt;
	TextMesh _highScoreTxt;
	Transform _newTransform;
	AudioSource _audio;
	public AudioClip openSnd;
	GameOverLowerPanelSc _golp;
	public GameObject menuBtn;
	public GameObject retryBtn;
	int _prevHighScore;
	public GameObject monkeys;
	public GameObject frogs;
	public GameObject cats;
	public GameObject babys;
	public GameObject bg;

	// Use this for initialization
	void Start () 
	{
		_newTransform = transform.Find("new");
		// The "new" child marks a fresh record and stays hidden until the count-up ends on one.
		_newTransform.renderer.enabled = false;

		menuBtn.SetActive(false);
		retryBtn.SetActive(false);
		bg.SetActive(false);
		_scoretxt = transform.Find("GameOverScore").GetComponent<TextMesh>();
		_highScoreTxt = transform.Find("HighScore").GetComponent<TextMesh>();
		DORMEZOFlurrySc.LogEvent("GameOver");

		GameObject lowerPanel = GameObject.Find("GameOverLowerPanel");
		if(lowerPanel)
		{
			_golp = lowerPanel.GetComponent<GameOverLowerPanelSc>();
		}
		if(! _audio)
		{
			_audio = gameObject.AddComponent<AudioSource>();
		}
		_scoretxt.text = "0";
		UpdateToTitleIcons();
	}
	void UpdateToTitleIcons()
	{
		// An empty or unknown value leaves all four icons hidden; Player1 shows cats, Player2
		// frogs, Player3 monkeys.
		string value = DORMEZOPlayerPrefsWrapperSc.GetValue("PlayerSprite", string.Empty);

		monkeys.SetActive(false);
		cats.SetActive(false);
		babys.SetActive(false);
		frogs.SetActive(false);
		switch(value)
		{
		case "Player1":
		{
			cats.SetActive(true);
			break;
		}
		case "Player3":
		{
			monkeys.SetActive(true);
			break;
		}
		case "Player2":
		{
			frogs.SetActive(true);
			break;
		}
		case "Baby":
		{
			babys.SetActive(true);
			break;
		}
		}

	}
	public void AnimateIn () 
	{
		bg.SetActive(true);
		gameObject.SetActive(true);
		if(_golp)
			_golp.AnimateIn ();
		_audio.PlayOneShot(openSnd);
		// Reads the old record before the new score may overwrite it, so the end of the count-up
		// can still tell whether it was beaten.
		HandleHighScore();
		_highScoreTxt.text = _prevHighScore + string.Empty;
		LeanTween.move (gameObject, _center, 1.5f).setEase(LeanTweenType.easeOutBack).setOnComplete(OnInAnimComplete);
	}
	void OnInAnimComplete()
	{
		SendAnalytics();

		menuBtn.SetActive(true);
		retryBtn.SetActive(true);
		// The count-up takes a tenth of a second per point, capped at 10 s: a score of 35 counts
		// for 3.5 s, and 150 for 10 s.
		float countUpTime = GameLoop.Instance.Score*0.1f;
		if( countUpTime>10.0f)
		{
			countUpTime = 10;
		}
		LeanTween.value(gameObject, UpdateScore, 0, GameLoop.Instance.Score, countUpTime).setOnComplete(OnScoreAnimComplete);

	}
	void UpdateScore(float value)
	{
		_scoretxt.text = Mathf.CeilToInt(value) + string.Empty;

	}
	void HandleHighScore()
	{
		string highScoreKey = GameLoop.playerPrefabName + "/HighScore";
		// The key is per character, such as "Baby/HighScore", the same form ResetHighScore clears.
		_prevHighScore = DORMEZOPlayerPrefsWrapperSc.GetValue(highScoreKey, 0);
		
		if(GameLoop.Instance.Score > _prevHighScore)
		{
			DORMEZOPlayerPrefsWrapperSc.SetValue(highScoreKey, GameLoop.Instance.Score);
		}
	}
	void HandleGCHighScore()
	{
	}
	void SendHighScoreToGC(string playerPrefsStr, int highScore)
	{
	}
	void OnScoreAnimComplete()
	{
		if(GameLoop.Instance.Score> _prevHighScore)
		{
			_newTransform.renderer.enabled = true;
			_highScoreTxt.text     = GameLoop.Instance.Score  + string.Empty;
		}
		else
		{
			_highScoreTxt.text = _prevHighScore + string.Empty;
		}
		GameLoop.Instance.StoptVideoRecording();
		HandleGCHighScore();
	}
	void SendAnalytics()
	{
		string playerPrefabName = GameLoop.playerPrefabName;
		string eventName =   playerPrefabName + "_Game_Column_Count";
		string usageString;
		usageString = GameLoop.Instance.Score.ToString();
		// Scores of 50 or more are reported as one "50+" bucket; lower scores are sent as the
		// exact number.
		if(GameLoop.Instance.Score >= 50)
			usageString="50+";
		DORMEZOFlurrySc.LogEvent(eventName, 
		                     new Dictionary<string, string>()
		                     {
			{"Completed", usageString},
		});
		
		eventName =   playerPrefabName + "_Game_Duration";
		DORMEZOFlurrySc.EndTimedEvent(eventName, null);
	}
}
