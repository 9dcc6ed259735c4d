/*
 * Deactivates itself in Awake when Kamcord reports video disabled; otherwise a click asks GameLoop
 * to show the recording.
 */
using UnityEngine;

public class ShowVideoBtnSc : MonoBehaviour {

	bool _isVideoEnabled = true;
	void Awake () 
	{
		_isVideoEnabled = Kamcord.IsEnabled();
		Debug.Log("Kamcord video enabled "+_isVideoEnabled);
		if(!_isVideoEnabled)
		{
			gameObject.SetActive(false);
		}
	
	}
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnMouseUpAsButton()
	{
		Debug.Log("Show Video button ");
		GameLoop.Instance.ShowVideoRecording();
	}
}
