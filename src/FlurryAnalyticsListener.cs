/*
 * Awake passes this object and a static flag to the analytics agent, then calls the analytics
 * Instance.
 */
using TTUties;

public class FlurryAnalyticsListener : UnityEngine.MonoBehaviour
{
	private static bool _instanceFound = false;
	
	private void Awake()
	{
		FlurryAnalyticsAgent.RetainGameObject(ref _instanceFound, this.gameObject);
		
		FlurryAnalytics.Instance();
	}
}
