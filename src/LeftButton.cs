/*
 * On-screen turn button: while dragged, it rotates the player at the tank's turn rate, sign
 * flipped unless Left is set.
 */
using UnityEngine;

public class LeftButton : MonoBehaviour {

	public GameObject Player;

	public bool Left;

	public float TurnSpeed;
	// Update is called once per frame
	void Update () {
	
		if (Input.GetMouseButtonDown(0)) {
			if (gameObject.GetComponent<SpriteRenderer> ().enabled == true) {
				gameObject.GetComponent<SpriteRenderer>().enabled = false;
			}
	
	}
	if (Left == true) {
			TurnSpeed = Player.GetComponent<TankController>().TurnSpeed;
		} 
		else {
			// With tank TurnSpeed 22, this side rotates at -22 degrees per second.
			TurnSpeed = Player.GetComponent<TankController>().TurnSpeed*-1;
				}
	}

	void OnMouseDrag () {
		Player.transform.Rotate (new Vector3 (0, 0, TurnSpeed)*Time.deltaTime);
		PlayerPrefs.SetString("Buttons","False");
	
	
	}
}
