/*
 * Averages the frame rate, scaled by Time.timeScale, over each updateInterval seconds and
 * publishes it to FPS_String. If a GUIText is present, it also shows the rate there, tinted red
 * below 10, green below 24 and TextColor otherwise.
 */
using UnityEngine;

[AddComponentMenu("BrateVo/Counters/FPS Counter")]
public class SC_FPSCounter : MonoBehaviour {
	
	public float updateInterval = 0.5F;
	
	private float accum   = 0;
	private int   frames  = 0;
	private float timeleft;
	public Color TextColor;
	
	public string FPS_String;
	
	void Start()
	{
		timeleft = updateInterval;  
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		// With a timeScale of 1 and a 0.02 s frame, this adds 50.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		if( timeleft <= 0.0 )
		{
			float fps = accum/frames;
			
			if(guiText){
				guiText.text = System.String.Format("{0:F2} FPS",fps);
				
				if(fps < 10){
					guiText.material.color    = Color.red;
				}else if(fps < 24){
					guiText.material.color    = Color.green;
				}else{
					guiText.material.color = TextColor;
				}
			}
			FPS_String = "FPS - "+(int)fps;
			
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}
