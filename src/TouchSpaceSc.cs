using UnityEngine;

public class TouchSpaceSc : MonoBehaviour {

	/// <summary>
	/// The events are static, so subscribers hear presses from any TouchSpaceSc.
	/// </summary>
	public delegate void ClickAction();
	public static event ClickAction OnPress;
	public static event ClickAction OnRelease;
	static int _releaseFrame = -1;
	private bool isHitCollider()
	{

		Vector3 v3 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector2 v2 = new Vector2(v3.x, v3.y);
		Collider2D hit = Physics2D.OverlapPoint(v2);
		if (hit == null)
		{
			return false;
		}
		else
		{
			// OverlapPoint returns one collider, so a press counts only when that collider is this
			// object's.
			return hit == collider2D;
		}
	}
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown(0)) 
		{
			if(!isHitCollider())
			{
				return;
			}
			if (OnPress != null)
			{
				OnPress();
			}
		}
		// Release fires wherever the pointer is, unlike press, and once a frame, however many TouchSpaceSc there are.
		if (Input.GetMouseButtonUp(0) && _releaseFrame != Time.frameCount) 
		{
			_releaseFrame = Time.frameCount;
			if (OnRelease != null)
			{
				OnRelease();
			}
		}
	}
}
