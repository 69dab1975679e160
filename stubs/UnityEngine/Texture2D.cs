// Stand-in for UnityEngine.Texture2D: a blank texture that keeps its size and the bytes it was loaded from.
namespace UnityEngine
{
	public sealed class Texture2D : Texture
	{
		static readonly byte[] s_BlankPng = System.Convert.FromBase64String(
			"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");

		internal byte[] m_Bytes;

		public Texture2D(int width, int height)
		{
			m_Width = width;
			m_Height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
		{
		}

		public bool LoadImage(byte[] data)
		{
			m_Bytes = data;
			return true;
		}

		public byte[] EncodeToPNG()
		{
			return m_Bytes ?? (byte[])s_BlankPng.Clone();
		}
	}
}
