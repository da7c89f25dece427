/*
 * Draws the health bar and score with immediate-mode GUI, reading health from TankController and
 * score from ScoreManager.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {
	
	public Texture Inside;
	public Texture Outline;
	
	public TankController TankController;

	public int Score;

	public ScoreManager ScoreManager;

	public GUIStyle Labels;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnGUI () {

		// Width equals Health, so the full 320 fills the 320-wide outline; 160 health draws half.
		GUI.DrawTexture (new Rect(Screen.width/2-160,5,TankController.Health,40), Inside);
		GUI.DrawTexture (new Rect(Screen.width/2-160,5,320,40), Outline);

		

				GUI.Label (new Rect (Screen.width / 2 - 50, 2, 100, 20), "Score: "+ScoreManager.Score,Labels);

		}
}
