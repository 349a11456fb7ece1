using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	public bool SoundDisabled = false;
	AudioSource AS_Coins;
	AudioSource AS_PowerUp;
	
	AudioSource AS_Player;
	AudioSource AS_Counter;

	AudioClip Snd_Coin;
	AudioClip Snd_PowerUp;

	AudioClip Snd_Dodge;
	AudioClip Snd_HitDeath_A;
	AudioClip Snd_HitDeath_B;
	AudioClip Snd_Jump;
	AudioClip Snd_Stumble;
	AudioClip Snd_Count;

	AudioClip Snd_UnLock;
	AudioClip Snd_ButtonClick;


	// Will try to amplify pitch of Coin Audio Sound
	float MaxAudioPitch = 3.0f;



	public static SoundManager Instance;

	float Volume_Coin = 0.25f;
	float Volume_Other = 0.50f;
	float Volume_High = 0.75f;



	void Awake() {

		// Make myself as Instance's Global reference
		Instance = this;

	}


	/// <summary>
	/// Clips must be loaded before sources are used; every Play method assumes Start has already
	/// run.
	/// </summary>
	void Start() {
		LoadAudioClips();
		CreateAudioSource();
	}


	void LoadAudioClips () {

		Snd_Coin = Resources.Load("Sounds/Snd_Coin") as AudioClip;

		Snd_PowerUp = Resources.Load("Sounds/Snd_PowerUp") as AudioClip;

		Snd_Dodge = Resources.Load("Sounds/Snd_Dodge") as AudioClip;
		Snd_HitDeath_A = Resources.Load("Sounds/Snd_HitDeath_A") as AudioClip;
		Snd_HitDeath_B = Resources.Load("Sounds/Snd_HitDeath_B") as AudioClip;
		Snd_Jump = Resources.Load("Sounds/Snd_Jump") as AudioClip;
		Snd_Stumble = Resources.Load("Sounds/Snd_Stumble") as AudioClip;
		Snd_Count = Resources.Load("Sounds/Snd_Count") as AudioClip;
		
		Snd_UnLock = Resources.Load("Sounds/Snd_UnLock") as AudioClip;
		Snd_ButtonClick = Resources.Load("Sounds/Snd_ButtonClick") as AudioClip;

	}


	/// <summary>
	/// Separate sources let a coin pitch ramp or a looping counter run without altering other
	/// effects.
	/// </summary>
	void CreateAudioSource () {

		AS_Coins = gameObject.AddComponent<AudioSource>();
		AS_PowerUp = gameObject.AddComponent<AudioSource>();
		AS_Player = gameObject.AddComponent<AudioSource>();
		AS_Counter = gameObject.AddComponent<AudioSource>();
		
	}


	//==========================================================================
	//======================== Various fire functions ==========================
	//==========================================================================
	public void Play_ButtonClickSound() {

		if(!SoundDisabled) {
			AS_PowerUp.volume = Volume_High;
			AS_PowerUp.PlayOneShot(Snd_ButtonClick);
		}

	}


	/// <summary>
	/// With UpdatePitch the pitch climbs 0.1 per call even when sound is disabled, e.g. from 1.0
	/// it reaches 3.0 after 20 calls, then stops; ResetCoinPitch returns it to 1.
	/// </summary>
	public void Play_CoinSound(bool UpdatePitch) {

		if(!SoundDisabled) {
			AS_Coins.volume = Volume_Coin;
			AS_Coins.PlayOneShot(Snd_Coin);
		}

		// The check happens before adding, so the pitch can end slightly above MaxAudioPitch
		// through float steps.
		if(UpdatePitch && AS_Coins.pitch < MaxAudioPitch)
			AS_Coins.pitch += 0.1f;

	}


	public void Play_PowerUpSound() {

		if(!SoundDisabled) {
			AS_PowerUp.volume = Volume_Other;
			AS_PowerUp.PlayOneShot(Snd_PowerUp);
		}
	}
	
	public void Play_UnLockSound() {

		if(!SoundDisabled) {
			AS_PowerUp.volume = Volume_High;
			AS_PowerUp.PlayOneShot(Snd_UnLock);
		}
	}



	public void Play_HitDeathSound() {


		if(!SoundDisabled) {

			// Random.Range with ints excludes the upper bound, so this yields 0 or 1, one clip each.
			if(Random.Range(0, 2) > 0)
				AS_Player.PlayOneShot(Snd_HitDeath_A);
			else 
				AS_Player.PlayOneShot(Snd_HitDeath_B);
		}

	}


	public void Play_DodgeSound() {

		if(!SoundDisabled) {
			AS_Player.volume = Volume_Other;
			AS_Player.PlayOneShot(Snd_Dodge);
		}

	}


	/// <summary>
	/// No volume is set here, so the jump plays at whatever volume the last player sound left on
	/// AS_Player.
	/// </summary>
	public void Play_JumpSound() {
		
		if(!SoundDisabled) {
			AS_Player.PlayOneShot(Snd_Jump);
		}
		
	}

	public void Play_StumbleSound() {
		
		if(!SoundDisabled) {
			AS_Player.volume = Volume_Other;
			AS_Player.PlayOneShot(Snd_Stumble);
		}
		
	}
	

	/// <summary>
	/// Stopping is not skipped while sound is disabled, so a counter started earlier stops even if
	/// sound is disabled mid-count.
	/// </summary>
	public void Play_CounterSound(bool Play) {

		if(!SoundDisabled || !Play) {
			if (Play) {
				AS_Counter.loop = true;
				AS_Counter.pitch = 2.5f;
				AS_Counter.clip = Snd_Count;
				AS_Counter.Play();
				
			} else { 
				AS_Counter.Stop();
			}

		}

	}


	public void ResetCoinPitch() {
		AS_Coins.pitch = 1f;
	}


}
