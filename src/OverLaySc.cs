using UnityEngine;

/// <summary>
/// Full-screen cover shown between a character's pick and the round; kept across scenes.
/// </summary>
public class OverLaySc : MonoBehaviour
{
	public static OverLaySc Instance;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}
	public void Show()
	{
		gameObject.SetActive(true);
	}
	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
