// Stand-in for the Unity engine (UnityEngine.SocialPlatforms.GameCenter): GameCenterPlatform (no Game Center here).
using System;

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
		// Nothing to reset: answers success.
		public static void ResetAllAchievements(Action<bool> callback)
		{
			if (callback != null)
				callback(true);
		}
	}
}
