/*
 * While the game runs and time is not frozen, slides the obstacle down each frame and recycles it
 * once it drops below y = -100.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameLoop.Instance.gameState== GameLoop.enGameStates.Running)
		{
			if(Time.timeScale ==0)
				return;
			transform.position += Vector3.down * GameLoop.Instance.obstacleSpeed;
			if(transform.position.y <-100)
			{
				// The new x is random within ±obstacleRange scaled by PIXELS_2_UNITS_RATE, and y
				// is 100 × (maxObs − 1); with maxObs 4 that is y = 300.
				transform.position = new Vector3(Random.Range(-GameLoop.Instance.obstacleRange*GameLoop.PIXELS_2_UNITS_RATE, GameLoop.Instance.obstacleRange*GameLoop.PIXELS_2_UNITS_RATE),
				                                 100*(GameLoop.Instance.maxObs-1), 0);
			}
		}
	}
}
