/*
 * A slide-in panel. Start records its position and hides both it and bg. Show reactivates them and
 * tweens to y = 0, and Hide tweens back and deactivates the panel when the move ends.
 */
using UnityEngine;

public class ShowHidePanelSc : MonoBehaviour 
{
	public GameObject bg;
	Vector3 _originalPos;
	// Use this for initialization
	void Start () 
	{
		_originalPos = transform.position;
		gameObject.SetActive(false);
		if(bg != null)
		{
			bg.SetActive(false);
		}
	}
	public void Show()
	{
		Debug.Log("ShowHidePanelSc Show");
		if(bg != null)
		{
			bg.SetActive(true);
		}
		gameObject.SetActive(true);
		Vector3 endPos = transform.position;
		// Only y changes; x and z keep their current values.
		endPos.y = 0;
		LeanTween.move(gameObject, endPos, 1.5f).setEase(LeanTweenType.easeOutBack).setOnComplete(OnShowComplete);
	}
	void OnShowComplete()
	{

	}
	public void Hide()
	{
		Debug.Log ("ShowHidePanelSc Hide "+_originalPos);

		if(bg != null)
		{
			bg.SetActive(false);
		}
		LeanTween.move(gameObject, _originalPos, 1.0f).setEase(LeanTweenType.easeOutCubic).setOnComplete(OnHideComplete);

	}
	void OnHideComplete()
	{
		gameObject.SetActive(false);
	}

}
