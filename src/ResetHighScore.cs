/*
 * On press, zeroes the HighScore and GCHighScore entries for the buttonValue of each object tagged
 * PlayButton, then saves.
 */
using UnityEngine;

public class ResetHighScore : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	void OnMouseDown()
	{
		Debug.Log("Reset Button Pressed");
		GameObject[] go = GameObject.FindGameObjectsWithTag("PlayButton");
		for(int i=0; i<go.Length; i++)
		{
			if(go[i])
			{
				PlayAgainSc cpas = go[i].GetComponent<PlayAgainSc>();
				// Uses the same "<name>/HighScore" key form that GameOverPanelSc reads.
				string value = cpas.buttonValue + "/HighScore";
				DORMEZOPlayerPrefsWrapperSc.SetValue(value, 0);
				value = cpas.buttonValue + "/GCHighScore";
				DORMEZOPlayerPrefsWrapperSc.SetValue(value, 0);
			}
		}
		DORMEZOPlayerPrefsWrapperSc.Save();

	}
}
