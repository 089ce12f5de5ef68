/*
 * Draws two debug buttons that call FuelManager.FillFuel and FuelManager.UseFuel.
 */
using UnityEngine;

public class FuelTester : MonoBehaviour {

	void OnGUI () {
		
		if(GUI.Button (new Rect (0,0,200,200), "Fill Fuel")){
			
			FuelManager.FillFuel();
		}
		
		if(GUI.Button (new Rect (0,300,200,200), "Use Fuel")){
			
			FuelManager.UseFuel();
		}
		
	}
}
