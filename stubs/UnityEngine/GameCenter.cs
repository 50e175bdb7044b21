// Stand-in for UnityEngine.SocialPlatforms.GameCenter: the game imports the namespace and uses none of its types.
namespace UnityEngine.SocialPlatforms.GameCenter
{
	internal static class GameCenterNamespace
	{
	}
}
