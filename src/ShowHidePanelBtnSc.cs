/*
 * When pressed, calls Show or Hide, chosen by type, on the ShowHidePanelSc of the assigned panel.
 */
using UnityEngine;

public class ShowHidePanelBtnSc : MonoBehaviour 
{
	// Show or Hide Panel Button
	public GameObject panelGo;
	ShowHidePanelSc _panelSc;
	public enStates type;
	public enum enStates
	{
		Show,
		Hide
	};

	void Start () 
	{
		_panelSc = panelGo.GetComponent<ShowHidePanelSc>();
	}
	void OnMouseDown()
	{
		Debug.Log("StoreBtnSc Pressed");
		if(type == enStates.Show)
		{
			_panelSc.Show();
		}
		else
		{
			_panelSc.Hide();
		}
	
	}
}
