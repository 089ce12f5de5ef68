using UnityEngine;
using AssemblyCSharp;

public class ScoreCardManager : MonoBehaviour {
	public TextMesh ScoreText;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void UpdateScore(int to) {
		// The animation starts from the number on screen. ScoreText must hold an integer, or
		// Convert throws.
		Constant.AnimateText (this, ScoreText, System.Convert.ToInt32(ScoreText.text), to, 0.5f);
	}
	public void OnEnable(){
		Scorecard.OnScoreChange += UpdateScore;
	}
	
	public void OnDisable(){
		Scorecard.OnScoreChange -= UpdateScore;
	}
}
