/*
 * The link to the online services, kept across scenes: achievements, leaderboards and ads, the
 * components on its object. Initialize signs in once, then sets the achievements up and calls back.
 */
using UnityEngine;
using GooglePlayGames;

namespace DataLinks
{
	public class DataLink : MonoBehaviour
	{
		public static DataLinkAchievements achievements;
		public static DataLinkLeaderboards leaderboards;
		public static DataLinkAds ads;

		void Awake()
		{
			DontDestroyOnLoad(gameObject);
			achievements = GetComponent<DataLinkAchievements>();
			leaderboards = GetComponent<DataLinkLeaderboards>();
			ads = GetComponent<DataLinkAds>();
		}

		public static void Initialize(BaseDelegate callback)
		{
			if (PlayGamesPlatform.Instance.IsAuthenticated())
			{
				callback();
				return;
			}

			PlayGamesPlatform.Instance.Authenticate(success =>
			{
				if (success)
				{
					achievements.SetupAchievements();
				}
				callback();
			});
		}

		public static T GetPlatformModule<T>(T web, T android, T iOS)
		{
			switch (GameUtility.GetSubPlatform())
			{
				case SubPlatformType.Web:
					return web;
				case SubPlatformType.Android:
					return android;
				case SubPlatformType.iOS:
					return iOS;
				default:
					return default(T);
			}
		}
	}
}
