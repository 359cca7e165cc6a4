/*
 * Controls level audio through three channels: the global AudioListener volume, a set of SFX
 * sources, and one background track plus extra controlled background sources. The static
 * SFX_VOLUME and BG_VOLUME hold the shared target volumes that UpdateVolume and the fades apply.
 * Each public fade or mix method only starts a coroutine, which steps a volume once per frame with
 * the AnimUtilities cross-fade helpers until it equals its target exactly. Awake silences the
 * listener, so StartLevel must run before anything at listener volume is heard. Background tracks
 * added by mixing or replacing ignore listener volume, so they stay audible through Mute and
 * listener fades.
 */
using UnityEngine;
using System.Collections;

public class HypeSoundManager : MonoBehaviour {
	public AudioSource[] m_sources;
	public AudioSource m_bgSource;
	/// <summary>
	/// Empty after Awake; it grows only in AddControlledBGSource, which reuses null slots first.
	/// </summary>
	private AudioSource[] m_controlledBGSources;
	public AudioLowPassFilter m_lowPassFilter;
	public float m_mixTime = 4.0f;
	public float m_audibleFrequency = 22000.0f;
	public bool m_fadeInAtStart = true;
	
	private bool m_isLowPassFilterTransitioning;
	public bool mute;
	
	/// <summary>
	/// Static, so every instance and every level reads the same volume settings.
	/// </summary>
	public static float SFX_VOLUME = 1.0f;
	public static float SFX_VOLUME_MAX = 1.0f;
	public static float BG_VOLUME = 1.0f;
	public static float BG_VOLUME_MAX = 1.0f;
	
	private struct LowPassFilterFadeData {
		public FadeType m_fadeType;
		public float m_lowLimit;
	}
	
	void Awake() {
		// Everything starts silent; StartLevel then either fades the listener in or sets it
		// straight to 1.
		AudioListener.volume = 0f;
		m_controlledBGSources = new AudioSource[0];
		if (m_lowPassFilter != null) {
			m_lowPassFilter.enabled = false;	
		}
		
	}
	
	public void StartLevel() {
		if (m_fadeInAtStart == true) {
			FadeSound(FadeType.FadeIn);	
		} else {
			AudioListener.volume = 1f;
		}
		
		UpdateVolume();
	}
	
	/// <summary>
	/// Fills the first null slot, otherwise grows the array by one. For example, [a, null, b] plus
	/// c gives [a, c, b], and [a, b] plus c gives [a, b, c]. A null source is ignored. The new
	/// source gets BG_VOLUME only on the next UpdateVolume.
	/// </summary>
	public void AddControlledBGSource(AudioSource a_source) {
		if (a_source == null) {
			return;
		}
		int size = m_controlledBGSources.Length;
		for (int c = 0; c < size; c++) {
			if (m_controlledBGSources[c] == null) {
				m_controlledBGSources[c] = a_source;
				return ;
			}
		}
		System.Array.Resize<AudioSource>(ref m_controlledBGSources, size + 1);
		m_controlledBGSources[size] = a_source;
	}
	
	/// <summary>
	/// The mute flag makes repeat calls no-ops. The listener jumps straight to 0 here, and Unmute
	/// jumps it to 1, not back to any faded level.
	/// </summary>
	public void Mute() {
		if (this.mute == true) {
			return;
		}
		AudioListener.volume = 0f;
		this.mute = true;
	}
	
	public void Unmute() {
		if (this.mute == false) {
			return;
		}
		AudioListener.volume = 1f;
		this.mute = false;
	}
	
	#region SFX

	public void SFX_MuteAll() {
		foreach (AudioSource source in m_sources) {
			if (source != null) {
				source.mute = true;
			}
		}
	}
	
	public void SFX_UnmuteAll() {
		foreach (AudioSource source in m_sources) {
			if (source != null) {
				source.mute = false;
			}
		}
	}
	
	public bool SFX_Fade(FadeType a_fadeType) {
		if (m_sources.Length == 0) {
			return false;
		}
		StartCoroutine(HandleSFXFading(a_fadeType));
		return true;
	}
	#endregion
	
	#region Background
	public bool BG_Fade(FadeType a_fadeType) {
		if (m_bgSource == null) {
			return false;
		}
		StartCoroutine(HandleBGFading(a_fadeType));
		return true;
	}
	
	public bool BG_Mute() {
		m_bgSource.mute = true;
		return true;
	}
	
	public bool BG_Unmute() {
		m_bgSource.mute = false;
		return true;
	}
	
	/// <summary>
	/// A source playing the current background clip is only set to loop and returns false. Any
	/// other source is set to ignore listener volume, so Mute and listener fades leave it alone,
	/// and HandleBGMixing does the crossfade.
	/// </summary>
	public bool BG_MixInTrack(AudioSource a_source) {
		if (m_bgSource != null && a_source.clip == m_bgSource.clip) {
			a_source.loop = true;
			return false;
		}
		a_source.ignoreListenerVolume = true;
		StartCoroutine(HandleBGMixing(a_source));
		return true;
	}
	
	/// <summary>
	/// An instant swap with no fade: the new source starts at BG_VOLUME and the old one is stopped.
	/// The same clip returns false and changes nothing.
	/// </summary>
	public bool BG_ReplaceTrack(AudioSource a_source) {
		if (m_bgSource != null && a_source.clip == m_bgSource.clip) {
			return false;
		}
		a_source.ignoreListenerVolume = true;
		a_source.Play();
		a_source.volume = BG_VOLUME;
		a_source.loop = true;
		if (m_bgSource != null) {
			m_bgSource.Stop();
		}
		m_bgSource = a_source;
		return true;
	}
	#endregion
	
	public bool FilterLowPass_Fade(FadeType a_type, float a_lowLimit) {
		return false;
	}
	
	#region Update Sound Methods
	public bool FadeSound(FadeType a_fadeType) {
		StartCoroutine(HandleSoundFading(a_fadeType));
		return true;
	}
	
	public bool FadeSound(FadeType a_fadeType, float a_volume) {
		StartCoroutine(HandleSoundFading(a_fadeType, a_volume));
		return true;
	}
	
	public bool SFX_FadeUtility(AudioSource[] a_sources, FadeType a_fadeType) {
		StartCoroutine(HandleSFXFadingUtility(a_sources, a_fadeType));
		return true;
	}
	
	/// <summary>
	/// Re-applies the static volumes to the SFX, controlled and background sources, skipping null
	/// entries.
	/// </summary>
	public void UpdateVolume() {
		SFX_SetVolume(SFX_VOLUME);
		ControlledBG_SetVolume();
		if (this.m_bgSource != null) {
			this.m_bgSource.volume = BG_VOLUME;
		}
		Debug.Log("Updating volume");
	}
	#endregion
	
	#region Coroutine Sound Handling
	
	/// <summary>
	/// If nothing is playing, the new source just fades up from 0. Otherwise the new source rises
	/// while the old one falls over the same m_mixTime. The loop ends when the new source reaches
	/// BG_VOLUME, whatever the old one's volume is, and only then is the old source stopped and
	/// replaced.
	/// </summary>
	IEnumerator HandleBGMixing(AudioSource a_source) {
		if (m_bgSource == null || m_bgSource.isPlaying == false) {
			Debug.Log("BG mix no one playing");
			m_bgSource = a_source;
			m_bgSource.Play();
			m_bgSource.loop = true;
			m_bgSource.volume = 0f;
			while (m_bgSource.volume != BG_VOLUME) {
				m_bgSource.volume = TELSALIA.AnimUtilities.CrossFadeUpClamp(m_bgSource.volume, m_mixTime, BG_VOLUME);
				yield return new WaitForEndOfFrame();
			}
		} else {
			Debug.Log("BG mix Fading playing");
			a_source.Play();
			a_source.loop = true;
			a_source.volume = 0f;
			while (a_source.volume != BG_VOLUME) {
				a_source.volume =  TELSALIA.AnimUtilities.CrossFadeUpClamp(a_source.volume, m_mixTime, BG_VOLUME);
				m_bgSource.volume = TELSALIA.AnimUtilities.CrossFadeDown(m_bgSource.volume, m_mixTime);
				yield return new WaitForEndOfFrame();
			}
			m_bgSource.Stop();
			m_bgSource = a_source;
		}
	}
	
	/// <summary>
	/// m_isLowPassFilterTransitioning stays true for the whole run. FadeIn resets the cutoff to
	/// m_audibleFrequency, enables the filter and lowers the cutoff to m_lowLimit. FadeOut raises
	/// it back and disables the filter, and does nothing if the filter is already off.
	/// </summary>
	IEnumerator HandleLowPassFilterFading(LowPassFilterFadeData a_data) {
		m_isLowPassFilterTransitioning = true;
		if (a_data.m_fadeType == FadeType.FadeIn) {
			m_lowPassFilter.cutoffFrequency = m_audibleFrequency;
			m_lowPassFilter.enabled = true;
			
			while (m_lowPassFilter.cutoffFrequency > a_data.m_lowLimit) {
				m_lowPassFilter.cutoffFrequency = TELSALIA.AnimUtilities.CrossFadeDownClampBothPercent(m_lowPassFilter.cutoffFrequency, 1f
				, a_data.m_lowLimit, m_audibleFrequency);
				yield return new WaitForEndOfFrame();
			}
		} else {
			if (m_lowPassFilter.enabled == true) {
				float lowLimit = m_lowPassFilter.cutoffFrequency;
				while (m_lowPassFilter.cutoffFrequency < m_audibleFrequency) {
					m_lowPassFilter.cutoffFrequency = TELSALIA.AnimUtilities.CrossFadeUpClampBothPercent(m_lowPassFilter.cutoffFrequency, 1f
					, a_data.m_lowLimit, m_audibleFrequency);
					yield return new WaitForEndOfFrame();
				}
				m_lowPassFilter.enabled = false;
			}
		}
		m_isLowPassFilterTransitioning = false;
	}
	
	/// <summary>
	/// Each loop runs until the listener volume equals exactly 1 or exactly 0.
	/// </summary>
	IEnumerator HandleSoundFading(FadeType a_fadeType) {
		if (a_fadeType == FadeType.FadeIn) {
			while (AudioListener.volume != 1.0f) {
				AudioListener.volume = TELSALIA.AnimUtilities.CrossFadeUp(AudioListener.volume, m_mixTime);
				yield return new WaitForEndOfFrame();
			}
		} else {
			while (AudioListener.volume != 0f) {
				AudioListener.volume = TELSALIA.AnimUtilities.CrossFadeDown(AudioListener.volume, m_mixTime);
				yield return new WaitForEndOfFrame();
			}
		}
	}
	
	
	/// <summary>
	/// Same as above but toward a_volume. The direction comes from a_fadeType, not from comparing
	/// a_volume with the current volume.
	/// </summary>
	IEnumerator HandleSoundFading(FadeType a_fadeType, float a_volume) {
		if (a_fadeType == FadeType.FadeIn) {
			while (AudioListener.volume != a_volume) {
				AudioListener.volume = TELSALIA.AnimUtilities.CrossFadeUpClamp(AudioListener.volume, m_mixTime, a_volume);
				yield return new WaitForEndOfFrame();
			}
		} else {
			while (AudioListener.volume != a_volume) {
				AudioListener.volume = TELSALIA.AnimUtilities.CrossFadeDownClamp(AudioListener.volume, m_mixTime, a_volume);
				yield return new WaitForEndOfFrame();
			}
		}
	}
	
	/// <summary>
	/// FadeIn restarts the track and raises it from 0 to BG_VOLUME. FadeOut lowers it to 0 and then
	/// stops it.
	/// </summary>
	IEnumerator HandleBGFading(FadeType a_fadeType) {
		if (a_fadeType == FadeType.FadeIn) {
			m_bgSource.Play();
			m_bgSource.volume = 0f;
			while (m_bgSource.volume != BG_VOLUME) {
				m_bgSource.volume = TELSALIA.AnimUtilities.CrossFadeUpClamp(m_bgSource.volume, m_mixTime, BG_VOLUME);
				yield return new WaitForEndOfFrame();
			}
		} else {
			while (m_bgSource.volume != 0f) {
				m_bgSource.volume = TELSALIA.AnimUtilities.CrossFadeDown(m_bgSource.volume, m_mixTime);
				yield return new WaitForEndOfFrame();
			}
			m_bgSource.Stop();
		}
	}
	
	/// <summary>
	/// Steps a local volume rather than reading the sources: FadeIn always starts at 0 and FadeOut
	/// at SFX_VOLUME, and each step is written to every source in m_sources. The sources are not
	/// stopped after a fade out.
	/// </summary>
	IEnumerator HandleSFXFading(FadeType a_fadeType) {
		if (a_fadeType == FadeType.FadeIn) {
			float currentVolume = 0f;
			while (currentVolume != SFX_VOLUME) {
				currentVolume = TELSALIA.AnimUtilities.CrossFadeUpClamp(currentVolume, m_mixTime, SFX_VOLUME);
				SFX_SetVolume(currentVolume);
				yield return new WaitForEndOfFrame();
			}
		} else {
			float currentVolume = SFX_VOLUME;
			while (currentVolume != 0f) {
				currentVolume = TELSALIA.AnimUtilities.CrossFadeDown(currentVolume, m_mixTime);
				SFX_SetVolume(currentVolume);
				yield return new WaitForEndOfFrame();
			}
		}
	}
	
	/// <summary>
	/// SFX_VOLUME is read once, so a later change does not retarget a running fade. With SFX_VOLUME
	/// at 0, a fade in ends at once with the sources at 0. A fade out stops every source when it
	/// finishes.
	/// </summary>
	IEnumerator HandleSFXFadingUtility(AudioSource[] a_sources, FadeType a_fadeType) {
		if (a_fadeType == FadeType.FadeIn) {
			float volume = 0.0f;
			float volumeMax = HypeSoundManager.SFX_VOLUME;
			foreach (AudioSource source in a_sources) {
				source.volume = volume;	
			}
			while (volume < volumeMax) {
				volume = TELSALIA.AnimUtilities.CrossFadeUpClamp(volume, m_mixTime, volumeMax);
				foreach (AudioSource source in a_sources) {
					source.volume = volume;	
				}
				yield return new WaitForEndOfFrame();
			}
		} else {
			float volume = HypeSoundManager.SFX_VOLUME;
			while (volume > 0.0f) {
				volume = TELSALIA.AnimUtilities.CrossFadeDown(volume, m_mixTime);
				foreach (AudioSource source in a_sources) {
					source.volume = volume;	
				}
				yield return new WaitForEndOfFrame();
			}
			foreach (AudioSource source in a_sources) {
				source.Stop();	
			}
		}
	}
	#endregion
	
	#region Volume Update methods
	private void SFX_SetVolume(float a_volume) {
		foreach (AudioSource source in m_sources) {
			if (source != null) {
				source.volume = a_volume;
			}
		}
	}
	
	private void ControlledBG_SetVolume() {
		foreach (AudioSource source in m_controlledBGSources) {
			if (source != null) {
				source.volume = BG_VOLUME;
			}
		}
	}
	
	/// <summary>
	/// Static, so callers need no instance. Playback is handed to a PlaySoundAndDestroy component
	/// on a new GameObject.
	/// </summary>
	public static void PlayAndDestroy(AudioSource a_audioSource, string a_clipPath) {
		GameObject soundObject = new GameObject("PlayAndDestroySoundClip");
		PlaySoundAndDestroy psad = soundObject.AddComponent<PlaySoundAndDestroy>();
		psad.Initialize(a_audioSource, a_clipPath);
	}

	public static void PlayAndDestroy(AudioClip a_clip, Transform a_transform) {
		GameObject soundObject = new GameObject("PlayAndDestroySoundClip");
		PlaySoundAndDestroy psad = soundObject.AddComponent<PlaySoundAndDestroy>();
		psad.Initialize(a_clip, a_transform);
	}
	#endregion
}
