/*
 * Moves the player sideways each frame while the game runs. Each press from TouchSpaceSc brakes
 * the player by halving speed until it nearly stops, then restarts at base speed in the opposite
 * direction. A Goal trigger scores once per goal object. A Wall starts the crash: GameLoop is told
 * at once, and a fall tween runs 0.7 s later and ends in GameOver. Baby is clamped to x ±70, while
 * other characters wrap at ±90.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour 
{
	Vector3 currentDirection;
	Vector3 lastDirection;
	float speed;
	bool isChangingDirection;
	bool isGoingLeft;
	public float rotationSpeed = 30;
	GameObject lastGoal;
	bool _gameStarted;
	ParticleSystem _smokeLeft;
	ParticleSystem _smokeRight;
	string _playerPrefabName;
	public float extraSpeed;
	bool _isAlive;
	Animator _mainAnim;
	Animator _explodeAnim;
	AudioSource _audio;
	public AudioClip explosionAC;
	public AudioClip wallPassAC;
	public AudioClip changeDirAC;
	AudioSource _audioSmoke;
	AudioSource _audioPass;
	// Use this for initialization
	void Start () 
	{
		currentDirection = Vector3.right;
		lastDirection = Vector3.left;
		isChangingDirection = false;
		isGoingLeft = false;
		// speed is the step per frame; it grows by extraSpeed each frame while moving straight and
		// resets to base after each turn.
		speed = GameLoop.Instance.speed;

		_mainAnim = GetComponent<Animator>();

		_smokeLeft = transform.Find("SmokeLeft").GetComponent<ParticleSystem>();
		_smokeRight = transform.Find("SmokeRight").GetComponent<ParticleSystem>();
		_explodeAnim = transform.Find("Explosion").GetComponent<Animator>();
		_smokeLeft.Stop();
		_smokeRight.Stop();
		_playerPrefabName = DORMEZOPlayerPrefsWrapperSc.GetValue("PlayerSprite", _playerPrefabName);

		_isAlive = true;

		_audio = gameObject.AddComponent<AudioSource>();
		_audioPass = gameObject.AddComponent<AudioSource>();
		_audioSmoke = gameObject.AddComponent<AudioSource>();
		_audioPass.clip = wallPassAC;
		_audioSmoke.clip = changeDirAC;
	}
	void OnEnable () 
	{
		// Pairing this with the unsubscribe in OnDisable keeps the static event from reaching a
		// disabled player.
		TouchSpaceSc.OnPress += OnPress;
	}
	void OnDisable () 
	{
		TouchSpaceSc.OnPress -= OnPress;
	}
	void OnPress () 
	{
		if(GameLoop.Instance.gameState != GameLoop.enGameStates.Running)
		{
			return;
		}
		_audioSmoke.Play();
		
		if (isChangingDirection)
			return;
		isChangingDirection = true;
		// Smoke puffs on the side of the old heading; isGoingLeft flips now, but the movement
		// direction only flips when braking ends.
		if (isGoingLeft)
		{
			StartCoroutine(SmokeLeft());
		}
		else
		{
			StartCoroutine(SmokeRight());                        
		}
		isGoingLeft =  ! isGoingLeft;    
		
	}
	// Update is called once per frame
	void Update () 
	{
		if(GameLoop.Instance.IsPaused)
			return;

		if(GameLoop.Instance.gameState != GameLoop.enGameStates.Running)
		{
			return;
		}
		UpdateWithoutTilt ();
		// At x 91, a non-Baby character moves 180 left to -89.
		if (GameLoop.playerPrefabName=="Baby")
		{
			Vector3 tmpV3 = transform.position;
			if (transform.position.x > 70)
			{
				tmpV3.x = 70;
				transform.position = tmpV3;
			}
			if (transform.position.x < -70)
			{
				tmpV3.x = -70;
				transform.position = tmpV3;
			}
				
		}
		else
		{	
			if (transform.position.x > 90)
			{
				transform.position += Vector3.left * 180;

			}
			if (transform.position.x< -90)
			{
				transform.position += Vector3.right * 180;		
			}
		}

	}


	IEnumerator SmokeLeft()
	{
		_smokeRight.Stop();
		_smokeLeft.Play();
		yield return new WaitForSeconds(0.2f);
		_smokeLeft.Stop();
	}
	IEnumerator SmokeRight()
	{
		_smokeLeft.Stop();
		_smokeRight.Play();
		yield return new WaitForSeconds(0.2f);
		_smokeRight.Stop();
	}

	void UpdateWithoutTilt()
	{

		if (isChangingDirection)
		{
			// Speed halves each frame until it is under a tenth of base; with base 2 the steps are
			// 1, 0.5, 0.25, 0.125, so the turn completes on frame four. Translate moves in local
			// space, unlike the world-space move below.
			speed /= 2;
			transform.Translate(currentDirection * speed);    
			
			
			if(speed < GameLoop.Instance.speed / 10)
			{
				isChangingDirection = false;
				speed = GameLoop.Instance.speed;
				// lastDirection always holds the opposite of currentDirection, so swapping the
				// pair reverses the heading.
				if (lastDirection == Vector3.left)
				{
					currentDirection = Vector3.left;
					lastDirection = Vector3.right;
				}
				else
				{
					currentDirection = Vector3.right;
					lastDirection = Vector3.left;    
				}    
			}
		}
		else
		{
			speed += extraSpeed;
			transform.position += currentDirection * speed;    
		}
	}
	void OnTriggerStay2D(Collider2D c)
	{
		MyTrigger(c);
	}
	void OnTriggerEnter2D(Collider2D c)
	{
		MyTrigger(c);
	}
	void DecreaseLives()
	{
	}
	void MyTrigger(Collider2D c)
	{
		// Stay also routes here, so _isAlive blocks repeat crashes and lastGoal stops one goal
		// scoring twice while overlapped.
		if(!_isAlive)
			return;
		if (c.gameObject.tag == "Wall")
		{
			Debug.Log("Crash");
			Crash();
		}
		else if (c.gameObject.tag == "Goal" && c.gameObject != lastGoal)
		{
			_audioPass.Play();
			GameLoop.Instance.Score++;
			lastGoal = c.gameObject;        
		}
	}
	void Crash()
	{
		_audio.PlayOneShot(explosionAC);
		PlayerPrefs.SetInt("Player Score", GameLoop.Instance.Score);
		_isAlive = false;
		_mainAnim.SetBool("Crash", true);
		_explodeAnim.SetTrigger("Explode");
		GameLoop.Instance.Crash();
		LeanTween.delayedCall(0.7f, DoFallAnim);
	}
	void DoFallAnim()
	{
		_mainAnim.SetBool("Fall", true);
		Vector3 sv = Camera.main.ScreenToWorldPoint(new Vector3());
		// Random.Range with ints excludes the max, so x shifts by -40, -20, 0 or 20; y ends 20
		// below the world point of the screen origin.
		sv.x = transform.position.x + 20*Random.Range(-2,2); 
		sv.y -= 20;
		LeanTween.moveX(gameObject, sv.x, 1f).setEase(LeanTweenType.linear);
		LeanTween.moveY(gameObject, sv.y, 1f).setEase(LeanTweenType.easeInQuad).setOnComplete(OnFallAnimComplete);
	}
	void OnFallAnimComplete()
	{
		GameLoop.Instance.GameOver();
	}
		
}
