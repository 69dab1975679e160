// Stand-in for the Facebook SDK: the method of an FB.API call.
namespace Facebook
{
	public enum HttpMethod
	{
		GET,
		POST,
		DELETE,
	}
}
