// Stands in for the AppLovin ad SDK; it is not the real thing: it only prints what would happen.
using System;

public static class AppLovin {
	
	public static void InitializeSdk()
	{
		Console.WriteLine("[applovin] started");
	}
	
	public static void LoadRewardedInterstitial()
	{
		Console.WriteLine("[applovin] rewarded interstitial loaded");
	}
	
	public static void ShowRewardedInterstitial()
	{
		Console.WriteLine("[applovin] rewarded interstitial shown");
	}
}
