/*
 * Interstitial ads through Chartboost; the callback runs when the ad closes or when there is none.
 */
using UnityEngine;
using ChartboostSDK;

namespace DataLinks
{
	public class DataLinkAds : MonoBehaviour
	{
		public string location = "Default";

		/// <summary>
		/// Holds the callback of the one pending ad; a second ShowIntersitial before the first ad
		/// closes replaces it, so the first callback never runs.
		/// </summary>
		protected BaseDelegate onClosed;

		void Awake()
		{
			Chartboost.didCloseInterstitial += OnInterstitialDone;
			// A failed load counts as a close, so the caller goes on even when there is no ad to
			// show.
			Chartboost.didFailToLoadInterstitial += OnInterstitialDone;
		}

		void OnDestroy()
		{
			// The events are static, so the handlers have to be removed or they would keep calling
			// into this destroyed component.
			Chartboost.didCloseInterstitial -= OnInterstitialDone;
			Chartboost.didFailToLoadInterstitial -= OnInterstitialDone;
		}

		public void ShowIntersitial(BaseDelegate onClosed)
		{
			this.onClosed = onClosed;
			Chartboost.showInterstitial(location);
		}

		protected void OnInterstitialDone(string location)
		{
			// Taken and cleared before the call, so it runs at most once even if both events fire,
			// and a callback that shows another ad keeps its new onClosed.
			BaseDelegate callback = onClosed;
			onClosed = null;
			if (callback != null)
			{
				callback();
			}
		}
	}
}
