/*
 * Spreads the panel's active child buttons evenly across its width on Start, and AnimateIn slides
 * the panel to a fixed point with an overshooting ease.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameOverLowerPanelSc : MonoBehaviour
{
	private Transform _shareFBTransform;
	private Transform _shareGCTransform;
	private Transform _newTransform;
	private AudioSource _audio;
	
	private Vector3 _center = new Vector3(0f, -70f, -2f);
	public AudioClip openSnd;
	
	private void Start()
	{
		List<Transform> childTransforms = new List<Transform>();
		
		foreach (Transform childTransform in transform)
		{
			if (childTransform.gameObject.activeSelf)
				childTransforms.Add(childTransform);
		}
		
		// Leaves a 15-unit margin, split across both ends.
		float panelWidth = renderer.bounds.size.x - 15f;
			
		float buttonWidth = panelWidth / childTransforms.Count;
		
		// Centres each button in its slot: a width of 90 with three buttons gives x positions of
		// -30, 0 and 30.
		float offset = -panelWidth / 2f + buttonWidth / 2f;
		
		for (int i = 0; i < childTransforms.Count; i++)
		{
			Transform t = childTransforms[i];
			float positionX = offset + buttonWidth * i;
			
			t.position = new Vector3(positionX, t.position.y, t.position.z);
		}
	}
	
	public void AnimateIn()
	{
		LeanTween.move(gameObject, _center, 1.5f).setEase(LeanTweenType.easeOutBack);
	}
}
