using UnityEngine;

public class PauseBtnSc : MonoBehaviour {

	void OnMouseUpAsButton()
	{
		// The IsPaused setter stops time and shows the pause overlay; Player.Update stops moving.
		GameLoop.Instance.IsPaused = true;

	}
}
