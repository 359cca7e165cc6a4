/*
 * Switches the level's background music between a shooting set (an opening cue, a loop and a
 * closing cue) and a non-shooting loop. It hands each AudioSource to the level's HypeSoundManager,
 * which either mixes the track in or replaces the current one. PlayShooting and PlayNonShooting
 * are the entry points: they load the clips on first use through LoadAudio, then either switch
 * tracks at once or start a coroutine that waits out a cue first. m_state records which music was
 * last asked for, and m_playState records whether a cue coroutine is still running, so a later
 * request can stop that coroutine by name before switching.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TELSALIA;

public enum BGState_L1
{
	Shooting,
	NonShooting,
    None
}

public class BGMManager_L1 : MonoBehaviour
{
    public string ShootingCueOpenPath;
	public string ShootingLoopPath;
	public string ShootingCueClosePath;
	public string NonShootingLoopPath;

    public bool m_loadOnStart = false;
	
	public AudioSource m_ShootingCueOpen;
	public AudioSource m_ShootingLoop;
	public AudioSource m_ShootingCueClose;
	public AudioSource m_NonShootingLoop;
    
    HypeSoundManager soundManager;
	BGState_L1 m_state = BGState_L1.None;
    BGPlayState m_playState;

    bool m_audioLoaded = false;
    /// <summary>
    /// Rate used to turn the loop's timeSamples into seconds; error trims 3% off the clip end in
    /// CrossFadeInNonShooting.
    /// </summary>
    float sampleRate = 48000f;
    float error = 0.03f;

	void Start () 
	{
        // The current level manager must be a GameLevel for this cast to give a sound manager.
        soundManager = (GameManager.levelManager as GameLevel).soundManager;
        if(m_loadOnStart)LoadAudio();
	}
	

    //NOTICE : HERE AND IN FUTURE L2 BG MANAGERS, WE NEED TO HANDLE THINGS SLIGHTLY DIFFERENTLY
    //SINCE WE CAN ONLY CONTROL WHAT IS PLAYING AT THE TRIGGER, WE NEED TO CONTROL WHERE WE WANT
    //EACH TRACK TO PLAY INSTEAD OF COMMANDS IN UPDATE

	public void PlayShooting()
	{
        // This also returns while the opening cue is still playing, because StartShootingSequence
        // sets the state before its wait.
        if (m_state == BGState_L1.Shooting)
            return;
		
		if(!m_audioLoaded)
			LoadAudio();
		
		if(m_state == BGState_L1.NonShooting)
		{
			// Coroutines are started and stopped by name so a pending cue can be cancelled here.
			if(m_playState == BGPlayState.Cueing)
				StopCoroutine("CrossFadeInNonShooting");
			// Coming from non-shooting music, the shooting loop mixes straight in and the opening
			// cue is skipped.
			soundManager.BG_MixInTrack(m_ShootingLoop);
			m_state = BGState_L1.Shooting;
            m_playState = BGPlayState.Playing;
		}
		else
			StartCoroutine("StartShootingSequence");
		
	}

	public void PlayNonShooting()
	{
		if(m_state == BGState_L1.NonShooting)
			return;
		
		if(!m_audioLoaded)
			LoadAudio();
		
		// From None, the non-shooting loop mixes in with no cue.
		if(m_state == BGState_L1.None)
		{
			soundManager.BG_MixInTrack(m_NonShootingLoop);
			m_state = BGState_L1.NonShooting;
            m_playState = BGPlayState.Playing;
		}
		else if(m_state == BGState_L1.Shooting)
		{
			// Cancels an unfinished opening cue before the crossfade sequence starts.
			if(m_playState == BGPlayState.Cueing)
				StopCoroutine("StartShootingSequence");
			
			StartCoroutine("CrossFadeInNonShooting");
		}
	}
	
	IEnumerator StartShootingSequence()
	{
		m_state = BGState_L1.Shooting;
		m_playState = BGPlayState.Cueing;
		//Load Shooting Cue Open
		soundManager.BG_ReplaceTrack(m_ShootingCueOpen);
		
		// The loop replaces the opening cue only after the cue clip's full length has passed.
		yield return new WaitForSeconds(m_ShootingCueOpen.clip.length);
		//Load Shooting Loop
		soundManager.BG_ReplaceTrack(m_ShootingLoop);
		m_playState = BGPlayState.Playing;
	}
	
	IEnumerator CrossFadeInNonShooting()
	{
        Debug.Log("Cross in non fading");
		m_state = BGState_L1.NonShooting;
		m_playState = BGPlayState.Cueing;

        // If the shooting loop is not playing, the closing cue is skipped and the non-shooting
        // loop mixes in at once.
        if (m_ShootingLoop.isPlaying)
        {
            Debug.Log("Shooting loop playing");
            // Turning off looping lets the current pass end. Example: a 60 s clip gives 2,880,000
            // samples, trimmed by 3% to 2,793,600; at timeSamples 960,000 the wait is (2,793,600 -
            // 960,000) / 48000 = 38.2 s.
            m_ShootingLoop.loop = false;
            float currentSamples = m_ShootingLoop.timeSamples;
            float endSamples = m_ShootingLoop.clip.length * sampleRate;
            Debug.Log("Original endSamples : " + endSamples);
            //adjust end to account for small precision errors in both Unity and the way we're counting
            endSamples -= endSamples * error;
            float waitForSeconds = (endSamples - currentSamples) / sampleRate;

            yield return new WaitForSeconds(waitForSeconds);

            Debug.Log("Shooting loop end");
            soundManager.BG_ReplaceTrack(m_ShootingCueClose);
            Debug.Log("Shooting end");
            // Subtracting the mix time starts the non-shooting mix while the closing cue is still
            // finishing.
            yield return new WaitForSeconds(m_ShootingCueClose.clip.length - soundManager.m_mixTime);
            Debug.Log("Shooting end done");
        }

        Debug.Log("Mixing non shooting");
		soundManager.BG_MixInTrack(m_NonShootingLoop);
        m_playState = BGPlayState.Playing;
	}

    /// <summary>
    /// Loads all four clips from Resources by their path fields, asserts each one and assigns it to
    /// the matching AudioSource. The sources themselves must already be set on the component.
    /// </summary>
    void LoadAudio()
    {
        AudioClip cueOpen = (AudioClip)Resources.Load(ShootingCueOpenPath);
        AudioClip loop = (AudioClip)Resources.Load(ShootingLoopPath);
        AudioClip cueClose = (AudioClip)Resources.Load(ShootingCueClosePath);
        AudioClip nonShooting = (AudioClip)Resources.Load(NonShootingLoopPath);

        Utilities.NullAssert(cueOpen, "BGM Load : Shooting Cue Open not loaded!");
        Utilities.NullAssert(loop, "BGM Load : Shooting Loop not loaded!");
        Utilities.NullAssert(cueClose, "BGM Load : Shooting Cue Close not loaded!");
        Utilities.NullAssert(nonShooting, "BGM Load : NonShooting Loop not loaded!");

        m_ShootingCueOpen.clip = cueOpen;
        m_ShootingLoop.clip = loop;
        m_ShootingCueClose.clip = cueClose;
        m_NonShootingLoop.clip = nonShooting;

        m_audioLoaded = true;
    }

    /// <summary>
    /// Drops the four source references, asks Unity to free unreferenced assets and clears
    /// m_audioLoaded.
    /// </summary>
    void UnloadAudio()
    {
        m_ShootingCueOpen = null;
        m_ShootingLoop = null;
        m_ShootingCueClose = null;
        m_NonShootingLoop = null;

        Resources.UnloadUnusedAssets();
        m_audioLoaded = false;
    } 
}
