/*
 * Builds a scrolling sky at Start from new sprite objects: two star tiles one height apart, plus a
 * large and a small moon. Unless isPaused is set, Update moves each layer down by its own fraction
 * of speed and wraps it back up below its limit. The large moon starts hidden, and ShowMoon
 * toggles it.
 */
using UnityEngine;

public class ParallaxSc : MonoBehaviour 
{
	public Sprite Stars;
	public Sprite Moon;
	public Sprite MoonSmall;
	GameObject starsUp;
	GameObject starsDown;
	GameObject moon;
	GameObject moonSmall;
	float _height;
	public bool isPaused;
	public float speed;
	bool _showMoon=true;
	// Use this for initialization
	void Start () 
	{
		// Start replaces any speed set in the inspector with 1.5.
		isPaused = false;
		speed = 1.5f;
		_height = 204.8f;
		starsUp = new GameObject("starsUp");
		starsUp.AddComponent<SpriteRenderer>().sprite = Stars;
		starsUp.transform.position = new Vector3(0,_height,10);

		starsDown = new GameObject("starsDown");
		starsDown.AddComponent<SpriteRenderer>().sprite = Stars;
		starsDown.transform.position = new Vector3(0,0,10);

		moon = new GameObject("Moon");
		moon.AddComponent<SpriteRenderer>().sprite = Moon;
		moon.transform.position = new Vector3(20,100,5);

		moonSmall = new GameObject("Moon");
		moonSmall.AddComponent<SpriteRenderer>().sprite = MoonSmall;
		moonSmall.transform.position = new Vector3(-10,120,7);
		_showMoon = false;
		ShowMoon(_showMoon);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isPaused) return;
		starsUp.transform.position  += Vector3.down * speed * 0.2f;
		starsDown.transform.position  += Vector3.down * speed * 0.2f;
		// At speed 1.5 the per-frame steps are: stars 0.3, small moon 0.45, large moon 0.75.
		moon.transform.position       += Vector3.down * speed * 0.5f;
		moonSmall.transform.position  += Vector3.down * speed * 0.3f;

		if(starsUp.transform.position.y <-_height)
		{
			starsUp.transform.position += (new Vector3(0,_height,0)) *2;
		}
		if(starsDown.transform.position.y <-_height)
		{	
			starsDown.transform.position += (new Vector3(0,_height,0)) *2;
		}
		
		if(moon.transform.position.y <-_height)
		{	
			moon.transform.position += (new Vector3(0,_height,0)) *2;
		}
		
		// The small moon uses its own limit of 150 and jumps up 300, for example from -151 to 149.
		if(moonSmall.transform.position.y <-150)
		{	
			moonSmall.transform.position += (new Vector3(0,150,0)) *2;
		}
	}

	public void ShowMoon(bool value)
	{
		_showMoon = value;
		// moon is null until Start runs, so an earlier call only sets the flag.
		if(moon!=null)
			moon.SetActive(value);
	}
}
