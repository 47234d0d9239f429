/*
 * One leaderboard, with its id on each platform.
 */
using UnityEngine;

namespace DataLinks
{
	[System.Serializable]
	public class DataLinkLB
	{
		public string webID;
		public string androidID;
		public string iOSID;

		public string GetLeaderboardID()
		{
			return DataLink.GetPlatformModule<string>(webID, androidID, iOSID);
		}
	}
}
