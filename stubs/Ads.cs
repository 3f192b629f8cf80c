// Stand-ins for the Vungle, AdMob and AppLovin ad plug-ins, which can't be had here. Each prints
// one line saying what it was asked, and shows no ad.
using System;

public class VungleAd {
	static VungleAd instance = new VungleAd();

	public static VungleAd Instance() {
		return instance;
	}

	public void PlayInterstitialAd() {
		Console.WriteLine("Vungle: interstitial asked");
	}
}

public class AdmobAd {
	static AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance() {
		return instance;
	}

	public void Init(string adUnitId) {
		Console.WriteLine("AdMob: init " + adUnitId);
	}

	public void LoadInterstitialAd() {
		Console.WriteLine("AdMob: interstitial load asked");
	}
}

public static class AppLovin {
	/// <summary>No ad is preloaded here.</summary>
	public static bool HasPreloadedInterstitial() {
		Console.WriteLine("AppLovin: preloaded interstitial asked, none");
		return false;
	}

	public static void ShowInterstitial() {
		Console.WriteLine("AppLovin: interstitial shown");
	}
}
