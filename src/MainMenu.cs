/*
 * Hides the overlay when enabled and saves stored preferences when the app pauses.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	void OnEnable()
	{
		OverLaySc.Instance.Hide();
	}
	void OnApplicationPause(bool pause) 
	{
		if (pause) 
		{
			DORMEZOPlayerPrefsWrapperSc.Save();
		}
	}
}
