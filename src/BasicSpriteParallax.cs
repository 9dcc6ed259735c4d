/*
 * Scrolls this object's sprite endlessly downward: Start places a copy one height above, and
 * Update moves both down and wraps each tile.
 */
using UnityEngine;

public class BasicSpriteParallax : MonoBehaviour 
{
	GameObject _up;
	GameObject _down;
	float _height = 204.8f;
	float _speed = 1.5f;
	// Use this for initialization
	void Start () 
	{
		_down = gameObject;
		_up = new GameObject("up");
		_up.AddComponent<SpriteRenderer>().sprite = _down.GetComponent<SpriteRenderer>().sprite;
		_up.transform.position = new Vector3(0,_height,10);
	}
	
	// Update is called once per frame
	void Update () 
	{
		_up.transform.position += Vector3.down * _speed *0.2f;
		_down.transform.position += Vector3.down * _speed *0.2f;
		if(_up.transform.position.y <-_height)
		{
			// A tile below -204.8 jumps up by 409.6; for example, it goes from -205 to 204.6.
			_up.transform.position += (new Vector3(0,_height,0)) *2;
		}
		if(_down.transform.position.y <-_height)
		{
			_down.transform.position += (new Vector3(0,_height,0)) *2;
		}

	}
}
