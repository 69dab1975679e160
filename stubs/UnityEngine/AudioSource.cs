// Stand-in for UnityEngine.AudioSource: playback state only, no sound; a non-looping source ends once its clip's length has passed on the game clock.
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		bool m_Playing;
		float m_EndTime;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;

		public bool isPlaying
		{
			get { return m_Playing && (loop || Time.time < m_EndTime); }
		}

		public void Play()
		{
			m_Playing = true;
			m_EndTime = Time.time + (clip != null ? clip.length : 0f);
		}

		public void Stop()
		{
			m_Playing = false;
		}

		public void Pause()
		{
			m_Playing = false;
		}
	}
}
