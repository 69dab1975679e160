// Stand-in for UnityEngine.KeyCode: key names (the values Unity gives them).
namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}
}
