using UnityEngine;

public class MusicManager : MyLoader {
	

	// Background Music Source
	AudioSource AS_Music;

	
	//===========================================
	// Audio Clips
	//===========================================
	// Background Music
	AudioClip MSC_GameMusic;
	


	bool MusicDisabled = false;

	public static MusicManager Instance;

	float Volume_FG_Play = 0.75f;
	float Volume_BG_Main = 0.5f;



	// we use Awake instead Start so that other scripts can reference Instance in their Start
	void Awake() {
		
		// Make myself as Instance's Global reference
		Instance = this;
	}


	// For Toggle..We need this functionality
	public void UpdateMusicManager(bool IsMusicDisabled) {
		
		MusicDisabled = IsMusicDisabled;
		
		// Disabling mutes by volume instead of stopping, so playback position is kept and
		// re-enabling resumes at the main volume.
		if(IsMusicDisabled)
			AS_Music.volume = 0;
		else 
			AS_Music.volume = Volume_BG_Main;
		
	}
	

	void Start() {
		
		
		// Load Audio Clips
		MSC_GameMusic = Resources.Load("Music/MSC_Game") as AudioClip;
		
		// The source is created here rather than in Awake, so calls to the volume and play methods
		// made before Start would find it null.
		AS_Music = gameObject.AddComponent<AudioSource>();
		AS_Music.loop = true;
		AS_Music.clip = MSC_GameMusic;
		
		// Signals the loader that this manager is ready; set only after the source exists.
		IsLoaded = true;
	}


	public void SetAudioPitch(float pitch) {
		
		// Pitch changes are ignored while music is disabled, so a pitch set then is not applied on
		// re-enable.
		if(!MusicDisabled)
			AS_Music.pitch = pitch;
		
	}

	
	// Setters To Play AudioClips
	public void PlayGameMusic() {
		
		AS_Music.Play();
		
	}


	public void SetGameMusicInBG() {

		if(!MusicDisabled)
			AS_Music.volume = Volume_BG_Main;
		
	}
	
	
	/// <summary>
	/// Sets the in-play volume; IsStartOver restarts the track from its beginning.
	/// </summary>
	public void SetGameMusicInFG(bool IsStartOver) {

		if(!MusicDisabled)
			AS_Music.volume = Volume_FG_Play;
		else 
			AS_Music.volume = 0;

		if(IsStartOver) {
			AS_Music.Stop();
			AS_Music.Play();
		}
		
	}

	
	public void StopGameMusic() {
		
		AS_Music.Stop();
	}
	
	
	
	
}
