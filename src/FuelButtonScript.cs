/*
 * Each frame, mirrors FuelManager's static state onto a bar whose x scale is the fuel fraction, a
 * "current/max" label and a countdown until the fuel is full.
 */
using UnityEngine;

public class FuelButtonScript : MonoBehaviour {
	public Transform bar;
	private Vector3 scale;
	public TextMesh fuelText;
	public TextMesh timerText;

	void Start () {
		// Keeps the starting scale so that Update only overwrites x and y and z stay as authored.
		scale = bar.localScale;
	}
	
	void Update () {
		scale.x = FuelManager.FuelPercentage;
		bar.localScale = scale;
		fuelText.text = "" + (int)FuelManager.FuelValue + "/" + (int)FuelManager.FuelValueMax;

		float seconds = FuelManager.RemainingSeconds;
		// Example: 3725 seconds gives 1 hour, 2 minutes and 5 seconds, shown as "1:2:5" without
		// zero padding.
		hrs = (int)(seconds/3600);  
		mins = (int)((seconds%3600)/60);  
		secs = (int)(seconds%60);    
		
		timerText.text = "" +hrs + ":" + mins + ":" + secs;
	}
	
	private int hrs;  
	private int mins;  
	private int secs; 
}
