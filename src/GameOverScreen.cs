using UnityEngine;

public class GameOverScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetMouseButton (0)) {
			Application.LoadLevel (0);
				}
		// Keeps time frozen on every frame while this screen is active.
		Time.timeScale = 0;
	}
}
