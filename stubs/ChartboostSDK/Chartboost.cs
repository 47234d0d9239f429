/*
 * Stand-in for the Chartboost ad network (outside code). There is never an interstitial to show:
 * showInterstitial logs that and says at once that none could be loaded.
 */
using System;
using UnityEngine;

namespace ChartboostSDK
{
	public static class Chartboost
	{
		public static event Action<string> didCloseInterstitial;
		public static event Action<string> didFailToLoadInterstitial;

		public static void showInterstitial(string location)
		{
			Debug.Log("Chartboost: no interstitial to show at " + location);
			if (didFailToLoadInterstitial != null)
			{
				didFailToLoadInterstitial(location);
			}
		}
	}
}
