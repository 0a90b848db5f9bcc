// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api: InterstitialAd, AdRequest): an
// interstitial that is loaded once LoadAd is called; Show prints it and closes it at once.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool cargado;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { cargado = true; }

		public bool IsLoaded() { return cargado; }

		public void Show()
		{
			UnityEngine.Debug.Log("Interstitial " + adUnitId);
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}

		public void Destroy() { cargado = false; }
	}
}
