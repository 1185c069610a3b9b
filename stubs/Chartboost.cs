// Stands in for the Chartboost ad SDK; it is not the real thing: it only prints what would happen.
using System;

namespace Chartboost {
	public static class CBBinding {
		
		public static void init(string appId, string appSignature)
		{
			Console.WriteLine("[chartboost] started");
		}
		
		public static void showInterstitial(string location)
		{
			Console.WriteLine("[chartboost] interstitial shown" + (location == null ? "" : " at " + location));
		}
		
		public static void pause(bool paused)
		{
			Console.WriteLine(paused ? "[chartboost] paused" : "[chartboost] resumed");
		}
		
		public static void destroy()
		{
			Console.WriteLine("[chartboost] stopped");
		}
	}
}
