// Stand-in for the Facebook SDK (a sign-in service is not rebuilt): FirstSceneController imports its
// namespace and calls nothing in it.
namespace Facebook.Unity
{
	public static class FB
	{
	}
}
