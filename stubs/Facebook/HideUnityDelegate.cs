// Stand-in for the Facebook SDK: the callback FB.Init takes for when the SDK hides the game.
namespace Facebook
{
	public delegate void HideUnityDelegate(bool isUnityShown);
}
