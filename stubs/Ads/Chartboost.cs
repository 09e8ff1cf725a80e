// Stand-in for the Chartboost ads plug-in (ChartboostSDK): interstitials are cached once asked for; one
// shown is logged, recorded in Shown, and closes at once. Only what the game calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public static class Chartboost
	{
		public static event Action<CBLocation> didCloseInterstitial;
		/// <summary>The locations an interstitial was shown at, for a test to read.</summary>
		public static readonly List<CBLocation> Shown = new List<CBLocation>();
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static void CreateWithAppId(string appId, string appSignature) { }
		public static void setAutoCacheAds(bool autoCacheAds) { }
		public static void cacheInterstitial(CBLocation location) { cached.Add(location); }
		public static void cacheRewardedVideo(CBLocation location) { }
		public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }
		public static bool isAnyViewVisible() { return false; }

		public static void showInterstitial(CBLocation location)
		{
			Debug.Log("Chartboost interstitial " + location);
			Shown.Add(location);
			cached.Remove(location);
			if (didCloseInterstitial != null) didCloseInterstitial(location);
		}
	}
}
