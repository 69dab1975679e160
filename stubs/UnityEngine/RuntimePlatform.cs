// Stand-in for UnityEngine.RuntimePlatform: the platforms the code tells apart.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsEditor = 7,
		Android = 11,
		LinuxPlayer = 13
	}
}
