/*
 * Starts the network check, registers the default button sound if one is set, then loads the next
 * scene by build index.
 */
using UnityEngine;

public class Loading : MonoBehaviour 
{
	public AudioClip defaultBtnSound;

	void Start () 
	{
		DORMEZOSingleton<DORMEZONetworkCheck>.Instance.Init();

		if( defaultBtnSound != null )
		{
			DORMEZOButtonPressedAnimSc.SetDefaultSound( defaultBtnSound );
		}

		Application.LoadLevel(Application.loadedLevel+1);
	}
}
