// Stand-in for the game's Google Play Games services handler: a plain component that keeps what it
// was told (sign-in, unlocked achievements, incremented steps, how often the list was displayed).
using UnityEngine;
using System.Collections.Generic;

public class PlayServicesHandler : MonoBehaviour {
	public bool signedIn;
	public List<string> unlocked = new List<string> ();
	public Dictionary<string, int> steps = new Dictionary<string, int> ();
	public int timesDisplayed;

	public void SignInToServices () {
		signedIn = true;
	}

	public bool isSignedIn () {
		return signedIn;
	}

	public void unlockAchievement (string id) {
		if (!unlocked.Contains (id))
			unlocked.Add (id);
	}

	public void incrementAchievement (string id, int steps) {
		int current;
		this.steps.TryGetValue (id, out current);
		this.steps [id] = current + steps;
	}

	public void displayAchievement () {
		timesDisplayed++;
	}
}
