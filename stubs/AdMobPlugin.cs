// Stand-in for the AdMob ads plug-in: no ad service is reached; each call prints what it does.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour {
	public enum AdSize { SmartBanner }

	public void CreateBanner(string adUnitId, AdSize adSize, bool isTopPosition, string interstitialId, bool isTestDevice) =>
		Console.WriteLine("[ads] banner " + adUnitId + " created");
	public void RequestAd() => Console.WriteLine("[ads] ad requested");
	public void ShowBanner() => Console.WriteLine("[ads] banner shown");
	public void HideBanner() => Console.WriteLine("[ads] banner hidden");
}
