// Stand-in for UnityEngine.AndroidJavaClass: never reached off Android; every call returns default.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
