/*
 * Sets up ads. Chartboost starts in OnEnable, which Unity calls before Start. Start then loads an
 * AppLovin rewarded interstitial and shows a Chartboost interstitial. Pause and disable events are
 * passed on to Chartboost.
 */
using UnityEngine;
using Chartboost;

public class ChartBoostAds : MonoBehaviour {
	 void Start () {
		AppLovin.InitializeSdk();
		AppLovin.LoadRewardedInterstitial();
		 CBBinding.showInterstitial(null);
	}
	
	void OnEnable()
	{
		CBBinding.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
	}
	void OnApplicationPause(bool paused)
	{
		CBBinding.pause(paused);
	}
	
	void OnDisable()
	{
		CBBinding.destroy();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
