using UnityEngine;

public class QuitButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseDown () {

		// Application.Quit has no effect in the editor or in web builds.
		Application.Quit ();
	}
}
