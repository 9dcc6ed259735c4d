using UnityEngine;

public class PauseBtnSc : MonoBehaviour {

	void OnMouseUpAsButton()
	{
		// Only raises the flag; Player.Update checks it each frame and stops moving.
		GameLoop.Instance.IsPaused = true;

	}
}
