// Stand-in for Unity's UnityEngine.SocialPlatforms namespace, which a script names and does not use.
namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
	}
}
