// Stand-in for the ad networks' manager (banner, interstitial and video ads), which can't be had here.
// It shows nothing and records what the game asked for.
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
}
