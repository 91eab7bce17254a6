/*
 * Loads a banner at the bottom of the screen and an interstitial as soon as the script wakes.
 * ShowInterstitial shows the interstitial only if it has loaded, and then it requests a new one
 * whether or not it showed.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileADScript : MonoBehaviour {

	public string bannerUnitId = "ca-app-pub-3940256099942544/6300978111";
	public string interstitialUnitId = "ca-app-pub-3940256099942544/1033173712";

	BannerView banner;
	InterstitialAd interstitial;

	void Awake () {
		banner = new BannerView (bannerUnitId, AdSize.Banner, AdPosition.Bottom);
		banner.LoadAd (new AdRequest.Builder ().Build ());
		RequestInterstitial ();
	}

	void RequestInterstitial () {
		interstitial = new InterstitialAd (interstitialUnitId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public BannerView GetBanner () {
		return banner;
	}

	public void ShowInterstitial () {
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
		RequestInterstitial ();
	}
}
