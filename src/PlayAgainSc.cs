/*
 * A play or character button. On click it shows the overlay; if a visible "lock" child has a
 * purchasable-item component, it logs "<value>_Closed" and starts the purchase. Otherwise it logs
 * "<value>_Opened", stores the choice and loads InGame.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayAgainSc : MonoBehaviour 
{
	
	public string buttonValue;

	void Start () 
	{
	}

	void Update () 
	{
	}

	void OnMouseUpAsButton()
	{

		OverLaySc.Instance.Show();
		Transform youLock = transform.Find("lock");
		if( youLock != null && youLock.gameObject.activeSelf )
		{
			DORMEZOPurchasableItemButtonSc purchasebleBtnSc = youLock.gameObject.GetComponent<DORMEZOPurchasableItemButtonSc>();
			if (purchasebleBtnSc)
			{
				string clickString = buttonValue + "_Closed";
				DORMEZOFlurrySc.LogEvent("Main Menu", 
				                     new Dictionary<string, string>()
				                     {
					{"Clicks", clickString},
				});
	
				purchasebleBtnSc.BuyItem();
			
				return;
			}
		}
		// An empty buttonValue keeps the stored choice, so a plain play button replays the last
		// character.
		if(buttonValue.Length>0)
		{
			string clickString = buttonValue + "_Opened";
			DORMEZOFlurrySc.LogEvent("Main Menu", 
			                     new Dictionary<string, string>()
			                     {
				{"Clicks", clickString},
			});
			GameLoop.playerPrefabName = buttonValue;
			DORMEZOPlayerPrefsWrapperSc.SetValue("PlayerSprite", buttonValue);
		}
		GameLoop.playerPrefabName = DORMEZOPlayerPrefsWrapperSc.GetValue("PlayerSprite", GameLoop.playerPrefabName);

		GameLoop.MyLoadLevel("InGame");
	}
}
