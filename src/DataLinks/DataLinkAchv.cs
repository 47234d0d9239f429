/*
 * One achievement, with its id on each platform.
 */
using UnityEngine;

namespace DataLinks
{
	[System.Serializable]
	public class DataLinkAchv
	{
		public string webID;
		public string androidID;
		public string iOSID;

		public string GetAchievementID()
		{
			return DataLink.GetPlatformModule<string>(webID, androidID, iOSID);
		}

		public void Unlock()
		{
			DataLink.achievements.UnlockAchievement(this);
		}
	}
}
