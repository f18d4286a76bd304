// Stand-in for the AdMob ad service: an interstitial loads on LoadAd; Show prints a line and raises
// AdClosed; Destroy.
using System;

namespace GoogleMobileAds.Api {
	public class AdSize { }
	public class AdFailedToLoadEventArgs : EventArgs { }

	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd {
		readonly string adUnitId;
		bool loaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Show() {
			loaded = false;
			Console.WriteLine("Ad shown " + adUnitId);
			AdClosing?.Invoke(this, EventArgs.Empty);
			AdClosed?.Invoke(this, EventArgs.Empty);
		}
		public void Destroy() { loaded = false; }
	}
}
