using UnityEngine;

/// <summary>
/// Shield, turbo and double-x power-ups. A pick-up turns on one of them at random for
/// PowerUp_Duration seconds of game time.
/// </summary>
public class PowerUp_Manager : MonoBehaviour 
{
	public static PowerUp_Manager Instance;
	
	public bool ShieldActive 	= false;
	public bool TurboActive 	= false;
	public bool DoubleXActive 	= false;
	
	private float PowerUp_Duration = 10.0f;
	
	private float ShieldTime;
	private float TurboTime;
	private float DoubleXTime;
	
	enum PowerUpType
	{
		Shield = 0,
		Turbo,
		DoubleX
	}
	
	void Awake()
	{
		Instance = this;
	}
	
	void Update()
	{
		// Timers run on scaled time, so a paused game keeps its power-ups.
		if(ShieldActive)
		{
			ShieldTime -= Time.deltaTime;
			if(ShieldTime <= 0.0f)
			{
				ShieldActive = false;
				Player_Controller.Instance.ActivatePowerShield(false);
			}
		}
		
		if(TurboActive)
		{
			TurboTime -= Time.deltaTime;
			if(TurboTime <= 0.0f)
				TurboActive = false;
		}
		
		if(DoubleXActive)
		{
			DoubleXTime -= Time.deltaTime;
			if(DoubleXTime <= 0.0f)
				DoubleXActive = false;
		}
	}
	
	/// <summary>
	/// Picking the one already running starts its time again.
	/// </summary>
	public void ActivatePowerUp()
	{
		// Random.Range with ints excludes the upper bound, so this picks 0, 1 or 2.
		PowerUpType Type = (PowerUpType) Random.Range(0, 3);
		
		Debug.Log("PowerUp_Manager : " + Type);
		
		if(Type == PowerUpType.Shield)
		{
			ShieldActive = true;
			ShieldTime = PowerUp_Duration;
			Player_Controller.Instance.ActivatePowerShield(true);
			SoundManager.Instance.Play_PowerUpSound();
		}
		else if(Type == PowerUpType.Turbo)
		{
			TurboActive = true;
			TurboTime = PowerUp_Duration;
		}
		else
		{
			DoubleXActive = true;
			DoubleXTime = PowerUp_Duration;
		}
	}
	
	public void Reset_SO()
	{
		ShieldActive 	= false;
		TurboActive 	= false;
		DoubleXActive 	= false;
		
		ShieldTime 	= 0.0f;
		TurboTime 	= 0.0f;
		DoubleXTime = 0.0f;
		
		Player_Controller.Instance.ActivatePowerShield(false);
	}
}
