using UnityEngine;

public class RetryBtnSc : MonoBehaviour {

	private const string INTERSTITIAL_LOCATION = "preLevel";
	/// <summary>
	/// Static so the count survives scene reloads between retries.
	/// </summary>
	static int _interstitialCounter = 0;

	void Start () 
	{
		// Prefetch the Interstitial Ad the first time through
		if( _interstitialCounter == 0 )
		{
			DORMEZOChartBoostSc.CacheInterstitial( INTERSTITIAL_LOCATION );
		}
	}
	void Update () 
	{
	}
	void OnMouseUpAsButton()
	{
		// An ad shows on the first retry of each cycle. The counter resets at 10 or more only if
		// an ad is cached; otherwise it keeps counting and requests one.
		if( _interstitialCounter == 0 )
		{
			DORMEZOChartBoostSc.ShowInterstitial( INTERSTITIAL_LOCATION );
		}
		_interstitialCounter++;
		
		if( _interstitialCounter >= 10 )
		{
			// only flip the counter to zero if an ad is cached
			if( DORMEZOChartBoostSc.HasCacheInterstitial( INTERSTITIAL_LOCATION ) )
			{
				_interstitialCounter = 0;
			}
			else
			{
				// otherwise signal to fetch the next one
				DORMEZOChartBoostSc.CacheInterstitial( INTERSTITIAL_LOCATION );
			}
		}

		GameLoop.MyLoadLevel("InGame");
	}
}
