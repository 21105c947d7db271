// Stand-in for MoPubManager, the ad service (outside code, not rebuilt): it shows no ad, it prints
// which one it would create, load or show. An interstitial shows once after each load.
using System;
using System.Collections.Generic;

public static class MoPubManager {
	public static string bannerAdId = "banner", interstitial_MM = "interstitial_MM";
	static HashSet<string> loaded = new HashSet<string>();

	public static void CreateBanner(string adUnitId) {
		Console.WriteLine("Ad: banner " + adUnitId + " created");
	}

	public static void Load_Interstitial(string adUnitId) {
		loaded.Add(adUnitId);
		Console.WriteLine("Ad: interstitial " + adUnitId + " loaded");
	}

	public static void Show_Interstitial(string adUnitId) {
		Console.WriteLine("Ad: interstitial " + adUnitId + (loaded.Remove(adUnitId) ? " shown" : " not loaded, none shown"));
	}
}
