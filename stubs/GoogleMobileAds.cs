// Stand-in for the mobile ad SDK (GoogleMobileAds.Api), not the SDK: no network and no ads. LoadAd
// loads a blank ad at once and raises OnAdLoaded; IsLoaded is true from then until Show or Destroy;
// Show raises OnAdOpening, then OnAdClosed. It never pays or rewards.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public enum Gender { Unknown, Male, Female }
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs { public string Message { get; set; } }

	public class Reward : EventArgs
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";
		public List<string> TestDevices = new List<string>(), Keywords = new List<string>();
		public Dictionary<string, string> Extras = new Dictionary<string, string>();
		public Gender Gender;
		public DateTime? Birthday;
		public bool? ChildDirected;

		public class Builder
		{
			readonly AdRequest request = new AdRequest();
			public Builder AddTestDevice(string deviceId) { request.TestDevices.Add(deviceId); return this; }
			public Builder AddKeyword(string keyword) { request.Keywords.Add(keyword); return this; }
			public Builder SetGender(Gender gender) { request.Gender = gender; return this; }
			public Builder SetBirthday(DateTime birthday) { request.Birthday = birthday; return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { request.ChildDirected = tag; return this; }
			public Builder AddExtra(string key, string value) { request.Extras[key] = value; return this; }
			public AdRequest Build() { return request; }
		}
	}

	/// <summary>What every ad format here shares: load a blank ad, show it once.</summary>
	public abstract class BlankAd
	{
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public void LoadAd(AdRequest request) { loaded = true; OnAdLoaded?.Invoke(this, EventArgs.Empty); }
		public bool IsLoaded() { return loaded; }
		/// <summary>Releases the ad: it can no longer be shown.</summary>
		public void Destroy() { loaded = false; }

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BannerView : BlankAd
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
	}

	public class InterstitialAd : BlankAd
	{
		public InterstitialAd(string adUnitId) { }
	}

	public class RewardBasedVideoAd : BlankAd
	{
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;
		public void LoadAd(AdRequest request, string adUnitId) { LoadAd(request); }
	}
}
