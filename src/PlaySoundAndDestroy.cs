/*
 * Plays one clip at the background volume on a given or newly added AudioSource and registers that
 * source with the level sound manager. After the clip's length, it either leaves everything in
 * place (ReuseOnEnd) or destroys the source and the object and frees unused assets.
 */
using UnityEngine;

public enum PlaySoundMode 
{
	DestroyOnEnd,
	ReuseOnEnd
}

public class PlaySoundAndDestroy : MonoBehaviour 
{
	AudioClip m_soundToPlay;
	AudioSource m_audioSource;
	PlaySoundMode m_mode;
	bool m_isInit = false;

	public void Initialize(AudioSource a_audioSource, string a_clipPath)
	{
		// The two-argument form defaults to DestroyOnEnd.
		Initialize(a_audioSource, a_clipPath, PlaySoundMode.DestroyOnEnd);
	}
	
	public void Initialize(AudioSource a_audioSource, string a_clipPath, PlaySoundMode a_mode)
	{
		m_mode = a_mode;
		m_audioSource = a_audioSource;
		m_soundToPlay = (AudioClip)Resources.Load(a_clipPath);
		playSound();
	}
    /// <summary>
    /// Moves the object to a_transform's position and adds a positional source with logarithmic
    /// rolloff between 10 and 50 units. m_mode keeps its default value, DestroyOnEnd.
    /// </summary>
    public void Initialize(AudioClip a_clip, Transform a_transform)
    {
        transform.position = a_transform.position;
        m_audioSource = gameObject.AddComponent<AudioSource>();
        m_audioSource.rolloffMode = AudioRolloffMode.Logarithmic;
        m_audioSource.minDistance = 10f;
        m_audioSource.maxDistance = 50f;
        m_soundToPlay = a_clip;
        playSound();
    }

    void playSound()
	{
		m_audioSource.clip = m_soundToPlay;
		m_audioSource.volume = HypeSoundManager.BG_VOLUME;
		m_audioSource.Play();
		
		GameManager.levelManager.soundManager.AddControlledBGSource(m_audioSource);
		
		// handleEnd is scheduled for the clip length in seconds after playback starts.
		Invoke("handleEnd", m_audioSource.clip.length);
		
		m_isInit = true;
	}

	void handleEnd()
	{
		// A reused object keeps its source for the next play.
		if(m_mode == PlaySoundMode.ReuseOnEnd)
			return;
		
		// The source component is destroyed before the object, and the clip reference is cleared
		// so UnloadUnusedAssets can free it.
		Destroy(m_audioSource);
		m_soundToPlay = null;
		Resources.UnloadUnusedAssets();
		
		Destroy(gameObject);
	}
}
