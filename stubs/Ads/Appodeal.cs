// Stand-in for the Appodeal ads plug-in (AppodealAds.Unity.Api, AppodealAds.Unity.Common): an ad type is
// loaded once initialised; showing one logs it and records it in Shown; a rewarded video, once shown,
// calls its listener back on the next frame. Only what the game calls.
using System.Collections.Generic;
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Common
{
	public interface IRewardedVideoAdListener
	{
		void onRewardedVideoLoaded();
		void onRewardedVideoFailedToLoad();
		void onRewardedVideoShown();
		void onRewardedVideoFinished(int amount, string name);
		void onRewardedVideoClosed(bool finished);
	}
}

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int INTERSTITIAL = 3, BANNER = 4, BANNER_BOTTOM = 8, BANNER_TOP = 16, REWARDED_VIDEO = 128;

		/// <summary>The ad types shown, in order, for a test to read.</summary>
		public static readonly List<int> Shown = new List<int>();
		static int loaded;
		static IRewardedVideoAdListener rewardedListener;

		public static void initialize(string appKey, int adTypes) { loaded |= adTypes; }
		public static void disableLocationPermissionCheck() { }
		public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { rewardedListener = listener; }
		public static bool isLoaded(int adType) { return (loaded & adType) == adType; }
		public static void hide(int adType) { Debug.Log("Appodeal hide " + adType); }

		public static bool show(int adType)
		{
			Debug.Log("Appodeal show " + adType);
			Shown.Add(adType);
			if (adType == REWARDED_VIDEO && rewardedListener != null)
			{
				IRewardedVideoAdListener listener = rewardedListener;
				Host.Later(() =>
				{
					listener.onRewardedVideoShown();
					listener.onRewardedVideoFinished(0, "");
					listener.onRewardedVideoClosed(true);
				});
			}
			return true;
		}
	}
}
