// Stand-in for the Unity engine (UnityEngine.SocialPlatforms): ILocalUser.
namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string userName { get; }
	}
}
