/*
 * Loads MainMenu when a click starts and ends on this button.
 */
using UnityEngine;

public class MenuBtnSc : MonoBehaviour {

	void OnMouseUpAsButton()
	{
		GameLoop.MyLoadLevel("MainMenu");
	}
}
