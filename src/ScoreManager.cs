/*
 * Holds the score, saving it as the stored best whenever it exceeds it, and shows both on text
 * meshes each frame.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

	public int Score;
	
	public int Best;
	
	public TextMesh DText;
	public TextMesh BestText;


	void Start () {
	
	}
	
	void Update () {
	
		if (Score > PlayerPrefs.GetInt("Best")) {
			PlayerPrefs.SetInt("Best",Score);
				}
		
		DText.text = "Score: "+Score;
		BestText.text = "Best: "+PlayerPrefs.GetInt("Best");
	}
}
