// Stand-in for UnityEngine.TextureFormat: texture pixel formats (only named, never used for pixels).
namespace UnityEngine
{
	public enum TextureFormat
	{
		ETC2_RGBA8 = 47
	}
}
