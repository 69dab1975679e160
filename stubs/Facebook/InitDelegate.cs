// Stand-in for the Facebook SDK: the callback of FB.Init.
namespace Facebook
{
	public delegate void InitDelegate();
}
