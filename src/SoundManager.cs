/*
 * Awake keeps the first SoundManager as Instance and gives it three AudioSources, one for each
 * kind of sound. The Play methods look the clip up by index with GetClip and push the volume
 * settings to the sources before playing. Update pushes them again every frame, so a change to
 * volume is heard within a frame even when nothing new plays. Music goes to its own source and
 * replaces what was on it, while effects and voices are one-shots that can overlap.
 */
using UnityEngine;

/// <summary>
/// Plays the game's music, sound effects and voices by number (Enums.SoundListBGM, SoundListSE,
/// SoundListVoice) from its three clip lists. One object is kept across scenes; a second one
/// removes itself. volume.Mute silences all three.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	public SoundVolume volume = new SoundVolume();

	public AudioClip[] bgmClips;
	public AudioClip[] seClips;
	public AudioClip[] voiceClips;

	AudioSource bgmSource;
	AudioSource seSource;
	AudioSource voiceSource;

	bool isBGMLoop = true;

	void Awake()
	{
		if (Instance != null && Instance != this)
		{
			// The return leaves the duplicate without AudioSources, so only the object held in
			// Instance ever plays.
			DestroyImmediate(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);

		bgmSource = gameObject.AddComponent<AudioSource>();
		seSource = gameObject.AddComponent<AudioSource>();
		voiceSource = gameObject.AddComponent<AudioSource>();
		ApplyVolume();
	}

	void Update()
	{
		ApplyVolume();
	}

	void ApplyVolume()
	{
		bgmSource.mute = volume.Mute;
		seSource.mute = volume.Mute;
		voiceSource.mute = volume.Mute;
		bgmSource.volume = volume.BGM;
		seSource.volume = volume.SE;
		voiceSource.volume = volume.Voice;
	}

	static AudioClip GetClip(AudioClip[] clips, int index)
	{
		// A missing list or an index outside it, such as 5 in a list of 5 clips, logs a warning
		// and gives null; PlayBGM then returns without touching the music, while PlaySE and
		// PlayVoice hand the null on to PlayOneShot.
		if (clips == null || index < 0 || index >= clips.Length)
		{
			Debug.LogWarning("SoundManager: no clip " + index);
			return null;
		}
		return clips[index];
	}

	public void PlayBGM(int index)
	{
		AudioClip clip = GetClip(bgmClips, index);
		if (clip == null)
		{
			return;
		}
		ApplyVolume();
		bgmSource.clip = clip;
		bgmSource.loop = isBGMLoop;
		bgmSource.Play();
	}

	public void PlayBGM(BgmID id)
	{
		PlayBGM((int)id);
	}

	public void StopBGM()
	{
		bgmSource.Stop();
	}

	public void SetBGMLoop(bool isLoop)
	{
		isBGMLoop = isLoop;
		bgmSource.loop = isLoop;
	}

	public bool IsPlayingBGM()
	{
		return bgmSource.isPlaying;
	}

	public void PlaySE(int index)
	{
		ApplyVolume();
		seSource.PlayOneShot(GetClip(seClips, index));
	}

	public void PlaySE(SE_TYPE type)
	{
		PlaySE((int)type);
	}

	public bool IsPlayingSE()
	{
		return seSource.isPlaying;
	}

	public void PlayVoice(int index)
	{
		ApplyVolume();
		voiceSource.PlayOneShot(GetClip(voiceClips, index));
	}

	public void PlayVoice(VoiceID id)
	{
		PlayVoice((int)id);
	}

	public bool IsPlayingVoice()
	{
		return voiceSource.isPlaying;
	}
}
