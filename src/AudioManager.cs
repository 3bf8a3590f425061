/*
 * Plays background music on two audio sources that trade roles after each cross-fade, and plays
 * sound effects at volumes scaled by the player's settings. Startup subscribes to setting changes
 * and makes musicSource the active source. PlayMusic starts the new clip on the inactive source,
 * iTween drives the fade through FadeCallBack, and FadeComplete stops the old source and swaps the
 * two references. OnApplicationPause silences the active source on pause and fades it back in on
 * resume, while _appResuming blocks re-entry. Effects use soundfxSource when it is idle and
 * otherwise a one-shot clip at the origin.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Tyrant/Managers/Audio Manager")]
public class AudioManager : GameManager
{
	#region Fields

	public AudioSource musicSource;
	public AudioSource musicSource2;

	public AudioSource soundfxSource;
    
    public AudioClip[] SoundBank;
    public AudioClip DefaultSound;
    
	public string BGMusic;
	public string BGCombat;
	public string BGBoss;

    [SerializeField]
    private float Volume = 0.5f;
    
	public float MusicCrossFadeTime = 2.0f;
	private float sfxVolume;

	protected AudioSource _activeMusicSource;
	protected AudioSource _inactiveMusicSource;
	protected bool _appResuming;
	#endregion
	#region Accessors

 	/// <summary>
 	/// Base volume times the player's music setting read as a percentage; with Volume 0.5 and a
 	/// setting of 80 this gives 0.5 * 0.8 = 0.4.
 	/// </summary>
 	public float MusicVolume  {
        get { 
            return Volume * (Managers.Player.MusicSetting / 100.0f);
		}
 	}
    
    public float SFXVolume  {
        get { 
                return Volume * (sfxVolume / 100.0f);
		}
 	}

	public bool MusicMuted
	{
		get
		{
			// Reports muted only when musicSource is assigned and both sources are muted; the
			// setter has no null check, so both sources must be assigned before it is used.
			return musicSource != null && musicSource.mute && musicSource2.mute;
		}
		set
		{
			musicSource.mute = value;
			musicSource2.mute = value;
		}
	}

	public bool SoundMuted
	{
		get
		{
			return soundfxSource != null && soundfxSource.mute;
		}
		set
		{
			soundfxSource.mute = value;
		}
	}

	#endregion



	#region Startup

	public override void Startup()
	{
		Messenger.AddListener("PLAYER_SETTING_UPDATED", OnPlayerSettingUpdated);
		// The active/inactive pair must be set here before any PlayMusic or pause handling, since
		// those paths dereference both references.
		_activeMusicSource = musicSource;
		_inactiveMusicSource = musicSource2;
		OnPlayerSettingUpdated();
		_status = TManagerStatus.Started;
	}

	public override void Shutdown ()
	{
		Messenger.RemoveListener("PLAYER_SETTING_UPDATED", OnPlayerSettingUpdated);
		_status = TManagerStatus.Shutdown;
	}

	#endregion

	#region Message Handlers

	void OnPlayerSettingUpdated()
	{
		sfxVolume = Managers.Player.SoundSetting;
		// A negative setting means muted; a setting of zero leaves the source unmuted, but the
		// volume accessors then return zero.
		SoundMuted = sfxVolume < 0f;
		MusicMuted = Managers.Player.MusicSetting < 0;
		_activeMusicSource.volume = MusicVolume;
	}

	void OnApplicationPause(bool paused)
	{
		// Ignores pause events while a resume fade is running, or before Startup has assigned the
		// active source.
		if (_appResuming || _activeMusicSource == null) 
		{
			return ;
		}
		
		if (paused)
		{
			_activeMusicSource.volume = 0f;
		}
		else 
		{
			_appResuming = true;
			DoResumeFade();
		}
	}
	
	void DoResumeFade()
	{
		if (_activeMusicSource == null)
		{
			_appResuming = false;
			return ;
		}
		
		_activeMusicSource.volume = 0f;
		// Fades only when the target is above 0.1, because the tween starts from 0.1; quieter
		// targets are set directly. The 1.8 second delay keeps the music silent for a moment after
		// resume.
		if (MusicVolume > 0.1f)
		{
            var tweenConfigArray = new System.Collections.Hashtable();
            tweenConfigArray.Add("from",0.1f);
            tweenConfigArray.Add("to",MusicVolume);
            tweenConfigArray.Add("delay",1.8f);
            tweenConfigArray.Add("time",MusicCrossFadeTime);
            tweenConfigArray.Add("onupdate","FadeResumeCallBack");
            tweenConfigArray.Add("oncomplete","FadeResumeComplete");
            iTween.ValueTo(gameObject, tweenConfigArray);
		}
		else 
		{
			FadeResumeComplete();
		}
	}
	
	void FadeResumeCallBack(float newValue)
	{
		_activeMusicSource.volume = newValue;
	}
	
	void FadeResumeComplete()
	{
		// Also reached directly for low volumes, so this both ends the tween and clears the
		// re-entry guard.
		_activeMusicSource.volume = MusicVolume;
		_appResuming = false;
	}

	#endregion
	#region Music Functions

	public void MuteAll()
	{
		MusicMuted = true;
		SoundMuted = true;
	}

	public void PlayBossMusic()
	{
		PlayMusic(BGBoss);
	}

	public void PlayCombatMusic()
	{
		PlayMusic(BGCombat);
	}

	public void PlayDefaultMusic()
	{
		PlayMusic(BGMusic);
	}

	public void PlayMusic (string clipname)
	{
		PlayMusic(Resources.Load("Audio/Music/" + clipname) as AudioClip);
	}

	public void PlayMusic (AudioClip clip)
	{
		if (musicSource == null) return ;
		// Returns without restarting when the requested clip is already playing on either source.
		if (_activeMusicSource.clip == clip && _activeMusicSource.isPlaying || _inactiveMusicSource.clip == clip && _inactiveMusicSource.isPlaying) return ;
		
		_inactiveMusicSource.clip = clip;
		_inactiveMusicSource.Play();
		
		// Cross-fades only when music is already playing and audible; otherwise FadeComplete swaps
		// at once, so the new clip plays at full music volume.
		if (_activeMusicSource.isPlaying && MusicVolume > 0.1f)
		{
			_inactiveMusicSource.volume = 0f;
			
            var tweenConfigArray = new System.Collections.Hashtable();
            tweenConfigArray.Add("from", 0.1f);
            tweenConfigArray.Add("to", MusicVolume);
            tweenConfigArray.Add("time", MusicCrossFadeTime);
            tweenConfigArray.Add("onupdate", "FadeCallBack");
            tweenConfigArray.Add("oncomplete", "FadeComplete");
            iTween.ValueTo(gameObject, tweenConfigArray);
		}
		else 
		{
			FadeComplete();
		}
	}
	
	void FadeCallBack(float newValue)
	{
		_inactiveMusicSource.volume = newValue;
		// The outgoing source gets the remainder, so during the fade the two volumes sum to
		// MusicVolume; at newValue 0.3 and MusicVolume 0.4 the old source plays at 0.1.
		_activeMusicSource.volume = MusicVolume-newValue;
	}
	
	void FadeComplete()
	{
		// After the swap the source that was just started is active, and the stopped one waits as
		// the next inactive source.
		_activeMusicSource.Stop();
		
		AudioSource temp = _inactiveMusicSource;
		_inactiveMusicSource = _activeMusicSource;
		_activeMusicSource = temp;
		
		_activeMusicSource.volume = MusicVolume;
		
	}
	public void StopMusic()
	{
		(_activeMusicSource ?? musicSource).Stop();
	}
	
	public void PauseMusic()
	{
		(_activeMusicSource ?? musicSource).Pause();
	}

	#endregion
	#region Sound FX Functions

	public void PlaySound(AudioClip clip)
    {
        PlaySound(clip, true);
    }

	public void PlaySound(AudioClip clip, bool playDefault)
	{	
        if (clip == null)
        {
            if (playDefault)
            {
                PlaySoundDefault();
            }
        }
        
        // An idle dedicated source is reused. While it is busy, overlapping effects go through
        // PlayClipAtPoint instead, which is skipped when effects are muted or there is no clip.
        if (soundfxSource != null && !soundfxSource.isPlaying)
        {
            soundfxSource.volume = SFXVolume;
            soundfxSource.clip = clip;
            soundfxSource.Play();
        }
        
        else if (clip != null && !SoundMuted) 
        {
            AudioSource.PlayClipAtPoint(clip, Vector3.zero, SFXVolume);
        }
	}

    public void PlaySound(string clipName)
    {
        PlaySound(clipName, true);
    }
    
    public void PlaySound(string clipName, bool playDefault)
    {
        AudioClip sound = null;
        
        for (int i = 0; i < SoundBank.Length; i ++)
        {
            // Matches without regard to case, either exactly or when the requested name begins
            // with a bank clip's name, so "hit_02" matches a clip named "hit". The loop does not
            // stop at a hit, so the last matching bank entry wins.
            if (SoundBank[i].name.ToLower() == clipName.ToLower() || clipName.ToLower().StartsWith(SoundBank[i].name.ToLower()))
            {
                sound = SoundBank[i];
            }
        }
        
        PlaySound(sound, playDefault);
    }

    public void PlaySoundDefault()
    {
        if (DefaultSound == null)
            return;

        PlaySound(DefaultSound);
    }

	public void ForceMusicVolume(float value)
	{
		// Sets only the active source; the next fade, swap or setting change overwrites it with
		// MusicVolume.
		_activeMusicSource.volume = value;
	}

	public void ForceSFXVolume(float value) 
	{
		// In percent, as the sound setting; effects play at it until the next setting change.
		sfxVolume = value;
	}
}
	#endregion	
