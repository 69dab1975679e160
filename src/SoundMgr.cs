using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's sounds, each on an AudioSource of its own on the kept DataMgr object: looping
/// ones (music) at the background volume, the others (effects) at the effect volume.
/// </summary>
public class SoundMgr : MonoBehaviour
{
	private List<AudioSource> m_SourceList = new List<AudioSource>();
	private float m_BGSoundVolume = 1f;
	private float m_EffSoundVolume = 1f;

	public float V_BGSoundVolume
	{
		get { return m_BGSoundVolume; }
		set
		{
			m_BGSoundVolume = value;
			F_SetVolume(true, value);
		}
	}

	public float V_EffSoundVolume
	{
		get { return m_EffSoundVolume; }
		set
		{
			m_EffSoundVolume = value;
			F_SetVolume(false, value);
		}
	}

	/// <summary>
	/// Starts the clip on a new source and returns it (null for no clip).
	/// </summary>
	public AudioSource F_PlayNewAudioClip(AudioClip Clip, bool IfLoop)
	{
		if (Clip == null)
		{
			return null;
		}
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.clip = Clip;
		source.loop = IfLoop;
		source.volume = IfLoop ? m_BGSoundVolume : m_EffSoundVolume;
		source.Play();
		m_SourceList.Add(source);
		return source;
	}

	public bool F_IsPlayingSoundEff(AudioClip Clip)
	{
		foreach (AudioSource source in m_SourceList)
		{
			if (source != null && Clip != null && source.clip == Clip && source.isPlaying)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// A clip from Assets/Resources (null when there is none).
	/// </summary>
	public AudioClip F_GetResAudioClip(string ResPath)
	{
		return Resources.Load(ResPath, typeof(AudioClip)) as AudioClip;
	}

	void Update()
	{
		// Removes the sources that stopped.
		foreach (AudioSource source in m_SourceList.ToArray())
		{
			if (source == null || !source.isPlaying)
			{
				m_SourceList.Remove(source);
				if (source != null)
				{
					Destroy(source);
				}
			}
		}
	}

	private void F_SetVolume(bool IfLoop, float Volume)
	{
		foreach (AudioSource source in m_SourceList)
		{
			if (source != null && source.loop == IfLoop)
			{
				source.volume = Volume;
			}
		}
	}
}
