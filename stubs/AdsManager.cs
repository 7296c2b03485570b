// Stand-in for the ad networks' manager (banner, interstitial and video ads), which can't be had here.
// It shows nothing and records what the game asked for. It has no rewarded video to show unless a
// test's own call gives it one.
using System;
using System.Collections.Generic;

public class AdsManager
{
	static AdsManager instance;
	public static AdsManager Instance { get { return instance ?? (instance = new AdsManager()); } }

	/// <summary>What the game asked for, in order.</summary>
	public readonly List<string> asked = new List<string>();

	public void ShowBannerAtTop() { asked.Add("ShowBannerAtTop"); }
	public void HideBanner() { asked.Add("HideBanner"); }
	public void ShowInterstitial() { asked.Add("ShowInterstitial"); }
	public void ShowHeyzappadd() { asked.Add("ShowHeyzappadd"); }
	public void ShowUnityAdd() { asked.Add("ShowUnityAdd"); }

	int videos;

	/// <summary>For a test's own call only: one rewarded video becomes available.</summary>
	public void GiveVideoForTest() { videos++; }

	/// <summary>Shows a rewarded video and runs reward once it has been watched; false when no video can be shown.</summary>
	public bool ShowRewardedVideo(Action reward)
	{
		asked.Add("ShowRewardedVideo");
		if (videos == 0) return false;
		videos--;
		if (reward != null) reward();
		return true;
	}
}
