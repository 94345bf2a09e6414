// Stand-in for the Facebook SDK: only what makes the scripts' `using Facebook.Unity;` compile.
namespace Facebook.Unity
{
	public static class FB { }
}
