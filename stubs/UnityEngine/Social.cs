// Stand-in for the Unity engine (UnityEngine): Social (no game service here: the user is never signed in).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		static ILocalUser s_localUser = new LocalUser();

		public static ILocalUser localUser { get { return s_localUser; } }

		// Nothing to send to: answers success.
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (callback != null)
				callback(true);
		}

		class LocalUser : ILocalUser
		{
			public bool authenticated { get { return false; } }
			public string userName { get { return ""; } }
		}
	}
}
