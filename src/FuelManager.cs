/*
 * Tracks a regenerating fuel level as a fraction from 0 to 1, derived from secondsPlayed.
 * secondsPlayed grows with frame time and stops at maxSecToRefillFuel. On pause and quit the
 * fraction and a close time are saved through PreferenceManager; on resume the wall-clock time
 * since closing is added back. The static accessors scale the fraction by maxFuel, while UseFuel
 * and FillFuel change the level and save it. The static members read the instance that Start or
 * GetInstance assigns.
 */
using UnityEngine;
using System;

public class FuelManager : MonoBehaviour {
		
	private static FuelManager instance;
	
	public float maxSecToRefillFuel = 600;
	public float maxFuel = 100;	
	public float fuelPerLevel = 10;
	/// <summary>
	/// Fraction of a full tank, shared through a static so that the static properties can read it.
	/// </summary>
	private static float fuelValue=0;
	/// <summary>
	/// Seconds to refill one unit of fuel, used only by getTimeToFill; Start sets it from
	/// maxSecToRefillFuel and maxFuel.
	/// </summary>
	private static float TimerPerOneFuel = 60; 
	private static float fuelValuePreviousSession = 0;

    public static float FuelValue { 
		get{ 
			return fuelValue * instance.maxFuel ;
		}
	}

	public static float FuelValueMax { 
		get{ 
			return instance.maxFuel ;
		}
	}

	public static float FuelPercentage { 
		get{ 
			return fuelValue;
		}
	}

	/// <summary>
	/// Example: fuelValue 0.25 with maxSecToRefillFuel 600 gives 450 seconds until full.
	/// </summary>
	public static float RemainingSeconds { 
		get{ 
			return (1-fuelValue) * instance.maxSecToRefillFuel;
		}
	}
	
	/// <summary>
	/// Update recomputes fuelValue from this every frame, so any change to fuelValue must also set
	/// this field, or the next frame undoes it.
	/// </summary>
	private float secondsPlayed=0;


	/// <summary>
	/// On Android the resume path runs in Awake as well, so the saved level is loaded before the
	/// first Update.
	/// </summary>
	void Awake() {
		if (Application.platform == RuntimePlatform.Android) {
			print ("Hook for android");
			OnApplicationPause(false);
		}
	}
	void Start () {
				instance = this;
				TimerPerOneFuel = maxSecToRefillFuel / maxFuel;
				// Keeps this object and its secondsPlayed alive across scene loads.
				DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
		secondsPlayed += Time.deltaTime;
		
		if (secondsPlayed > maxSecToRefillFuel) {
						secondsPlayed = maxSecToRefillFuel;
				}
		
		fuelValue =secondsPlayed/maxSecToRefillFuel;
	}

	void OnApplicationPause(bool pauseStatus) {

		if (pauseStatus) {
						PreferenceManager.setGameCloseTime ();
						PreferenceManager.setFuelValue (fuelValue);	
				} else {
			print("OnApplicationResume");	
			fuelValuePreviousSession = PreferenceManager.getFuelValue ();
			
			// Example: a saved 0.5 with 600 gives 300 seconds; adding 120 seconds since close
			// gives 420, so fuelValue becomes 0.7.
			secondsPlayed = maxSecToRefillFuel*fuelValuePreviousSession ;
			
				System.DateTime prevTime = PreferenceManager.getGameCloseTime();
			// DateTime.MinValue is treated as no saved close time, and then only the stored
			// fraction is restored.
			if(prevTime != System.DateTime.MinValue)
				secondsPlayed += (float)(System.DateTime.Now - prevTime).TotalSeconds;

				if (secondsPlayed > maxSecToRefillFuel) {
						secondsPlayed = maxSecToRefillFuel;
				}
		
				fuelValue = secondsPlayed / maxSecToRefillFuel;
		}

	}
	
	private void FillFuelLocal(){

		secondsPlayed = maxSecToRefillFuel;
		fuelValue =secondsPlayed/maxSecToRefillFuel;
		PreferenceManager.setFuelValue(fuelValue);
	}

	public void FillFuelInstanceBased(){
		FillFuelLocal ();
	}

	public static void FillFuel(){
		instance.FillFuelLocal ();
	}
	
	private void UseFuelLocal(){
				
		// Example: 10 / 100 removes 0.1; from 0.05 the result clamps to 0.
		fuelValue-= fuelPerLevel/maxFuel;  
		if (fuelValue < 0) {
						fuelValue = 0;
				}
		
		// Brings secondsPlayed back in line with the new fraction so that Update does not restore
		// the old level.
		secondsPlayed = maxSecToRefillFuel*fuelValue ;
		
		PreferenceManager.setFuelValue (fuelValue);

	}
	
	public static void UseFuel(){
		instance.UseFuelLocal ();
	}
	
	
	/// <summary>
	/// If no instance exists, creates a GameObject with this component; AddComponent runs Awake but
	/// not Start, so instance is assigned here.
	/// </summary>
	public static FuelManager GetInstance(){
		if(instance == null){
			instance = new GameObject("FuelManager").AddComponent<FuelManager>();
		}
		
		return instance;
	}
	
	/// <summary>
	/// Compares fuel units against fuelPerLevel with a strict test: 10 of fuel against a cost of 10
	/// returns false.
	/// </summary>
	public static bool HasEnoughFuelToPlay(){
		
		if(FuelValue > instance.fuelPerLevel){
			return true;
		}
		return false;
	}
	
	void OnApplicationQuit() 
	{
		PreferenceManager.setGameCloseTime ();
		PreferenceManager.setFuelValue (fuelValue);
	}

	public static int getTimeToFill(){
		// Example: 50 missing times 6 (600 seconds over 100 fuel) gives 300 seconds, returned as 300000 milliseconds.
		return (int)((FuelValueMax - FuelValue) * TimerPerOneFuel) * 1000; //To convert to milliseconds
	}

	public static bool isInitalized(){
		if (instance == null)
			return false;
		else
			return true;

	}
}
